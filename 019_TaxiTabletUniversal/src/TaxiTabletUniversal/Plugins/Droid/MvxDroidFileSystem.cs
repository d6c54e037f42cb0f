using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core;
using AndroidX.Core.Content;
using WebClient = System.Net.WebClient;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Functions for accessing the application file system.
    /// </summary>
    public class MvxDroidFileSystem : IFileSystem
    {
        public string AppPackageName => _Context.PackageName;

        private string _AppVersion = null;
        public string AppVersion
        {
            get
            {
                if (_AppVersion == null)
                {
                    _AppVersion = Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0).VersionName;
                }
                return _AppVersion;
            }
        }

        private readonly string _LogFilePath;
        private readonly string _LogFileDirectory;
        private readonly string _APKFilePath;
        private readonly string _LinuxFilePath;
        private readonly string _BootstrapFilePath;
        private readonly string MDM_PACKAGE_NAME = "com.sds.emm.sers";

        private readonly Android.Content.Context _Context = Android.App.Application.Context;

        /// <summary>
        /// Lock object for writing log files concurrently.
        /// </summary>
        private readonly object _WriteLock = new object();

        /// <summary>
        /// Constructor.
        /// </summary>
        public MvxDroidFileSystem()
        {
            Java.IO.File rootLogFile;
            if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
            {
                rootLogFile = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments);
            }
            else
            {
                rootLogFile = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads);
            }
            rootLogFile.Mkdirs();
            _LogFileDirectory = rootLogFile.AbsolutePath;
            _LogFilePath = Path.Combine(rootLogFile.AbsolutePath, "{0}_{1}.txt");

            DeleteOldLogfiles();

            #region APK and Firmware Path
            Java.IO.File rootDownloadFile = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads);
            rootDownloadFile.Mkdirs();
            // The app's own folder, not the shared Downloads, where another app could replace a file after its check.
            Java.IO.File appDownloadFile = _Context.GetExternalFilesDir(Android.OS.Environment.DirectoryDownloads);
            appDownloadFile.Mkdirs();
            _APKFilePath = Path.Combine(appDownloadFile.AbsolutePath, "{0}.apk");
            _LinuxFilePath = Path.Combine(appDownloadFile.AbsolutePath, "LinuxFileDownload.tar.gz");

            #endregion

            #region Bootstrap Path
            _BootstrapFilePath = Path.Combine(rootDownloadFile.AbsolutePath, "bootstrap.txt");
            #endregion
        }

        /// <summary>
        /// Logs a string to a file under a specific category.
        /// </summary>
        public void Log(string fileNamePrefix, string info)
        {
            try
            {
                DateTime currentTime = DateTime.Now;
                string filePath = string.Format(_LogFilePath, fileNamePrefix, currentTime.ToString("yyyy.MM.dd"));
                lock (_WriteLock)
                {
                    File.AppendAllText(filePath, $"{currentTime.ToString("HH:mm:ss.fff")} - {info}{Environment.NewLine}");
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Gets all available logs.
        /// </summary>
        public List<KeyValuePair<string, string>> GetLogs()
        {
            List<KeyValuePair<string, string>> returnDictionary = new List<KeyValuePair<string, string>>();
            try
            {
                string[] allFiles = Directory.GetFiles(_LogFileDirectory);

                foreach (string currentFile in allFiles)
                {
                    string currentFileName = Path.GetFileName(currentFile);
                    using (StreamReader sr = new StreamReader(currentFile))
                    {
                        returnDictionary.Add(new KeyValuePair<string, string>(currentFileName, sr.ReadToEnd()));
                    }
                }
            }
            catch (Exception ex)
            {
                returnDictionary.Add(new KeyValuePair<string, string>("Error_Retrieving_Logs", ex.Message));
            }

            return returnDictionary;
        }

        /// <summary>
        /// Downloads an APK at a url to the file system, returns success or failure.
        /// </summary>
        public async Task<bool> TryDownloadApkAsync(string appVersion, string url, string userAgent = "")
        {
            try
            {
                string filePath = string.Format(_APKFilePath, appVersion);

                WebClient newClient = new WebClient();

                if (!string.IsNullOrWhiteSpace(userAgent))
                {
                    newClient.Headers.Add("user-agent", userAgent);
                }

                await newClient.DownloadFileTaskAsync(new Uri(url), filePath);

                return true;
            }
            catch (Exception ex)
            {
                Log("APK_Download_Error", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the filestream handler to the APK.
        /// </summary>
        public Stream GetApkStream(string appVersion)
        {
            if (IsApkDownloaded(appVersion))
            {
                string filePath = string.Format(_APKFilePath, appVersion);
                return File.OpenRead(filePath);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes the APK on the file system.
        /// </summary>
        public void DeleteApk(string appVersion)
        {
            if (IsApkDownloaded(appVersion))
            {
                string filePath = string.Format(_APKFilePath, appVersion);
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Checks that the APK exists.
        /// </summary>
        public bool IsApkDownloaded(string appVersion)
        {
            string filePath = string.Format(_APKFilePath, appVersion);
            return File.Exists(filePath);
        }

        /// <summary>
        /// Called after the APK is downloaded.
        /// </summary>
        public bool TryExecuteApkInstall(string appVersion)
        {
            try
            {
                string filePath = string.Format(_APKFilePath, appVersion);

                Android.Content.Intent installIntent = new Android.Content.Intent();
                installIntent.SetFlags(Android.Content.ActivityFlags.NewTask);
                installIntent.SetAction(Android.Content.Intent.ActionView);

                Java.IO.File file = new Java.IO.File(filePath);

                if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
                {
                    Android.Net.Uri fileUri = FileProvider.GetUriForFile(_Context, _Context.ApplicationContext.PackageName + ".provider", file);
                    installIntent.SetDataAndType(fileUri, "application/vnd.android.package-archive");
                    installIntent.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                }
                else
                {
                    installIntent.SetDataAndType(Android.Net.Uri.FromFile(file), "application/vnd.android.package-archive");
                }

                _Context.StartActivity(installIntent);
                return true;
            }
            catch (Exception ex)
            {
                Log("APK_Install_Error", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Downloads the linux firmware file from a URL to the file system, returns success or failure.
        /// </summary>
        public async Task<bool> DownloadLinuxAsync(string url)
        {
            try
            {
                WebClient newClient = new WebClient();
                await newClient.DownloadFileTaskAsync(new Uri(url), _LinuxFilePath);
                return true;
            }
            catch (Exception ex)
            {
                Log("Linux_Download_Error", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns true if we've downloaded the linux file.
        /// </summary>
        public bool IsLinuxDownloaded()
        {
            Java.IO.File downloadedFile = new Java.IO.File(_LinuxFilePath);
            return ((downloadedFile != null) && downloadedFile.Exists());
        }

        /// <summary>
        /// Returns the downloaded linux firmware file data
        /// </summary>
        public byte[] GetLinuxData()
        {
            byte[] returnData = new byte[1];

            if (IsLinuxDownloaded())
            {
                returnData = File.ReadAllBytes(_LinuxFilePath);
            }

            return returnData;
        }

        /// <summary>
        /// Deletes the linux firmware file off the file system.
        /// </summary>
        public bool DeleteLinuxDownload()
        {
            bool isDeleted = false;
            if (IsLinuxDownloaded())
            {
                File.Delete(_LinuxFilePath);
                isDeleted = true;
            }
            return isDeleted;
        }

        /// <summary>
        /// Redirects to the specified system settings. Default is the Android system settings (SettingsType.Generic).
        /// </summary>
        public void ShowSystemSettings(SettingsType settings = SettingsType.Generic)
        {
            Android.Content.Intent settingsIntent = new Android.Content.Intent();

            switch (settings)
            {
                case SettingsType.Generic:
                    settingsIntent.SetAction(Android.Provider.Settings.ActionSettings);
                    break;

                case SettingsType.Bluetooth:
                    settingsIntent.SetAction(Android.Provider.Settings.ActionBluetoothSettings);
                    break;

                case SettingsType.AppSettings:
                    settingsIntent = new Android.Content.Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, Android.Net.Uri.Parse("package:" + _Context.PackageName));
                    break;

                case SettingsType.Privacy:
                    settingsIntent = new Android.Content.Intent(Android.Provider.Settings.ActionSecuritySettings, Android.Net.Uri.Parse("package:" + _Context.PackageName));
                    break;
            }

            settingsIntent.SetFlags(Android.Content.ActivityFlags.NewTask);
            _Context.StartActivity(settingsIntent);
        }

        /// <summary>
        /// Opens the navigation app at the destination (for NavigationType.GPSLocation, the place the tablet is at).
        /// The URIs below take one place to drive to, so the waypoints are not passed on.
        /// </summary>
        public void LaunchNavigationApp(NavigationAppType navigationAppType, NavigationType navigationType, Shared.LatLon? destination, IList<Shared.LatLon> waypoints)
        {
            LaunchNavigationApp(navigationAppType, destination?.Lat ?? 0, destination?.Lon ?? 0, destination?.Lat ?? 0, destination?.Lon ?? 0);
        }

        /// <summary>
        /// Whether the navigation app is installed.
        /// </summary>
        public bool IsAppInstalled(NavigationAppType navigationAppType)
        {
            return IsAppInstalled(navigationAppType switch
            {
                NavigationAppType.Waze => "com.waze",
                NavigationAppType.NDriveUK => "com.ndrive.nlifeukirltb",
                NavigationAppType.NDrive => "com.ndrive.nlife",
                _ => "com.google.android.apps.maps",
            });
        }

        /// <summary>
        /// Opens another app for the action on the data URI; the request code is kept by an activity's
        /// StartActivityForResult only, so a context start does without it.
        /// </summary>
        public bool LaunchApp(string action, int requestCode, string data)
        {
            try
            {
                Android.Content.Intent launchIntent = new Android.Content.Intent(action, Android.Net.Uri.Parse(data));
                launchIntent.SetFlags(Android.Content.ActivityFlags.NewTask);
                _Context.StartActivity(launchIntent);
                return true;
            }
            catch (Exception ex)
            {
                Log("Launch_App_Error", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Package names of the installed apps.
        /// </summary>
        public List<string> GetInstalledAppPackageNames()
        {
            return _Context.PackageManager.GetInstalledPackages(0).Select(p => p.PackageName).ToList();
        }

        /// <summary>
        /// Deletes the files in the app's cache folder.
        /// </summary>
        public void ClearApplicationCache()
        {
            try
            {
                foreach (var entry in new DirectoryInfo(_Context.CacheDir.AbsolutePath).EnumerateFileSystemInfos())
                {
                    if (entry is DirectoryInfo dir) dir.Delete(true); else entry.Delete();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The secrets of the older app lie in its own package's key store, which this package cannot open: nothing is migrated.
        /// </summary>
        public bool TryMigrateLegacySecureStorage()
        {
            return false;
        }

        /// <summary>
        /// Opens an external navigation app, Google Maps if NavigationAppType.None (default).
        /// </summary>
        public void LaunchNavigationApp(NavigationAppType navigationAppType, double originLat, double originLon, double destinationLat, double destinationLon,
            string originDescription = "", string destinationDescription = "")
        {
            string packageName;
            string uriString;

            switch (navigationAppType)
            {
                case NavigationAppType.Google:
                default:
                    packageName = "com.google.android.apps.maps";

                    if (originLat == 0 && originLon == 0 && destinationLat == 0 && destinationLon == 0)
                    {
                        uriString = "http://maps.google.com/maps";
                    }
                    else
                    {
                        uriString = "http://maps.google.com/maps" +
                            "?saddr=" + originLat.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + originLon.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                            "&daddr=" + destinationLat.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + destinationLon.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                            "&mode=driving";
                    }
                    break;

                case NavigationAppType.Waze:
                    packageName = "com.waze";
                    uriString = string.Format("waze://?ll={0},{1}&navigate=yes,",
                        destinationLat.ToString(System.Globalization.CultureInfo.InvariantCulture), destinationLon.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;

                case NavigationAppType.NDriveUK:
                    packageName = "com.ndrive.nlifeukirltb";
                    uriString = "geo:" + destinationLat.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + destinationLon.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;

                case NavigationAppType.NDrive:
                    packageName = "com.ndrive.nlife";
                    uriString = "geo:" + destinationLat.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + destinationLon.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    break;
            }

            Android.Content.Intent launchIntent = _Context.PackageManager.GetLaunchIntentForPackage(packageName);
            if (launchIntent == null)
            {
                return;
            }
            launchIntent.SetAction(Android.Content.Intent.ActionView);
            launchIntent.SetFlags(Android.Content.ActivityFlags.NewTask);
            launchIntent.SetData(Android.Net.Uri.Parse(uriString));
            _Context.StartActivity(launchIntent);
        }

        /// <summary>
        /// Returns true if a 3rd party remote app is installed to take control of the tablet remotely.
        /// </summary>
        public bool SupportsMdmRemoteApp => IsAppInstalled(MDM_PACKAGE_NAME);

        /// <summary>
        /// Starts the 3rd party remote app that takes control of the tablet.
        /// </summary>
        public void StartMdmRemoteApp()
        {
            if (IsAppInstalled(MDM_PACKAGE_NAME))
            {
                Android.Content.Intent launchIntent = _Context.PackageManager.GetLaunchIntentForPackage(MDM_PACKAGE_NAME);
                launchIntent.SetAction(Android.Content.Intent.ActionView);
                launchIntent.SetFlags(Android.Content.ActivityFlags.NewTask);
                _Context.StartActivity(launchIntent);
            }
        }

        /// <summary>
        /// Retrieves the bootstrap settings file from the file system, or returns an empty string if it doesn't exist.
        /// Deletes the bootstrap file after retrieving it.
        /// </summary>
        public string RetrieveBootstrapSettingsFile()
        {
            string fileContents = "";
            try
            {
                if (File.Exists(_BootstrapFilePath))
                {
                    //protect against a file too large that consumes memory
                    FileInfo info = new FileInfo(_BootstrapFilePath);
                    if (info.Length < 5000)
                    {
                        fileContents = File.ReadAllText(_BootstrapFilePath);
                    }
                    File.Delete(_BootstrapFilePath);
                }
            }
            catch (Exception) { }
            return fileContents;
        }

        /// <summary>
        /// Writes a bootstrap settings file to the file system if none exists yet.
        /// </summary>
        public bool WriteBootstrapSettingsFile(string dispatchServerUri, ushort dispatchServerPort, uint assetID)
        {
            bool success = false;
            try
            {
                if (!File.Exists(_BootstrapFilePath))
                {
                    //The file content must be in the following format: "10.1.1.10|8300|2020|"
                    string fileContents = string.Format("{0}|{1}|{2}|", dispatchServerUri, dispatchServerPort, assetID);

                    File.WriteAllText(_BootstrapFilePath, fileContents);

                    success = true;
                }
            }
            catch (Exception) { }

            return success;
        }

        /// <summary>
        /// Deletes log files older than 31 days on the file system.
        /// </summary>
        public bool DeleteOldLogfiles()
        {
            bool logFileDeleted = false;
            try
            {
                DirectoryInfo di = new DirectoryInfo(_LogFileDirectory);

                var files = di.GetFiles("*_*.txt");
                foreach (var file in files)
                {
                    if ((DateTime.UtcNow - file.CreationTimeUtc) > TimeSpan.FromDays(31))
                    {
                        File.Delete(file.FullName);
                        logFileDeleted = true;
                    }
                }
            }
            catch (Exception) { }

            return logFileDeleted;
        }

        /// <summary>
        /// Returns true if there is a package installed matching the package name.
        /// </summary>
        private bool IsAppInstalled(string packageName)
        {
            try
            {
                _Context.PackageManager.GetPackageInfo(packageName, Android.Content.PM.PackageInfoFlags.Activities);
                return true;
            }
            catch (Android.Content.PM.PackageManager.NameNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Determines if the user has unlocked the screen or not (e.g. pressed on the lock screen and potentially entered a password or other unlock gesture/method).
        /// </summary>
        public bool IsScreenUnlocked()
        {
            Android.App.KeyguardManager keyguardManager = (Android.App.KeyguardManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.KeyguardService);

            return (!keyguardManager.IsKeyguardLocked);
        }

        /// <summary>
        /// Determines from the package name whether the program is running as a phone version.
        /// </summary>
        public bool IsPhone()
        {
            return _Context.ApplicationContext.PackageName.ToLowerInvariant().Contains("phone");
        }

        /// <summary>
        /// Retrieves the base path to the storage device (e.g. in Android the sdcard, may be emulated).
        /// </summary>
        public string GetStoragePath()
        {
            return Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
        }

        /// <summary>
        /// Gets all reasons for when the application was previously exited, with a max number of returned rows.
        /// </summary>
        public List<(DateTime exitTime_Utc, string exitReason)> GetLastApplicationExitReasons(int maxNum)
        {
            return GetLastApplicationExitReasons(maxNum, true);
        }

        /// <summary>
        /// Gets the last reason the application exited (with a signaled exit, any reason; else a system-initiated one).
        /// </summary>
        public bool TryGetLastApplicationExitReason(bool includeSignaledReason, out string exitReason, out DateTime exitTime_Utc)
        {
            (exitTime_Utc, exitReason) = GetLastApplicationExitReasons(1, !includeSignaledReason).FirstOrDefault();
            return exitReason != null;
        }

        private List<(DateTime exitTime_Utc, string exitReason)> GetLastApplicationExitReasons(int maxNum, bool includeSystemInitiatedExitsOnly)
        {
            var returnList = new List<(DateTime exitTime_Utc, string exitReason)>();

            if ((int)Android.OS.Build.VERSION.SdkInt > 29)
            {
                Android.App.ActivityManager activityManager = (Android.App.ActivityManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.ActivityService);
                var exitInfos = activityManager.GetHistoricalProcessExitReasons(null, 0, maxNum);

                foreach (var info in exitInfos)
                {
                    if ((!includeSystemInitiatedExitsOnly)
                        || (info.Reason == (int)Android.App.ApplicationExitInfoReason.LowMemory
                            || info.Reason == (int)Android.App.ApplicationExitInfoReason.Crash
                            || info.Reason == (int)Android.App.ApplicationExitInfoReason.CrashNative
                            || info.Reason == (int)Android.App.ApplicationExitInfoReason.Anr
                            || info.Reason == (int)Android.App.ApplicationExitInfoReason.InitializationFailure
                            || info.Reason == (int)Android.App.ApplicationExitInfoReason.PermissionChange
                            || info.Reason == (int)Android.App.ApplicationExitInfoReason.ExcessiveResourceUsage
                            || info.Reason == (int)Android.App.ApplicationExitInfoReason.DependencyDied))
                    {
                        DateTime epochDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                        DateTime currentDate = epochDate.Add(new TimeSpan(info.Timestamp * TimeSpan.TicksPerMillisecond));

                        string reasonString = Enum.IsDefined(typeof(Android.App.ApplicationExitInfoReason), info.Reason)
                            ? ((Android.App.ApplicationExitInfoReason)info.Reason).ToString()
                            : info.Reason.ToString();

                        returnList.Add((currentDate, $"UTC Time: {currentDate.ToString("yyyy-MM-dd HH:mm:ss")}, Reason: {reasonString}, Status: {info.Status}, Description: {info.Description}"));
                    }
                }

            }

            return returnList;
        }
    }
}

#pragma warning restore 1591
