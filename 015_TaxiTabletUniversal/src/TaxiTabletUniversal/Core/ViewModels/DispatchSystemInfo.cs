/*
 * Holds the connection settings for one dispatch system. Strings default to empty and numbers to
 * zero, so unset fields are never null. The port is a ushort, limited to 0 through 65535.
 */
namespace TaxiTabletUniversal.Core.ViewModels
{
    public class DispatchSystemInfo
    {
        public string Name
        {
            get;
            set;
        } = "";
        public string DispatchServerUri
        {
            get;
            set;
        } = "";

        public ushort DispatchServerPort
        {
            get;
            set;
        } = 0;

        public string WebAPIBaseUrl
        {
            get;
            set;
        } = "";

        public int CityID
        {
            get;
            set;
        } = 0;
    }
}
