// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
namespace Verifone.Vim.Api.Common.Receipt
{
    public class Receipt
    {
        public Content Content { get; set; } = new Content();
        public bool? SignatureRequired { get; set; }
    }
}
