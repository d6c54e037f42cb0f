// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Webkit
{
	/// <summary>
	/// A web view with no engine behind it: loading a page records it in the history and tells the
	/// client the page started and finished.
	/// </summary>
	public partial class WebView : Android.Widget.AbsoluteLayout
	{
		readonly List<string> history = new ();
		WebViewClient client = new ();

		public WebView (Context? context) : base (context)
		{
		}

		public WebView (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		public WebSettings Settings { get; } = new WebSettings ();

		public bool HorizontalScrollBarEnabled { get; set; }

		public bool VerticalScrollBarEnabled { get; set; }

		public string? Url => history.LastOrDefault ();

		public void SetWebViewClient (WebViewClient client) => this.client = client;

		public void LoadUrl (string url)
		{
			if (client.ShouldOverrideUrlLoading (this, new WebResourceRequest (Android.Net.Uri.Parse (url))))
				return;
			history.Add (url);
			client.OnPageStarted (this, url, null);
			client.OnPageFinished (this, url);
		}

		public void PostUrl (string url, byte[] postData)
		{
			history.Add (url);
			client.OnPageStarted (this, url, null);
			client.OnPageFinished (this, url);
		}

		public void StopLoading ()
		{
		}

		public void Reload ()
		{
			if (Url is string url) {
				client.OnPageStarted (this, url, null);
				client.OnPageFinished (this, url);
			}
		}

		public bool CanGoBack () => history.Count > 1;

		public void GoBack ()
		{
			if (!CanGoBack ())
				return;
			history.RemoveAt (history.Count - 1);
			client.OnPageStarted (this, Url!, null);
			client.OnPageFinished (this, Url!);
		}

		public void ClearCache (bool includeDiskFiles)
		{
		}

		sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
		{
			public WebResourceRequest (Android.Net.Uri url)
			{
				Url = url;
			}

			public Android.Net.Uri Url { get; }
		}
	}
}
