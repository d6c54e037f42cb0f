/*
 * Presents a yes/no question. Title, subtitle and both button captions are stored at construction
 * and written into the YESNO.K3Z form request. Presses on the two answer keys are turned into the
 * OnYes and OnNo events.
 */
using System;
using static Sybeno.RBA.SDK.Message.x24_FormEntry;

namespace Sybeno.RBA.SDK.Workflow
{
    public class YesNoScreen : FormEntryScreen
    {
		readonly string _TitleText;
		readonly string _SubTitleText;
        readonly string _NoButtonText;
        readonly string _YesButtonText;

		public YesNoScreen(Terminal terminal, StringResource strings, string titleText, string subTitleText, string noButtonText, string yesButtonText):
			base(terminal, strings)
        {
            _TitleText = titleText;
            _SubTitleText = subTitleText;
            _NoButtonText = noButtonText;
            _YesButtonText = yesButtonText;
		}

		protected override Request newRequest()
		{
			Request request = new Request { FormName = _Strings.Form("YESNO.K3Z") };
            request.GetText("lbl1").Value = _TitleText;
            request.GetText("lbl2").Value = _SubTitleText;
            request.GetText("lbl4").Value = _NoButtonText;
            request.GetText("lbl5").Value = _YesButtonText;
            // lbl6 and lbl7 are set to empty strings so those labels show nothing.
            request.GetText("lbl6").Value = "";
            request.GetText("lbl7").Value = "";

            return request;
		}

		protected override void CustomResponse(Response response)
		{
			// Key "1" raises OnNo and key "4" raises OnYes; any other key goes to the base
			// handling.
			switch (response.KeyId)
			{
				case "1": OnNo?.Invoke(this); break;
				case "4": OnYes?.Invoke(this); break;
				default: base.CustomResponse(response); break;
			}
		}

		public event Action<Screen> OnYes;
		public event Action<Screen> OnNo;
	}
}
