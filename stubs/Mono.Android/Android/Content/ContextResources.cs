// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public abstract partial class Context
	{
		static readonly Android.Content.Res.Resources resources = new ();

		public const string InputMethodService = "input_method";
		public const string WindowService = "window";
		public const string NotificationService = "notification";

		public virtual Android.Content.Res.Resources Resources => resources;

		/// <summary>The system services a screen uses.</summary>
		static Context ()
		{
			services [InputMethodService] = new Android.Views.InputMethods.InputMethodManager ();
			services [WindowService] = new Android.Views.WindowManager ();
			services [NotificationService] = new Android.App.NotificationManager ();
		}
	}
}
