/*
 * Gives plugin code a static logging front end that does no writing itself. Each method packs its
 * arguments, a fixed type and level letter, and the caller's file, member and line into one tuple.
 * It then raises OnLogRequest with the caller's member name as sender. A subscriber turns those
 * requests into log entries; with none attached, every call is silently dropped. The overloads
 * differ only in which fields they fix and which they let the caller choose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins
{
    /// <summary>
    /// Holds no state besides the event, and each method reads the delegate once through the
    /// null-conditional invoke.
    /// </summary>
    public static class PluginLogger
    {
        /// <summary>
        /// Tuple fields, in order: type, message, event name, short level letter, priority,
        /// exception, extra data, and the caller's file, member and line as three flat fields, as
        /// Logger's handler takes them. Subscribers depend on this order, so keep it stable.
        /// </summary>
        public static event EventHandler<(LogType logType, string message, string eventName, string eventLevel, LogPriority logPriority, Exception? exception, Dictionary<string, object>? data, string callerFilePath, string callerMemberName, int callerLineNumber)>? OnLogRequest;

        /// <summary>
        /// Lets the caller pick the log type and priority; exception and data go out as null. The
        /// last three parameters are filled at the call site by the Caller attributes, so callers
        /// should leave them unset.
        /// </summary>
        public static void Log(LogType logType, string message, LogPriority logPriority = LogPriority.Normal, string eventName = "", string eventLevel = "", [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            OnLogRequest?.Invoke(callerMemberName, (logType, message, eventName, eventLevel, logPriority, null, null, callerFilePath, callerMemberName, callerLineNumber));
        }

        /// <summary>
        /// Chosen over the overload above whenever a data dictionary is passed; priority is then
        /// always Normal.
        /// </summary>
        public static void Log(LogType logType, string message, Dictionary<string, object> data, string eventName = "", string eventLevel = "", [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            OnLogRequest?.Invoke(callerMemberName, (logType, message, eventName, eventLevel, LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        public static void LogInformation(string eventName, string message, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // The sender argument is the member name string, not an object, so subscribers must
            // not expect this class as the sender.
            OnLogRequest?.Invoke(callerMemberName, (LogType.EventInformation, message, eventName, "i", LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        public static void LogInformation(string eventName, string message, LogPriority logPriority, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // Same as the overload above but with a caller-chosen priority; because the priority
            // comes before data, passing a LogPriority selects this overload.
            OnLogRequest?.Invoke(callerMemberName, (LogType.EventInformation, message, eventName, "i", logPriority, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        public static void LogDebug(string eventName, string message, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // Debug entries use the level letter d, and with the next overload they mirror the
            // information pair.
            OnLogRequest?.Invoke(callerMemberName, (LogType.Debug, message, eventName, "d", LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }
        
        public static void LogDebug(string eventName, string message, LogPriority logPriority, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            OnLogRequest?.Invoke(callerMemberName, (LogType.Debug, message, eventName, "d", logPriority, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        /// <summary>
        /// Error entries carry LogType.EventError and the level letter e, with no exception
        /// attached.
        /// </summary>
        public static void LogError(string eventName, string message, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            OnLogRequest?.Invoke(callerMemberName, (LogType.EventError, message, eventName, "e", LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        public static void LogError(string eventName, string message, LogPriority logPriority, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            OnLogRequest?.Invoke(callerMemberName, (LogType.EventError, message, eventName, "e", logPriority, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        // LogException(EventName, Exception)
        public static void LogException(string eventName, Exception exception, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // Sends an empty message, so the exception is the entry's only content besides the
            // event name and data.
            OnLogRequest?.Invoke(callerMemberName, (LogType.Exception, string.Empty, eventName, "e", LogPriority.Normal, exception, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        // LogException(EventName, Message, Exception)
        public static void LogException(string eventName, string message, Exception exception, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // Same as above, with a caller message logged alongside the exception.
            OnLogRequest?.Invoke(callerMemberName, (LogType.Exception, message, eventName, "e", LogPriority.Normal, exception, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        // LogException(EventName, Message, LogPriority, Exception)
        public static void LogException(string eventName, string message, LogPriority logPriority, Exception exception, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // Unlike the two overloads above, this one reports LogType.EventError rather than
            // LogType.Exception, while still attaching the exception and taking a caller-chosen
            // priority.
            OnLogRequest?.Invoke(callerMemberName, (LogType.EventError, message, eventName, "e", logPriority, exception, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        public static void LogWarning(string eventName, string message, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // Warnings use LogType.EventWarning and the level letter w.
            OnLogRequest?.Invoke(callerMemberName, (LogType.EventWarning, message, eventName, "w", LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        /// <summary>
        /// Priority is the only field this overload lets the caller change from the one above.
        /// </summary>
        public static void LogWarning(string eventName, string message, LogPriority logPriority, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            OnLogRequest?.Invoke(callerMemberName, (LogType.EventWarning, message, eventName, "w", logPriority, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }

        public static void LogTrace(string eventName, string message, Dictionary<string, object>? data = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
        {
            // Trace maps to LogType.DetailedDebug but reuses the information letter i, so a
            // subscriber filtering by letter alone sees it as information.
            OnLogRequest?.Invoke(callerMemberName, (LogType.DetailedDebug, message, eventName, "i", LogPriority.Normal, null, data, callerFilePath, callerMemberName, callerLineNumber));
        }
    }
}
