/*
 * Moves bytes over the network with System.Net.WebClient: FtpUpload sends data to a file under a
 * base URI using credentials, DownloadDataAsync fetches a URI's bytes, and UploadFile POSTs a
 * payload with metadata headers and logs its size. Failures come back as swallowed exceptions,
 * null or false rather than thrown errors.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Shared;
using WebClient = System.Net.WebClient;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidWebClient : IWebClient
    {
        public MvxDroidWebClient()
        {
        }

        /// <summary>
        /// Because this is async void, callers cannot await it or learn whether it worked, and
        /// every exception is swallowed. The filename is resolved relative to baseUri, so a base
        /// without a trailing slash loses its last path segment.
        /// </summary>
        public async void FtpUpload(Uri baseUri, string filename, string username, string password, byte[] data)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    Uri destinationUri = new Uri(baseUri, filename);
                    client.Credentials = new NetworkCredential(username, password);

                    byte[] responseArray = await client.UploadDataTaskAsync(destinationUri, data);

                    var response = System.Text.Encoding.ASCII.GetString(responseArray);
                }
            }
            catch (Exception)
            {
            }
        }

        public Task<Byte[]> DownloadDataAsync(string uri)
        {
            try
            {
                // The catch only covers synchronous errors such as a malformed URI. Network
                // failures surface as a faulted task for the caller to handle.
                return new WebClient().DownloadDataTaskAsync(new Uri(uri));
            }
            catch (Exception ex)
            {
                AppState.Logger.Log(LogType.Error, "DownloadDataAsync ex:" + ex?.ToString());
                // When a synchronous error is caught, the caller gets a completed task with a null
                // result rather than an exception.
                return Task.FromResult<Byte[]>(null);
            }
        }

        public async Task<bool> UploadFile(byte[] payload, string uri, Dictionary<string, string> fileMetaData)
        {
            bool success = false;

            try
            {
                WebClient wc = new WebClient();
                // Each metadata pair becomes a request header. A null dictionary throws here and
                // the method returns false.
                foreach (var item in fileMetaData)
                {
                    wc.Headers.Add(item.Key, item.Value);
                }

                byte[] resultArray = await wc.UploadDataTaskAsync(new Uri(uri), "POST", payload);

                Console.WriteLine(resultArray == null ? "NULL" : resultArray.ToString());

                // Logs the URI with the combined byte count sent and received. A null payload or
                // response counts as zero.
                Logger.LogWebRequest(uri, (payload?.Length ?? 0) + (resultArray?.Length ?? 0));

                success = true;
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }
    }
}
