namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Specific IP services connect to. Plugins can use these to request additional network connections (ethernet or WiFi)
/// </summary>
public class NetworkAddressData : TransportLayerAddressData
{
    /// <summary>
    /// Initialized the Network communication address that will connect from this device out to another IP address (can be local).
    /// </summary>
    /// <param name="server">Client's IP address. Internal addresses are "192.168.*.*" "10.*.*.*" "172.16.*.*"</param>
    /// <param name="port">TCP port to connect to on the remote device.</param>
    /// <param name="serviceType">User friendly name of the service this program will be connecting to</param>
    /// <param name="name">Device/Host name</param>
    public NetworkAddressData(string server,int port,string serviceType, string name)
    {
        Address = server;
        Port = port;
        ServiceType = serviceType;
        Name = name;
    }

    /// <summary>
    /// User friendly name of the service this program will be connecting to
    /// </summary>
    public string ServiceType { get; set; }

    /// <summary>
    /// TCP port to connect to on the remote device.
    /// </summary>
    public int Port { get; set; }

    /// <summary>
    /// Compares to see if another NetworkAddress object is the same as this one
    /// </summary>
    /// <param name="obj">Object that derives from another NetworkAddress object</param>
    /// <returns></returns>
    public override bool Equals(object obj)
    {
        // A null or an object of another type becomes null here, so Equals returns false.
        NetworkAddressData T1 = obj as NetworkAddressData;
        // Name is not compared, so two addresses that differ only in host name are equal. The cast
        // to object keeps the null test from calling the overloaded operator, which would call
        // Equals again.
        return ((object)T1 != null && string.Equals(ServiceType, T1.ServiceType) && string.Equals(Address, T1.Address) && (Port == T1.Port));
    }

    /// <summary>
    /// Calculates a hash code
    /// </summary>
    public override int GetHashCode()
    {
        // 17 * 23 is the constant 391.
        int hash = unchecked(17 * 23);
        int? hashIP = Address?.GetHashCode();
        // With an address set, the hash is 391 plus the address hash, and Port and ServiceType
        // only count when Address is null. Equal objects share Address, so they still hash alike.
        int? hashpage = (hashIP == null ? null : (hash + (int)hashIP));
        return (hashpage == null ? Port.GetHashCode() + ServiceType.GetHashCode() : (int)hashpage);
    }

    /// <summary>
    /// Is case sensitive
    /// </summary>
    public static bool operator ==(NetworkAddressData T1, NetworkAddressData T2)
    {
        // Casting to object tests for null by reference instead of re-entering this operator. Two
        // nulls are equal.
        if ((object)T1 == null) return ((object)T2) == null;
        return T1.Equals(T2);
    }
    /// <summary>
    /// Compares to see if the addresses are not the same
    /// </summary>
    public static bool operator !=(NetworkAddressData T1, NetworkAddressData T2)
    {
        return !(T1 == T2);
    }
}
