using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace System.ComponentModel
{
    public class TypeConverter : Attribute
    {
        public TypeConverter(Type type) { }
    }
}

namespace System
{
    public static class SystemExtensionMethods
    {
        /// <summary>
        /// A maxLength of 0 on a non-empty string makes Substring throw, because maxLength - 1 is
        /// negative.
        /// </summary>
        public static string Ellipsize(this string input, int maxLength)
        {
            if (input.Length <= maxLength)
            {
                return input;
            }

            // The ellipsis takes one of the maxLength characters, so maxLength 5 turns "abcdefgh"
            // into "abcd…".
            return input.Substring(0, maxLength - 1) + "…";
        }

        public static string ToStringWithHoursIfPresent(this TimeSpan timeSpan)
        {
            // Under one hour only minutes and seconds are shown, so 59 minutes 5 seconds gives
            // "59:05".
            if (timeSpan.TotalHours < 1)
            {
                return timeSpan.ToString(@"mm\:ss");
            }

            // Hours come from TotalHours rather than the Hours component, so days fold into hours:
            // 1 day 2 h 3 min 4 s gives "26:03:04".
            return ((int)timeSpan.TotalHours).ToString() + timeSpan.ToString(@"\:mm\:ss");
        }

        /// <summary>
        /// If bytes is null, returns an empty string.
        /// Otherwise decodes the bytes with the encoding.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="encoding"></param>
        /// <returns>The decoded string.</returns>
        public static string GetString(this Encoding encoding, byte[] bytes)
        {
            if (bytes is null)
            {
                return "";
            }

            return encoding.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The body is empty on purpose; calling it on a task marks a fire-and-forget call and has
        /// no effect at run time.
        /// </summary>
        public static void DoNotAwait(this Task task)
        {
            //This is a method used to signify intent to not await a task
        }

        /// <summary>
        /// Converts an object to a completed task with a result of the object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        /// <returns></returns>
        public static Task<T> ToTask<T>(this T item)
        {
            // The returned task is already completed, so awaiting it finishes synchronously.
            var source = new TaskCompletionSource<T>();
            source.SetResult(item);
            return source.Task;
        }

        /// <summary>
        /// Waits on the event for the given timeout; returns false when the event is null
        /// </summary>
        /// <param name="manualResetEvent"></param>
        /// <param name="millisecondsTimeout"></param>
        /// <returns></returns>
        public static bool WaitOne(this ManualResetEvent manualResetEvent, int millisecondsTimeout, bool dummy)
        {
            // The dummy parameter only separates this overload from the instance WaitOne, which
            // would otherwise be chosen over the extension.
            return manualResetEvent?.WaitOne(millisecondsTimeout) == true;
        }

        /// <summary>
        /// Emulate Full Framework GetProperties (on a type - use GetRuntimeProperties instead)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IEnumerable<PropertyInfo> GetProperties(this Type type)
        {
            return type.GetRuntimeProperties();
        }

        /// <summary>
        /// Emulate Full Framework GetProperty (on a type - use GetRuntimeProperty instead)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static PropertyInfo GetProperty(this Type type, string name)
        {
            return type.GetRuntimeProperty(name);
        }

        /// <summary>
        /// Truncates a string to the given maximum length
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string Truncate(this string value, int maxLength)
        {
            // Null and empty are returned as they are instead of throwing.
            if (string.IsNullOrEmpty(value)) return value;

            if (value.Length > maxLength)
            {
                return value.Substring(0, maxLength);
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Extension to emulate the old TryGetFirst function
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="concurrentDictionary"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool TryGetFirst<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> concurrentDictionary, [NotNullWhen(true)] out TValue value)
        {
            // Values are read from a snapshot, so which entry counts as "first" is not fixed. A
            // stored null or default value reads as not found.
            value = concurrentDictionary.Values.FirstOrDefault();
            return value != null;
        }

        /// <summary>
        /// Extension to emulate the old TryRemove function
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="concurrentDictionary"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool TryRemove<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> concurrentDictionary, TKey key)
        {
            // The removed value is discarded; only whether the key was present is reported.
            var result = concurrentDictionary.TryRemove(key, out var _);
            return result;
        }

        public static bool TryDequeue<T>(this ConcurrentQueue<T> concurrentQueue)
        {
            return concurrentQueue.TryDequeue(out var _);
        }

        public static void Clear<T>(this ConcurrentQueue<T> concurrentQueue)
        {
            // Other threads can enqueue while this loop runs, so the queue may not be empty when
            // it ends.
            while (!concurrentQueue.IsEmpty)
            {
                concurrentQueue.TryDequeue();
            }
        }

        public static void Clear<T>(this ConcurrentBag<T> concurrentBag)
        {
            while (!concurrentBag.IsEmpty)
            {
                // Items added concurrently may keep the loop running or may still be present when
                // it returns.
                concurrentBag.TryTake(out var _);
            }
        }
    }
}
