using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// File transfers the dispatch server asks for by message.
    /// </summary>
    public static class WebClient
    {
        private const string EventName = nameof(WebClient);

        /// <summary>
        /// Sends a file of the device (its path as given, or under the app's storage) to the FTP
        /// server as the user named, with no password.
        /// </summary>
        public static void FtpDump(string filepath, string ftpServer, string username)
        {
            try
            {
                if (!AppState.TryResolveIoCProvider<IWebClient>(out var webClient))
                {
                    return;
                }

                var storagePath = AppState.TryResolveIoCProvider<IFileSystem>(out var fileSystem) ? fileSystem.GetStoragePath() : null;
                var path = Path.IsPathRooted(filepath) || storagePath is null ? filepath : Path.Combine(storagePath, filepath);
                webClient.FtpUpload(new Uri(ftpServer), Path.GetFileName(path), username, string.Empty, File.ReadAllBytes(path));
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, $"FTP dump of {filepath} failed", ex);
            }
        }
    }
}
