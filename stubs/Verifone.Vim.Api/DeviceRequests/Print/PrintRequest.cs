// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using Verifone.Vim.Api.Common;

namespace Verifone.Vim.Api.DeviceRequests.Print
{
    public class PrintRequestData
    {
        public Content Content { get; set; } = new Content();
    }

    public interface IPrintReceiver
    {
        void PrintSuccess();
        void PrintFailure();
    }
}
