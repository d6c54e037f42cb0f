// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
namespace Verifone.Vim.Api.TerminalInformation
{
    public class TerminalInformation
    {
        public string SerialNumber { get; set; }
        public string TerminalId { get; set; }
        public string Model { get; set; }
    }
}
