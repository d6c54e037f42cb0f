/*
 * Attribute that takes a description string and keeps it in a private field.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    public class EditorDescriptionAttribute : Attribute
    {
        string _description;

        public EditorDescriptionAttribute(string description)
        {
            _description = description;
        }
    }
}
