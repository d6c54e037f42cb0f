using MvvmCross.IoC;
using MvvmCross;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.Logging;
using TaxiTabletUniversal.Core.Logging.Enricher;
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core
{
    public sealed class Logger
    {
        const string Wildcard = "*";

#if DEBUG && __ANDROID__
        static string _traceDataWhiteList = Wildcard; // init as whitelist all to be debug support
#else
        static string _traceDataWhiteList; // init as null for avoid early log
#endif
#if DEBUG && __IOS__
        static string _analyticsPacketWhiteList = Wildcard; // init as whitelist all to be debug support
#else
        static string _analyticsPacketWhiteList; // init as null to support if had cached data before IoC load
#endif
        // default the blacklist to prevent log, let support to remote collect them if needed
        static string? _analyticsPacketBlackList;

        static Regex? _analyticsPacketWhiteListRegex;
        static Regex? _analyticsPacketBlackListRegex;
        static Regex? _traceDataWhiteListRegex;

        const string CrashEventTypeName = "Crash";
        const string DebugEventTypeName = "Debug";
        const string ErrorEventTypeName = "Error";
        const string ExceptionEventTypeName = "Exception";
        const string ExitReasonEventTypeName = "ExitReason";
        const string InformationEventTypeName = "Information";
        const string WarningEventTypeName = "Warning";
        const string UdpDataPacketEventName = "UdpDataPacket";
        const string SettingsEventName = "Settings";

        private int _DataLogByteCounter;
        private  ulong SequenceNumber;
        private DateTime _LastIntenetVerification;
        private INetworkManager _NetworkManager;

        public static Logger Instance { get; } = new Logger();

        private readonly ConcurrentQueue<(string LogType, string Message, Dictionary<string, object> Data, string CallerFilePath, string CallerMemberName, int CallerLineNumber)> _CacheTraceMessages = new ConcurrentQueue<(string LogType, string Message, Dictionary<string, object> Data, string CallerFilePath, string CallerMemberName, int CallerLineNumber)>();

        private readonly ConcurrentQueue<(string LogType, string Message, LogPriority LogPriority, string CallerFilePath, string CallerMemberName, int CallerLineNumber)> _PreIntitializedMessages = new ConcurrentQueue<(string LogType, string Message, LogPriority LogPriority, string CallerFilePath, string CallerMemberName, int CallerLineNumber)>();
        private ConcurrentQueue<KeyValuePair<string, string>> _PendingRemoteLogs = new ConcurrentQueue<KeyValuePair<string, string>>();
        private ConcurrentDictionary<string, DateTime> _TemporaryRemoteLoggingList = new ConcurrentDictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

        private DataLog _DataLog = new DataLog();

        const uint Max_Pending_Logs = 100;
        private bool IsInitialized;
        private static LoggingService? _loggingService;

        public static LogType[] AppendVersionLogTypes = new LogType[]
        {
            LogType.AdminLogin,
            LogType.Battery,
            LogType.Crash,
            LogType.GPS,
            LogType.PaymentError,
            LogType.UDP,
            LogType.Analytics,
            LogType.Dispatch,
            LogType.DriverPincodeMismatch,
            LogType.IO,
            LogType.Navigation,
            LogType.NETC,
            LogType.TimeSync,
            LogType.UI,
            LogType.UserAppLog,
            LogType.Debug,
            LogType.LowBattery,
            LogType.SalesView,
            LogType.GPSSTAT,
        };

        readonly SemaphoreSlim _TramsitSemaphore = new SemaphoreSlim(1, 1);

        private Logger()
        {
            PluginLogger.OnLogRequest += PluginLogger_OnLogRequest;
        }

        private void PluginLogger_OnLogRequest(object sender, (LogType LogType, string Message, string Name, string EventLevel, LogPriority LogPriority, Exception Exception, Dictionary<string, object> Data, string CallerFilePath, string CallerMemberName, int CallerLineNumber) e)
        {
            if (e.LogType == LogType.Trace)
            {
                LogTrace(e.Name, e.Message, e.Data, e.CallerFilePath, e.CallerMemberName, e.CallerLineNumber);
                return;
            }
            
            Log(e.LogType.ToString(), e.Message, String.IsNullOrEmpty(e.Name) ? e.LogType.ToString() : e.Name, e.EventLevel, e.LogPriority, e.Exception, e.Data, e.CallerFilePath, e.CallerMemberName, e.CallerLineNumber);
        }

        public void EnqueueTestJobOffer()
        {
            var byteArray = HexToBytes("02 1f 10 a0 00 dc 00 d8 dc c5 21 08 35 89 80 8f 04 84 c1 d5 61 a0 e0 d8 01 01 07 31 37 39 35 33 37 31 01 fa b5 02 01 ae 4a 02 01 f6 08 21 08 35 89 80 39 14 be b1 01 84 fd 12 16 3e 0f 10 11 05 4e 6f 74 65 73 04 74 68 61 74 03 61 72 65 05 61 64 64 65 64 02 74 6f 01 61 07 62 6f 6f 6b 69 6e 67 03 61 6e 64 04 73 65 6e 74 02 74 6f 03 74 68 65 06 64 72 69 76 65 72 02 74 6f 04 68 65 6c 70 04 77 69 74 68 03 74 68 65 08 61 64 64 72 65 73 73 2e 02 06 53 61 6d 70 6c 65 06 4f 66 66 69 63 65 0d 07 16 3e 0d d0 16 3e 10 40 2d 31 ff 00 01 00 00 fe aa 10 00 00 00 00 00 00 00 00 05 dc 00 00 00 fa 00 00 00 01 00 00 00 00 00 14 00 1e 07 ff 00 0f 54 37 00 00 00 00 00 00 00 00 00 00 00 00 00 02 04 49");

            var gprsPacket = new GPRSPacket();
            gprsPacket.TryParse(byteArray);
            var j = PacketFactory.Instance.CreatePacket<OutboundPacket>();
            j.TryParse(gprsPacket.Payload);
            var jobData = new JobData(j.Payload, AppState.Vehicle.CurrentPlotAreaRankNumber, Int32.MinValue);
            AppState.Jobs.TryEnqueueJobOffer(jobData);
        }

        public static byte[] HexToBytes ( string hex )
        {
            
            var bytes = hex
                .Split(new[] { " ", "-" }, StringSplitOptions.RemoveEmptyEntries)
                .Select (x => Convert.ToByte(x, 16))
                .ToArray();

            return bytes;
        }

        public static string BytesToHex(byte[] bytes)
        {
            if (bytes is null)
                return "";
                
            var hex = BitConverter.ToString(bytes);
            return hex;
        }

        public static string GetVehicleStatusFlagText(VehicleStatusFlag vehicleStatus)
        {
            List<VehicleStatusFlag> statusFlags = new List<VehicleStatusFlag>();

            foreach (VehicleStatusFlag flag in Enum.GetValues(typeof(VehicleStatusFlag)))
            {
                if ((vehicleStatus & flag) > 0)
                {
                    statusFlags.Add(flag);
                }
            }

            return string.Join(", ", statusFlags);
        }

        public static void TryLogExitReasons(int maxNum)
        {
            var exitReasons = AppState.NativeSystem.GetLastApplicationExitReasons(maxNum);

            LogWarning(ExitReasonEventTypeName, $"Requested last {maxNum} exit reasons", new Dictionary<string, object>()
            {
                { "Data", string.Join('\n', exitReasons.Select(x => x.exitReason)) },
            });
        }

        public static bool TryLogLastExitReason(bool includeSignaledReason)
        {
            var log = !string.IsNullOrWhiteSpace(AppState.Storage.LastSessionCrashLog) ? $"Crashlog: {AppState.Storage.LastSessionCrashLog}" : string.Empty;
            var dss = AppState.Storage.LastSessionDispatchStatus;

            DateTime sessionSavedTime = dss.SaveTime_UTC;
            DateTimeOffset sessionSavedDt;
            try
            {
                sessionSavedDt = TimeZoneInfo.ConvertTimeFromUtc(sessionSavedTime, TimeZoneInfo.Local);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Might occor on some device due to misconfigured OS Timezone. The conversion may fail with an Invalid Offset of DateTimeOffset
                sessionSavedDt = DateTimeOffset.MinValue;
            }

            if (AppState.NativeSystem.TryGetLastApplicationExitReason(includeSignaledReason, out var exitreason, out DateTime exitreasonTimestamp))
            {
                var exitreasonSaveAppStatusTimeDiff = exitreasonTimestamp - sessionSavedTime;
                string warning = exitreasonSaveAppStatusTimeDiff.TotalSeconds < 0 || exitreasonSaveAppStatusTimeDiff.TotalSeconds > 300 ? "***" : string.Empty;

                var sb = new StringBuilder();
                sb.AppendLine(exitreason.Trim('\n', '\r', ' '));
                sb.AppendLine($"{warning}DELAY: {exitreasonSaveAppStatusTimeDiff} (Last Session Timestamp -> Exit Timestamp)");
                sb.AppendLine($"Last Session Log:");
                sb.AppendLine($"Last timestamp: {sessionSavedTime.ToString("HH:mm:ss.fff")} - {sessionSavedTime.ToString("yyyy.MM.dd")} (UTC)");
                sb.AppendLine($"Last timestamp: {sessionSavedDt.ToString("HH:mm:ss.fff")} - {sessionSavedDt.ToString("yyyy.MM.dd")} (UTC {sessionSavedDt.Offset.TotalHours.ToString("+00;-00")})");

                sb.AppendLine($"App Uptime: {dss.UpTime}");
                sb.AppendLine($"Log Ontime: {dss.LoggedOnTimeSpan}");
                sb.AppendLine($"Last Status: {GetVehicleStatusFlagText(dss.VehicleStatus)}");
                sb.AppendLine($"Driver #: {dss.DriverNumber}");
                sb.AppendLine($"App Version: {dss.AppVersion}");
                sb.AppendLine($"Battery Level: {dss.BatteryLevel}");
                sb.AppendLine($"Memory Usage: {dss.MemoryUsage}");
                sb.AppendLine($"System Memory: {dss.SystemMemory}");
                sb.AppendLine($"Connected Devices: {dss.ConnectedDevices}");

                sb.AppendLine(log);
                
                var reasonMatch = Regex.Match(exitreason, @"^Reason:\s(?<ReasonCode>[0-9]{1,2}):\sREASON_(?<ReasonCategory>[A-Z|a-z|_]+):\s.+$", RegexOptions.Multiline);
                var reasonCode = -1;
                var reasonCategory = string.Empty;
                var title = string.Empty;
                if (reasonMatch.Success)
                {
                    reasonCode = int.TryParse(reasonMatch.Groups["ReasonCode"].Value, out int reasonCode_tmp) ? reasonCode_tmp : -1;
                    reasonCategory = reasonMatch.Groups["ReasonCategory"].Value.ToTitleWords();
                    title = $"Reason: {reasonCode}: {reasonCategory}";
                }
                LogWarning(ExitReasonEventTypeName, string.IsNullOrEmpty(title) ? exitreason : title, new Dictionary<string, object>()
                {
                    { "Data", sb.ToString() },
                    { "Log", log },
                    { "ReasonCode", reasonCode },
                    { "ReasonCategory", reasonCategory },
                });

                return true;
            }
            return false;
        }

        public static void LogUdpDataPacket(InboundPacket packet, bool succeeded)
        {
            var successPrefix = succeeded ? "Succeeded" : "Failed to";
            var packetType = packet.MessageType.ToString();
            if (IsSupportPacketAnalytics(packetType))
            {
                var message = $"{successPrefix} sent X{packet.RetryNumber}, Seq: {packet.SequenceNumber}, UDP Packet #{packetType}";
                var data = new Dictionary<string, object>()
                {
                    {
                        "Packet",
                        new Dictionary<string, object>()
                        {
                            {"Type", "Out"},
                            {"Name", packetType},
                            {"VehicleId", packet.VehicleId},
                            {"Mif", packet.Mif},
                            {"VehicleStatus", packet.VehicleStatus},
                            {"AreaNumber", packet.AreaNumber},
                            {"RetryNumber", packet.RetryNumber},
                            {"MaxTransmissionRetries", packet.MaxTransmissionRetries},
                            {"ResponseId", packet.ResponseId},
                            {"LastSendAttempt_UTC", packet.LastSendAttempt_UTC},
                            {"VehicleStatusFlags", packet.VehicleStatusFlags},
                            {"SequenceNumber", packet.SequenceNumber},
                            {"Payload", BytesToHex(packet.Payload).Replace("-", " ")},
                        }
                    }
                };
                LogInformation(UdpDataPacketEventName, message, data);
            }
        }

        public static void LogUdpDataPacket(OutboundPacket packet)
        {
            var packetType = packet.MessageType.ToString();
            if (IsSupportPacketAnalytics(packetType))
            {
                var message = "Received UDP Packet #" + packetType;
                var data = new Dictionary<string, object>()
                {
                    {
                        "Packet",
                        new Dictionary<string, object>()
                        {
                            { "Type", "In" },
                            { "Name", packetType },
                            { "VehicleId", packet.VehicleId },
                            { "CarNumber", packet.CarNumber ?? string.Empty },
                            { "FleetPattern", packet.FleetPattern },
                            { "IsBroadcast", packet.IsBroadcast },
                            { "IsSetupVehicle", packet.IsSetupVehicle },
                            { "SequenceNumber", packet.SequenceNumber },
                            { "Payload", BytesToHex(packet.Payload).Replace("-", " ") },
                        }
                    }
                };
                LogInformation(UdpDataPacketEventName, message, data);
            }
        }

        public static void LogUdpDataPacket<T>(string name, string message, byte[] data, T item) where T : class
        {
            if (IsSupportPacketAnalytics(name))
            {
                var appData = new Dictionary<string, object>
                {
                    { "Data", item },
                    {
                        "Packet",
                        new Dictionary<string, object>
                        {
                            { "Name", name },
                            { "Payload", BytesToHex(data).Replace("-", " ") },
                        }
                    }
                };
                LogInformation(UdpDataPacketEventName, message, appData);
            }
        }

        public static void LogCrash(string eventName, string message, Exception exception, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(CrashEventTypeName, message, eventName, "f", LogPriority.Normal, exception, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogDebug(string eventName, string message, LogPriority logPriority, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(DebugEventTypeName, message, eventName, "d", logPriority, null, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogInformation(string eventName, string message, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(InformationEventTypeName, message, eventName, "i", LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogInformation(string eventName, string message, LogPriority logPriority, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(InformationEventTypeName, message, eventName, "i", logPriority, null, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogError(string eventName, string message, LogPriority logPriority, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(ErrorEventTypeName, message, eventName, "e", logPriority, null, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogError(string eventName, string message, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath="", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(ErrorEventTypeName, message, eventName, "e", LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogException(string eventName, Exception exception, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath="", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(ExceptionEventTypeName, string.Empty, eventName, "e", LogPriority.Normal, exception, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogException(string eventName, string message, Exception exception, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath="", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(ExceptionEventTypeName, message, eventName, "e", LogPriority.Normal, exception, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogException(string eventName, string message, Exception exception, LogPriority logPriority, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath="", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(ExceptionEventTypeName, message, eventName, "e", logPriority, exception, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogWarning(string eventName, string message, LogPriority logPriority, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath="", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(WarningEventTypeName, message, eventName, "w", logPriority, null, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogWarning(string eventName, string message, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath="", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(WarningEventTypeName, message, eventName, "w", LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        public static void LogTrace(string eventName, string message, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath="", [CallerMemberName] string callerMemberName="", [CallerLineNumber] int callerLineNumber = 0)
        {
            if (!AppState.CityFleetSettings.IsSettingsFileLoaded)
            {
                Instance._CacheTraceMessages.Enqueue((eventName, message, data, callerFilePath, callerMemberName, callerLineNumber));
                return;
            }

            if(!IsSupportTraceData(eventName))
            {
                return;
            }

            Log(InformationEventTypeName, message, eventName, "i", LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber);
        }

        [Obsolete("This function is depricated, please use other logging functions `LogCrash|Debug|Exception|Error|Information|Warning` instead.")]
        public static void Log(LogType logType, string message, string eventName = "", string eventLevel = "", LogPriority logPriority = LogPriority.Normal, Exception? exception = null, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(logType.ToString(), message, eventName, eventLevel, logPriority, exception, data, callerFilePath, callerMemberName, callerLineNumber);
        }
        /// <summary>
        /// The older logging calls made through AppState.Logger: the line goes to the server only
        /// when alsoLogToServer or isWarning is set (a warning at level "w"), otherwise it is a debug line;
        /// logCategory, when given, is the event name.
        /// </summary>
        public void Log(string logName, string message, bool alsoLogToServer = false, string eventName = "", bool logLocally = true, bool isWarning = false, string logCategory = "", [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(logName, message, !string.IsNullOrEmpty(logCategory) ? logCategory : string.IsNullOrEmpty(eventName) ? logName : eventName, isWarning ? "w" : "", alsoLogToServer || isWarning ? LogPriority.Normal : LogPriority.Low, null, null, callerFilePath, callerMemberName, callerLineNumber);
        }

        public void Log(LogType logType, string message, bool alsoLogToServer = false, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            Log(logType.ToString(), message, alsoLogToServer, "", true, false, "", callerFilePath, callerMemberName, callerLineNumber);
        }

        private static void Log(string logName, string message, string eventName, string eventLevel, LogPriority logPriority = LogPriority.Normal, Exception? exception = null, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            try
            {
                AppState.AppAnalytics.Report(logName, eventName, message, data, exception);

                if (logPriority == LogPriority.Normal)
                {
                    var level = logName switch
                    {
                        CrashEventTypeName      => "f",
                        DebugEventTypeName      => "d",
                        ErrorEventTypeName      => "e",
                        ExceptionEventTypeName  => "e",
                        "PaymentError"          => "e",
                        ExitReasonEventTypeName => "w",
                        WarningEventTypeName    => "w",
                        "AdminLogin"            => "w",
                        _                       => "i",
                    };

                    if (exception is not null)
                    {
                        TryGetLoggingService()?.Write(
                            !string.IsNullOrEmpty(eventName) ? eventName : logName,
                            !string.IsNullOrEmpty(eventLevel) ? eventLevel : level,
                            new CallerInfoEnricher(callerFilePath, callerMemberName, callerLineNumber),
                            data,
                            exception,
                            string.IsNullOrEmpty(message) ? $"{"Car: {CarNumber}, "}{exception.Message}" : $"{"Car: {CarNumber}, "}{message}: {exception.Message}",
                            !string.IsNullOrEmpty(AppState.Vehicle.CarNumber) ? AppState.Vehicle.CarNumber as object : null);
                    }
                    else
                    {
                        TryGetLoggingService()?.Write(
                            !string.IsNullOrEmpty(eventName) ? eventName : logName,
                            !string.IsNullOrEmpty(eventLevel) ? eventLevel : level,
                            new CallerInfoEnricher(callerFilePath, callerMemberName, callerLineNumber),
                            data,
                            $"{"Car: {CarNumber}, "}{message}",
                            !string.IsNullOrEmpty(AppState.Vehicle.CarNumber) ? AppState.Vehicle.CarNumber as object : null);
                    }
                }

                if (AppState.CityFleetSettings.IsSupportObsoleteLoggingSystem)
                {
                    if (logPriority == LogPriority.Normal || IsTemporaryRemoteLoggingEnabled(logName))
                    {
                        if (logName == LogType.Exception.ToString() && exception != null)
                        {
                            message += $": {exception}";
                        }

                        if (!Instance.IsInitialized)
                        {
                            Instance._PreIntitializedMessages.Enqueue((logName, message, logPriority, callerFilePath, callerMemberName, callerLineNumber));
                            return;
                        }

                        var timeSignature = new DateTimeOffset(DateTime.Now);
                        var upTime = timeSignature.UtcDateTime - AppState.UtcStartTime;
                        var runPlatform = GlobalState.IsiOS ? "(iOS Store)" : GlobalState.IsStoreApp ? "(Anroid Store)" : GlobalState.IsPhone ? "(Enterprise Phone)" : "(Enterprise Tablet)";

                        var sb = new StringBuilder((++Instance.SequenceNumber).ToString());
                        sb.Append(": v.").Append(AppState.NativeSystem.AppVersion).Append(" ").Append(runPlatform)
                            .Append(" - ").Append(AppState.StorageSecure.DispatchServerUri).Append(" : ").Append(AppState.StorageSecure.DispatchServerPort)
                            .Append(" - City: ").Append(AppState.Vehicle.CityId).Append(" - Car: ").Append(AppState.Vehicle.CarNumber);
                        sb.Append(System.Environment.NewLine);
                        sb.Append(timeSignature.UtcDateTime.ToString("HH:mm:ss.fff") + " - " + timeSignature.UtcDateTime.ToString("yyyy.MM.dd") + " (UTC)");
                        sb.Append(System.Environment.NewLine);
                        sb.Append(timeSignature.DateTime.ToString("HH:mm:ss.fff") + " - " + timeSignature.DateTime.ToString("yyyy.MM.dd") + " (UTC " + timeSignature.Offset.TotalHours.ToString("+00;-00") + ")");
                        sb.Append(System.Environment.NewLine);
                        sb.Append("Driver: ").Append(AppState.Vehicle.DriverNumber).Append(" - Car: ").Append(AppState.Vehicle.CarNumber).Append(" - VehicleID: ").Append(AppState.Vehicle.VehicleID)
                            .Append(" - AssetID: ").Append(AppState.StorageSecure.AssetId).Append(" - DeviceID: ").Append(AppState.NativeSystem.DeviceID);
                        sb.Append(System.Environment.NewLine).Append(AppState.NativeSystem.OSVersionText);
                        sb.Append(System.Environment.NewLine).Append("Visible View: ").Append(AppState.PageNav.CurrentViewModelType?.ToString() ?? "NULL");
                        sb.Append(System.Environment.NewLine);
                        sb.Append("Status: ").Append(GetVehicleStatusFlagText(AppState.Vehicle.VehicleStatus));
                        sb.Append(System.Environment.NewLine);
                        sb.Append("Up Time: ").Append(upTime.ToString(@"dd\.hh\:mm\:ss"));
                        sb.Append(System.Environment.NewLine);
                        var path = callerFilePath.Substring(Math.Max(0, callerFilePath.IndexOf("TaxiTabletUniversal")));
                        sb.Append("Calling Method: ").Append(callerMemberName).Append(", Line: ").Append(callerLineNumber).Append(", in ").Append(path);
                        sb.Append(Environment.NewLine);
                        sb.Append(message);
                        var text = sb.ToString();

                        var name = AppendVersionLogTypes.Any(x => x.ToString() == logName)
                                    ? $"{logName}[{string.Join('.', AppState.NativeSystem.AppVersion.Split('.').Take(2))}]"
                                    : logName;
                        Instance._PendingRemoteLogs.Enqueue(new KeyValuePair<string, string>(name, text));
                        AppState.Storage.SavePendingRemoteLogs(Instance._PendingRemoteLogs);

                        _ = Instance.CheckPendingLogsAsync();
                    }
                }
            }
            catch (Exception)
            {
                // Throwing errors here can trigger an infinate log of exception reports. So just ignore all exceptions. Nothing can be done locally to recover from them anyway.
            }
        }

        public static void Initialize()
        {
            if (!Instance.IsInitialized)
            {
                Instance._DataLog = AppState.Storage.RetrieveDataLog();
                Instance._PendingRemoteLogs = AppState.Storage.RetrievePendingRemoteLogs();
                Instance.IsInitialized = true;

                // catch up on pre-initialization log events
                while (Instance._PreIntitializedMessages.TryDequeue(out var m))
                {
                    Log(m.LogType, m.Message, string.Empty, string.Empty, m.LogPriority, callerFilePath: m.CallerFilePath, callerMemberName: m.CallerMemberName, callerLineNumber: m.CallerLineNumber);
                }

                if (Instance._DataLog.YearMonth != DataLog.GetYearMonth(DateTime.UtcNow))
                {
                    // Flush the throughput data for the old month
                    // and start a new datalog.
                    LogDataUsage();
                    Instance._DataLog = new DataLog();

                    AppState.Storage.SaveDataLog(Instance._DataLog);
                }

                _ = Instance.CheckPendingLogsAsync();
            }
        }

        public static void SaveDataLog()
        {
            AppState.Storage.SaveDataLog(Instance._DataLog);
        }

        public static void LogDataUsage()
        {
            var totalBytes = Instance._DataLog.UdpToBase + Instance._DataLog.UdpFromBase + Instance._DataLog.HttpRequests.Sum(x => x.Value.TotalBytes);
            var totalString = $"Total:   {(totalBytes / 1000.0):n0} KB \n";
            var msg = $"{Instance._DataLog.YearMonth} (utc)\nUDP to base: {(Instance._DataLog.UdpToBase / 1000.0):n0} KB\nUDP KB from base: {(Instance._DataLog.UdpFromBase / 1000.0):n0} KB\n" +
                $"{string.Join("\n", Instance._DataLog.HttpRequests.Select(x => $"{x.Key}: {x.Value.RequestCount} req. {(x.Value.TotalBytes / 1000.0):n0} KB"))}\n{totalString}";
            
            Log("DataUsage", msg, string.Empty, string.Empty, LogPriority.High);
        }

        public static string CreateStatusDump()
        {
            StringBuilder dump = new StringBuilder();
  
            dump.AppendLine("**** Error Logs ****");
            if (AppState.TryResolveIoCProvider<IFileSystem>(out var fs))
            {
                foreach (KeyValuePair<string, string> item in fs.GetLogs())
                {
                    dump.AppendLine(item.Key);
                    dump.AppendLine(item.Value);
                }
            }
            else
            {
                dump.Append("Unable to resolve File System");
            }
            return dump.ToString();
        }

        /// <summary>
        /// add or update one or more logging types to the temporary list - it expire with timeout
        /// </summary>
        /// <param name="logTypes"></param>
        /// <param name="timeInMinutes">the logging will not be expire if the timeInMinutes was over set boundaries</param>
        public static void AddTemporaryRemoteLogging(string[] logTypes, short timeInMinutes = Int16.MaxValue)
        {
            var expirationDateTime = DateTime.UtcNow.AddMinutes(timeInMinutes);
            foreach (var logType in logTypes.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()))
            {
                switch (logType.ToUpperInvariant())
                {
                    // user app log
                    case "CURRENTSETTINGS":
                        LogCurrentSettings();
                        break;
                    case "DROPBOOTSTRAPFILE":
                        AppState.CityFleetSettings.TryWriteBootstrapFile();
                        break;
                    case "LASTEXITREASONS":
                        TryLogExitReasons(Math.Min((short)200,timeInMinutes));
                        break;
                    default:
                        Instance._TemporaryRemoteLoggingList[logType] = expirationDateTime;
                        break;
                }
            }
        }

        static void LogCurrentSettings()
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.Append(" server port: ").Append(AppState.StorageSecure.DispatchServerPort.ToString()).Append('\n');
                sb.Append(" driver #: ").Append(AppState.Vehicle.DriverNumber.ToString()).Append('\n');
                sb.Append(" driver pin: ").Append("****").Append('\n');
                sb.Append(" city id: ").Append(AppState.Vehicle.CityId.ToString()).Append('\n');
                sb.Append(" uptime: ").Append(AppState.UpTimeText).Append('\n');
                sb.Append(" timezone: ").Append(TimeZoneInfo.Local.DisplayName).Append($" DaylightSavings: {TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now)}").Append('\n');
                sb.Append(" admin-offline-gpsvalid-inalarm: ").Append(GlobalState.IsAdmin.ToString()).Append('-');
                sb.Append(AppState.CommsUdp.IsInOfflineMode.ToString()).Append('-');
                sb.Append(AppState.Location.IsGpsValid.ToString()).Append('-');
                sb.Append(AppState.Vehicle.IsRealAlarmTriggered.ToString()).Append('\n');
                sb.Append(" devices: \n");

                foreach (IODevice device in AppState.Devices.IODevices.Values)
                {
                    sb.Append("   ").Append(device.DeviceName).Append(' ');
                    sb.Append(" [" + device.SelectedDeviceAddressData?.Address);
                    sb.Append(device.IsVerified ? " connected\n" : " disconnected\n");
                }
                sb.Append("----active configuration ----\n");
                sb.Append(AppState.CityFleetSettings.LoadedCustomerConfigurationFile);
                sb.Append("--------\n");
            }
            catch (Exception error)
            {
                LogException(SettingsEventName, "Error on logging current settings summary", error);
            }

            LogInformation(SettingsEventName, "Summary of current settings", LogPriority.Normal, new Dictionary<string, object>() { { "Data", sb.ToString()  } });
        }

        public static bool IsTemporaryRemoteLoggingEnabled(LogType logType)
        {
            return IsTemporaryRemoteLoggingEnabled(logType.ToString());
        }

        public static bool IsTemporaryRemoteLoggingEnabled(string logName)
        {
            return Instance._TemporaryRemoteLoggingList.TryGetValue(logName, out DateTime expiredTime) && expiredTime > DateTime.UtcNow;
        }

        public static void LogWebRequest(string uri, long contentLength = 0)
        {
            if (uri == null)
            {// It's possible an error occured before the request could even be created.
                return;
            }

            var queryPortion = uri.IndexOf('?');
            if (queryPortion > 0)
            {
                uri = uri.Substring(0, queryPortion);
            }

            var methodPortion = uri.IndexOf(".svc/", StringComparison.OrdinalIgnoreCase);
            if (methodPortion > 0)
            {
                uri = uri.Substring(0, methodPortion+4);
            }

            if (contentLength < 0)
            {
                contentLength = 0;
            }

            if (Instance._DataLog.HttpRequests.TryRemove(uri, out WebDownloadDetail details))
            {
                details.TotalBytes += contentLength;
                details.RequestCount++;
                Instance._DataLog.HttpRequests[uri] = details;
            }
            else
            {
                Instance._DataLog.HttpRequests[uri] = new WebDownloadDetail(1, contentLength);
            }
            
            PersistDataLog(1000);
        }

        public static void LogUdpToBase(int bytes)
        {
            Instance._DataLog.UdpToBase += bytes;
            PersistDataLog(bytes);
        }

        public static void LogUdpFromBase(int bytes)
        {
            Instance._DataLog.UdpFromBase += bytes;
            PersistDataLog(bytes);
        }

        private static void PersistDataLog(int bytes)
        {
            if (Instance.IsInitialized)
            {
                Instance._DataLogByteCounter += bytes;
                if (Instance._DataLogByteCounter > 10_000)
                {
                    AppState.Storage.SaveDataLog(Instance._DataLog);
                    Instance._DataLogByteCounter = 0;
                }
            }
        }

        static LoggingService? TryGetLoggingService()
        {
            if (_loggingService == null)
            {
                Mvx.IoCProvider?.TryResolve(out _loggingService);
            }
            return _loggingService;
        }

        static bool TryGetNetworkManager([NotNullWhen(true)] out INetworkManager? networkManager)
        {
            if (Instance._NetworkManager == null && AppState.TryResolveIoCProvider<INetworkManager>(out networkManager))
            {
                Instance._NetworkManager = networkManager;
            }
            else
            {
                networkManager = Instance._NetworkManager;
            }
            return networkManager != null;
        }
        private static async Task<bool> TestInternetAsync()
        {
            var timeSinceLastPoll = DateTime.UtcNow - Instance._LastIntenetVerification;

            if (timeSinceLastPoll.TotalSeconds < 20)
            {
                return true;
            }

            var succeeded = TryGetNetworkManager(out var nwm);
            if (succeeded)
                succeeded = await nwm.Ping(Environment.GetEnvironmentVariable("REMOTE_LOG_PING_HOST") ?? "driverapp.example");

            if (succeeded)
            {
                Instance._LastIntenetVerification = DateTime.UtcNow;
                return true;
            }
            return false;
        }

        private async Task CheckPendingLogsAsync()
        {
            if (await _TramsitSemaphore.WaitAsync(0) == false)
            {
                return;
            }

            try
            {
                if (IsInitialized == false || await TestInternetAsync() == false)
                {
                    return;
                }

                while (_PendingRemoteLogs.Count > Max_Pending_Logs)
                {
                    _ = _PendingRemoteLogs.TryDequeue(out _);
                }

                while (_PendingRemoteLogs.TryPeek(out var log))
                {
                    if (await SendRemoteLogAsync(log.Key, log.Value) == false)
                    {
                        break; // Most likely failure. Wait for a subsiquent trigger
                    }

                    _ = _PendingRemoteLogs.TryDequeue(out _);
                    AppState.Storage.SavePendingRemoteLogs(_PendingRemoteLogs);
                    await Task.Delay(50).ConfigureAwait(false);
                    // We need to not overload the cloud service
                }
            }
            finally
            {
                _TramsitSemaphore.Release();
            }
        }

        private static async Task<bool> SendRemoteLogAsync(string logName, string text)
        {
            bool succeeded = false;
            try
            {
                using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, AppState.CityFleetSettings.WebLoggerUri))
                using (StringContent requestContent = new StringContent(text, Encoding.UTF8, "text/xml"))
                {
                    requestMessage.Content = requestContent;
                    requestMessage.Headers.Add("AuthKey", AppState.CityFleetSettings.WebLoggerAuthKey);
                    requestMessage.Headers.Add("LogType", logName);

                    using (var httpClient = new HttpClient())
                    {
                        httpClient.Timeout = TimeSpan.FromMilliseconds(20000);

                        using (HttpResponseMessage response = await httpClient.SendAsync(requestMessage).ConfigureAwait(false))
                        {
                            if (response != null)
                            {
                                succeeded = response.IsSuccessStatusCode;
                                
                                // Track logging data usage 
                                long contentLength = response.Content != null 
                                    ? (await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false)).Length 
                                    : 0;
                                if (contentLength > 0)
                                {
                                    LogWebRequest(AppState.CityFleetSettings.WebLoggerUri, contentLength);
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            return succeeded;
        }

        public static void InitTraceDataConfigRegex()
        {
            try
            {
                _traceDataWhiteList = AppState.CityFleetSettings.TraceDataWhiteList;
                _traceDataWhiteListRegex = !string.IsNullOrEmpty(_traceDataWhiteList)
                                     ? new Regex("^(" + _traceDataWhiteList + ").*?$", RegexOptions.IgnoreCase)
                                     : default;

                while (Instance._CacheTraceMessages.TryDequeue(out var item))
                {
                    LogTrace(item.LogType, item.Message, item.Data, item.CallerFilePath, item.CallerMemberName, item.CallerLineNumber);
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        public static void InitPacketAnalyticsConfigRegex()
        {
            try
            {
                _analyticsPacketWhiteList = AppState.CityFleetSettings.AnalyticsPacketWhiteList;
                _analyticsPacketWhiteListRegex = !string.IsNullOrEmpty(_analyticsPacketWhiteList) && _analyticsPacketWhiteList != Wildcard
                                                 ? new Regex("^(" + _analyticsPacketWhiteList + ").*?$", RegexOptions.IgnoreCase)
                                                 : default;

                _analyticsPacketBlackList = AppState.CityFleetSettings.AnalyticsPacketBlackList;
                _analyticsPacketBlackListRegex = !string.IsNullOrEmpty(_analyticsPacketBlackList) && _analyticsPacketBlackList != Wildcard
                                                 ? new Regex("^(" + _analyticsPacketBlackList + ").*?$", RegexOptions.IgnoreCase)
                                                 : default;
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        public static bool IsSupportTraceData(string name)
        {
            try
            {
                if (_traceDataWhiteList == Wildcard)
                {
                    return true;
                }
                else if (_traceDataWhiteListRegex is null)
                {
                    return false;
                }

                return _traceDataWhiteListRegex.IsMatch(name);
            }
            catch (Exception)
            {
                // do nothing
            }

            return false;
        }

        private static bool IsSupportPacketAnalytics(string name)
        {
            if (!IsMatchPacketAnalyticsWhiteList(name))
            {
                return false;
            }
            if (_analyticsPacketBlackList != Wildcard && IsMatchPacketAnalyticsBlackList(name))
            {
                return false;
            }

            return true;
        }

        private static bool IsMatchPacketAnalyticsWhiteList(string name)
        {
            try
            {
                if (_analyticsPacketWhiteList == Wildcard)
                {
                    return true;
                }
                else if (_analyticsPacketWhiteListRegex is null)
                {
                    return false;
                }

                return _analyticsPacketWhiteListRegex.IsMatch(name);
            }
            catch (Exception)
            {
                // do nothing
            }

            return false;
        }

        private static bool IsMatchPacketAnalyticsBlackList(string name)
        {
            try
            {
                if (_analyticsPacketBlackList == Wildcard)
                {
                    return true;
                }
                else if (_analyticsPacketBlackListRegex is null)
                {
                    return true;
                }

                return _analyticsPacketBlackListRegex.IsMatch(name);
            }
            catch (Exception)
            {
                // do nothing
            }

            return false;
        }
    }
}
