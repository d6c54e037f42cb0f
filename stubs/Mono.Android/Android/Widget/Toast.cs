// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Widget
{
	/// <summary>A short message; shown ones are kept, in order, for the host to show.</summary>
	public partial class Toast : Java.Lang.Object
	{
		public static List<string> Shown { get; } = new ();

		readonly string text;

		Toast (string text)
		{
			this.text = text;
		}

		public static Toast MakeText (Android.Content.Context? context, string? text, ToastLength duration) => new Toast (text ?? "");

		public virtual void Show ()
		{
			lock (Shown)
				Shown.Add (text);
		}
	}
}
