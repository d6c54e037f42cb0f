/*
 * Fragment hosting an Android WebView whose target comes from BrowserViewModel.BrowserTarget. On
 * each resume it configures the WebView, optionally clears cookies and cache, then either loads
 * the target URI or posts form data to it. A private WebViewClient rewrites navigations through
 * BrowserViewModel.MakeUriDocumentSafe. For posts, it also reports finished pages to a callback
 * that chains to a follow-up URI and reveals the view. Back and refresh requests from the view
 * model are forwarded to the current WebView.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Shared;
using Uri = Android.Net.Uri;
using WebView = Android.Webkit.WebView;
using Console = System.Console;
using Encoding = System.Text.Encoding;
using String = Java.Lang.String;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class BrowserView : BaseFragmentView<BrowserViewModel>
    {
        /// <summary>
        /// Assigned in OnResume and null until then, which the back and refresh handlers tolerate
        /// with null-conditional calls.
        /// </summary>
        private Android.Webkit.WebView _WebView = null;

        public BrowserView() : base(Resource.Layout.FragmentBrowser)
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (this.ViewModel != null)
            {
                // Removing before adding keeps a single subscription if OnCreate runs again for
                // the same view model.
                this.ViewModel.BrowserBackCommanded -= ViewModel_BrowserBackCommanded;
                this.ViewModel.BrowserBackCommanded += ViewModel_BrowserBackCommanded;
                this.ViewModel.BrowserRefreshCommanded -= ViewModel_BrowserRefreshCommanded;
                this.ViewModel.BrowserRefreshCommanded += ViewModel_BrowserRefreshCommanded;
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            _WebView = this.View.FindViewById<Android.Webkit.WebView>(Resource.Id.fragment_browser_web_view);
            _WebView.Settings.JavaScriptEnabled = true;
            _WebView.HorizontalScrollBarEnabled = true;
            _WebView.VerticalScrollBarEnabled = true;
            // A fresh client is created on every resume; its finish callback is set only on the
            // post path.
            WebViewListener listener = new WebViewListener();
            _WebView.SetWebViewClient(listener);

            if (this.ViewModel != null)
            {
                var browserTarget = this.ViewModel.BrowserTarget;

                // Cookies and cache are cleared before loading, so the request starts without
                // earlier cookies or cached content.
                if (browserTarget.ClearCache)
                {
                    CookieManager.Instance?.RemoveAllCookie();
                    _WebView.ClearCache(true);
                }

                // The view stays invisible while the post runs. Example with Uri A and
                // PostCompleteUri B: when A finishes, B loads while still hidden, and when B
                // finishes the view shows. With no PostCompleteUri, the view shows as soon as A
                // finishes.
                if (browserTarget.IsPostRequest)
                {
                    _WebView.Visibility = ViewStates.Invisible;

                    listener.OnPageFinishedAction = (url) => {
                        if (url == browserTarget.Uri && !string.IsNullOrWhiteSpace(browserTarget.PostCompleteUri))
                        {
                            _WebView.LoadUrl(browserTarget.PostCompleteUri);
                        }
                        else
                        {
                            _WebView.Visibility = ViewStates.Visible;

                            // A finished page whose URI the view model rewrites is reloaded at the
                            // rewritten address.
                            if (BrowserViewModel.MakeUriDocumentSafe(url, out string actualUri))
                            {
                                _WebView.LoadUrl(actualUri);
                            }
                        }

                        // Refreshes the view model's back-button state after every finished page
                        // in post mode.
                        this.ViewModel.BackButtonEnabled = _WebView.CanGoBack();
                    };
                    // A null PostData is sent as an empty UTF-8 body.
                    var postData = Encoding.UTF8.GetBytes(browserTarget.PostData ?? "");
                    _WebView.PostUrl(browserTarget.Uri, postData);
                }
                else
                {
                    // actualUri is loaded whatever the method returns.
                    BrowserViewModel.MakeUriDocumentSafe(browserTarget.Uri, out string actualUri);
                    _WebView.LoadUrl(actualUri);
                }
            }
        }

        private void ViewModel_BrowserBackCommanded(object sender, EventArgs e)
        {
            // Navigation exceptions are swallowed so a view-model command cannot crash the
            // fragment.
            try
            {
                _WebView?.GoBack();
            }
            catch { }
        }

        private void ViewModel_BrowserRefreshCommanded(object sender, EventArgs e)
        {
            try
            {
                _WebView?.Reload();
            }
            catch { }
        }

        private class WebViewListener : WebViewClient
        {
            public Action<string> OnPageFinishedAction;

            public WebViewListener() {
            }

            /// <summary>
            /// Returning true tells the WebView the app handled the navigation: the current load is
            /// stopped and the rewritten URI is loaded instead. Otherwise default handling applies.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                if (BrowserViewModel.MakeUriDocumentSafe(request.Url.ToString(), out string actualUri))
                {
                    view.StopLoading();
                    view.LoadUrl(actualUri);
                    return true;
                }
                else
                {
                    return base.ShouldOverrideUrlLoading(view, request);
                }
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                OnPageFinishedAction?.Invoke(url);
            }
        }
    }
}
