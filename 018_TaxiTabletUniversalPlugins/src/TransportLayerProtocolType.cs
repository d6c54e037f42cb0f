namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Supported transport layer protocols for direct and network connections
/// </summary>
public enum TransportLayerProtocolType
{
    /// <summary>
    /// No network protocol is supported at all
    /// </summary>
    NONE,

    /// <summary>
    /// The network protocol (Infosharing) used on TaxiTablet.
    /// </summary>
    RFCOMM,

    /// <summary>
    /// The network protocol (Infosharing) used by TaxiCharge e.g: Infotec mouse.
    /// </summary>
    RFCOMM_TaxiCharge,

    /// <summary>
    /// Bluetooth Low Energy (BLE) protocol used by apps from LORRIRIA (e.g: SmartTouch 8035) which have a black icon.
    /// </summary>
    BLE_LORRIRIA8035,

    /// <summary>
    /// Bluetooth Low Energy (BLE) protocol used by Taxymeters from Digitax.
    /// </summary>
    BLE_DIGITAX_F4,

    /// <summary>
    /// Bluetooth Low Energy (BLE) protocol used by FLIC2 devices.
    /// </summary>
    BLE_FLIC2_ALARM,

    /// <summary>
    /// Use internal Bluetooth management instead of any lib code. Not fully supported.
    /// </summary>
    BT_EXTERNALLY_MANAGED,
    
    /// <summary>
    /// Communication (network) protocol using TCP/IP and proceeded by a JSON messages e.q: Orio M2M protocol.
    /// </summary>
    TCP,
    
    /// <summary>
    /// Communication (network) protocol using MQTT and any JSON messages.
    /// </summary>
    MQTT,

    // Further links the app's device classes name.
    BluetoothLE,
    NordicPrecise,
    NordicSmartMicrosFhv,
    FIT,
    WirelessSerial,
    USB,
    UsbUart,
    SerialOverUSB,
    SerialCable,
    SerialDatabusSLIPLrcBcc,
    PortProtocol,
    External,

    // The names the app's device classes use for the protocols above.
    Nil = NONE,
    Bluetooth = RFCOMM,
    // A serial device's link is the Bluetooth serial port profile.
    Serial = RFCOMM,
    SingleChannelSerialPort = BLE_LORRIRIA8035,
    Ble = BLE_DIGITAX_F4,
    BleDevice = BLE_FLIC2_ALARM,
    NetworkPeerToPeer = TCP
}
