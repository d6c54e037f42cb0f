/*
 * Currency rates against one reference currency and amount, stamped with the UTC time they were
 * retrieved. Each rate pairs a currency with its translation rate.
 */
using System;
using System.Collections.Generic;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class CurrencyRatesResult
    {
        public String ReferenceCurrencyCode { get; set; }
        public decimal ReferenceAmount { get; set; }
        public DateTime RetrieveTimeUTC { get; set; }

        public List<CurrencyRate> Rates { get; set; }
    }

    public class Currency
    {
        public String CurrencyCode { get; set; }
        public String Description { get; set; }
    }

    public class CurrencyRate
    {
        public Currency Currency { get; set; }
        public decimal TranslationRate { get; set; }
    }
}
