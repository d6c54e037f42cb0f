/*
 * POC settings for a booking: an active switch, a template ID and a list of named fields.
 */
using MelbeMex.Taxi.WebAPI.Core.Model;
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingPOC
    {
        public bool IsActive { get; set; }
        public String TemplateID { get; set; }
        public NameIdentifierAlias[] POCFields { get; set; }
    }
}
