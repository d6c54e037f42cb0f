/*
 * Shows the page described by the view model's BrowserTarget in a WebView, either as a plain load
 * or as a POST. For a POST the WebView stays hidden during the first load. A page-finished
 * callback then redirects to PostCompleteUri or reveals the page, and keeps the back button state
 * in step with the WebView history. A back command from the view model steps the WebView back. The
 * other classes here only tie a view model to a layout.
 */
using Android.OS;
using Android.Views;
using Android.Webkit;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;
using System.Text;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
        typeof(TaxiTabletUniversal.Core.ViewModels.MainViewModel),
        Resource.Id.fragment_container)]
    public class BrowserView : BaseFragmentView<BrowserViewModel>
    {
        /// <summary>
        /// Forwards each finished page URL to an optional action; with none set it acts as a plain
        /// WebViewClient.
        /// </summary>
        private class WebViewListener : WebViewClient
        {
            public Action<string> OnPageFinishedAction { get; set; }
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                OnPageFinishedAction?.Invoke(url);
            }
        }

        BrowserViewModel _ViewModel;
        WebView _WebView;

        public BrowserView() : base(Resource.Layout.view_browser)
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _ViewModel = ViewModel;

            if (null != _ViewModel)
            {
                // Removing before adding keeps the handler registered once even if OnCreate runs
                // again on this instance.
                _ViewModel.BrowserBackCommanded -= ViewModel_BrowserBackCommanded;
                _ViewModel.BrowserBackCommanded += ViewModel_BrowserBackCommanded;
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            // Everything below runs on each resume, so the page is loaded again whenever the
            // fragment returns.
            var browserTarget = ViewModel.BrowserTarget;

            _WebView = View.FindViewById<WebView>(Resource.Id.browser_webview);

            _WebView.Settings.JavaScriptEnabled = true;
            _WebView.HorizontalScrollBarEnabled = true;
            _WebView.VerticalScrollBarEnabled = true;

            if (browserTarget.ClearCache)
            {
                CookieManager.Instance.RemoveAllCookie();
                _WebView.ClearCache(true);
            }

            // A new client replaces the earlier one, so an action set on a previous resume no
            // longer fires.
            WebViewListener listener = new WebViewListener();
            _WebView.SetWebViewClient(listener);

            if (browserTarget.IsPostRequest)
            {
                // Hide the browser until the stripe issuer handlign even sis complete. The reason for this from
                // STRIPE , upon receiving the first POST from us, the will immledy GET a url ith ??ClientSecret=lsdkljflksdjflkadf
                // on the end. Then ATER that they will load the actual target page. IF we show the site during the POST
                // process and theor first GET to us we cause an error. However in testing I did receive at some point a NON
                // stripe error related to not conecting to my "business".
                _WebView.Visibility = ViewStates.Invisible;

                listener.OnPageFinishedAction = (url) =>
                {
                    // Example: the POST finishes on the target Uri, so PostCompleteUri is loaded
                    // while still hidden. When that page finishes, the URL differs and the view is
                    // shown.
                    if ((url == browserTarget.Uri) &&
                        (!string.IsNullOrWhiteSpace(browserTarget.PostCompleteUri)))
                    {
                        _WebView.LoadUrl(browserTarget.PostCompleteUri);
                    }
                    else
                    {
                        _WebView.Visibility = ViewStates.Visible;

                        // Only a URL changed by MakeUriDocumentSafe is loaded again, and that
                        // reload's finish goes through the same check.
                        string suggestedUri = BrowserViewModel.MakeUriDocumentSafe(url);

                        if (suggestedUri != url)
                        {
                            _WebView.LoadUrl(suggestedUri);
                        }
                    }

                    if (null != _ViewModel)
                    {
                        // The plain-load path attaches no action, so this is updated only for POST
                        // targets.
                        _ViewModel.BackButtonEnabled = _WebView.CanGoBack();
                    }
                };

                // PostData must not be null, since Encoding.GetBytes throws on a null string.
                byte[] postData = Encoding.UTF8.GetBytes(browserTarget.PostData);

                _WebView.PostUrl(browserTarget.Uri, postData);
            }
            else
            {
                string suggestedUri = BrowserViewModel.MakeUriDocumentSafe(browserTarget.Uri);

                _WebView.LoadUrl(suggestedUri);
            }
        }

        private void ViewModel_BrowserBackCommanded(object sender, EventArgs e)
        {
            try
            {
                // _WebView is null until the first OnResume, and any error from going back is
                // swallowed.
                _WebView?.GoBack();
            }
            catch
            {
            }
        }
    }


    [MvxFragmentPresentation(
        typeof(TaxiTabletUniversal.Core.ViewModels.MainViewModel),
        Resource.Id.fragment_container)]
    public class CoverView : BaseFragmentView<CoverViewModel>
    {
        public CoverView() : base(Resource.Layout.view_cover)
        {
        }
    }

    [MvxFragmentPresentation(
        typeof(TaxiTabletUniversal.Core.ViewModels.MainViewModel),
        Resource.Id.fragment_container)]
    public class CreditCardView : BaseFragmentView<CreditCardViewModel>
    {
        public CreditCardView() : base(Resource.Layout.view_creditcard)
        {
        }

        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }

    [MvxFragmentPresentation(
        typeof(TaxiTabletUniversal.Core.ViewModels.MainViewModel),
        Resource.Id.fragment_container)]
    public class ExternalAvailabilityView : BaseFragmentView<ExternalAvailabilityViewModel>
    {
        public ExternalAvailabilityView() : base(Resource.Layout.view_externalavailability)
        {
        }

        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }

}
