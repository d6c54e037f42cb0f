// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Webkit
{
	public partial class WebViewClient : Java.Lang.Object
	{
		/// <summary>False lets the web view load the page itself.</summary>
		public virtual bool ShouldOverrideUrlLoading (WebView view, IWebResourceRequest request) => false;

		public virtual void OnPageStarted (WebView view, string url, Android.Graphics.Bitmap? favicon)
		{
		}

		public virtual void OnPageFinished (WebView view, string url)
		{
		}
	}
}
