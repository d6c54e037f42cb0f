// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>
	/// The Java objects of the stand-in device, each kept behind its handle, and the JNI calls that
	/// reach them. A Java type is played by a class marked [JavaClass ("jni/type/Name")]: a
	/// constructor, static call or static field of that type reaches the class's public constructor,
	/// static method, field or property of the same Java name and number of arguments; a call or
	/// field of an object it handed out reaches that object's member. Arguments arrive as managed
	/// values (primitives, strings, arrays, the stand-in's own objects, and the managed peers passed
	/// in, such as a context or a listener); what a member returns goes back behind a handle. Calls
	/// of every other type answer their defaults.
	/// </summary>
	public static class JavaObjects
	{
		static readonly Dictionary<IntPtr, object> objects = new ();
		static readonly ConditionalWeakTable<object, StrongBox<IntPtr>> handles = new ();
		static readonly Dictionary<string, Type> classes = new ();
		static long lastHandle;
		static bool scanned;

		internal static IntPtr NewHandle () => (IntPtr) Interlocked.Increment (ref lastHandle);

		static Type? ClassOf (string jniTypeName)
		{
			lock (classes) {
				if (!scanned) {
					scanned = true;
					foreach (var type in typeof (JavaObjects).Assembly.GetTypes ())
						foreach (var a in type.GetCustomAttributes<JavaClassAttribute> (false))
							classes [a.JniTypeName] = type;
				}
				return classes.TryGetValue (jniTypeName, out var found) ? found : null;
			}
		}

		/// <summary>The handle of a Java value: a managed peer's own; a stand-in object keeps the one it is first given; a string or array gets a new one.</summary>
		public static IntPtr ToHandle (object? value)
		{
			if (value == null)
				return IntPtr.Zero;
			if (value is IJavaPeerable peer)
				return peer.PeerReference.Handle;
			bool kept = value is not string && value is not Array;
			lock (objects) {
				if (kept && handles.TryGetValue (value, out var known))
					return known.Value;
				var handle = NewHandle ();
				objects [handle] = value;
				if (kept)
					handles.Add (value, new StrongBox<IntPtr> (handle));
				return handle;
			}
		}

		/// <summary>What a handle holds: the stand-in's object, string or array, else the managed peer registered for it.</summary>
		public static object? FromHandle (IntPtr handle)
		{
			return StandInAt (handle) ?? Java.Lang.Object.GetObject (handle, JniHandleOwnership.DoNotTransfer);
		}

		/// <summary>The stand-in's object, string or array behind a handle; null for a managed peer's handle.</summary>
		internal static object? StandInAt (IntPtr handle)
		{
			lock (objects)
				return handle != IntPtr.Zero && objects.TryGetValue (handle, out var value) ? value : null;
		}

		/// <summary>A string's or array's handle, released by the bindings once read or sent.</summary>
		internal static void Release (IntPtr handle)
		{
			lock (objects)
				if (objects.TryGetValue (handle, out var value) && (value is string || value is Array))
					objects.Remove (handle);
		}

		/// <summary>A Java value as a managed parameter of this type takes it: a stand-in object becomes its managed peer.</summary>
		public static object? ToManaged (object? value, Type type)
		{
			return value == null || type.IsInstanceOfType (value) ? value : Java.Lang.Object.GetObject (ToHandle (value), JniHandleOwnership.DoNotTransfer, type);
		}

		/// <summary>A managed value as the stand-in takes it: a peer of a stand-in object is that object.</summary>
		internal static object? ToJava (object? value)
		{
			return value is IJavaPeerable peer ? FromHandle (peer.PeerReference.Handle) : value;
		}

		/// <summary>
		/// Calls the Java method a managed peer implements (a listener or callback written in C#): its
		/// member, on its class or an interface, registered with that Java name and arity.
		/// </summary>
		public static object? CallPeer (IJavaPeerable peer, string javaName, params object? [] args)
		{
			foreach (var type in peer.GetType ().GetInterfaces ().Prepend (peer.GetType ()))
				foreach (var method in type.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
					var parameters = method.GetParameters ();
					if (method.GetCustomAttribute<RegisterAttribute> ()?.Name == javaName && parameters.Length == args.Length)
						return method.Invoke (peer, BindingFlags.DoNotWrapExceptions, null, parameters.Select ((p, i) => ToManaged (args [i], p.ParameterType)).ToArray (), null);
				}
			throw new MissingMethodException (peer.GetType ().FullName, javaName);
		}

		/// <summary>A managed peer for a handle of the stand-in's: of the type asked, or its invoker for an interface or abstract class.</summary>
		internal static IJavaPeerable? NewPeer (IntPtr handle, Type type)
		{
			if (StandInAt (handle) is null or string)
				return null;
			if (type.IsInterface || type.IsAbstract)
				type = type.Assembly.GetType (type.FullName + "Invoker") ?? typeof (Java.Lang.Object);
			return Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, JniHandleOwnership.DoNotTransfer }, null) as IJavaPeerable;
		}

		/// <summary>The stand-in class and object a call goes to: the object behind self, or the class of the type for a constructor or static member.</summary>
		static (Type? type, object? target) Target (JniPeerMembers members, IJavaPeerable? self)
		{
			if (self == null)
				return (ClassOf (members.JniPeerTypeName), null);
			var target = StandInAt (self.PeerReference.Handle);
			return (target?.GetType (), target);
		}

		/// <summary>A constructor ("(sig)V"), method ("name.(sig)ret") call; false when the stand-in has no part in it.</summary>
		internal static unsafe bool TryCall (JniPeerMembers members, IJavaPeerable? self, string encodedMember, JniArgumentValue* parameters, out object? result)
		{
			result = null;
			var (type, target) = Target (members, self);
			if (type == null)
				return false;
			int dot = encodedMember.IndexOf ('.');
			var signature = encodedMember.Substring (dot + 1);
			var types = ParameterTypes (signature);
			var args = new object? [types.Count];
			for (int i = 0; i < args.Length; i++)
				args [i] = types [i] switch {
					'Z' => parameters [i].z,
					'B' => parameters [i].b,
					'C' => parameters [i].c,
					'S' => parameters [i].s,
					'I' => parameters [i].i,
					'J' => parameters [i].j,
					'F' => parameters [i].f,
					'D' => parameters [i].d,
					_ => FromHandle (parameters [i].l),
				};
			if (dot < 0) {
				var ctor = type.GetConstructors ().FirstOrDefault (c => Fits (c.GetParameters (), args)) ?? throw new MissingMethodException (type.FullName, ".ctor" + signature);
				result = ctor.Invoke (BindingFlags.DoNotWrapExceptions, null, args, null);
				return true;
			}
			var name = encodedMember.Substring (0, dot);
			var flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			var method = type.GetMethods (flags).FirstOrDefault (m => m.Name == name && Fits (m.GetParameters (), args)) ?? throw new MissingMethodException (type.FullName, name + signature);
			result = method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		/// <summary>A field ("name.type") read: the stand-in's field or property of that name.</summary>
		internal static bool TryGetField (JniPeerMembers members, IJavaPeerable? self, string encodedMember, out object? value)
		{
			value = null;
			var (type, target) = Target (members, self);
			if (type == null)
				return false;
			var name = encodedMember.Substring (0, encodedMember.IndexOf ('.'));
			var flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			if (type.GetProperty (name, flags) is { } property)
				value = property.GetValue (target);
			else
				value = (type.GetField (name, flags) ?? throw new MissingFieldException (type.FullName, name)).GetValue (target);
			return true;
		}

		internal static void TrySetField (JniPeerMembers members, IJavaPeerable self, string encodedMember, object? value)
		{
			var (type, target) = Target (members, self);
			if (type == null)
				return;
			var name = encodedMember.Substring (0, encodedMember.IndexOf ('.'));
			if (type.GetProperty (name) is { } property)
				property.SetValue (target, value);
			else
				(type.GetField (name) ?? throw new MissingFieldException (type.FullName, name)).SetValue (target, value);
		}

		static bool Fits (ParameterInfo [] parameters, object? [] args)
		{
			if (parameters.Length != args.Length)
				return false;
			for (int i = 0; i < args.Length; i++)
				if (args [i] == null ? parameters [i].ParameterType.IsValueType : !parameters [i].ParameterType.IsInstanceOfType (args [i]))
					return false;
			return true;
		}

		/// <summary>The kind of each parameter of a JNI signature "(...)R": its primitive letter, or 'L' for an object or array.</summary>
		static List<char> ParameterTypes (string signature)
		{
			var types = new List<char> ();
			for (int i = 1; i < signature.Length && signature [i] != ')'; i++) {
				char kind = signature [i];
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				types.Add (kind == '[' ? 'L' : kind);
			}
			return types;
		}
	}
}
