/*
 * Wraps platform services resolved from the IoC container (file system, device info, power
 * manager, VoIP client, telephony) behind one lazily created singleton. The wrappers return empty
 * or false results when a service cannot be resolved. Each service is resolved on first use and
 * cached in a field; a failed resolution leaves the field null, so the next call tries again. The
 * constructor loads the stored device-management record and subscribes to messages that replace
 * it. VoIP call updates drive a timer that speaks the customer-call announcement, but this only
 * happens after TryGetVoipClient has run once, because that call attaches the handler.
 */
using CommunityToolkit.Mvvm.Messaging;
using MvvmCross;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities.SamsungKnox;
using TaxiTabletUniversal.Core.Encryption;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Message.Enums;
using TaxiTabletUniversal.Message.Events;
using TaxiTabletUniversal.Message.Interfaces;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using static TaxiTabletUniversal.Plugins.ITelephony;
using PCLTimer = TaxiTabletUniversal.Shared.PCLTimer;

namespace TaxiTabletUniversal.Core
{
	public sealed class NativeSystem
	{
		#region Internal

		/// <summary>
		/// Source tag passed to Logger.LogException by the launch helpers below.
		/// </summary>
		private const string EventName = nameof(NativeSystem);

		private IFileSystem _FileSystem = null!;
		/// <summary>
		/// Returns the cached service, or asks the IoC container when nothing is cached yet. A
		/// failed lookup stores null, so each later call asks again until one succeeds. Unlike the
		/// sibling getters, any exception thrown during resolution is caught here and reported as
		/// false.
		/// </summary>
		public bool TryGetFileSystem([NotNullWhen(true)] out IFileSystem? fileSystem)
		{
			try
			{
				_FileSystem ??= AppState.TryResolveIoCProvider(out IFileSystem? x) ? x : null!;
				fileSystem = _FileSystem;
			}
			catch (Exception)
			{
				fileSystem = null;
			}

			return (fileSystem != null);
		}

		private IDeviceInfo _DeviceInfo = null!;
		/// <summary>
		/// Uses the same cache-or-resolve pattern as TryGetFileSystem, but without a try/catch, so
		/// an exception from resolution reaches the caller.
		/// </summary>
		public bool TryGetDeviceInfo([NotNullWhen(true)] out IDeviceInfo? deviceInfo)
		{
			_DeviceInfo ??= AppState.TryResolveIoCProvider(out IDeviceInfo? x) ? x : null!;
			deviceInfo = _DeviceInfo;

			return (deviceInfo != null);
		}

		private IPowerManager _PowerManager = null!;
		/// <summary>
		/// Uses the same cache-or-resolve pattern; the result is taken from the field, which holds
		/// the same value as the out parameter.
		/// </summary>
		public bool TryGetPowerManager([NotNullWhen(true)] out IPowerManager? powerManager)
		{
			_PowerManager ??= AppState.TryResolveIoCProvider(out IPowerManager? x) ? x : null!;
			powerManager = _PowerManager;

			return (_PowerManager != null);
		}

		/// <summary>
		/// Set once in the constructor, which also subscribes this instance to device-management
		/// messages through it.
		/// </summary>
		private IMessageService _MessageService = null!;

		private IVoipClient _VoipClient = null!;
		/// <summary>
		/// The VoipUpdate handler is attached only at the moment the client is first resolved and
		/// cached. This means a single subscription however often the method is called, and no
		/// call-state handling until the first successful call.
		/// </summary>
		public bool TryGetVoipClient([NotNullWhen(true)] out IVoipClient? voipClient)
		{
			if (_VoipClient == null && AppState.TryResolveIoCProvider(out IVoipClient? x))
			{
				_VoipClient = x;
				_VoipClient.VoipUpdate += VoipClient_VoipUpdate;
			}
			voipClient = _VoipClient;

			return (voipClient != null);
		}
		/// <summary>
		/// Uses the same cache-or-resolve pattern; the backing field is declared just below.
		/// </summary>
		public bool TryGetTelephony([NotNullWhen(true)] out ITelephony? telephony)
		{
			_Telephony ??= AppState.TryResolveIoCProvider(out ITelephony? x) ? x : null!;
			telephony = _Telephony;

			return (telephony != null);
		}
		private ITelephony _Telephony = null!;
		/// <summary>
		/// Set to true by the LaunchNavigationApp overloads after a launch request; clearing it is
		/// left to callers of the public setter.
		/// </summary>
		public bool IsNavigationAppRunning { get; set; }

		#endregion Internal

		#region NativeApp methods and properties

		/// <summary>
		/// Built during static initialization on first access, so AppState.Storage and the
		/// MvvmCross IoC provider must be ready by then. Otherwise the constructor's dereference of
		/// the message service or storage throws.
		/// </summary>
		public static NativeSystem Instance { get; } = new NativeSystem();

		private NativeSystem()
		{
			// May yield null when no record was saved. The device properties then fall back to the
			// device-info service.
			_DeviceInfoKnox = AppState.Storage.RetrieveSamsungKnoxDeviceInfo();

			_MessageService = Mvx.IoCProvider?.Resolve<IMessageService>()!;
			_MessageService.SubscribeMessage<SamsungKnoxMessageEventArgs>(this, SamsungKnoxMessageHandler);

			// The timer calls PlayCallingCustomerAnnouncement with a 5-second period. That period
			// is also the minimum spacing VoipClient_VoipUpdate checks against.
			_VoipCallingAnnouncementTimer = new PCLTimer(PlayCallingCustomerAnnouncement, TimeSpan.FromSeconds(5));
		}

		/// <summary>
		/// True means the clear request was passed to the file system, not that anything was
		/// removed.
		/// </summary>
		public bool TryClearApplicationCache()
		{
			if (TryGetFileSystem(out IFileSystem? fileSystem))
			{
#pragma warning disable CA1416 // Validate platform compatibility
				fileSystem.ClearApplicationCache();
#pragma warning restore CA1416 // Validate platform compatibility
				return true;
			}

			return false;
		}

		/// <summary>
		///   Compares two version strings (<paramref name="currentVersion"/>
		///   and <paramref name="newVersion"/>) in the form of x.y.z and determines if the
		///   <paramref name="newVersion"/> is greater than the
		///   <paramref name="currentVersion"/>.  When strings are
		///   <see langword="null"/> or empty they are assumed to equal "0.0.0".
		///   Parts of the string that are not numeric are removed prior to the determination.
		/// </summary>
		/// <param name="currentVersion">
		///   <see cref="string"/> in the form of x.y.z that represents the
		///   current version.  Strings that have non-numeric parts will have
		///   those parts stripped prior to the string being processed.
		/// </param>
		/// <param name="newVersion">
		///   <see cref="string"/> in the form of x.y.z that represents the
		///   version to compare against currentVersion.  Strings that have
		///   non-numeric parts will have those parts stripped prior to the
		///   string being processed.
		/// </param>
		/// <returns>
		///   <para>
		///     <see langword="true"/> if <paramref name="newVersion"/> is
		///     greater than <paramref name="currentVersion"/>.
		///   </para>
		///   <para>
		///     <see langword="false"/> if <paramref name="newVersion"/> is equal
		///     to or less than <paramref name="currentVersion"/>
		///   </para>
		/// </returns>
		public bool IsNewVersionGreater(string? currentVersion, string? newVersion)
		{
			// Store off variables to ensure they aren't null.
			currentVersion = currentVersion ?? "";
			newVersion = newVersion ?? "";

			// Preprocess the variables that could contain an "x" in it as
			//   this is a value type instead of a numeric version based type.
			// This ensures that something like 5.0.x acts the same as 5.0.0 in comparisons.
			// NOTE: This is not bulletproof and only tests this specific known case!
			currentVersion = currentVersion.Replace(".X.", ".0.").Replace(".x.", ".0.");
			// The replacement only matches an x with dots on both sides. This keeps its position:
			// "5.x.3" becomes "5.0.3", whereas stripping alone would give "5..3" and then parts
			// [5,3]. A trailing ".x" is left to the regex, so "5.0.x" becomes "5.0." and then
			// parts [5,0].
			newVersion = newVersion.Replace(".X.", ".0.").Replace(".x.", ".0.");

			// Strip out all non-numeric values except for periods to retain the entire format of the strings.
			currentVersion = Regex.Replace(currentVersion, "[^0-9.]", "");
			newVersion = Regex.Replace(newVersion, "[^0-9.]", "");

			// Collect the new and current versions by parts.
			string[] currentParts = currentVersion.Split('.', StringSplitOptions.RemoveEmptyEntries);
			// Empty entries are dropped, so "" yields no parts and "5..3" yields only two.
			string[] newParts = newVersion.Split('.', StringSplitOptions.RemoveEmptyEntries);

			// Create two integer arrays (fill with default value) representing the parts of the strings.
			int longLength = Math.Max(currentParts.Length, newParts.Length);
			// Missing parts stay 0 after padding to the longer length. For example, "1.2" against
			// "1.2.0" gives [1,2,0] for both, which compares equal.
			int[] currentNumbers = new int[longLength];
			int[] newNumbers = new int[longLength];

			// Fill the arrays with the string values (if not a number / value type just continue on).
			for (int numIndex = 0; numIndex < currentParts.Length; numIndex++)
			{
				// A part that fails to parse, for instance one too large for int, leaves its slot
				// at 0.
				int.TryParse(currentParts[numIndex], out currentNumbers[numIndex]);
			}
			for (int numIndex = 0; numIndex < newParts.Length; numIndex++)
			{
				int.TryParse(newParts[numIndex], out newNumbers[numIndex]);
			}

			// Validate (in order).
			// NOTE: The compare functions are supposed to stop on first mismatch so using that doesn't work
			//       as that determines if the versions are the same or not.
			for (int index = 0; index < currentNumbers.Length; index++)
			{
				// Check if new is greater than current.
				if (newNumbers[index] > currentNumbers[index])
				{
					return true;
				}

				// Check if new is less than current.
				if (newNumbers[index] < currentNumbers[index])
				{
					return false;
				}
			}

			// When here the versions are equal.
			return false;
		}

		/// <summary>
		/// Opens the app-management settings page, if the file system is available.
		/// </summary>
		public void OpenAppSettings()
		{
#pragma warning disable CA1416 // Validate platform compatibility
			if (TryGetFileSystem(out IFileSystem? fileSystem))
			{
				fileSystem.ShowSystemSettings(SettingsType.ManageApps);
			}
#pragma warning restore CA1416 // Validate platform compatibility
		}

		public void OpenPrivacySettings()
		{
			if (TryGetFileSystem(out IFileSystem? fileSystem))
			{
				fileSystem.ShowSystemSettings(SettingsType.Privacy);
			}
		}

		/// <summary>
		/// The setter raises AutoStartOnBootChanged on every assignment, even when the value does
		/// not change.
		/// </summary>
		public bool AutoStartOnBoot
		{
			get => _AutoStartOnBoot;
			set
			{
				_AutoStartOnBoot = value;
				AutoStartOnBootChanged?.Invoke(this, _AutoStartOnBoot);
			}
		}

		/// <summary>
		/// Reports false when no file system can be resolved, so callers cannot tell that case
		/// apart from a locked screen.
		/// </summary>
		public bool IsScreenUnlocked
		{
			get
			{
				if (TryGetFileSystem(out IFileSystem? fileSystem))
				{
					return fileSystem.IsScreenUnlocked();
				}

				return false;
			}
		}

		/// <summary>
		/// Downloads the APK, then checks an RSA signature over the SHA-1 hash of the downloaded
		/// file against the built-in public key. Returns true only when the download succeeds and
		/// the signature verifies.
		/// </summary>
		public async Task<bool> TryDownloadApkAsync(string appVersion, string url, string signature)
		{
			Logger.LogWebRequest(url);

			bool success = TryGetFileSystem(out IFileSystem? fileSystem);
			if (success)
			{
#pragma warning disable CA1416 // Validate platform compatibility
				success = await fileSystem!.TryDownloadApkAsync(appVersion, url);
#pragma warning restore CA1416 // Validate platform compatibility
			}

			if (success)
			{
#pragma warning disable CA1416 // Validate platform compatibility
				byte[] hash = HashAlgorithms.ComputeSHA1Hash(fileSystem!.GetApkStream(appVersion));
#pragma warning restore CA1416 // Validate platform compatibility
				// Convert.FromBase64String throws FormatException on malformed input, and that
				// exception propagates out of this method.
				byte[] sign = Convert.FromBase64String(signature);

				RSAEncryptionLogic rsa = new RSAEncryptionLogic(RSAPublicKey.Exponent, RSAPublicKey.Modulus);

				if (rsa.VerifySignature(hash, sign))
				{
					return true;
				}

				// A file that fails verification is deleted, so IsApkDownloaded will no longer
				// report it and the install step cannot pick it up.
				fileSystem!.DeleteApk(appVersion);
				return false;
			}

			return false;
		}

		public bool IsApkDownloaded(string appVersion)
		{
			if (!TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return false;
			}

#pragma warning disable CA1416 // Validate platform compatibility
			return fileSystem.IsApkDownloaded(appVersion);
#pragma warning restore CA1416 // Validate platform compatibility
		}

		/// <summary>
		/// Returns false when no file system can be resolved; otherwise returns the file system's
		/// own install result.
		/// </summary>
		public bool TryExecuteApkInstall(string appVersion)
		{
			if (!TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return false;
			}

#pragma warning disable CA1416 // Validate platform compatibility
			return fileSystem.TryExecuteApkInstall(appVersion);
#pragma warning restore CA1416 // Validate platform compatibility
		}

		/// <summary>
		/// Unlike the APK path, this download performs no signature check here.
		/// </summary>
		public async Task<bool> TryDownloadLinuxAsync(string url)
		{
			bool success = TryGetFileSystem(out IFileSystem? fileSystem);
			if (success)
			{
#pragma warning disable CA1416 // Validate platform compatibility
				success = await fileSystem!.DownloadLinuxAsync(url);
#pragma warning restore CA1416 // Validate platform compatibility
			}

			return success;
		}

		public bool IsLinuxDownloaded()
		{
			if (!TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return false;
			}

#pragma warning disable CA1416 // Validate platform compatibility
			return fileSystem.IsLinuxDownloaded();
#pragma warning restore CA1416 // Validate platform compatibility
		}

		/// <summary>
		/// Returns an empty array rather than null when the file system is unavailable.
		/// </summary>
		public byte[] GetLinuxData()
		{
			if (!TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return new byte[0];
			}

#pragma warning disable CA1416 // Validate platform compatibility
			return fileSystem.GetLinuxData();
#pragma warning restore CA1416 // Validate platform compatibility
		}

		public bool DeleteLinuxDownload()
		{
			if (!TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return false;
			}

#pragma warning disable CA1416 // Validate platform compatibility
			return fileSystem.DeleteLinuxDownload();
#pragma warning restore CA1416 // Validate platform compatibility
		}

		public void ShowSystemSettings(SettingsType settingsType = SettingsType.Root)
		{
			if (TryGetFileSystem(out IFileSystem? fileSystem))
			{
				fileSystem.ShowSystemSettings(settingsType);
			}
		}

		/// <summary>
		/// Any exception from resolving or launching is logged in the finally block and not
		/// rethrown, so callers get no failure signal.
		/// </summary>
		public void LaunchApp(string action, int requestCode, string data)
		{
			Exception? exception = null;
			try
			{
				if (TryGetFileSystem(out IFileSystem? fileSystem))
				{
#pragma warning disable CA1416 // Validate platform compatibility
					fileSystem.LaunchApp(action, requestCode, data);
#pragma warning restore CA1416 // Validate platform compatibility
				}
			}
			catch (Exception ex) { exception = ex; }
			finally
			{
				if (exception != null)
				{
					Logger.LogException(EventName, "Error on launch app", exception);
				}
			}
		}

		/// <summary>
		/// Starts navigation in GPS-location mode, targeting the vehicle's current position. If the
		/// configured navigation app is missing, it shows a notification and stops. Exceptions are
		/// logged, not rethrown.
		/// </summary>
		public void LaunchNavigationApp()
		{
			Exception? exception = null;
			try
			{
				if (TryGetFileSystem(out IFileSystem? fileSystem))
				{
					if (!fileSystem.IsAppInstalled(AppState.CityFleetSettings.NavigationApp))
					{
						AppState.Messages.DisplayImmediateNotification(AppState.Language.Navigation_App_Not_Install, AppState.Language.For_Further_Assistance_Please_Contact_Support, -1, PriorityMessageType.Cross);
						// The finally block still runs after this return, but with no exception
						// recorded it logs nothing.
						return;
					}

					LatLon destination = AppState.Location.Current.GpsLocation.LatLong;
#pragma warning disable CA1416 // Validate platform compatibility
					fileSystem.LaunchNavigationApp(AppState.CityFleetSettings.NavigationApp, NavigationType.GPSLocation, destination, null);
#pragma warning restore CA1416 // Validate platform compatibility
					IsNavigationAppRunning = true;
				}
			}
			catch (Exception ex) { exception = ex; }
			finally
			{
				if (exception != null)
				{
					Logger.LogException(EventName, "Error on launch navigation app", exception);
				}
			}
		}

		/// <summary>
		/// Same flow as the overload above, but uses destination mode with the given target and
		/// optional waypoints.
		/// </summary>
		public void LaunchNavigationApp(LatLon destination, IList<LatLon>? waypoints = null)
		{
			Exception? exception = null;
			try
			{
				if (TryGetFileSystem(out IFileSystem? fileSystem))
				{
					if (!fileSystem.IsAppInstalled(AppState.CityFleetSettings.NavigationApp))
					{
						AppState.Messages.DisplayImmediateNotification(AppState.Language.Navigation_App_Not_Install, AppState.Language.For_Further_Assistance_Please_Contact_Support, -1, PriorityMessageType.Cross);
						return;
					}

#pragma warning disable CA1416 // Validate platform compatibility
					fileSystem.LaunchNavigationApp(AppState.CityFleetSettings.NavigationApp, NavigationType.Destination, destination, waypoints);
#pragma warning restore CA1416 // Validate platform compatibility
					IsNavigationAppRunning = true;
				}
			}
			catch (Exception ex) { exception = ex; }
			finally
			{
				if (exception != null)
				{
					Logger.LogException(EventName, "Error on launch navigation app with waypoints", exception);
				}
			}
		}

		/// <summary>
		/// Only exceptions thrown by StartMdmRemoteApp are caught; they produce an on-screen notice
		/// plus a log entry. If no file system resolves, nothing happens at all.
		/// </summary>
		public void StartMDMRemoteApp()
		{
			if (TryGetFileSystem(out IFileSystem? fileSystem))
			{
				try
				{
#pragma warning disable CA1416 // Validate platform compatibility
					fileSystem.StartMdmRemoteApp();
#pragma warning restore CA1416 // Validate platform compatibility
				}
				catch (Exception ex)
				{
					AppState.Messages.DisplayImmediateNotification("Start Remote Assistance", "Application Not Found", -1, PriorityMessageType.Cross);
					Logger.LogException(EventName, "Check with LORRIRIA Support regarding MDMOPTIONS and/or Check with KNOX if package was installed properly?", ex);
				}
			}
		}

		/// <summary>
		/// Returns an empty string when the file system is unavailable.
		/// </summary>
		public string RetrieveBootstrapSettingsFile()
		{
			if (!TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return "";
			}

#pragma warning disable CA1416 // Validate platform compatibility
			return fileSystem.RetrieveBootstrapSettingsFile();
#pragma warning restore CA1416 // Validate platform compatibility
		}

		public bool WriteBootstrapSettingsFile(string dispatchServerUri, ushort dispatchServerPort, uint assetID)
		{
			if (!TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return false;
			}

#pragma warning disable CA1416 // Validate platform compatibility
			return fileSystem.WriteBootstrapSettingsFile(dispatchServerUri, dispatchServerPort, assetID);
#pragma warning restore CA1416 // Validate platform compatibility
		}

		public string GetStoragePath()
		{
			if (!TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return "";
			}

#pragma warning disable CA1416 // Validate platform compatibility
			return fileSystem.GetStoragePath();
#pragma warning restore CA1416 // Validate platform compatibility
		}

		/// <summary>
		/// Without a file system, the out values are a fixed failure text and DateTime.MinValue,
		/// and the method returns false.
		/// </summary>
		public bool TryGetLastApplicationExitReason(bool includeSignaledReason, out string exitReason, out DateTime exitTime_Utc)
		{
			if (TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return fileSystem.TryGetLastApplicationExitReason(includeSignaledReason, out exitReason, out exitTime_Utc);
			}

			exitReason = "Failed to resolve file system";
			exitTime_Utc = DateTime.MinValue;
			return false;
		}

		/// <summary>
		/// Returns an empty list when the file system is unavailable; maxNum is passed through
		/// unchanged.
		/// </summary>
		public List<(DateTime exitTime_Utc, string exitReason)> GetLastApplicationExitReasons(int maxNum)
		{
			if (TryGetFileSystem(out IFileSystem? fileSystem))
			{
				return fileSystem.GetLastApplicationExitReasons(maxNum);
			}

			return new List<(DateTime exitTime_Utc, string exitReason)>();
		}

		#endregion NativeApp methods and properties

		#region Device Info

		/// <summary>
		/// Telephony is resolved only when GlobalState.IsPhone is true, because &amp;&amp; stops at
		/// the first false operand.
		/// </summary>
		public bool IsTelephonySupported => GlobalState.IsPhone && TryGetTelephony(out ITelephony? tel) && tel.IsTelephonySupported;
		public bool IsAccessibilityServiceEnabled => TryGetDeviceInfo(out IDeviceInfo? devInfo) && devInfo.IsAccessibilityServiceEnabled();
		/// <summary>
		/// A legacy ID held in secure storage takes precedence over the device-info service; the
		/// empty string means neither source is available.
		/// </summary>
		public string DeviceID
		{
			get
			{
				if(AppState.StorageSecure.TryGetLegacyDeviceId(out string? deviceId))
				{
					return deviceId!;
				}

				if (TryGetDeviceInfo(out IDeviceInfo? devInfo))
				{
#pragma warning disable CA1416 // Validate platform compatibility
					return devInfo.GetDeviceId();
#pragma warning restore CA1416 // Validate platform compatibility
				}

				return "";
			}
		}

		/// <summary>
		/// When a device-management record is cached, the source reported is its fixed label.
		/// Otherwise the source mirrors the order DeviceID checks: stored legacy ID first, then the
		/// device-info service.
		/// </summary>
		public string DeviceIDSource
		{
			get
			{
				if ((_DeviceInfoKnox == null))
				{
					if(AppState.StorageSecure.TryGetLegacyDeviceId(out _))
					{
						return "IMEI (stored)";
					}

					if (!TryGetDeviceInfo(out IDeviceInfo? devInfo))
					{
						return "";
					}

					return devInfo.GetDeviceIdSource();
				}
				else
				{
					return "Samsung Knox";
				}
			}
		}
		public string OSVersion
		{
			get
			{
				if (!TryGetDeviceInfo(out IDeviceInfo? devInfo))
				{
					return "";
				}

				return devInfo.OSVersion;
			}
		}
		public string OSVersionText
		{
			get
			{
				if (!TryGetDeviceInfo(out IDeviceInfo? devInfo))
				{
					return "";
				}

				return devInfo.OSVersionText;
			}
		}
		public string OSBuildNumber
		{
			get
			{
				if (!TryGetDeviceInfo(out IDeviceInfo? devInfo))
				{
					return "";
				}

				return devInfo.OSBuildNumber;
			}
		}
		public string DeviceModel
		{
			get
			{
				if (!TryGetDeviceInfo(out IDeviceInfo? devInfo))
				{
					return "";
				}

				return devInfo.DeviceModel;
			}
		}
		/// <summary>
		/// A cached device-management record takes precedence over the device-info service. The
		/// same choice is made for SimIssuerName and SimSerialNumber.
		/// </summary>
		public string NetworkCarrierName
		{
			get
			{
				if (_DeviceInfoKnox == null)
				{
					if (!TryGetDeviceInfo(out IDeviceInfo? devInfo))
					{
						return "";
					}

#pragma warning disable CA1416 // Validate platform compatibility
					return devInfo.GetNetworkCarrierName();
#pragma warning restore CA1416 // Validate platform compatibility
				}
				else
				{
					return _DeviceInfoKnox.SubscriberMncName;
				}
			}
		}
		public string SimIssuerName
		{
			get
			{
				if (_DeviceInfoKnox == null)
				{
					if (!TryGetDeviceInfo(out IDeviceInfo? devInfo))
					{
						return "";
					}

#pragma warning disable CA1416 // Validate platform compatibility
					return devInfo.GetSimIssuerName();
#pragma warning restore CA1416 // Validate platform compatibility
				}
				else
				{
					return _DeviceInfoKnox.SubscriberMncName;
				}
			}
		}
		/// <summary>
		/// With a cached record, the SIM serial comes from its IccId field.
		/// </summary>
		public string SimSerialNumber
		{
			get
			{
				if (_DeviceInfoKnox == null)
				{
					if (!TryGetDeviceInfo(out IDeviceInfo? devInfo))
					{
						return "";
					}

#pragma warning disable CA1416 // Validate platform compatibility
					return devInfo.GetSimSerialNumber();
#pragma warning restore CA1416 // Validate platform compatibility
				}
				else
				{
					return _DeviceInfoKnox.IccId;
				}
			}
		}
		/// <summary>
		/// These four values come only from the device-management record and are empty strings when
		/// none has been stored or received.
		/// </summary>
		public string Imei => _DeviceInfoKnox?.Imei ?? string.Empty;
		public string Imei2 => _DeviceInfoKnox?.Imei2 ?? string.Empty;
		public string SerialNumber => _DeviceInfoKnox?.SerialNumber ?? string.Empty;
		public string PhoneNumber => _DeviceInfoKnox?.Phone ?? string.Empty;

		/// <summary>
		/// Loaded from storage in the constructor and replaced by SamsungKnoxMessageHandler; null
		/// until one of those supplies a record.
		/// </summary>
		private DeviceInfoKnox _DeviceInfoKnox = null!;
		#endregion Device Info

		#region App Version

		public string AppVersion
		{
			get
			{
				if (!TryGetFileSystem(out IFileSystem? fileSystem))
				{
					return "";
				}

				return fileSystem.AppVersion;
			}
		}
		/// <summary>
		/// Keeps only the digits of AppVersion and parses them as one number. For example, "1.2.3"
		/// gives 123, while "7.10.200" gives 710200, which exceeds 65535, so the result is 0. An
		/// empty version also gives 0.
		/// </summary>
		public ushort AppVersionUInt16
		{
			get
			{
				string versionText = Regex.Replace(AppVersion, "[^0-9]", "");
				if (!ushort.TryParse(versionText, out ushort result))
				{
					return 0;
				}

				return result;
			}
		}
		/// <summary>
		/// Compares the running version with the version recorded as downloaded, using the
		/// part-by-part rules of IsNewVersionGreater.
		/// </summary>
		public bool IsNewAppVersionDownloaded => IsNewVersionGreater(AppVersion, AppState.Storage.DownloadedAppVersion);

		public bool SupportsMDMRemoteApp => TryGetFileSystem(out IFileSystem? fileSystem) && fileSystem.SupportsMdmRemoteApp;

		#endregion App Version

		#region Application Broadcast receiver

		public event EventHandler<bool>? AutoStartOnBootChanged;

		public event EventHandler? UserPermissionsChanged;

		/// <summary>
		/// Lets platform code signal that permissions changed; subscribers receive an empty
		/// EventArgs.
		/// </summary>
		public void RaiseUserPermissionsChanged()
		{
			UserPermissionsChanged?.Invoke(this, new EventArgs());
		}

		#endregion Application Broadcast receiver

		#region Variables

		private bool _AutoStartOnBoot;
		/// <summary>
		/// Starts at DateTime.MinValue, so the first announcement check always sees an elapsed time
		/// longer than the timer period.
		/// </summary>
		DateTime _VoipLastCallingCustomerAnnouncement_Utc;
		CurrentCallState _VoipLastCallState = new();
		readonly PCLTimer _VoipCallingAnnouncementTimer;

		#endregion Variables

		/// <summary>
		/// Acts only on a state that differs from the last one stored. Positive volumes are
		/// recorded on the vehicle, and the announcement timer runs only while a configured
		/// announcement exists and the call is an off-hook, non-silent, non-alarm customer call.
		/// </summary>
		private void VoipClient_VoipUpdate(object? sender, CurrentCallState newCallState)
		{
			if (_VoipLastCallState != newCallState)
			{
				this._VoipLastCallState = newCallState;
				// A zero volume is not recorded, so the last positive value is kept.
				if(newCallState.CurrentVolumePercentage > 0)
				{
					AppState.Vehicle.LastSetQuerySpeakerVolumePercentage = newCallState.CurrentVolumePercentage;
				}
				if (!string.IsNullOrEmpty(AppState.CityFleetSettings.CallingCustomerAnnouncement)
					&& newCallState.State == VoipState.OffHook
					&& !newCallState.IsSilent && !newCallState.InAlarm && newCallState.IsCustomerCall)
				{
					// With the default timestamp, the elapsed time is far above 5 seconds, so the
					// Restart branch is taken. If the announcement played 2 seconds ago, the Start
					// branch is used instead.
					TimeSpan howLongSinceLastPlayed = DateTime.UtcNow - _VoipLastCallingCustomerAnnouncement_Utc;
					if (howLongSinceLastPlayed < _VoipCallingAnnouncementTimer.Period)
					{
						_VoipCallingAnnouncementTimer.Start(false);
					}
					else
					{
						_VoipCallingAnnouncementTimer.Restart(false);
					}
				}
				else if (_VoipCallingAnnouncementTimer.IsRunning)
				{
					_VoipCallingAnnouncementTimer.Pause();
				}
			}
		}

		/// <summary>
		/// The timestamp is taken before speaking, and VoipClient_VoipUpdate measures elapsed time
		/// from it.
		/// </summary>
		private void PlayCallingCustomerAnnouncement()
		{
			_VoipLastCallingCustomerAnnouncement_Utc = DateTime.UtcNow;

			AppState.Devices.SpeakText(AppState.CityFleetSettings.CallingCustomerAnnouncement);
		}

		/// <summary>
		/// Ignores every message except DeviceInfo whose payload is a DeviceInfoKnox. A matching
		/// record replaces the cached one, is saved for the constructor to reload on the next
		/// start, and is logged.
		/// </summary>
		private void SamsungKnoxMessageHandler(object recipient, SamsungKnoxMessageEventArgs e)
		{
			if (e.Message == SamsungKnox.DeviceInfo)
			{
				DeviceInfoKnox? deviceInfoKnox = e.Data as DeviceInfoKnox;
				if (deviceInfoKnox != null)
				{
					_DeviceInfoKnox = deviceInfoKnox;
					AppState.Storage.SaveSamsungKnoxDeviceInfo(deviceInfoKnox);
					Logger.LogInformation("SamsungKnox",
						$"Received Samsung Knox Device Info, Serial={deviceInfoKnox.SerialNumber}, Imei={deviceInfoKnox.Imei}, IccId={deviceInfoKnox.IccId}",
						new Dictionary<string, object>
						{
							{ "Data", new Dictionary<string, object> {
								{"DeviceId", deviceInfoKnox.DeviceId},
								{"MobileId", deviceInfoKnox.MobileId },
								{"UserId", deviceInfoKnox.UserId },
								{"OrganizationCode", deviceInfoKnox.OrganizationCode },
								{"OrganizationName", deviceInfoKnox.OrganizationName},
								{"SerialNumber", deviceInfoKnox.SerialNumber},
								{"Imei", deviceInfoKnox.Imei},
								{"Imei2", deviceInfoKnox.Imei2},
								{"IccId", deviceInfoKnox.IccId},
								{"SubscriberMcc", deviceInfoKnox.SubscriberMcc},
								{"Phone", deviceInfoKnox.Phone},
								{"SimStatus", deviceInfoKnox.SimStatus},

							} }
						});
				}
			}
		}
	}
}
