/*
 * Describes a meter by manufacturer, model, software version, id and type, each a mutable string
 * defaulting to empty.
 */
namespace ObdaZo.Messages;

public class Meter
{
    public string MeterManufacturer { get; set; } = string.Empty;
    public string MeterModel { get; set; } = string.Empty;
    public string MeterSoftwareVersion { get; set; } = string.Empty;
    public string MeterId { get; set; } = "";
    public string MeterType { get; set; } = "";
}
