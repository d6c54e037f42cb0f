/*
 * Acts as a payment device that forwards the vehicle's GPS position to a serial peripheral as
 * newline-terminated JSON. The constructor subscribes to app-wide location and job events, and
 * Dispose removes those handlers. Each location event is serialized with the shared settings and
 * written through the base class's byte sender. Inbound bytes are consumed without parsing, and
 * the device counts as verified once serial I/O is bound.
 */
using ObdaZo.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Text;
using System.Threading.Tasks;
using static TaxiTabletUniversal.Core.State.JobState;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using LocationData = TaxiTabletUniversal.Core.State.LocationData;
using static System.Net.Mime.MediaTypeNames;

namespace TaxiTabletUniversal.Core.Devices;

public class ObdaZo : BasicSerialDevice<VendorResponseMessage<object>>, IPaymentDevice
{
    #region Fields
    /// <summary>
    /// Property names and enums come out in camelCase, so Type = LocationUpdate serializes as
    /// "type":"locationUpdate". Output has no indentation and null values are left out.
    /// </summary>
    private static readonly JsonSerializerSettings _JsonSettings;
    private DeviceRole _DeviceRoles;
    private const int _PrintBlockByteSize = 254;
    private const int _DefaultPrintlineCharacterCount = 16; // Maximum char count per line of print
    /// <summary>
    /// The helper is built with a width of 16 characters, and PrinterCharactersPerLine reads that
    /// width back from it.
    /// </summary>
    private PrintBytesHelper _PrintHelper = new PrintBytesHelper(_DefaultPrintlineCharacterCount);
    #endregion Fields

    #region Properties
    public override DeviceRole DeviceRoles => _DeviceRoles;
    public override string DeviceName => "ObdaZo";
    /// <summary>The width of the printer in characters</summary>
    public int PrinterCharactersPerLine => _PrintHelper.PrinterCharactersPerLine;
    #endregion Properties

    #region Constructors
    static ObdaZo()
    {
        _JsonSettings = new JsonSerializerSettings()
            {
                ContractResolver = new DefaultContractResolver
                    {
                        NamingStrategy = new CamelCaseNamingStrategy()
                    },
                Converters = [new StringEnumConverter(new CamelCaseNamingStrategy(), true)],
                Formatting = Formatting.None,
                NullValueHandling = NullValueHandling.Ignore
            };
    }
    public ObdaZo() : base(false)
    {
        AppState.Location.LocationChanged += this.Location_LocationChanged;
        AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
    }
    #endregion Constructors
    
    #region Methods
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // Removing the handlers stops the app-wide state from calling into this instance after
        // disposal.
        AppState.Location.LocationChanged -= this.Location_LocationChanged;
        AppState.Jobs.CurrentJobChanged -= JobState_CurrentJobChanged;
    }
    protected override void PreDisconnectAction()
    {
        base.PreDisconnectAction();
        IsVerified = true;
    }
    #region SerialDevice
    protected override void OnSerialIOBound()
    {
        // No handshake is performed, so binding the serial I/O is enough for verification.
        IsVerified = true;
    }
    protected override bool TryVerifyInboundMessage(Byte[] buffer, ref Int32 startIndex, Int32 stopIndex, out VendorResponseMessage<Object> message)
    {
        //Return false to wait for more data, or true if we have consumed all the unsafe data and are ready for parsing a message.
        //Increment the startIndex to consume on messages using this counter as the "discard" counter on unsafe messages.

        if (startIndex > stopIndex)
        {
            startIndex = stopIndex;
        }
        // This consumes every buffered byte, so nothing inbound is ever parsed. For example,
        // startIndex 0 and stopIndex 40 ends with startIndex at 40.
        startIndex = stopIndex;

        message = new VendorResponseMessage<Object>();
        // Every call reports an empty message as ready, and ExecuteMessageAsync then handles it as
        // a no-op.
        return true;
    }
    protected override ValueTask ExecuteMessageAsync(VendorResponseMessage<Object> message)
    {
        return ValueTask.CompletedTask;
    }
    #endregion SerialDevice
    private void SendJsonMessage(String json)
    {
        // The trailing newline marks where each JSON message ends on the serial stream.
        json += $"\n";
        SendDataToDevice(Encoding.UTF8.GetBytes(json));
    }
    private void Location_LocationChanged(Object sender, LocationData locationData)
    {
        var gpsLocation = locationData.GpsLocation;
        // Fixes that are not geo-accurate are dropped rather than sent.
        if (gpsLocation.IsGeoAccurate)
        {
            var vendorMessage = new VendorRequestMessage<GPSLocation>()
            {
                Type = VendorMessageType.LocationUpdate,
                Data = gpsLocation
            };

            var json = JsonConvert.SerializeObject(vendorMessage, _JsonSettings);
            SendJsonMessage(json);
        }
    }
    private void JobState_CurrentJobChanged(Object sender, JobChangeData jobChangeData)
    {
    }
    
    #endregion Methods
}
