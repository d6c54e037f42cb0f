// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using System.Collections.Generic;
using Verifone.Vim.Api.Common;

namespace Verifone.Vim.Api.DeviceRequests.Display
{
    public class DisplayOutput
    {
        public Content Content { get; set; } = new Content();
        public override string ToString() => Content.ToString();
    }

    public class DisplayRequestData
    {
        public List<DisplayOutput> DisplayOutput { get; set; } = new List<DisplayOutput>();
    }
}
