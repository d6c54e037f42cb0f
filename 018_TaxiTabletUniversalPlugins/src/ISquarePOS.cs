/*
 * Contract for requesting a card payment with region, culture, amount, note and metadata, then
 * parsing the success or failure result data.
 */
using System.Globalization;

namespace TaxiTabletUniversal.Plugins;

public interface ISquarePOS
{
    void RequestPayment(int requestCode, RegionInfo currentRegion, CultureInfo currentCulture, decimal chargeAmount, string note, string metaData);

    (string transationNo, string serverTransationNo, string txResult) ParseSuccessResponse(object data);

    (string errorCode, string errorDomain, string errorDescription) ParseFailureResponse(object data);
}
