namespace TaxiTabletUniversal.Shared
{
    //This is for storing state of things that are only ever setup once
    public static class GlobalState
    {
        //This is the global application ID for the Square Reader card reader software
        public const string SquareReaderApplicationID = "YOUR_SQUARE_APPLICATION_ID";

        /// <summary>
        /// True when running on iOS device, false when running on any other device
        /// </summary>
        public static bool IsiOS { get; set; } = false;
        /// <summary>
        /// True when running on Android
        /// </summary>
        public static bool IsAndroid { get { return !IsiOS; } }

        /// <summary>
        /// Is this build a store app?
        /// </summary>
        public static bool IsStoreApp { get; set; } = false;
        /// <summary>
        /// Is this build an enterprise app?
        /// </summary>
        public static bool IsEnterpriseApp { get { return !IsStoreApp; } }

        /// <summary>
        /// True when running on a Phone, false when running on a Tablet
        /// </summary>
        public static bool IsPhone { get; set; } = false;
        /// <summary>
        /// True when running on a Tablet, false when running on a Phone
        /// </summary>
        public static bool IsTablet { get { return !IsPhone; } }
        /// <summary>
        /// True when the user signed in is an admin, false when the user signed in is a driver
        /// </summary>
        public static bool IsAdmin { get; set; } = false;

        /// <summary>
        /// Defaults to 0 until startup code sets it.
        /// </summary>
        public static int SupportedIODeviceCount { get; set; } = 0;
        /// <summary>
        /// The same count as SupportedIODeviceCount.
        /// </summary>
        public static int SupportedDeviceCount => SupportedIODeviceCount;

        /// <summary>
        /// The same flag as IsiOS.
        /// </summary>
        public static bool IsIos => IsiOS;

        /// <summary>
        /// Writes a formatted line to the debug output (seen only under a debugger).
        /// </summary>
        public static void DebugWriteLine(string format, params object?[] args)
        {
            System.Diagnostics.Debug.WriteLine(format, args);
        }
    }
}
