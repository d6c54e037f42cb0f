namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Struct that represents a USB HID device. HID devices require a vendor ID and product ID to identify a single device.
/// </summary>
public struct UsbIdentifier
{
    /// <summary>
    /// Number assigned to the device's vendor.
    /// </summary>
    public int VendorId;

    /// <summary>
    /// Unique number assigned to specific models or devices types.
    /// </summary>
    public int ProductId;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="vendorID">Vendor ID</param>
    /// <param name="productID">Product ID</param>
    public UsbIdentifier(int vendorID, int productID)
    {
        VendorId = vendorID;
        ProductId = productID;
    }

    /// <summary>
    /// Compares this struct against another
    /// </summary>
    public override bool Equals(object obj)
    {
        // A null or any other boxed type is never equal.
        if (obj is UsbIdentifier)
        {
            UsbIdentifier S1 = (UsbIdentifier)obj;
            return ((VendorId == S1.VendorId) && (ProductId == S1.ProductId));
        }
        else return false;
    }

    /// <summary>
    /// Calculates a hashcode
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
        // Example: VendorId 1 and ProductId 2 give (391 + 1) * 23 + 2 = 9018.
        int hash = unchecked(17 * 23) + VendorId.GetHashCode();
        hash = hash * 23 + ProductId.GetHashCode();
        return hash;
    }

    /// <summary>
    /// Struct Comparer
    /// </summary>
    public static bool operator ==(UsbIdentifier T1, UsbIdentifier T2)
    {
        // A struct is never null, so no null check is needed here. T2 is boxed when it is passed
        // to Equals.
        return T1.Equals(T2);
    }

    /// <summary>
    /// Compares to see if the identifiers are not the same
    /// </summary>
    public static bool operator !=(UsbIdentifier T1, UsbIdentifier T2)
    {
        return !(T1 == T2);
    }
}
