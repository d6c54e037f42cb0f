/*
 * Stores named string attributes and reads them back as text, int or bool, falling back to the
 * caller's default when a value is missing or does not parse.
 */
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocol.CardSwipe
{
    public class Attributes
    {
        private Dictionary<string, string> _attributes = new Dictionary<string, string>();

        public void Add(string name, string value)
        {
            // Adding an existing name replaces the earlier value instead of throwing.
            _attributes[name] = value;
        }

        public string GetValue(string name, string defaultValue)
        {
            _attributes.TryGetValue(name, out string attributeValue);
            return attributeValue ?? defaultValue;
        }

        public int GetValue(string name, int defaultValue)
        {
            // The default is also returned when the stored text is not a valid int, such as "12a"
            // or a number beyond int range.
            if (_attributes.TryGetValue(name, out string attributeValue) && int.TryParse(attributeValue, out int result))
            {
                return result;
            }

            return defaultValue;
        }

        public bool GetValue(string name, bool defaultValue)
        {
            // bool.TryParse only accepts "true" or "false" in any letter case, so a stored "1"
            // yields the default.
            if (_attributes.TryGetValue(name, out string attributeValue) && bool.TryParse(attributeValue, out bool result))
            {
                return result;
            }

            return defaultValue;
        }
    }
}
