// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Views.Accessibility
{
	/// <summary>The host runs no accessibility services.</summary>
	public sealed partial class AccessibilityManager : Java.Lang.Object
	{
		public IList<Android.AccessibilityServices.AccessibilityServiceInfo> GetEnabledAccessibilityServiceList (Android.AccessibilityServices.FeedbackFlags feedbackTypeFlags) =>
			new List<Android.AccessibilityServices.AccessibilityServiceInfo> ();
	}
}
