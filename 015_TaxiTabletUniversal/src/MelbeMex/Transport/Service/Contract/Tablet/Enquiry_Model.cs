/*
 * Plain data classes that make up one driver enquiry, with DriverEnquiry at the top holding the
 * driver, device, contact, hail and booking parts. Every string starts empty and every nested
 * object or array is created up front, so a new enquiry has no null members and can be filled in
 * field by field.
 */
namespace MelbeMex.Transport.Service.Contract.Tablet;

public class DeviceData
{
    public string appVersion { get; set; } = "";

    public string deviceModel { get; set; } = "";

    public string deviceOSBuildNumber { get; set; } = "";

    public string deviceOSBuildVersion { get; set; } = "";

    public string deviceType { get; set; } = "";
}

public class DriverInfo
{
    public string driverNumber { get; set; } = "";

    public string driverID { get; set; } = "";

    public string vehicleID { get; set; } = "";

    public string systemID { get; set; } = "";
}

public class ContactInfo
{
    public string email { get; set; } = "";

    public string firstName { get; set; } = "";

    public string lastName { get; set; } = "";

    public string phone { get; set; } = "";
}

public class AddressInfo
{
    public string suburb { get; set; } = "";

    public string street { get; set; } = "";
}

public class HailInfo
{
    /// <summary>
    /// The job date is kept as a string, so whatever format the caller supplies is passed through
    /// unchanged.
    /// </summary>
    public string jobDate { get; set; } = "";

    public string reference { get; set; } = "";

    /// <summary>
    /// Pickup and destination both use AddressInfo, so each carries only a suburb and a street.
    /// </summary>
    public AddressInfo pickup { get; set; } = new AddressInfo();

    public AddressInfo destination { get; set; } = new AddressInfo();
}

public class BookingInfo
{
    public string accountName { get; set; } = "";

    public string accountNumber { get; set; } = "";

    public string driver { get; set; } = "";

    public string fleet { get; set; } = "";

    /// <summary>
    /// Booking repeats jobDate and reference from HailInfo, and the two copies are set
    /// independently.
    /// </summary>
    public string jobDate { get; set; } = "";

    public string name { get; set; } = "";

    public string phoneNumber { get; set; } = "";

    public string reference { get; set; } = "";

    public string taxi { get; set; } = "";
}

public class DriverEnquiry
{
    public string city { get; set; } = "";

    public string state { get; set; } = "";

    public string userType { get; set; } = "";

    /// <summary>
    /// Starts as an empty array rather than null, so callers can enumerate the categories without a
    /// null check.
    /// </summary>
    public string[] categorisation { get; set; } = Array.Empty<string>();

    public string notes { get; set; } = "";

    public DriverInfo driver { get; set; } = new DriverInfo();

    public DeviceData device { get; set; } = new DeviceData();

    public ContactInfo contact { get; set; } = new ContactInfo();

    public HailInfo hail { get; set; } = new HailInfo();

    public BookingInfo booking { get; set; } = new BookingInfo();
}
