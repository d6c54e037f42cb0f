/*
 * Builds a request for the THANKYOU.K3Z form, resolved through the string resources, and fills
 * label lbl3 with the company name given at construction.
 */
using static Sybeno.RBA.SDK.Message.x24_FormEntry;

namespace Sybeno.RBA.SDK.Workflow
{
    public class ThankYouScreen : FormEntryScreen
    {
		string _company;
		public ThankYouScreen(Terminal terminal, StringResource strings, string company):
			base(terminal, strings)
		{
			_company = company;
		}

		protected override Request newRequest()
		{
			Request request = new Request { FormName = _Strings.Form("THANKYOU.K3Z") };
			request.GetText("lbl3").Value = _company;
			return request;
		}
	}
}
