using System;
using System.Diagnostics.CodeAnalysis;
using Sybeno.RBA.SDK.Message;

namespace Sybeno.RBA.SDK
{
    /// <summary>
    /// A registry of message types, used internally to dispatch messages to their handlers.
    /// The key is the message identifier.
    /// </summary>
    public class MessageRegistry<BaseT> : System.Collections.Generic.Dictionary<string, Type>
    {
        /// <summary>
        /// Returns an array of message types covered by this registry.
        /// </summary>
        public Type[] GetMessageTypes()
        {
            Type[] types = new Type[this.Count];
            this.Values.CopyTo(types, 0);
            return types;
        }

        /// <summary>
        /// Registers a message type derived from <see cref="BaseMessage"/>.
        /// </summary>
        /// <typeparam name="T">The message type deriving from <see cref="BaseMessage"/>.</typeparam>
        public void Register<T>() where T : Sybeno.RBA.SDK.Message.BaseMessage, BaseT
        {
            string id = BaseMessage.MakeIdentifier<T>();
            // TryAdd ignores a second registration under the same identifier, so the first type
            // registered keeps the key.
            TryAdd(id, typeof(T));
        }


        /// <summary>
        /// 	Attempts to find a Message type in the registry from the provided <paramref name="identifier"/>.
        /// </summary>
        /// <param name= "registry">Registry of message types.</param>
        /// <param name="identifier">The message identifier; on return it holds the remainder after the longest matching key.</param>
        /// <param name="messageType">Output parameter which gets assigned the correct message type that applies to <paramref name= "identifier"/>.</param>
        /// <returns>If a Message type matching the identifier was found in the registry (<paramref name="messageType"/> will have a value).</returns>
        public static bool FindByIdentifier(System.Collections.Generic.Dictionary<string, Type> registry, ref string identifier, [NotNullWhen(true)] out Type? messageType)
        {
            int longestmatch = 0;
            messageType = null;
            foreach (string test in registry.Keys)
            {
                // The longest key that prefixes the identifier wins, so a specific key beats a
                // shorter key that is its prefix. For example, keys "A" and "AB" with identifier
                // "ABC" select "AB" and leave "C".
                if (identifier.StartsWith(test))
                    if (test.Length > longestmatch)
                    {
                        longestmatch = test.Length;
                        messageType = registry[test];
                    }
            }
            // With no match, longestmatch is 0, so the identifier comes back unchanged and false
            // is returned.
            identifier = identifier.Substring(longestmatch);
            return longestmatch != 0;
        }
    }
}
