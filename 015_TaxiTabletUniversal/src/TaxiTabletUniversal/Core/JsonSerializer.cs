/*
 * Wraps Newtonsoft.Json in try-style methods that report failure through a bool return and an
 * exception out parameter instead of throwing. Both methods use shared default settings unless the
 * caller supplies its own. The defaults omit nulls when writing and ignore unknown JSON members
 * when reading. They also use a resolver that lets properties with non-public setters be filled
 * during deserialization.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace TaxiTabletUniversal.Core
{
    public static class JsonSerializer
    {
        public static bool TryDeserialize<T>(
            string json,
            [NotNullWhen(true)] out T value,
            out Exception ex,
            JsonSerializerSettings jsonSerializerSettings = null)
        {
            try
            {
                // Null input returns false with a descriptive exception, without calling the
                // deserializer.
                if (json is null)
                {
                    value = default;
                    ex = new Exception("JSON string is null");
                    return false;
                }

                jsonSerializerSettings ??= DefaultSerializerSettings;

                value = JsonConvert.DeserializeObject<T>(json, jsonSerializerSettings);

                // JSON that deserializes to null, such as the literal null, counts as a failure
                // and gets its own exception.
                var success = value is not null;

                ex = success ? null : new Exception("Result is null");

                return success;
            }
            catch (Exception exception)
            {
                ex = exception;
                value = default;

                return false;
            }
        }

        /// <summary>
        /// On success, returns true with ex null. On failure, json is an empty string and ex holds
        /// the thrown exception.
        /// </summary>
        public static bool TrySerialize(
            object value,
            out string json,
            [NotNullWhen(false)] out Exception? ex,
            JsonSerializerSettings jsonSerializerSettings = null)
        {
            try
            {
                jsonSerializerSettings ??= DefaultSerializerSettings;

                json = JsonConvert.SerializeObject(value, jsonSerializerSettings);

                ex = null;

                return true;
            }
            catch (Exception exception)
            {
                json = string.Empty;

                ex = exception;

                return false;
            }
        }

        /// <summary>
        /// A single static instance is shared by every call that passes no settings.
        /// </summary>
        static JsonSerializerSettings DefaultSerializerSettings = new JsonSerializerSettings()
        {
            ContractResolver = new PrivateResolver(),
            NullValueHandling = NullValueHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore,
        };

        class PrivateResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(
                MemberInfo member,
                MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                // A property the base resolver marks read-only becomes writable when it has a
                // setter of any access level, because GetSetMethod(true) includes non-public
                // setters. Get-only properties without a setter stay read-only.
                if (!property.Writable)
                {
                    var propertyInfo = member as PropertyInfo;

                    if (propertyInfo is not null)
                    {
                        property.Writable = propertyInfo.GetSetMethod(true) is not null;
                    }
                }

                return property;
            }
        }
    }
}
