namespace TaxiTabletUniversal.Shared
{
    public static class Network
    {
        /// <summary>
        /// Checks if the string is a valid IPv4 address
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsIPv4(string? value)
        {
            if (value != null)
            {
                var segments = value.Split('.');
                // Each part must be digits only and at most 255; ushort.TryParse with
                // NumberStyles.None rejects empty parts ("1..2.3"), signs and spaces, but leading
                // zeros such as "01" still pass.
                return segments.Length == 4 && segments.All(x => ushort.TryParse(x, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out var number) && number <= 255);
            }
            else
            {
                return false;
            }
        }
    }
}
