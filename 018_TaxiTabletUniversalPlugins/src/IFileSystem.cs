namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// File related tasks.
/// </summary>
public interface IFileSystem
{
    /// <summary>
    /// The apps current version number.
    /// </summary>
    string AppVersion { get; }

    /// <summary>
    /// Package name of the app. (e.g: com.taxitablet)
    /// </summary>
    string AppPackageName { get; }

    /// <summary>
    /// Package names of the apps currently installed on the device.
    /// </summary>
    /// <returns>A list of the package names</returns>
    List<string> GetInstalledAppPackageNames();

    /// <summary>
    /// Logs information to file.
    /// </summary>
    /// <param name="fileNamePrefix">Prefix part of the log file name that describes where the log file should be stored and how you access it later.</param>
    /// <param name="info">The information to log.</param>
    void Log(string fileNamePrefix, string info);
    
    /// <summary>
    /// Returns all log files.
    /// </summary>
    /// <returns>A list of key value pair consisting of the log file name, and log content.</returns>
    List<KeyValuePair<string, string>> GetLogs();

    /// <summary>
    /// Clears the app cache.
    /// </summary>
    void ClearApplicationCache();

    /// <summary>
    /// Try to download a new version of this app.
    /// </summary>
    /// <param name="newAppVersion">The version identifier of the app version to download.</param>
    /// <param name="url">A URL where the downloaded app can be retrieved.</param>
    /// <param name="userAgent">Optional, the user-agent to set for the request.</param>
    /// <returns>If the <paramref name="url"/> was valid, then the asynchronous operation uses the value <see langword="true"/> to signal that the downloaded app was succesfully saved locally.</returns>
    Task<bool> TryDownloadApkAsync(string newAppVersion, string url, string userAgent = "");

    /// <summary>
    /// Check whether the app is already downloaded and is ready for executing later.
    /// </summary>
    /// <param name="apkVersion">A version identifier of the downloaded app.</param>
    /// <returns>The value <see langword="true"/> if the downloaded app is ready for executing later. Otherwise the value <see langword="false"/>.</returns>
    bool IsApkDownloaded(string apkVersion);

    /// <summary>
    /// Gets the contents of the app file that has previously been saved on this device.
    /// </summary>
    /// <param name="appVersion">The version identifier of the app.</param>
    /// <returns>A <see cref="Stream" /> if the contents corresponding to <paramref name="appVersion"/> is found and readable. Otherwise <see langword="null"/>.</returns>
    Stream? GetApkStream(string appVersion);

    /// <summary>
    /// Deletes the app file that has previously been saved on this device.
    /// </summary>
    /// <param name="appVersion">The version identifier of the app.</param>
    void DeleteApk(string appVersion);

    /// <summary>
    /// Try silently execute an existing downloaded install file (package installer and not shell commands).
    /// </summary>
    /// <param name="appVersion">The version identifier of the downloaded app to execute.</param>
    /// <returns>The value <see langword="true"/> if the package installer was succesfully executed. Otherwise the value <see langword="false"/>.</returns>
    bool TryExecuteApkInstall(string appVersion);

    /// <summary>
    /// Launches another app from within current app.
    /// </summary>
    /// <param name="action">Action to tell the other app what it should do.</param>
    /// <param name="requestCode">Unique value to identify results.</param>
    /// <param name="data">Data/URI to be sent to the app.</param>
    bool LaunchApp(string action, int requestCode, string data);

    /// <summary>
    /// Launches another app from within current app.
    /// </summary>
    /// <param name="navigationAppType">Navigation app to launch.</param>
    /// <param name="navigationType">Navigation type for Google Maps url.</param>
    /// <param name="destination">Place to show the navigation route from current location to.</param>
    /// <param name="waypoints">Place(s) to put on the navigation route.</param>
    void LaunchNavigationApp(NavigationAppType navigationAppType, NavigationType navigationType, Shared.LatLon? destination, IList<Shared.LatLon> waypoints);

    /// <summary>
    /// Check whether a navigation app is installed.
    /// </summary>
    /// <param name="navigationAppType">A navigation app.</param>
    /// <returns>Returns true when the the navigation app is installed.</returns>
    bool IsAppInstalled(NavigationAppType navigationAppType);

    /// <summary>
    /// Shows system settings.
    /// </summary>
    /// <param name="settings">Specifies which settings to show.</param>
    void ShowSystemSettings(SettingsType settings = SettingsType.Generic);

    /// <summary>
    /// Downloads a Linux image ready to be installed later.
    /// </summary>
    /// <param name="url">A URL which points to the Linux image.</param>
    /// <returns>The value <see langword="true"/> if the Linux image was succesfully downloaded. Otherwise the value <see langword="false"/>.</returns>
    Task<bool> DownloadLinuxAsync(string url);

    /// <summary>
    /// Check whether Linux has previously been downloaded onto this device.
    /// </summary>
    /// <returns>The value <see langword="true"/> if Linux has previously been downloaded onto this device. Otherwise the value <see langword="false"/>.</returns>
    bool IsLinuxDownloaded();

    /// <summary>
    /// Gets the contents of the Linux file if existing.
    /// </summary>
    /// <returns>The bytes of the Linux image if it is found and readable. Otherwise <see langword="null"/>.</returns>
    byte[]? GetLinuxData();

    /// <summary>
    /// Deletes the Linux file if existing.
    /// </summary>
    /// <returns>The value <see langword="true"/> if the Linux image was previously downloaded and have been succesfully deleted. Otherwise the value <see langword="false"/> (the lib image was not previously downloaded).</returns>
    bool DeleteLinuxDownload();

    /// <summary>
    /// Whether the device supports Mobile Device Management (MDM) remote app control. Will indirectly decide wheter <see cref="StartMdmRemoteApp"/> can be invoked.
    /// </summary>
    bool SupportsMdmRemoteApp { get; }

    /// <summary>
    /// Starts a MDM screen mirroring and remote control session.
    /// </summary>
    void StartMdmRemoteApp();

    /// <summary>
    /// Whether the device is unlocked (only applicable when not defined as a lock screen device).
    /// </summary>
    bool IsScreenUnlocked();

    /// <summary>
    /// Retrieves the content of the bootstrap settings file.
    /// </summary>
    string? RetrieveBootstrapSettingsFile();

    /// <summary>
    /// Writes the given parameters to the bootstrap settings file.
    /// </summary>
    bool WriteBootstrapSettingsFile(string? dispatchServerUri, ushort dispatchServerPort, uint assetID);

    /// <summary>
    /// Gets the path to the application storage folder.
    /// </summary>
    string? GetStoragePath();

    /// <summary>
    /// Gets the last application exit reason and time if available.
    /// </summary>
    bool TryGetLastApplicationExitReason(bool includeSignaledReason, out string? exitReason, out DateTime exitTime_Utc);

    /// <summary>
    /// Gets the last application exit reasons (not including signaled exits) if available.
    /// </summary>
    List<(DateTime exitTime_Utc, string exitReason)> GetLastApplicationExitReasons(int maxNum);

    /// <summary>
    /// Tries to migrate the securely stored secrets from the TaxiTablet to the new TaxiTabletUniversal APK.
    /// </summary>
    bool TryMigrateLegacySecureStorage();
}
