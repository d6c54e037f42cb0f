using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace TaxiTabletUniversal.Core.Payment
{
    /// <summary>
    /// Base of the card payment gateways. The city settings hold one instance per kind of card
    /// (terminal card, manually keyed card, ride card, in-app card); each answers what it supports
    /// and authorises, checks balances and reverses through its own web service.
    /// </summary>
    public abstract class AuthorizationService
    {
        /// <summary>
        /// Format of AuthorizationResult.AuthorisationDate, e.g. "2024-03-01 14:26:05".
        /// </summary>
        protected const string AuthorisationDateFormat = "yyyy-MM-dd HH:mm:ss";

        private const int _DefaultTimeout_ms = 30 * 1000;

        /// <summary>
        /// BIN prefixes (the leading digits of a card number) of the ride cards the city accepts;
        /// set by the city settings. Empty means no card is a ride card.
        /// </summary>
        public static IReadOnlyCollection<string> RideCardBINRanges { get; set; } = Array.Empty<string>();

        private static readonly HttpClient _HttpClient = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private static readonly ConcurrentDictionary<string, HttpClient> _RoutedHttpClients = new ConcurrentDictionary<string, HttpClient>();

        public virtual bool IsManualEntrySupported => false;
        public virtual bool IsManualEntryCvvRequired => false;
        public virtual bool IsCardExpirySupported => false;
        public virtual bool IsBalanceCheckSupported => false;
        public virtual bool IsBalanceCheckRequired => false;
        public virtual bool IsCardRemovalAllowed => true;

        public virtual bool IsPinOptional(string cardNumber) => false;

        public abstract Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails);

        public abstract Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails);

        public abstract void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails);

        /// <summary>
        /// Services without a session of their own are always logged on.
        /// </summary>
        public virtual Task<AuthenticationResult> LoginAsync()
            => Task.FromResult(new AuthenticationResult { IsAuthorized = true });

        public virtual Task<AuthenticationResult> LogoutAsync()
            => Task.FromResult(new AuthenticationResult { IsAuthorized = true });

        /// <summary>
        /// Only services handling debit (Interac) cards have MAC keys to refresh.
        /// </summary>
        public virtual Task RefreshInteracKeysAsync(bool showMessageWhenSuccessful = false)
            => Task.CompletedTask;

        public virtual Task<SaveTransactionDetailsResult> TrySaveTransactionDetailsAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
            => Task.FromResult(new SaveTransactionDetailsResult
            {
                Succeeded = false,
                DeclinedReason = "Saving transaction details is not supported."
            });

        /// <summary>
        /// True when the card number starts with one of the city's ride card BIN prefixes. Masked
        /// numbers keep their first digits, so "530375******0016" matches prefix "530375".
        /// </summary>
        public static bool IsRideCardBINRange(string cardNumber)
        {
            if (string.IsNullOrWhiteSpace(cardNumber))
                return false;

            return RideCardBINRanges.Any(bin => !string.IsNullOrEmpty(bin) && cardNumber.StartsWith(bin, StringComparison.Ordinal));
        }

        /// <summary>
        /// Whether the service that would authorise this card asks for a balance before paying.
        /// </summary>
        public static bool IsBalanceCheckRequiredOnCard(string cardNumber, CreditCardPaymentDetails.EntryMethodType entryMethod)
            => GetServiceForCard(cardNumber, entryMethod)?.IsBalanceCheckRequired ?? false;

        /// <summary>
        /// Whether the service that would authorise this card can check its balance.
        /// </summary>
        public static bool IsBalanceCheckSupportedOnCard(string cardNumber, CreditCardPaymentDetails.EntryMethodType entryMethod)
            => GetServiceForCard(cardNumber, entryMethod)?.IsBalanceCheckSupported ?? false;

        /// <summary>
        /// The same choice the job state makes when it authorises a card: ride cards (never chip or
        /// tap) go to the ride card service, keyed cards to the manual service, the rest to the
        /// card service.
        /// </summary>
        private static AuthorizationService? GetServiceForCard(string cardNumber, CreditCardPaymentDetails.EntryMethodType entryMethod)
        {
            var settings = AppState.CityFleetSettings;
            if (settings == null)
                return null;

            if (entryMethod != CreditCardPaymentDetails.EntryMethodType.EMVContact &&
                entryMethod != CreditCardPaymentDetails.EntryMethodType.EMVContactless &&
                IsRideCardBINRange(cardNumber))
            {
                return settings.RideCardAuthorizationService;
            }

            return entryMethod == CreditCardPaymentDetails.EntryMethodType.Keyed
                ? settings.ManualAuthorizationService
                : settings.CardAuthorizationService;
        }

        /// <summary>
        /// The last four characters, or the whole value when shorter; null gives an empty string.
        /// </summary>
        protected static string LastFour(string? value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            return value.Length <= 4 ? value : value.Substring(value.Length - 4);
        }

        protected static Task<WebResponseData> SendPostRequestAsync(string postData, string url, (string header, string value)[]? headers = null,
            string contentType = "text/xml", int timeout = _DefaultTimeout_ms)
            => SendRequestAsync(_HttpClient, HttpMethod.Post, url, postData, headers, contentType, timeout);

        /// <summary>
        /// A GET carries no body; the content type is sent on its empty content.
        /// </summary>
        protected static Task<WebResponseData> SendGetRequestAsync(string url, (string header, string value)[]? headers = null,
            string contentType = "text/xml", int timeout = _DefaultTimeout_ms)
            => SendRequestAsync(_HttpClient, HttpMethod.Get, url, null, headers, contentType, timeout);

        /// <summary>
        /// Posts to url through the whitelisted waypoint, which forwards it as an HTTP proxy.
        /// </summary>
        protected static Task<WebResponseData> SendRoutedPostRequestAsync(string postData, string waypointUrl, string url,
            (string header, string value)[]? headers = null, string contentType = "text/xml", int timeout = _DefaultTimeout_ms)
            => SendRequestAsync(GetRoutedHttpClient(waypointUrl), HttpMethod.Post, url, postData, headers, contentType, timeout);

        protected static Task<WebResponseData> SendRoutedGetRequestAsync(string waypointUrl, string url,
            (string header, string value)[]? headers = null, string contentType = "text/xml", int timeout = _DefaultTimeout_ms)
            => SendRequestAsync(GetRoutedHttpClient(waypointUrl), HttpMethod.Get, url, null, headers, contentType, timeout);

        private static HttpClient GetRoutedHttpClient(string waypointUrl)
            => _RoutedHttpClients.GetOrAdd(waypointUrl, w => new HttpClient(new HttpClientHandler
            {
                Proxy = new WebProxy(new Uri(w)),
                UseProxy = true,
            })
            { Timeout = Timeout.InfiniteTimeSpan });

        /// <summary>
        /// Never throws. Succeeded only on a 2xx reply, whose body is the Data; otherwise Data
        /// holds the status or exception text. FailureAfterWebRequestSent is set when the request
        /// went out (an error reply or a timeout), so the server may have acted on it.
        /// </summary>
        private static async Task<WebResponseData> SendRequestAsync(HttpClient client, HttpMethod method, string url, string? body,
            (string header, string value)[]? headers, string contentType, int timeout)
        {
            var sent = false;
            try
            {
                using var request = new HttpRequestMessage(method, url);
                request.Content = new StringContent(body ?? string.Empty);
                request.Content.Headers.Remove("Content-Type");
                request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                foreach (var (header, value) in headers ?? Array.Empty<(string, string)>())
                {
                    if (!request.Headers.TryAddWithoutValidation(header, value))
                        request.Content.Headers.TryAddWithoutValidation(header, value);
                }

                using var cancellation = new CancellationTokenSource(timeout);
                sent = true;
                using var response = await client.SendAsync(request, cancellation.Token);
                var data = await response.Content.ReadAsStringAsync(cancellation.Token);
                return response.IsSuccessStatusCode
                    ? new WebResponseData { Succeeded = true, Data = data }
                    : new WebResponseData
                    {
                        Succeeded = false,
                        FailureAfterWebRequestSent = true,
                        Data = $"{(int)response.StatusCode} {response.ReasonPhrase} {data}".Trim(),
                    };
            }
            catch (HttpRequestException ex) when (ex.HttpRequestError == HttpRequestError.ConnectionError || ex.HttpRequestError == HttpRequestError.NameResolutionError)
            {
                return new WebResponseData { Succeeded = false, FailureAfterWebRequestSent = false, Data = ex.Message };
            }
            catch (Exception ex)
            {
                return new WebResponseData { Succeeded = false, FailureAfterWebRequestSent = sent, Data = ex.Message };
            }
        }
    }
}
