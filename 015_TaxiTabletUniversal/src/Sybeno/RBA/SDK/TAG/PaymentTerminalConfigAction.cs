/*
 * Sets one configuration parameter value addressed by group and index number. The constructor
 * defaults PostLoad to NextAction and OnActionFailure to Abort.
 */
namespace Sybeno.RBA.SDK.TAG
{
	public class PaymentTerminalConfigAction
	{
		public PaymentTerminalConfigAction()
		{
			PostLoad = PostLoadAction.NextAction;
			OnActionFailure = ActionFailureProcess.Abort;
		}

		public string GroupNumber { get; set; }
		public string IndexNumber { get; set; }
		public string ParameterValue { get; set; }
		public PostLoadAction PostLoad { get; set; }
		public ActionFailureProcess OnActionFailure { get; set; }
	}
}
