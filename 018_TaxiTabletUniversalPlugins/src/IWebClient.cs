namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Manage network requests.
/// </summary>
public interface IWebClient
{
    /// <summary>
    /// Asynchronously upload a chunk of data to FTP server.
    /// </summary>
    /// <param name="baseUri">Server address (e.g: 127.0.0.1:21).</param>
    /// <param name="username">FTP account username.</param>
    /// <param name="password">FTP account password.</param>
    /// <param name="data">The data to upload.</param>
    void FtpUpload(Uri baseUri, string filename, string username, string password, byte[] data);

    /// <summary>
    /// Download file to a byte array.
    /// </summary>
    /// <param name="uri">File to download.</param>
    /// <returns>The downloaded bytes.</returns>
    Task<byte[]> DownloadDataAsync(string uri);

    /// <summary>
    /// Post data to a URI as a multipart request, sets default headers and adds a unique uploader ID.
    /// </summary>
    Task<bool> UploadFile(byte[] payload, string uri, Dictionary<string, string> fileMetaData);
}
