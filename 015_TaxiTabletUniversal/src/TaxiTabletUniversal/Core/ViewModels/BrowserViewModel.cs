namespace TaxiTabletUniversal.Core.ViewModels
{
    using System;
    using System.Windows.Input;
    using MvvmCross.Commands;

    /// <summary>
    /// Defines the <see cref="BrowserViewParameter" />
    /// </summary>
    public struct BrowserViewParameter
    {
        /// <summary>
        /// Gets or sets the Uri
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// Gets or sets the PostData
        /// </summary>
        public string PostData { get; set; }

        /// <summary>
        /// Gets or sets the PostCompleteUri
        /// </summary>
        public string PostCompleteUri { get; set; }

        /// <summary>
        /// Gets a value indicating whether IsPostRequest
        /// </summary>
        public bool IsPostRequest
        {
            // A request counts as a POST whenever PostData is non-null, so an empty string still
            // makes it a POST; only null means GET.
            get { return PostData != null; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ClearCache
        /// </summary>
        public bool ClearCache { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowserViewParameter"/> struct.
        /// </summary>
        /// <param name="uri">The uri<see cref="string"/></param>
        /// <param name="postData">The postData<see cref="string"/></param>
        /// <param name="postCompleteUri">The postCompleteUri<see cref="string"/></param>
        /// <param name="clearCache">The clearCache<see cref="bool"/></param>
        public BrowserViewParameter(string uri, string postData = null, string postCompleteUri = null, bool clearCache = false)
        {
            Uri = uri;
            PostData = postData;
            PostCompleteUri = postCompleteUri;
            ClearCache = clearCache;
        }
    }

    /// <summary>
    /// Defines the <see cref="BrowserViewModel" />
    /// </summary>
    public class BrowserViewModel : BasePageViewModel<BrowserViewParameter>
    {
        /// <summary>
        /// The MakeUriDocumentSafe
        /// </summary>
        /// <param name="uri">The uri<see cref="string"/></param>
        /// <param name="documentSafeUri">The documentSafeUri<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public static bool MakeUriDocumentSafe(string uri, out string documentSafeUri)
        {
            const string googleDocsViewPattern = "https://docs.google.com/gview?embedded=true&url=";
            const string googleDocsPrefix = "https://docs.google.com";

            // Links already pointing at the docs.google.com host are left alone so a viewer link
            // is never wrapped a second time. Null or empty input falls through unchanged and
            // returns false.
            if (!string.IsNullOrEmpty(uri) && !uri.StartsWith(googleDocsPrefix, StringComparison.OrdinalIgnoreCase))
            {
                // only wrap this link if it is a PDF or document
                if (uri.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ||
                    uri.EndsWith(".doc", StringComparison.OrdinalIgnoreCase) ||
                    uri.EndsWith(".docx", StringComparison.OrdinalIgnoreCase))
                {
                    documentSafeUri = googleDocsViewPattern + uri;
                    return true;
                }
            }

            // On no match the input is passed through as is, including null, so callers can always
            // use documentSafeUri whatever the return value.
            documentSafeUri = uri;
            return false;
        }


        /// <summary>
        /// Gets the BrowserTarget
        /// </summary>
        public BrowserViewParameter BrowserTarget { get; private set; }

        /// <summary>
        /// Starts enabled; the setter raises a change only when the value actually differs.
        /// </summary>
        private bool _BackButtonEnabled = true;

        /// <summary>
        /// Gets or sets a value indicating whether BackButtonEnabled
        /// </summary>
        public bool BackButtonEnabled
        {
            get { return _BackButtonEnabled; }
            set
            {
                if (_BackButtonEnabled != value)
                {
                    _BackButtonEnabled = value;
                    RaisePropertyChanged(() => BackButtonEnabled);
                }
            }
        }

        /// <summary>
        /// The event that is raised when the go back button is pressed by the user.
        /// </summary>
        public event EventHandler BrowserBackCommanded;

        /// <summary>
        /// The event that is raised when the refresh button is pressed by the user.
        /// </summary>
        public event EventHandler BrowserRefreshCommanded;

        /// <summary>
        /// Gets the BackButtonText
        /// </summary>
        public string BackButtonText
        {
            get { return AppState.Language.Back; }
        }

        /// <summary>
        /// Gets the RefreshButtonText
        /// </summary>
        public string RefreshButtonText
        {
            get { return AppState.Language.Refresh; }
        }

        /// <summary>
        /// Gets the LoadingText
        /// </summary>
        public string LoadingText
        {
            get { return AppState.Language.Loading; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BrowserViewModel"/> class.
        /// </summary>
        public BrowserViewModel() : base()
        {
        }

        /// <summary>
        /// The Prepare
        /// </summary>
        /// <param name="parameter">The parameter<see cref="BrowserViewParameter"/></param>
        public override void Prepare(BrowserViewParameter parameter)
        {
            // Stored as given; since BrowserViewParameter is a struct, later changes to the
            // caller's copy do not reach it.
            this.BrowserTarget = parameter;
        }

        /// <summary>
        /// Gets the BrowserBackCommand
        /// </summary>
        public ICommand BrowserBackCommand
        {
            get
            {
                // A new command is built on every get. The view raises an event, and the page
                // handles the navigation itself, since the view model holds no browser.
                return new MvxCommand(
                    () => BrowserBackCommanded?.Invoke(this, new EventArgs()));
            }
        }

        /// <summary>
        /// Gets the BrowserRefreshCommand
        /// </summary>
        public ICommand BrowserRefreshCommand
        {
            get
            {
                // As with back, the refresh is only signalled through an event for the view to act
                // on.
                return new MvxCommand(
                    () => BrowserRefreshCommanded?.Invoke(this, new EventArgs()));
            }
        }
    }
}
