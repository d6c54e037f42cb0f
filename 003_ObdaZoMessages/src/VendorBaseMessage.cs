/*
 * Shared envelope fields inherited by the generic request and response message wrappers.
 */
namespace ObdaZo.Messages
{
    public class VendorBaseMessage
    {
        public VendorMessageType Type { get; set; }
        public Guid Id { get; set; } = Guid.Empty;
        /// <summary>
        /// Set once, at construction.
        /// </summary>
        public DateTime LocalTimeIso { get; set; } = DateTime.Now.ToLocalTime();
        public string Version { get; set; } = "1.0";
    }
}
