/*
 * Binds the Java interface org.ini4j.Registry for managed code. It exposes the interface's
 * constants, its static FILE_ENCODING field, its Get, Put and Remove overloads that return
 * Registry$Key, the two Java enums Hive and Type, and the nested Key interface. IKeyInvoker
 * carries calls both ways. A managed caller holding an IKey backed by a Java object goes through
 * its instance methods, which look up method IDs on that object's own class and pass JNI argument
 * blocks. Java reaches a managed IKey through the n_ methods, which the Get...Handler methods
 * return as cached delegates. Hive and Type instead resolve static fields and methods through a
 * per-type JniPeerMembers, using name and signature strings. Results are always wrapped with
 * TransferLocalRef, incoming n_ arguments are borrowed with DoNotTransfer, and any temporary
 * reference made for a call is deleted only after the call and its result wrapping.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Org.Ini4j
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']"
	[Android.Runtime.Register ("org/ini4j/Registry", "", "Org.Ini4j.IRegistryInvoker")]
	public interface IRegistry : global::Org.Ini4j.IProfile, global::Org.Ini4j.ICommentedMap, global::Java.Util.IMap, IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Org.Ini4j.IMultiMap
	{
		/// <summary>
		/// A private static field in the interface, used by the static FileEncoding property.
		/// isInterface is true because Registry is a Java interface, not a class.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/Registry", typeof (IRegistry), isInterface: true);

		/// <summary>
		/// Java interface fields are implicitly static, so FILE_ENCODING becomes a static property
		/// of the C# interface, reached as IRegistry.FileEncoding and never through an instance.
		/// Unlike the char and string constants below, it cannot be a C# const, because its value
		/// is a Charset object that exists only inside the Java runtime and must be fetched each
		/// time.
		/// </summary>
		[Register ("FILE_ENCODING")]
		static global::Java.Nio.Charset.Charset? FileEncoding {
			get {
				// The Java static field is read on every access. The local reference from
				// GetObjectValue passes to GetObject, which owns it from then on.
				const string __id = "FILE_ENCODING.Ljava/nio/charset/Charset;";
				// The __id string is the Java field name, a dot, and then the field's JNI type
				// signature. The lookup resolves it against org/ini4j/Registry, the class name
				// given to _members, and fails at run time if either part differs from the Java
				// declaration. Here the signature part is Ljava/nio/charset/Charset;.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// A zero handle, meaning the Java field holds null, comes back as null, which is
				// why the property is typed Charset? rather than Charset.
				return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/field[@name='ESCAPE_CHAR']"
		[Register ("ESCAPE_CHAR")]
		public const char EscapeChar = (char) 92;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/field[@name='KEY_SEPARATOR']"
		[Register ("KEY_SEPARATOR")]
		public const char KeySeparator = (char) 92;

		// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/field[@name='LINE_SEPARATOR']"
		[Register ("LINE_SEPARATOR")]
		public const string LineSeparator = "\r\n";

		// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/field[@name='TYPE_SEPARATOR']"
		[Register ("TYPE_SEPARATOR")]
		public const char TypeSeparator = (char) 58;

		/// <summary>
		/// The third Register argument is a handler name resolved from the string at run time. It
		/// must match the handler method's name and type exactly.
		/// </summary>
		[Register ("get", "(Ljava/lang/Object;)Lorg/ini4j/Registry$Key;", "GetGet_Ljava_lang_Object_Handler:Org.Ini4j.IRegistryInvoker, J4iniBinding")]
		global::Org.Ini4j.IRegistry.IKey Get (global::Java.Lang.Object p0);

		/// <summary>
		/// The Java overload with an extra int, registered under its own descriptor and handler
		/// name.
		/// </summary>
		[Register ("get", "(Ljava/lang/Object;I)Lorg/ini4j/Registry$Key;", "GetGet_Ljava_lang_Object_IHandler:Org.Ini4j.IRegistryInvoker, J4iniBinding")]
		global::Org.Ini4j.IRegistry.IKey Get (global::Java.Lang.Object p0, int p1);

		/// <summary>
		/// Maps to the Java getVersion and setVersion pair. Each accessor carries its own Register
		/// attribute.
		/// </summary>
		string Version {
			// The getter descriptor ()Ljava/lang/String; has no parameters and a String result.
			// The text after the colon names a handler method on IRegistryInvoker in the
			// J4iniBinding assembly. That method is found by name at run time, so renaming it
			// without updating this string breaks dispatch from Java.
			[Register ("getVersion", "()Ljava/lang/String;", "GetGetVersionHandler:Org.Ini4j.IRegistryInvoker, J4iniBinding")]
			get;
			// The setter descriptor (Ljava/lang/String;)V takes the new value as its only argument
			// and returns nothing, which is the shape of a C# set accessor. Its handler name is
			// separate from the getter's, because JNI registers each Java method on its own.
			[Register ("setVersion", "(Ljava/lang/String;)V", "GetSetVersion_Ljava_lang_String_Handler:Org.Ini4j.IRegistryInvoker, J4iniBinding")]
			set;
		}

		/// <summary>
		/// Put with a Profile$Section value returns Registry$Key, per the descriptor.
		/// </summary>
		[Register ("put", "(Ljava/lang/String;Lorg/ini4j/Profile$Section;)Lorg/ini4j/Registry$Key;", "GetPut_Ljava_lang_String_Lorg_ini4j_Profile_Section_Handler:Org.Ini4j.IRegistryInvoker, J4iniBinding")]
		global::Org.Ini4j.IRegistry.IKey Put (string p0, global::Org.Ini4j.IProfile.ISection p1);

		[Register ("put", "(Ljava/lang/String;Lorg/ini4j/Profile$Section;I)Lorg/ini4j/Registry$Key;", "GetPut_Ljava_lang_String_Lorg_ini4j_Profile_Section_IHandler:Org.Ini4j.IRegistryInvoker, J4iniBinding")]
		global::Org.Ini4j.IRegistry.IKey Put (string p0, global::Org.Ini4j.IProfile.ISection p1, int p2);

		/// <summary>
		/// Remove returns Registry$Key per the descriptor, unlike IKey.Remove, which returns
		/// Object.
		/// </summary>
		[Register ("remove", "(Ljava/lang/Object;)Lorg/ini4j/Registry$Key;", "GetRemove_Ljava_lang_Object_Handler:Org.Ini4j.IRegistryInvoker, J4iniBinding")]
		global::Org.Ini4j.IRegistry.IKey Remove (global::Java.Lang.Object p0);

		[Register ("remove", "(Ljava/lang/Object;I)Lorg/ini4j/Registry$Key;", "GetRemove_Ljava_lang_Object_IHandler:Org.Ini4j.IRegistryInvoker, J4iniBinding")]
		global::Org.Ini4j.IRegistry.IKey Remove (global::Java.Lang.Object p0, int p1);

		// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Hive']"
		[global::Android.Runtime.Register ("org/ini4j/Registry$Hive", DoNotGenerateAcw=true)]
		public sealed class Hive : global::Java.Lang.Enum {
			/// <summary>
			/// All static field reads and static method calls for Hive go through this instance.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/Registry$Hive", typeof (Hive));

			/// <summary>
			/// Each enum constant is a public static field of Registry$Hive. The Register name, the
			/// field name at the start of __id and the Java constant name must be identical for the
			/// field lookup to succeed.
			/// </summary>
			[global::Android.Runtime.Register ("HKEY_CLASSES_ROOT")]
			public static global::Org.Ini4j.IRegistry.Hive HkeyClassesRoot {
				get {
					// Each access reads the Java static field again. Nothing is cached on the
					// managed side, and the local reference from GetObjectValue is handed to
					// GetObject.
					const string __id = "HKEY_CLASSES_ROOT.Lorg/ini4j/Registry$Hive;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Hive> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The same lookup as HkeyClassesRoot. Only the field name in the __id string changes
			/// between these properties, so copying one property to add another means editing both
			/// the Register name and __id together.
			/// </summary>
			[global::Android.Runtime.Register ("HKEY_CURRENT_CONFIG")]
			public static global::Org.Ini4j.IRegistry.Hive HkeyCurrentConfig {
				get {
					// The part after the dot, Lorg/ini4j/Registry$Hive;, is the field's type
					// signature. The $ separates the nested Java type Hive from its enclosing
					// interface Registry, as JNI class names require.
					const string __id = "HKEY_CURRENT_CONFIG.Lorg/ini4j/Registry$Hive;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Hive> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Property names are the Java constant names in Pascal case, so HKEY_CURRENT_USER
			/// becomes HkeyCurrentUser. __id keeps the original upper-case spelling, because that
			/// is what the Java field lookup matches.
			/// </summary>
			[global::Android.Runtime.Register ("HKEY_CURRENT_USER")]
			public static global::Org.Ini4j.IRegistry.Hive HkeyCurrentUser {
				get {
					const string __id = "HKEY_CURRENT_USER.Lorg/ini4j/Registry$Hive;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Hive> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Since each getter reads the Java field directly, it works without any earlier setup
			/// on the managed side. No table of constants has to be filled first, and nothing has
			/// to be kept in step with the Java enum.
			/// </summary>
			[global::Android.Runtime.Register ("HKEY_LOCAL_MACHINE")]
			public static global::Org.Ini4j.IRegistry.Hive HkeyLocalMachine {
				get {
					const string __id = "HKEY_LOCAL_MACHINE.Lorg/ini4j/Registry$Hive;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Hive> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The last Hive constant bound as a property. Values and ValueOf ask Java directly, so
			/// they return every Java constant whether or not a property like this one exists for
			/// it.
			/// </summary>
			[global::Android.Runtime.Register ("HKEY_USERS")]
			public static global::Org.Ini4j.IRegistry.Hive HkeyUsers {
				get {
					const string __id = "HKEY_USERS.Lorg/ini4j/Registry$Hive;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Hive> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// This handle belongs to _members and is never deleted here. IKeyInvoker.class_ref, by
			/// contrast, is owned and released by each instance.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					// PeerReference.Handle is the class reference that _members resolved from the
					// name org/ini4j/Registry$Hive. It is read through _members on each access
					// rather than stored in a field of its own.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// JniPeerMembers, ThresholdClass and ThresholdType all report data from the same
			/// _members, so the Java.Lang.Object base always treats instances of this wrapper as
			/// Registry$Hive. The two attributes only hide these overrides from the debugger and
			/// from code completion, and have no effect at run time.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// ThresholdType is the managed type recorded in _members, which was built with
				// typeof (Hive), so it names this wrapper class.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so only the runtime builds Hive wrappers around existing handles. Callers
			/// get instances from the static properties, ValueOf or Values.
			/// </summary>
			internal Hive (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Hive']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/ini4j/Registry$Hive;", "")]
			public static unsafe global::Org.Ini4j.IRegistry.Hive? ValueOf (string? name)
			{
				// The Java string is deleted in finally, so an exception raised by Java enum
				// valueOf for an unknown or null name does not leave a local reference behind.
				const string __id = "valueOf.(Ljava/lang/String;)Lorg/ini4j/Registry$Hive;";
				// NewString runs before the try, so if it throws there is no reference yet to
				// delete. Once it has succeeded, the finally block covers the call and the result
				// wrapping.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// stackalloc needs the method's unsafe modifier. The block has exactly one
					// slot, matching the single String parameter in the valueOf descriptor.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static calls go through _members, which resolves the method ID from __id and
					// caches it. No separate ID field is kept here.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// A zero result handle becomes null, which the Hive? return type allows.
					// Otherwise the wrapper takes over the returned local reference, so no
					// DeleteLocalRef is needed for the result, only for the argument.
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Hive> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Hive']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/ini4j/Registry$Hive;", "")]
			public static unsafe global::Org.Ini4j.IRegistry.Hive[]? Values ()
			{
				// In the return part of the descriptor, [Lorg/ini4j/Registry$Hive; means an array
				// of Hive, so the call yields a single Java array reference rather than separate
				// constants.
				const string __id = "values.()[Lorg/ini4j/Registry$Hive;";
				// values() takes no arguments, but InvokeObjectMethod still expects an argument
				// pointer, hence the zero-length block.
				JniArgumentValue* __args = stackalloc JniArgumentValue [0];
				// __rm holds a reference to the Java array itself. Its elements become Hive
				// wrappers only when GetArray converts them on the next line.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetArray copies the Java array into a new managed Hive[] and frees the Java
				// array. Writing into the result changes nothing on the Java side.
				return (global::Org.Ini4j.IRegistry.Hive[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Org.Ini4j.IRegistry.Hive));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Key']"
		[global::Android.Runtime.Register ("org/ini4j/Registry$Key", DoNotGenerateAcw=true)]
		[global::System.Obsolete ("Use the 'Org.Ini4j.IRegistry.IKey' type. This class will be removed in a future release.")]
		public abstract class Key : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Key']/field[@name='DEFAULT_NAME']"
			[Register ("DEFAULT_NAME")]
			[global::System.Obsolete ("Use 'Org.Ini4j.IRegistry.IKey.DefaultName'. This class will be removed in a future release.")]
			public const string DefaultName = "@";

			/// <summary>
			/// The constructor is internal, so this obsolete class cannot be subclassed or created
			/// outside the assembly. It only carries DefaultName, which must stay equal to
			/// IKey.DefaultName.
			/// </summary>
			internal Key ()
			{
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']"
		[Register ("org/ini4j/Registry$Key", DoNotGenerateAcw=true)]
		internal class IKeyInvoker : global::Java.Lang.Object, global::Org.Ini4j.IRegistry.IKey {
			/// <summary>
			/// All static member access for Registry$Key goes through this. JniPeerMembers below
			/// returns it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/Registry$Key", typeof (IKeyInvoker));

			/// <summary>
			/// A global reference to the object's own class, created in the constructor and
			/// released in Dispose. Holding a global reference to a class keeps that class loaded,
			/// which keeps the method IDs cached in this instance valid. It reads zero once the
			/// invoker is disposed.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// This is the Registry$Key interface class, owned by _members. Only Validate uses it.
			/// Method IDs come from the per-instance class_ref instead.
			/// </summary>
			static IntPtr java_class_ref {
				// Read from _members on every call, so Validate always tests against the
				// Registry$Key interface class, never against a per-instance class.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// JniPeerMembers exposes the interface-level _members for the base type's use. The
			/// instance methods below do not call through it. They go straight to JNIEnv with
			/// class_ref and their own cached IDs.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports the per-instance class held in class_ref, so it reads zero once the
				// invoker has been disposed.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Unlike ThresholdClass, ThresholdType comes from _members, so it stays typeof
				// (IKeyInvoker) whether or not this instance has been disposed.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Hides the base GetObject so callers get back a result typed as IKey for a handle of
			/// any implementing class.
			/// </summary>
			public static new global::Org.Ini4j.IRegistry.IKey? GetObject (IntPtr handle, JniHandleOwnership transfer) => global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (handle, transfer);

			/// <summary>
			/// The instanceof test uses the interface class from java_class_ref, so any Java object
			/// implementing Registry$Key passes. Anything else throws InvalidCastException naming
			/// its actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// instanceof follows the whole Java type hierarchy. A class that implements
				// Registry$Key through a superclass or through a subinterface therefore passes as
				// well.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "org.ini4j.Registry.Key"));
				// Returning the same handle lets the check run inline as the base constructor's
				// argument, with no separate step afterwards.
				return handle;
			}

			/// <summary>
			/// This invoker alone owns the global class reference, unlike Hive.class_ref and
			/// Type.class_ref, which belong to _members. Zeroing the field after deleting it means
			/// a second Dispose skips the delete instead of releasing the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// class_ref is released whatever the value of disposing, so both an explicit
				// Dispose and a finalizer-driven one free it. The base Dispose runs afterwards,
				// while this object's own field has already been cleared.
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs inside the base constructor arguments, so a handle whose object does
			/// not implement Registry$Key throws before the base class takes ownership of it. The
			/// body then fills class_ref with the runtime class of this particular object, not the
			/// Registry$Key interface class, and every method ID below is looked up on that class.
			/// </summary>
			public IKeyInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is only valid in the current JNI
				// frame. It is promoted to a global one so class_ref outlives this call, and the
				// local one is deleted at once so the constructor leaves no local reference
				// behind.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// The cb_ field caches the marshaling delegate, so it is created once per process and
			/// then reused for every call from Java. GetGetParentHandler is found by the name
			/// written in the Register attribute on IKey.Parent,
			/// "GetGetParentHandler:Org.Ini4j.IRegistry/IKeyInvoker, J4iniBinding". Renaming the
			/// method, or moving IKeyInvoker out of IRegistry, breaks that string lookup. Warning
			/// 0169 is silenced around these members because nothing refers to them by symbol. The
			/// same pattern repeats for every cb_ field and Get...Handler method below.
			/// </summary>
			static Delegate? cb_getParent1;
#pragma warning disable 0169
			static Delegate GetGetParentHandler ()
			{
				if (cb_getParent1 == null)
					cb_getParent1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetParent);
				// The static field also keeps the delegate reachable, so the garbage collector
				// cannot reclaim it while Java still holds the native entry point built from it.
				return cb_getParent1;
			}

			/// <summary>
			/// This entry point is called from Java when Java code invokes getParent on a managed
			/// implementation of Registry$Key. Java still owns native__this, hence DoNotTransfer.
			/// The result goes back as a new local reference, which the Java frame releases.
			/// </summary>
			static IntPtr n_GetParent (IntPtr jnienv, IntPtr native__this)
			{
				// The ! only silences the nullable warning and adds no check at run time.
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A null Parent becomes a zero handle, which Java receives as null.
				return JNIEnv.ToLocalJniHandle (__this.Parent);
			}
#pragma warning restore 0169

			/// <summary>
			/// The method ID is looked up lazily on first use, and zero means not yet looked up. It
			/// is an instance field rather than a static one because it comes from this instance's
			/// class_ref.
			/// </summary>
			IntPtr id_getParent;
			public unsafe global::Org.Ini4j.IRegistry.IKey? Parent {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='getParent' and count(parameter)=0]"
				get {
					// GetMethodID searches the class and its superclasses for an exact name and
					// descriptor match. If it throws, the assignment never happens and the field
					// stays zero, so the next access tries the lookup again.
					if (id_getParent == IntPtr.Zero)
						id_getParent = JNIEnv.GetMethodID (class_ref, "getParent", "()Lorg/ini4j/Registry$Key;");
					// TransferLocalRef hands the local reference from CallObjectMethod to the
					// wrapper, so no DeleteLocalRef follows. A null Java result comes back as
					// null; the ! does nothing at run time.
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (JNIEnv.CallObjectMethod  (Handle, id_getParent), JniHandleOwnership.TransferLocalRef)!;
				}
			}

			static Delegate? cb_addChild_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetAddChild_Ljava_lang_String_Handler ()
			{
				if (cb_addChild_Ljava_lang_String_ == null)
					cb_addChild_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AddChild_Ljava_lang_String_);
				return cb_addChild_Ljava_lang_String_;
			}

			/// <summary>
			/// Java enters here when addChild(String) is called on the Java peer of a managed IKey.
			/// The managed AddChild result goes back as a fresh local reference that the Java frame
			/// owns.
			/// </summary>
			static IntPtr n_AddChild_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetString with DoNotTransfer copies the characters and leaves the caller's
				// reference untouched. A null Java string arrives as null, which is why p0 is
				// declared string?.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AddChild (p0));
			}
#pragma warning restore 0169

			IntPtr id_addChild_Ljava_lang_String_;
			public unsafe global::Org.Ini4j.IRegistry.IKey AddChild (string? p0)
			{
				// This descriptor returns Registry$Key, so the ID belongs to the IKey form of
				// addChild. ISection_AddOneChild looks up the same Java name with a
				// Profile$Section return and must keep its own ID field.
				if (id_addChild_Ljava_lang_String_ == IntPtr.Zero)
					id_addChild_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addChild", "(Ljava/lang/String;)Lorg/ini4j/Registry$Key;");
				// Only a string argument needs a JNI object created for it. NewString makes a
				// local reference, which is deleted once the result has been wrapped. Deleting it
				// earlier would pass a dead reference to addChild.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The argument block lives on the stack and is valid only until this method
				// returns. JNI reads it during CallObjectMethod, so its size must equal the
				// parameter count in the descriptor, which is one here.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// CallObjectMethod runs on Handle, the Java object this invoker wraps. The ! only
				// silences the nullable warning on the non-nullable IKey return.
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (JNIEnv.CallObjectMethod  (Handle, id_addChild_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
				JNIEnv.DeleteLocalRef (native_p0);
				return __rm;
			}

			static Delegate? cb_getChild_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetChild_Ljava_lang_String_Handler ()
			{
				if (cb_getChild_Ljava_lang_String_ == null)
					cb_getChild_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetChild_Ljava_lang_String_);
				return cb_getChild_Ljava_lang_String_;
			}

			static IntPtr n_GetChild_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// This calls IKey.GetChild directly with no interface cast, because IKey itself
				// declares GetChild(string) with the Registry$Key return that this descriptor
				// needs.
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.GetChild (p0));
			}
#pragma warning restore 0169

			IntPtr id_getChild_Ljava_lang_String_;
			public unsafe global::Org.Ini4j.IRegistry.IKey GetChild (string? p0)
			{
				// The same order as AddChild: create the temporary string, fill one slot, call,
				// wrap the result, then delete the string. The string must stay live until
				// CallObjectMethod returns.
				if (id_getChild_Ljava_lang_String_ == IntPtr.Zero)
					id_getChild_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getChild", "(Ljava/lang/String;)Lorg/ini4j/Registry$Key;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (JNIEnv.CallObjectMethod  (Handle, id_getChild_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
				JNIEnv.DeleteLocalRef (native_p0);
				// The returned key comes from Java. The string reference has already been released
				// by this point, and the result wrapper alone owns the returned reference.
				return __rm;
			}

			static Delegate? cb_getType_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetGetType_Ljava_lang_Object_Handler ()
			{
				if (cb_getType_Ljava_lang_Object_ == null)
					cb_getType_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetType_Ljava_lang_Object_);
				return cb_getType_Ljava_lang_Object_;
			}

			/// <summary>
			/// Java enters here for getType(Object), whose descriptor allows any Java object as the
			/// argument.
			/// </summary>
			static IntPtr n_GetType_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// A Java null argument still reaches GetType as null. The ! changes only the
				// compiler's nullable analysis, not the value.
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// The Registry$Type result is a Java enum constant. ToLocalJniHandle hands Java a
				// new local reference to that constant, not a copy of it.
				return JNIEnv.ToLocalJniHandle (__this.GetType (p0));
			}
#pragma warning restore 0169

			IntPtr id_getType_Ljava_lang_Object_;
			/// <summary>
			/// This GetType takes a parameter, so it is an overload that sits beside the
			/// parameterless System.Object.GetType rather than hiding it. The binding keeps the
			/// Java name getType in Pascal case.
			/// </summary>
			public unsafe global::Org.Ini4j.IRegistry.Type GetType (global::Java.Lang.Object? p0)
			{
				// Descriptor (Ljava/lang/Object;)Lorg/ini4j/Registry$Type; takes any Java object
				// and returns one Registry$Type constant.
				if (id_getType_Ljava_lang_Object_ == IntPtr.Zero)
					id_getType_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "getType", "(Ljava/lang/Object;)Lorg/ini4j/Registry$Type;");
				JValue* __args = stackalloc JValue [1];
				// A Java.Lang.Object argument is passed by its existing handle, so no local
				// reference is created and nothing needs deleting afterwards. Only strings
				// converted with NewString, and values converted with ToLocalJniHandle, are
				// released after a call.
				__args [0] = new JValue (p0);
				// A zero result handle yields null. The ! affects only the nullable warning on the
				// non-nullable Type return.
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (JNIEnv.CallObjectMethod  (Handle, id_getType_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef)!;
				return __rm;
			}

			static Delegate? cb_getType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_;
#pragma warning disable 0169
			static Delegate GetGetType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_Handler ()
			{
				if (cb_getType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_ == null)
					cb_getType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_GetType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_);
				return cb_getType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_;
			}

			static IntPtr n_GetType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// Both Java arguments are borrowed. Only managed wrappers are made here, and Java
				// keeps ownership of native_p0 and native_p1.
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Org.Ini4j.IRegistry.Type p1 = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// This calls the two-argument GetType, matching the descriptor
				// (Ljava/lang/Object;Lorg/ini4j/Registry$Type;). The one-argument form has its own
				// handler above.
				return JNIEnv.ToLocalJniHandle (__this.GetType (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_getType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_;
			public unsafe global::Org.Ini4j.IRegistry.Type GetType (global::Java.Lang.Object? p0, global::Org.Ini4j.IRegistry.Type p1)
			{
				// A separate ID field is needed because a JNI method ID belongs to one exact
				// descriptor, so the one-argument getType ID cannot be reused here.
				if (id_getType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_ == IntPtr.Zero)
					id_getType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_ = JNIEnv.GetMethodID (class_ref, "getType", "(Ljava/lang/Object;Lorg/ini4j/Registry$Type;)Lorg/ini4j/Registry$Type;");
				// The descriptor (Ljava/lang/Object;Lorg/ini4j/Registry$Type;) has two parameters,
				// so two slots are allocated; p1 goes in by its handle like p0.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// p1 is already a Java-backed Type wrapper, so its existing handle fills the
				// second slot and nothing is created or released for it.
				__args [1] = new JValue (p1);
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (JNIEnv.CallObjectMethod  (Handle, id_getType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_, __args), JniHandleOwnership.TransferLocalRef)!;
				return __rm;
			}

			static Delegate? cb_lookup_arrayLjava_lang_String_;
#pragma warning disable 0169
			static Delegate GetLookup_arrayLjava_lang_String_Handler ()
			{
				if (cb_lookup_arrayLjava_lang_String_ == null)
					cb_lookup_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Lookup_arrayLjava_lang_String_);
				return cb_lookup_arrayLjava_lang_String_;
			}

			/// <summary>
			/// Java enters here for lookup(String...). In JNI a varargs parameter arrives as one
			/// String array reference, hence the single native_p0.
			/// </summary>
			static IntPtr n_Lookup_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetArray copies the incoming Java array into a new managed array. After the
				// managed Lookup runs, CopyArray writes the elements back, so the Java caller sees
				// any changes the implementation made to them. A null Java array stays null, and
				// the write-back is skipped.
				string[]? p0 = (string[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
				// The result handle is created before the write-back below, so it reflects the
				// value Lookup returned. Later edits to p0 do not change it.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Lookup (p0));
				// The copy-back runs after Lookup returns. For example, if Java passes {"a","b"}
				// and Lookup sets p0[1] to "c", Java's array reads {"a","c"} afterwards.
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_lookup_arrayLjava_lang_String_;
			public unsafe global::Org.Ini4j.IRegistry.IKey Lookup (params string[]? p0)
			{
				// The descriptor ([Ljava/lang/String;)Lorg/ini4j/Registry$Key; has one array
				// parameter, so the params array always fills a single slot, whatever its length.
				if (id_lookup_arrayLjava_lang_String_ == IntPtr.Zero)
					id_lookup_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "lookup", "([Ljava/lang/String;)Lorg/ini4j/Registry$Key;");
				// NewArray copies p0 into a new Java String array. After the call, the Java
				// elements are copied back into p0, so edits made on the Java side show up in the
				// caller's params array. The copy-back and the DeleteLocalRef run only for a
				// non-null p0.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// One slot holds the whole array. Lookup("a", "b") builds a two-element string[],
				// NewArray turns it into one Java array, and that reference is the only argument
				// Java sees.
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (JNIEnv.CallObjectMethod  (Handle, id_lookup_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
				// The copy-back happens after the result has been wrapped, so p0 holds the
				// Java-side element values by the time the method returns.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				return __rm;
			}

			static Delegate? cb_putType_Ljava_lang_String_Lorg_ini4j_Registry_Type_;
#pragma warning disable 0169
			static Delegate GetPutType_Ljava_lang_String_Lorg_ini4j_Registry_Type_Handler ()
			{
				if (cb_putType_Ljava_lang_String_Lorg_ini4j_Registry_Type_ == null)
					cb_putType_Ljava_lang_String_Lorg_ini4j_Registry_Type_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PutType_Ljava_lang_String_Lorg_ini4j_Registry_Type_);
				return cb_putType_Ljava_lang_String_Lorg_ini4j_Registry_Type_;
			}

			static IntPtr n_PutType_Ljava_lang_String_Lorg_ini4j_Registry_Type_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// native_p0 carries the name as a Java String and native_p1 the Registry$Type
				// constant. Both are borrowed from the calling Java frame.
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Org.Ini4j.IRegistry.Type p1 = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// The returned Type goes back through ToLocalJniHandle, which gives Java a new
				// local reference that it owns.
				return JNIEnv.ToLocalJniHandle (__this.PutType (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_putType_Ljava_lang_String_Lorg_ini4j_Registry_Type_;
			public unsafe global::Org.Ini4j.IRegistry.Type PutType (string? p0, global::Org.Ini4j.IRegistry.Type p1)
			{
				// Descriptor
				// (Ljava/lang/String;Lorg/ini4j/Registry$Type;)Lorg/ini4j/Registry$Type; takes a
				// String and a Type and returns a Type.
				if (id_putType_Ljava_lang_String_Lorg_ini4j_Registry_Type_ == IntPtr.Zero)
					id_putType_Ljava_lang_String_Lorg_ini4j_Registry_Type_ = JNIEnv.GetMethodID (class_ref, "putType", "(Ljava/lang/String;Lorg/ini4j/Registry$Type;)Lorg/ini4j/Registry$Type;");
				// Only the String needs converting. p1 is already a Java-backed Type and goes in
				// by its handle in the second slot.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (JNIEnv.CallObjectMethod  (Handle, id_putType_Ljava_lang_String_Lorg_ini4j_Registry_Type_, __args), JniHandleOwnership.TransferLocalRef)!;
				// Deleted after the result has been wrapped, so the string stays live for the
				// whole Java call.
				JNIEnv.DeleteLocalRef (native_p0);
				return __rm;
			}

			static Delegate? cb_removeType_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetRemoveType_Ljava_lang_Object_Handler ()
			{
				if (cb_removeType_Ljava_lang_Object_ == null)
					cb_removeType_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_RemoveType_Ljava_lang_Object_);
				return cb_removeType_Ljava_lang_Object_;
			}

			static IntPtr n_RemoveType_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// This calls the managed RemoveType directly. As in n_GetType_Ljava_lang_Object_,
				// the Type result crosses back as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.RemoveType (p0));
			}
#pragma warning restore 0169

			IntPtr id_removeType_Ljava_lang_Object_;
			public unsafe global::Org.Ini4j.IRegistry.Type RemoveType (global::Java.Lang.Object? p0)
			{
				// The same shape as GetType(Object): one object argument passed by its handle and
				// a Registry$Type result wrapped with TransferLocalRef, with nothing to release
				// afterwards.
				if (id_removeType_Ljava_lang_Object_ == IntPtr.Zero)
					id_removeType_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "removeType", "(Ljava/lang/Object;)Lorg/ini4j/Registry$Type;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (JNIEnv.CallObjectMethod  (Handle, id_removeType_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef)!;
				return __rm;
			}

			static Delegate? cb_getName;
#pragma warning disable 0169
			static Delegate GetGetNameHandler ()
			{
				if (cb_getName == null)
					cb_getName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetName);
				return cb_getName;
			}

			static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Strings returned to Java are created with NewString, which gives the Java frame
				// a new local reference that it owns.
				return JNIEnv.NewString (__this.Name);
			}
#pragma warning restore 0169

			IntPtr id_getName;
			public unsafe string Name {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='getName' and count(parameter)=0]"
				get {
					// Name and SimpleName become read-only properties because their Java methods
					// take no arguments and follow the get prefix. Each read calls into Java, and
					// nothing is cached except the method ID.
					if (id_getName == IntPtr.Zero)
						id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
					// GetString with TransferLocalRef copies the characters into a managed string
					// and frees the local reference.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef)!;
				}
			}

			static Delegate? cb_getSimpleName;
#pragma warning disable 0169
			static Delegate GetGetSimpleNameHandler ()
			{
				if (cb_getSimpleName == null)
					cb_getSimpleName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSimpleName);
				return cb_getSimpleName;
			}

			static IntPtr n_GetSimpleName (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The mirror of n_GetName for getSimpleName. A new Java string is created from the
				// managed value on every call.
				return JNIEnv.NewString (__this.SimpleName);
			}
#pragma warning restore 0169

			IntPtr id_getSimpleName;
			public unsafe string SimpleName {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='getSimpleName' and count(parameter)=0]"
				get {
					// This ID is looked up on the same per-instance class_ref as every other
					// method of this invoker.
					if (id_getSimpleName == IntPtr.Zero)
						id_getSimpleName = JNIEnv.GetMethodID (class_ref, "getSimpleName", "()Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSimpleName), JniHandleOwnership.TransferLocalRef)!;
				}
			}

			static Delegate? cb_addChild_Ljava_lang_String_1;
#pragma warning disable 0169
			/// <summary>
			/// The handler name carries an ISection_ prefix, so it does not collide with
			/// GetAddChild_Ljava_lang_String_Handler for the same Java name.
			/// </summary>
			static Delegate GetISection_AddOneChild_Ljava_lang_String_Handler ()
			{
				if (cb_addChild_Ljava_lang_String_1 == null)
					cb_addChild_Ljava_lang_String_1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ISection_AddOneChild_Ljava_lang_String_);
				return cb_addChild_Ljava_lang_String_1;
			}

			/// <summary>
			/// Java enters here for the addChild overload whose descriptor returns Profile$Section.
			/// It shares the Java name with n_AddChild_Ljava_lang_String_ but not the descriptor,
			/// so each has its own registration and delegate.
			/// </summary>
			static IntPtr n_ISection_AddOneChild_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The cast routes the call through ISection's member, which reaches an explicit
				// interface implementation on the managed side. Calling it as a public method of
				// IKey would not.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IProfile.ISection) __this).ISection_AddOneChild (p0));
			}
#pragma warning restore 0169

			IntPtr id_addChild_Ljava_lang_String_1;
			public unsafe global::Org.Ini4j.IProfile.ISection ISection_AddOneChild (string? p0)
			{
				// This is the same Java name, addChild(String), looked up again with the
				// Profile$Section return descriptor. JNI matches descriptors exactly, so this ID
				// is distinct from id_addChild_Ljava_lang_String_. The concrete class answers to
				// both, because a Java override with a narrower return type keeps the wider-typed
				// method too. The two cached IDs must not be swapped.
				if (id_addChild_Ljava_lang_String_1 == IntPtr.Zero)
					id_addChild_Ljava_lang_String_1 = JNIEnv.GetMethodID (class_ref, "addChild", "(Ljava/lang/String;)Lorg/ini4j/Profile$Section;");
				// From here the steps match AddChild(string): a temporary Java string, one
				// argument slot, the call, result wrapping, then the delete.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The result is wrapped as ISection, not IKey, because this descriptor declares
				// Profile$Section as the return type.
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IProfile.ISection> (JNIEnv.CallObjectMethod  (Handle, id_addChild_Ljava_lang_String_1, __args), JniHandleOwnership.TransferLocalRef)!;
				JNIEnv.DeleteLocalRef (native_p0);
				return __rm;
			}

			static Delegate? cb_childrenNames;
#pragma warning disable 0169
			static Delegate GetChildrenNamesHandler ()
			{
				if (cb_childrenNames == null)
					cb_childrenNames = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ChildrenNames);
				return cb_childrenNames;
			}

			static IntPtr n_ChildrenNames (IntPtr jnienv, IntPtr native__this)
			{
				// childrenNames is reached through ISection, so the cast picks that interface's
				// ChildrenNames.
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// NewArray builds a fresh Java String array from the managed result. Java receives
				// it as a new local reference.
				return JNIEnv.NewArray (((global::Org.Ini4j.IProfile.ISection) __this).ChildrenNames ());
			}
#pragma warning restore 0169

			IntPtr id_childrenNames;
			public unsafe string[] ChildrenNames ()
			{
				// Descriptor ()[Ljava/lang/String; takes no arguments and returns a Java String
				// array.
				if (id_childrenNames == IntPtr.Zero)
					id_childrenNames = JNIEnv.GetMethodID (class_ref, "childrenNames", "()[Ljava/lang/String;");
				// GetArray copies the Java String array into a new managed string[] and releases
				// the Java array through TransferLocalRef. Editing the returned array therefore
				// changes nothing on the Java side.
				return (string[]?) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_childrenNames), JniHandleOwnership.TransferLocalRef, typeof (string))!;
			}

			static Delegate? cb_getChild_Ljava_lang_String_1;
#pragma warning disable 0169
			static Delegate GetISection_GetChild_Ljava_lang_String_Handler ()
			{
				if (cb_getChild_Ljava_lang_String_1 == null)
					cb_getChild_Ljava_lang_String_1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ISection_GetChild_Ljava_lang_String_);
				return cb_getChild_Ljava_lang_String_1;
			}

			static IntPtr n_ISection_GetChild_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Dispatches through ISection to ISection_GetChild, the Profile$Section form of
				// getChild. The Registry$Key form is served by n_GetChild_Ljava_lang_String_.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IProfile.ISection) __this).ISection_GetChild (p0));
			}
#pragma warning restore 0169

			IntPtr id_getChild_Ljava_lang_String_1;
			public unsafe global::Org.Ini4j.IProfile.ISection? ISection_GetChild (string? p0)
			{
				// The same Java name as GetChild but with the Profile$Section return descriptor,
				// so it needs its own ID field with the 1 suffix. The two IDs are not
				// interchangeable.
				if (id_getChild_Ljava_lang_String_1 == IntPtr.Zero)
					id_getChild_Ljava_lang_String_1 = JNIEnv.GetMethodID (class_ref, "getChild", "(Ljava/lang/String;)Lorg/ini4j/Profile$Section;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The return type is ISection?, so a null from Java is expected here. The ! has no
				// effect at run time.
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IProfile.ISection> (JNIEnv.CallObjectMethod  (Handle, id_getChild_Ljava_lang_String_1, __args), JniHandleOwnership.TransferLocalRef)!;
				JNIEnv.DeleteLocalRef (native_p0);
				return __rm;
			}

			static Delegate? cb_getParent12;
#pragma warning disable 0169
			/// <summary>
			/// This handler is registered for the Profile$Section form of getParent and dispatches
			/// to IProfileISectionParent.
			/// </summary>
			static Delegate GetIProfileISectionParentHandler ()
			{
				if (cb_getParent12 == null)
					cb_getParent12 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_IProfileISectionParent);
				return cb_getParent12;
			}

			static IntPtr n_IProfileISectionParent (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// IProfileISectionParent is a method, not a property, so it can sit beside the
				// Parent property that serves the Registry$Key form of getParent.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IProfile.ISection) __this).IProfileISectionParent ());
			}
#pragma warning restore 0169

			IntPtr id_getParent1;
			public unsafe global::Org.Ini4j.IProfile.ISection? IProfileISectionParent ()
			{
				// Descriptor ()Lorg/ini4j/Profile$Section; is the second getParent on the same
				// class. Its ID lives in id_getParent1, apart from id_getParent used by Parent.
				if (id_getParent1 == IntPtr.Zero)
					id_getParent1 = JNIEnv.GetMethodID (class_ref, "getParent", "()Lorg/ini4j/Profile$Section;");
				// The result is typed ISection even when the Java object also implements
				// Registry$Key. Only the declared return type decides the wrapper type here.
				return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IProfile.ISection> (JNIEnv.CallObjectMethod  (Handle, id_getParent1), JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate? cb_lookup_arrayLjava_lang_String_1;
#pragma warning disable 0169
			static Delegate GetISection_Lookup_arrayLjava_lang_String_Handler ()
			{
				if (cb_lookup_arrayLjava_lang_String_1 == null)
					cb_lookup_arrayLjava_lang_String_1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ISection_Lookup_arrayLjava_lang_String_);
				return cb_lookup_arrayLjava_lang_String_1;
			}

			static IntPtr n_ISection_Lookup_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// This is the same two-way array copy as n_Lookup_arrayLjava_lang_String_, but it
				// dispatches through ISection.
				string[]? p0 = (string[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
				// The cast reaches ISection_Lookup, the Profile$Section form of lookup. The
				// write-back below then returns any element changes made during that call.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IProfile.ISection) __this).ISection_Lookup (p0));
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_lookup_arrayLjava_lang_String_1;
			public unsafe global::Org.Ini4j.IProfile.ISection ISection_Lookup (params string[]? p0)
			{
				// The same Java name and array parameter as Lookup, but returning Profile$Section,
				// hence the separate ID with the 1 suffix.
				if (id_lookup_arrayLjava_lang_String_1 == IntPtr.Zero)
					id_lookup_arrayLjava_lang_String_1 = JNIEnv.GetMethodID (class_ref, "lookup", "([Ljava/lang/String;)Lorg/ini4j/Profile$Section;");
				// NewArray copies the managed elements into a new Java String array. The copy-back
				// below carries any changes Java made to them back into p0.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				var __rm = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IProfile.ISection> (JNIEnv.CallObjectMethod  (Handle, id_lookup_arrayLjava_lang_String_1, __args), JniHandleOwnership.TransferLocalRef)!;
				// The order is: wrap the result, copy back, then delete. Deleting first would
				// leave CopyArray reading a released reference.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				return __rm;
			}

			static Delegate? cb_removeChild_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetRemoveChild_Ljava_lang_String_Handler ()
			{
				if (cb_removeChild_Ljava_lang_String_ == null)
					cb_removeChild_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveChild_Ljava_lang_String_);
				return cb_removeChild_Ljava_lang_String_;
			}

			static void n_RemoveChild_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// removeChild is reached through ISection. The handler returns void, so nothing is
				// converted back to Java.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				((global::Org.Ini4j.IProfile.ISection) __this).RemoveChild (p0);
			}
#pragma warning restore 0169

			IntPtr id_removeChild_Ljava_lang_String_;
			public unsafe void RemoveChild (string? p0)
			{
				// Descriptor (Ljava/lang/String;)V, so CallVoidMethod is used and there is no
				// result to wrap.
				if (id_removeChild_Ljava_lang_String_ == IntPtr.Zero)
					id_removeChild_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeChild", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The string reference is deleted after the call returns, because Java reads it
				// during the call.
				JNIEnv.CallVoidMethod  (Handle, id_removeChild_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate? cb_add_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetAdd_Ljava_lang_String_Ljava_lang_Object_Handler ()
			{
				if (cb_add_Ljava_lang_String_Ljava_lang_Object_ == null)
					cb_add_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Add_Ljava_lang_String_Ljava_lang_Object_);
				return cb_add_Ljava_lang_String_Ljava_lang_Object_;
			}

			/// <summary>
			/// The cast selects IOptionMap.Add(string, Object), which is what Java
			/// add(String,Object) maps to. IMultiMap also declares an Add(Object, Object), so an
			/// uncast call on IKey could bind to the wrong overload.
			/// </summary>
			static void n_Add_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// p0 is copied into a managed string, while p1 is wrapped as a plain
				// Java.Lang.Object. Neither conversion takes ownership away from Java.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				((global::Org.Ini4j.IOptionMap) __this).Add (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_add_Ljava_lang_String_Ljava_lang_Object_;
			public unsafe void Add (string? p0, global::Java.Lang.Object? p1)
			{
				// Descriptor (Ljava/lang/String;Ljava/lang/Object;)V takes a String key and any
				// object value, and returns nothing.
				if (id_add_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
					id_add_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "add", "(Ljava/lang/String;Ljava/lang/Object;)V");
				// Only the key needs a temporary Java string. The value goes in by the handle of
				// its existing wrapper in slot 1.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_add_Ljava_lang_String_Ljava_lang_Object_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate? cb_add_Ljava_lang_String_Ljava_lang_Object_I;
#pragma warning disable 0169
			static Delegate GetAdd_Ljava_lang_String_Ljava_lang_Object_IHandler ()
			{
				if (cb_add_Ljava_lang_String_Ljava_lang_Object_I == null)
					cb_add_Ljava_lang_String_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_V) n_Add_Ljava_lang_String_Ljava_lang_Object_I);
				return cb_add_Ljava_lang_String_Ljava_lang_Object_I;
			}

			static void n_Add_Ljava_lang_String_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// p2 arrives as a C# int straight from Java, so only the two references are
				// wrapped.
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				((global::Org.Ini4j.IOptionMap) __this).Add (p0, p1, p2);
			}
#pragma warning restore 0169

			IntPtr id_add_Ljava_lang_String_Ljava_lang_Object_I;
			public unsafe void Add (string? p0, global::Java.Lang.Object? p1, int p2)
			{
				// Descriptor (Ljava/lang/String;Ljava/lang/Object;I)V needs three slots: the
				// String key, the Object value and the int.
				if (id_add_Ljava_lang_String_Ljava_lang_Object_I == IntPtr.Zero)
					id_add_Ljava_lang_String_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "add", "(Ljava/lang/String;Ljava/lang/Object;I)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// The int is stored by value in its JValue, so it needs no release after the call.
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod  (Handle, id_add_Ljava_lang_String_Ljava_lang_Object_I, __args);
				// Only the key string was created for this call, so it is the only reference
				// released.
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate? cb_as_Ljava_lang_Class_;
#pragma warning disable 0169
			static Delegate GetAs_Ljava_lang_Class_Handler ()
			{
				if (cb_as_Ljava_lang_Class_ == null)
					cb_as_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_As_Ljava_lang_Class_);
				return cb_as_Ljava_lang_Class_;
			}

			static IntPtr n_As_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Dispatches through IOptionMap. The Java return type is Object, so the managed
				// result is converted with ToLocalJniHandle whatever its concrete type.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).As (p0));
			}
#pragma warning restore 0169

			IntPtr id_as_Ljava_lang_Class_;
			public unsafe global::Java.Lang.Object? As (global::Java.Lang.Class? p0)
			{
				// Descriptor (Ljava/lang/Class;)Ljava/lang/Object; takes a Java Class object and
				// returns an Object. p0 is a Java.Lang.Class wrapper passed by its handle.
				if (id_as_Ljava_lang_Class_ == IntPtr.Zero)
					id_as_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "as", "(Ljava/lang/Class;)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The result is wrapped as a plain Java.Lang.Object, whatever class was passed in
				// p0.
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_as_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef)!;
				return __rm;
			}

			static Delegate? cb_as_Ljava_lang_Class_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetAs_Ljava_lang_Class_Ljava_lang_String_Handler ()
			{
				if (cb_as_Ljava_lang_Class_Ljava_lang_String_ == null)
					cb_as_Ljava_lang_Class_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_As_Ljava_lang_Class_Ljava_lang_String_);
				return cb_as_Ljava_lang_Class_Ljava_lang_String_;
			}

			static IntPtr n_As_Ljava_lang_Class_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// The two-argument As also goes through IOptionMap. The Class argument is wrapped,
				// and the String is copied into a managed string.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).As (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_as_Ljava_lang_Class_Ljava_lang_String_;
			public unsafe global::Java.Lang.Object? As (global::Java.Lang.Class? p0, string? p1)
			{
				// Descriptor (Ljava/lang/Class;Ljava/lang/String;)Ljava/lang/Object;. The slot
				// order below follows it: Class first, then String.
				if (id_as_Ljava_lang_Class_Ljava_lang_String_ == IntPtr.Zero)
					id_as_Ljava_lang_Class_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "as", "(Ljava/lang/Class;Ljava/lang/String;)Ljava/lang/Object;");
				// Only p1 needs a temporary Java string. p0 goes in by its handle and is not
				// released.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_as_Ljava_lang_Class_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef)!;
				JNIEnv.DeleteLocalRef (native_p1);
				return __rm;
			}

			static Delegate? cb_fetch_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetFetch_Ljava_lang_Object_Handler ()
			{
				if (cb_fetch_Ljava_lang_Object_ == null)
					cb_fetch_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Fetch_Ljava_lang_Object_);
				return cb_fetch_Ljava_lang_Object_;
			}

			static IntPtr n_Fetch_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// fetch(Object) returns a Java String, so the managed result is converted with
				// NewString rather than ToLocalJniHandle.
				return JNIEnv.NewString (((global::Org.Ini4j.IOptionMap) __this).Fetch (p0));
			}
#pragma warning restore 0169

			IntPtr id_fetch_Ljava_lang_Object_;
			public unsafe string? Fetch (global::Java.Lang.Object? p0)
			{
				// Descriptor (Ljava/lang/Object;)Ljava/lang/String;: one key passed by its handle
				// and a String result.
				if (id_fetch_Ljava_lang_Object_ == IntPtr.Zero)
					id_fetch_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "fetch", "(Ljava/lang/Object;)Ljava/lang/String;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A null Java string comes back as a null managed string, which the string? return
				// type allows.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_fetch_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_fetch_Ljava_lang_Object_I;
#pragma warning disable 0169
			static Delegate GetFetch_Ljava_lang_Object_IHandler ()
			{
				if (cb_fetch_Ljava_lang_Object_I == null)
					cb_fetch_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Fetch_Ljava_lang_Object_I);
				return cb_fetch_Ljava_lang_Object_I;
			}

			static IntPtr n_Fetch_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// The int key arrives by value as p1 and is handed to IOptionMap.Fetch unchanged.
				// The String result goes back through NewString.
				return JNIEnv.NewString (((global::Org.Ini4j.IOptionMap) __this).Fetch (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_fetch_Ljava_lang_Object_I;
			public unsafe string? Fetch (global::Java.Lang.Object? p0, int p1)
			{
				// Descriptor (Ljava/lang/Object;I)Ljava/lang/String; takes an object and an int
				// and returns a String. Both arguments go in as values, with nothing to release.
				if (id_fetch_Ljava_lang_Object_I == IntPtr.Zero)
					id_fetch_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "fetch", "(Ljava/lang/Object;I)Ljava/lang/String;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_fetch_Ljava_lang_Object_I, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_fetch_Ljava_lang_Object_ILjava_lang_Class_;
#pragma warning disable 0169
			static Delegate GetFetch_Ljava_lang_Object_ILjava_lang_Class_Handler ()
			{
				if (cb_fetch_Ljava_lang_Object_ILjava_lang_Class_ == null)
					cb_fetch_Ljava_lang_Object_ILjava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_Fetch_Ljava_lang_Object_ILjava_lang_Class_);
				return cb_fetch_Ljava_lang_Object_ILjava_lang_Class_;
			}

			/// <summary>
			/// The Java int sits between two references, so the native parameters are (env, this,
			/// ref, int, ref), as the PPLIL in the delegate type name records.
			/// </summary>
			static IntPtr n_Fetch_Ljava_lang_Object_ILjava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p2, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).Fetch (p0, p1, p2));
			}
#pragma warning restore 0169

			IntPtr id_fetch_Ljava_lang_Object_ILjava_lang_Class_;
			public unsafe global::Java.Lang.Object? Fetch (global::Java.Lang.Object? p0, int p1, global::Java.Lang.Class? p2)
			{
				// The three-argument fetch with an int and a Class has its own ID, separate from
				// the two-argument fetch(Object,I).
				if (id_fetch_Ljava_lang_Object_ILjava_lang_Class_ == IntPtr.Zero)
					id_fetch_Ljava_lang_Object_ILjava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "fetch", "(Ljava/lang/Object;ILjava/lang/Class;)Ljava/lang/Object;");
				// The descriptor (Ljava/lang/Object;ILjava/lang/Class;) has three parameters,
				// hence three slots. The int goes in as a primitive JValue with no reference to
				// release.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// This wrap has no ! because the return type is already nullable.
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_fetch_Ljava_lang_Object_ILjava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			}

			static Delegate? cb_fetch_Ljava_lang_Object_Ljava_lang_Class_;
#pragma warning disable 0169
			static Delegate GetFetch_Ljava_lang_Object_Ljava_lang_Class_Handler ()
			{
				if (cb_fetch_Ljava_lang_Object_Ljava_lang_Class_ == null)
					cb_fetch_Ljava_lang_Object_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Fetch_Ljava_lang_Object_Ljava_lang_Class_);
				return cb_fetch_Ljava_lang_Object_Ljava_lang_Class_;
			}

			static IntPtr n_Fetch_Ljava_lang_Object_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// The Class argument lets the managed implementation pick the result type. The
				// result crosses back as any Java object through ToLocalJniHandle.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).Fetch (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_fetch_Ljava_lang_Object_Ljava_lang_Class_;
			public unsafe global::Java.Lang.Object? Fetch (global::Java.Lang.Object? p0, global::Java.Lang.Class? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;. Both
				// arguments go in by handle, so the method ends as soon as the result is wrapped.
				if (id_fetch_Ljava_lang_Object_Ljava_lang_Class_ == IntPtr.Zero)
					id_fetch_Ljava_lang_Object_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "fetch", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_fetch_Ljava_lang_Object_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			}

			static Delegate? cb_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetFetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_Handler ()
			{
				if (cb_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ == null)
					cb_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_Fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_);
				return cb_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
			}

			static IntPtr n_Fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, JniHandleOwnership.DoNotTransfer)!;
				// All three arguments are borrowed wrappers. The third is a plain Object, passed
				// on as is to the three-argument IOptionMap.Fetch.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).Fetch (p0, p1, p2));
			}
#pragma warning restore 0169

			IntPtr id_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
			public unsafe global::Java.Lang.Object? Fetch (global::Java.Lang.Object? p0, global::Java.Lang.Class? p1, global::Java.Lang.Object? p2)
			{
				if (id_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ == IntPtr.Zero)
					id_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "fetch", "(Ljava/lang/Object;Ljava/lang/Class;Ljava/lang/Object;)Ljava/lang/Object;");
				// Unlike p0 and p1, which go in by their existing handles, p2 is converted into a
				// new local reference. That reference is deleted after the result has been
				// wrapped.
				IntPtr native_p2 = JNIEnv.ToLocalJniHandle (p2);
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_fetch_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
				// native_p2 is released only after the wrapped result exists. The result's own
				// reference already belongs to __rm.
				JNIEnv.DeleteLocalRef (native_p2);
				return __rm;
			}

			static Delegate? cb_fetch_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetFetch_Ljava_lang_Object_Ljava_lang_String_Handler ()
			{
				if (cb_fetch_Ljava_lang_Object_Ljava_lang_String_ == null)
					cb_fetch_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Fetch_Ljava_lang_Object_Ljava_lang_String_);
				return cb_fetch_Ljava_lang_Object_Ljava_lang_String_;
			}

			static IntPtr n_Fetch_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// Strings cross in both directions here: p1 is copied in with GetString, and the
				// managed result goes back through NewString.
				return JNIEnv.NewString (((global::Org.Ini4j.IOptionMap) __this).Fetch (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_fetch_Ljava_lang_Object_Ljava_lang_String_;
			public unsafe string? Fetch (global::Java.Lang.Object? p0, string? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String; takes an
				// object and a String and returns a String.
				if (id_fetch_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
					id_fetch_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fetch", "(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				// The result is read into a managed string before native_p1 is released. The
				// string argument must stay alive for the whole call.
				var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_fetch_Ljava_lang_Object_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p1);
				return __rm;
			}

			static Delegate? cb_fetchAll_Ljava_lang_Object_Ljava_lang_Class_;
#pragma warning disable 0169
			static Delegate GetFetchAll_Ljava_lang_Object_Ljava_lang_Class_Handler ()
			{
				if (cb_fetchAll_Ljava_lang_Object_Ljava_lang_Class_ == null)
					cb_fetchAll_Ljava_lang_Object_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_FetchAll_Ljava_lang_Object_Ljava_lang_Class_);
				return cb_fetchAll_Ljava_lang_Object_Ljava_lang_Class_;
			}

			static IntPtr n_FetchAll_Ljava_lang_Object_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// fetchAll is reached through IOptionMap. Its Object result crosses back through
				// ToLocalJniHandle.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).FetchAll (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_fetchAll_Ljava_lang_Object_Ljava_lang_Class_;
			public unsafe global::Java.Lang.Object? FetchAll (global::Java.Lang.Object? p0, global::Java.Lang.Class? p1)
			{
				// fetchAll returns Object, not a collection type, in its descriptor, so the result
				// is a plain Java.Lang.Object wrapper.
				if (id_fetchAll_Ljava_lang_Object_Ljava_lang_Class_ == IntPtr.Zero)
					id_fetchAll_Ljava_lang_Object_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "fetchAll", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_fetchAll_Ljava_lang_Object_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			}

			static Delegate? cb_from_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetFrom_Ljava_lang_Object_Handler ()
			{
				if (cb_from_Ljava_lang_Object_ == null)
					cb_from_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_From_Ljava_lang_Object_);
				return cb_from_Ljava_lang_Object_;
			}

			/// <summary>
			/// from and to take their arguments and return void, so these handlers return nothing
			/// to Java.
			/// </summary>
			static void n_From_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				((global::Org.Ini4j.IOptionMap) __this).From (p0);
			}
#pragma warning restore 0169

			IntPtr id_from_Ljava_lang_Object_;
			public unsafe void From (global::Java.Lang.Object? p0)
			{
				// Descriptor (Ljava/lang/Object;)V: one object passed by its handle and no result.
				if (id_from_Ljava_lang_Object_ == IntPtr.Zero)
					id_from_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "from", "(Ljava/lang/Object;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// No local reference is created for p0, so nothing is deleted after the call.
				JNIEnv.CallVoidMethod  (Handle, id_from_Ljava_lang_Object_, __args);
			}

			static Delegate? cb_from_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetFrom_Ljava_lang_Object_Ljava_lang_String_Handler ()
			{
				if (cb_from_Ljava_lang_Object_Ljava_lang_String_ == null)
					cb_from_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_From_Ljava_lang_Object_Ljava_lang_String_);
				return cb_from_Ljava_lang_Object_Ljava_lang_String_;
			}

			static void n_From_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// The String argument is copied in with DoNotTransfer before the call goes to the
				// two-argument From on IOptionMap.
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				((global::Org.Ini4j.IOptionMap) __this).From (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_from_Ljava_lang_Object_Ljava_lang_String_;
			public unsafe void From (global::Java.Lang.Object? p0, string? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/String;)V. Only the String in slot 1
				// needs converting.
				if (id_from_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
					id_from_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "from", "(Ljava/lang/Object;Ljava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (Handle, id_from_Ljava_lang_Object_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
			}

			static Delegate? cb_get_Ljava_lang_Object_ILjava_lang_Class_;
#pragma warning disable 0169
			static Delegate GetGet_Ljava_lang_Object_ILjava_lang_Class_Handler ()
			{
				if (cb_get_Ljava_lang_Object_ILjava_lang_Class_ == null)
					cb_get_Ljava_lang_Object_ILjava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_Get_Ljava_lang_Object_ILjava_lang_Class_);
				return cb_get_Ljava_lang_Object_ILjava_lang_Class_;
			}

			/// <summary>
			/// The int argument arrives from Java as a plain int, so only the two object references
			/// need wrapping.
			/// </summary>
			static IntPtr n_Get_Ljava_lang_Object_ILjava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p2, JniHandleOwnership.DoNotTransfer)!;
				// The cast selects IOptionMap's three-argument Get, which matches the Java
				// get(Object,I,Class) descriptor.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).Get (p0, p1, p2));
			}
#pragma warning restore 0169

			IntPtr id_get_Ljava_lang_Object_ILjava_lang_Class_;
			public unsafe global::Java.Lang.Object? Get (global::Java.Lang.Object? p0, int p1, global::Java.Lang.Class? p2)
			{
				// This get shares its Java name with the Map get(Object) and the IMultiMap
				// get(Object,I) further down. Each descriptor has its own ID field, and the field
				// name spells out the parameter list.
				if (id_get_Ljava_lang_Object_ILjava_lang_Class_ == IntPtr.Zero)
					id_get_Ljava_lang_Object_ILjava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/Object;ILjava/lang/Class;)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// p0 and p2 go in by their handles and p1 by value, so only the result reference
				// needs handling, and the wrapper takes it.
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_get_Ljava_lang_Object_ILjava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			}

			static Delegate? cb_get_Ljava_lang_Object_Ljava_lang_Class_;
#pragma warning disable 0169
			static Delegate GetGet_Ljava_lang_Object_Ljava_lang_Class_Handler ()
			{
				if (cb_get_Ljava_lang_Object_Ljava_lang_Class_ == null)
					cb_get_Ljava_lang_Object_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Get_Ljava_lang_Object_Ljava_lang_Class_);
				return cb_get_Ljava_lang_Object_Ljava_lang_Class_;
			}

			static IntPtr n_Get_Ljava_lang_Object_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// The cast selects IOptionMap's two-argument Get, matching get(Object,Class). The
				// result crosses back as any Java object.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).Get (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_get_Ljava_lang_Object_Ljava_lang_Class_;
			public unsafe global::Java.Lang.Object? Get (global::Java.Lang.Object? p0, global::Java.Lang.Class? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;. Neither
				// argument is converted, so nothing is released afterwards.
				if (id_get_Ljava_lang_Object_Ljava_lang_Class_ == IntPtr.Zero)
					id_get_Ljava_lang_Object_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_get_Ljava_lang_Object_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			}

			static Delegate? cb_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetGet_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_Handler ()
			{
				if (cb_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ == null)
					cb_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_Get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_);
				return cb_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
			}

			static IntPtr n_Get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, JniHandleOwnership.DoNotTransfer)!;
				// The third argument is a plain Object, so the cast picks IOptionMap's Get(Object,
				// Class, Object) for this descriptor.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).Get (p0, p1, p2));
			}
#pragma warning restore 0169

			IntPtr id_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_;
			public unsafe global::Java.Lang.Object? Get (global::Java.Lang.Object? p0, global::Java.Lang.Class? p1, global::Java.Lang.Object? p2)
			{
				// Its own ID, separate from the two-argument get(Object,Class), because the
				// descriptor gains a third Object parameter.
				if (id_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ == IntPtr.Zero)
					id_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/Object;Ljava/lang/Class;Ljava/lang/Object;)Ljava/lang/Object;");
				// p2 gets a fresh local reference, which is freed right after the call, while p0
				// and p1 are passed by their handles.
				IntPtr native_p2 = JNIEnv.ToLocalJniHandle (p2);
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_get_Ljava_lang_Object_Ljava_lang_Class_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p2);
				return __rm;
			}

			static Delegate? cb_get_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGet_Ljava_lang_Object_Ljava_lang_String_Handler ()
			{
				if (cb_get_Ljava_lang_Object_Ljava_lang_String_ == null)
					cb_get_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Get_Ljava_lang_Object_Ljava_lang_String_);
				return cb_get_Ljava_lang_Object_Ljava_lang_String_;
			}

			static IntPtr n_Get_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Strings cross in both directions, as in
				// n_Fetch_Ljava_lang_Object_Ljava_lang_String_, and the call goes through
				// IOptionMap.
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// The string result is handed to Java as a new local reference created by
				// NewString.
				return JNIEnv.NewString (((global::Org.Ini4j.IOptionMap) __this).Get (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_get_Ljava_lang_Object_Ljava_lang_String_;
			public unsafe string? Get (global::Java.Lang.Object? p0, string? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;. Only the
				// String argument needs a temporary reference.
				if (id_get_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
					id_get_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				// The same order applies as in Fetch(Object, string): read the result first, then
				// delete the temporary string reference.
				var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_get_Ljava_lang_Object_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p1);
				return __rm;
			}

			static Delegate? cb_getAll_Ljava_lang_Object_Ljava_lang_Class_;
#pragma warning disable 0169
			static Delegate GetGetAll_Ljava_lang_Object_Ljava_lang_Class_Handler ()
			{
				if (cb_getAll_Ljava_lang_Object_Ljava_lang_Class_ == null)
					cb_getAll_Ljava_lang_Object_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_GetAll_Ljava_lang_Object_Ljava_lang_Class_);
				return cb_getAll_Ljava_lang_Object_Ljava_lang_Class_;
			}

			static IntPtr n_GetAll_Ljava_lang_Object_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Class? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// The IOptionMap getAll(Object,Class) returns Object. The IMultiMap getAll(Object)
				// further down returns a List and uses JavaList instead.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IOptionMap) __this).GetAll (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_getAll_Ljava_lang_Object_Ljava_lang_Class_;
			public unsafe global::Java.Lang.Object? GetAll (global::Java.Lang.Object? p0, global::Java.Lang.Class? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;. Both
				// arguments go in by handle.
				if (id_getAll_Ljava_lang_Object_Ljava_lang_Class_ == IntPtr.Zero)
					id_getAll_Ljava_lang_Object_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "getAll", "(Ljava/lang/Object;Ljava/lang/Class;)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_getAll_Ljava_lang_Object_Ljava_lang_Class_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			}

			static Delegate? cb_put_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetPut_Ljava_lang_String_Ljava_lang_Object_Handler ()
			{
				if (cb_put_Ljava_lang_String_Ljava_lang_Object_ == null)
					cb_put_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Put_Ljava_lang_String_Ljava_lang_Object_);
				return cb_put_Ljava_lang_String_Ljava_lang_Object_;
			}

			static IntPtr n_Put_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// put(String,Object) returns a Java String, so NewString converts the managed
				// result. The Map put(Object,Object) handler instead returns an object through
				// ToLocalJniHandle.
				return JNIEnv.NewString (((global::Org.Ini4j.IOptionMap) __this).Put (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_put_Ljava_lang_String_Ljava_lang_Object_;
			public unsafe string? Put (string? p0, global::Java.Lang.Object? p1)
			{
				// Descriptor (Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/String; is the
				// string-keyed put. It differs from the Map put(Object,Object) in its first
				// parameter and its return type.
				if (id_put_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
					id_put_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "put", "(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/String;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// The returned Java string is copied and freed before the key string created by
				// NewString is deleted.
				var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_put_Ljava_lang_String_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __rm;
			}

			static Delegate? cb_put_Ljava_lang_String_Ljava_lang_Object_I;
#pragma warning disable 0169
			static Delegate GetPut_Ljava_lang_String_Ljava_lang_Object_IHandler ()
			{
				if (cb_put_Ljava_lang_String_Ljava_lang_Object_I == null)
					cb_put_Ljava_lang_String_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_Put_Ljava_lang_String_Ljava_lang_Object_I);
				return cb_put_Ljava_lang_String_Ljava_lang_Object_I;
			}

			static IntPtr n_Put_Ljava_lang_String_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// p2 arrives by value and goes to IOptionMap's three-argument Put. The String
				// result crosses back through NewString.
				return JNIEnv.NewString (((global::Org.Ini4j.IOptionMap) __this).Put (p0, p1, p2));
			}
#pragma warning restore 0169

			IntPtr id_put_Ljava_lang_String_Ljava_lang_Object_I;
			public unsafe string? Put (string? p0, global::Java.Lang.Object? p1, int p2)
			{
				// Three slots in descriptor order: the String key, the Object value, then the int
				// by value.
				if (id_put_Ljava_lang_String_Ljava_lang_Object_I == IntPtr.Zero)
					id_put_Ljava_lang_String_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "put", "(Ljava/lang/String;Ljava/lang/Object;I)Ljava/lang/String;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_put_Ljava_lang_String_Ljava_lang_Object_I, __args), JniHandleOwnership.TransferLocalRef);
				// Only the key string was created here, so it is the one reference released after
				// the returned string has been copied.
				JNIEnv.DeleteLocalRef (native_p0);
				return __rm;
			}

			static Delegate? cb_putAll_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetPutAll_Ljava_lang_String_Ljava_lang_Object_Handler ()
			{
				if (cb_putAll_Ljava_lang_String_Ljava_lang_Object_ == null)
					cb_putAll_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PutAll_Ljava_lang_String_Ljava_lang_Object_);
				return cb_putAll_Ljava_lang_String_Ljava_lang_Object_;
			}

			static void n_PutAll_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The cast selects IOptionMap's PutAll(string, Object), not the Map putAll(Map) or
				// the IMultiMap putAll(Object,List).
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				((global::Org.Ini4j.IOptionMap) __this).PutAll (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_putAll_Ljava_lang_String_Ljava_lang_Object_;
			public unsafe void PutAll (string? p0, global::Java.Lang.Object? p1)
			{
				// This putAll takes a String and an Object and returns void. The other two putAll
				// forms have their own IDs because their descriptors differ.
				if (id_putAll_Ljava_lang_String_Ljava_lang_Object_ == IntPtr.Zero)
					id_putAll_Ljava_lang_String_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "putAll", "(Ljava/lang/String;Ljava/lang/Object;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_putAll_Ljava_lang_String_Ljava_lang_Object_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			static Delegate? cb_to_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetTo_Ljava_lang_Object_Handler ()
			{
				if (cb_to_Ljava_lang_Object_ == null)
					cb_to_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_To_Ljava_lang_Object_);
				return cb_to_Ljava_lang_Object_;
			}

			static void n_To_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// to(Object) goes through IOptionMap, like from(Object), and returns nothing.
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				((global::Org.Ini4j.IOptionMap) __this).To (p0);
			}
#pragma warning restore 0169

			IntPtr id_to_Ljava_lang_Object_;
			public unsafe void To (global::Java.Lang.Object? p0)
			{
				// Descriptor (Ljava/lang/Object;)V: one object passed by its handle.
				if (id_to_Ljava_lang_Object_ == IntPtr.Zero)
					id_to_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "to", "(Ljava/lang/Object;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// p0 goes in by its existing handle, so there is no cleanup after the call.
				JNIEnv.CallVoidMethod  (Handle, id_to_Ljava_lang_Object_, __args);
			}

			static Delegate? cb_to_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetTo_Ljava_lang_Object_Ljava_lang_String_Handler ()
			{
				if (cb_to_Ljava_lang_Object_Ljava_lang_String_ == null)
					cb_to_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_To_Ljava_lang_Object_Ljava_lang_String_);
				return cb_to_Ljava_lang_Object_Ljava_lang_String_;
			}

			static void n_To_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// The String argument is copied in, then both values go to IOptionMap's
				// two-argument To.
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				((global::Org.Ini4j.IOptionMap) __this).To (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_to_Ljava_lang_Object_Ljava_lang_String_;
			public unsafe void To (global::Java.Lang.Object? p0, string? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/String;)V. Only the String in slot 1
				// gets a temporary reference, which is deleted after the call.
				if (id_to_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
					id_to_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "to", "(Ljava/lang/Object;Ljava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (Handle, id_to_Ljava_lang_Object_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
			}

			static Delegate? cb_getComment_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetGetComment_Ljava_lang_Object_Handler ()
			{
				if (cb_getComment_Ljava_lang_Object_ == null)
					cb_getComment_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetComment_Ljava_lang_Object_);
				return cb_getComment_Ljava_lang_Object_;
			}

			static IntPtr n_GetComment_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Dispatches through ICommentedMap, the interface that declares the comment
				// methods. The String result goes back through NewString.
				return JNIEnv.NewString (((global::Org.Ini4j.ICommentedMap) __this).GetComment (p0));
			}
#pragma warning restore 0169

			IntPtr id_getComment_Ljava_lang_Object_;
			public unsafe string? GetComment (global::Java.Lang.Object? p0)
			{
				// Descriptor (Ljava/lang/Object;)Ljava/lang/String;. The key goes in by handle,
				// and the comment comes back as a managed string, or null.
				if (id_getComment_Ljava_lang_Object_ == IntPtr.Zero)
					id_getComment_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "getComment", "(Ljava/lang/Object;)Ljava/lang/String;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getComment_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_putComment_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetPutComment_Ljava_lang_Object_Ljava_lang_String_Handler ()
			{
				if (cb_putComment_Ljava_lang_Object_Ljava_lang_String_ == null)
					cb_putComment_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PutComment_Ljava_lang_Object_Ljava_lang_String_);
				return cb_putComment_Ljava_lang_Object_Ljava_lang_String_;
			}

			static IntPtr n_PutComment_Ljava_lang_Object_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// The key is wrapped, the comment text is copied in, and the previous comment
				// string returned by PutComment goes back through NewString.
				return JNIEnv.NewString (((global::Org.Ini4j.ICommentedMap) __this).PutComment (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_putComment_Ljava_lang_Object_Ljava_lang_String_;
			public unsafe string? PutComment (global::Java.Lang.Object? p0, string? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;: a key, the
				// new comment and a String result.
				if (id_putComment_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
					id_putComment_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "putComment", "(Ljava/lang/Object;Ljava/lang/String;)Ljava/lang/String;");
				// Both arguments become local references here, the object through ToLocalJniHandle
				// and the string through NewString. Both are deleted after the returned string has
				// been read.
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_putComment_Ljava_lang_Object_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				// Both temporaries are deleted after GetString has copied the result. Their order
				// does not matter, since neither depends on the other.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				return __rm;
			}

			static Delegate? cb_removeComment_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetRemoveComment_Ljava_lang_Object_Handler ()
			{
				if (cb_removeComment_Ljava_lang_Object_ == null)
					cb_removeComment_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_RemoveComment_Ljava_lang_Object_);
				return cb_removeComment_Ljava_lang_Object_;
			}

			static IntPtr n_RemoveComment_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// removeComment goes through ICommentedMap, and its String result crosses back
				// through NewString, like getComment.
				return JNIEnv.NewString (((global::Org.Ini4j.ICommentedMap) __this).RemoveComment (p0));
			}
#pragma warning restore 0169

			IntPtr id_removeComment_Ljava_lang_Object_;
			public unsafe string? RemoveComment (global::Java.Lang.Object? p0)
			{
				// Descriptor (Ljava/lang/Object;)Ljava/lang/String;. The key goes in by handle,
				// and the removed comment, if any, comes back as a managed string.
				if (id_removeComment_Ljava_lang_Object_ == IntPtr.Zero)
					id_removeComment_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "removeComment", "(Ljava/lang/Object;)Ljava/lang/String;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_removeComment_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_isEmpty;
#pragma warning disable 0169
			static Delegate GetIsEmptyHandler ()
			{
				if (cb_isEmpty == null)
					cb_isEmpty = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEmpty);
				return cb_isEmpty;
			}

			static bool n_IsEmpty (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The bool matches the Z in the delegate type name and crosses as a Java boolean,
				// with no reference involved.
				return __this.IsEmpty;
			}
#pragma warning restore 0169

			IntPtr id_isEmpty;
			public unsafe bool IsEmpty {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='isEmpty' and count(parameter)=0]"
				get {
					// Descriptor ()Z: no arguments and a boolean result.
					if (id_isEmpty == IntPtr.Zero)
						id_isEmpty = JNIEnv.GetMethodID (class_ref, "isEmpty", "()Z");
					// Boolean results are primitives, so no reference is created and none needs
					// releasing.
					return JNIEnv.CallBooleanMethod  (Handle, id_isEmpty);
				}
			}

			static Delegate? cb_clear;
#pragma warning disable 0169
			static Delegate GetClearHandler ()
			{
				if (cb_clear == null)
					cb_clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
				return cb_clear;
			}

			static void n_Clear (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Nothing to convert in either direction: no arguments and a void result.
				__this.Clear ();
			}
#pragma warning restore 0169

			IntPtr id_clear;
			public unsafe void Clear ()
			{
				// Descriptor ()V, the smallest shape here.
				if (id_clear == IntPtr.Zero)
					id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
				// With no arguments, CallVoidMethod is called without an argument block.
				JNIEnv.CallVoidMethod  (Handle, id_clear);
			}

			static Delegate? cb_containsKey_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetContainsKey_Ljava_lang_Object_Handler ()
			{
				if (cb_containsKey_Ljava_lang_Object_ == null)
					cb_containsKey_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ContainsKey_Ljava_lang_Object_);
				return cb_containsKey_Ljava_lang_Object_;
			}

			/// <summary>
			/// The key arrives as a borrowed reference (DoNotTransfer), and the result goes back as
			/// a primitive boolean.
			/// </summary>
			static bool n_ContainsKey_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer)!;
				// The borrowed key is wrapped and passed to the managed ContainsKey, and the
				// result crosses back by value.
				return __this.ContainsKey (p0);
			}
#pragma warning restore 0169

			IntPtr id_containsKey_Ljava_lang_Object_;
			public unsafe bool ContainsKey (global::Java.Lang.Object? key)
			{
				// Descriptor (Ljava/lang/Object;)Z: the key goes in by its handle and a boolean
				// comes back.
				if (id_containsKey_Ljava_lang_Object_ == IntPtr.Zero)
					id_containsKey_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "containsKey", "(Ljava/lang/Object;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (key);
				return JNIEnv.CallBooleanMethod  (Handle, id_containsKey_Ljava_lang_Object_, __args);
			}

			static Delegate? cb_containsValue_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetContainsValue_Ljava_lang_Object_Handler ()
			{
				if (cb_containsValue_Ljava_lang_Object_ == null)
					cb_containsValue_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ContainsValue_Ljava_lang_Object_);
				return cb_containsValue_Ljava_lang_Object_;
			}

			static bool n_ContainsValue_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer)!;
				// Same shape as n_ContainsKey_Ljava_lang_Object_, but with the value argument and
				// ContainsValue.
				return __this.ContainsValue (p0);
			}
#pragma warning restore 0169

			IntPtr id_containsValue_Ljava_lang_Object_;
			public unsafe bool ContainsValue (global::Java.Lang.Object? value)
			{
				// Descriptor (Ljava/lang/Object;)Z. The value goes in by handle, and nothing is
				// released afterwards.
				if (id_containsValue_Ljava_lang_Object_ == IntPtr.Zero)
					id_containsValue_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "containsValue", "(Ljava/lang/Object;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				return JNIEnv.CallBooleanMethod  (Handle, id_containsValue_Ljava_lang_Object_, __args);
			}

			static Delegate? cb_entrySet;
#pragma warning disable 0169
			static Delegate GetEntrySetHandler ()
			{
				if (cb_entrySet == null)
					cb_entrySet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_EntrySet);
				return cb_entrySet;
			}

			static IntPtr n_EntrySet (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The managed EntrySet result is an ICollection. JavaSet.ToLocalJniHandle turns it
				// into a Java Set reference for the caller.
				return global::Android.Runtime.JavaSet.ToLocalJniHandle (__this.EntrySet ());
			}
#pragma warning restore 0169

			IntPtr id_entrySet;
			public unsafe global::System.Collections.ICollection EntrySet ()
			{
				// Descriptor ()Ljava/util/Set; returns a Java Set, which is exposed to C# as an
				// ICollection.
				if (id_entrySet == IntPtr.Zero)
					id_entrySet = JNIEnv.GetMethodID (class_ref, "entrySet", "()Ljava/util/Set;");
				// The JavaSet wrapper takes ownership of the returned local reference.
				return global::Android.Runtime.JavaSet.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_entrySet), JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate? cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetEquals_Ljava_lang_Object_Handler ()
			{
				if (cb_equals_Ljava_lang_Object_ == null)
					cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Equals_Ljava_lang_Object_);
				return cb_equals_Ljava_lang_Object_;
			}

			static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_o)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_o, JniHandleOwnership.DoNotTransfer)!;
				// The borrowed argument is wrapped and passed to the managed Equals. The bool
				// crosses back as a Java boolean.
				return __this.Equals (p0);
			}
#pragma warning restore 0169

			IntPtr id_equals_Ljava_lang_Object_;
			/// <summary>
			/// This compares through Java equals on the underlying object, not through the identity
			/// of the managed wrappers.
			/// </summary>
			public unsafe bool Equals (global::Java.Lang.Object? o)
			{
				// Descriptor (Ljava/lang/Object;)Z, the standard equals signature.
				if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (o);
				return JNIEnv.CallBooleanMethod  (Handle, id_equals_Ljava_lang_Object_, __args);
			}

			static Delegate? cb_get_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetGet_Ljava_lang_Object_Handler ()
			{
				if (cb_get_Ljava_lang_Object_ == null)
					cb_get_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Get_Ljava_lang_Object_);
				return cb_get_Ljava_lang_Object_;
			}

			static IntPtr n_Get_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer)!;
				// The Map get(Object) result may be any Java object, so it goes back through
				// ToLocalJniHandle.
				return JNIEnv.ToLocalJniHandle (__this.Get (p0));
			}
#pragma warning restore 0169

			IntPtr id_get_Ljava_lang_Object_;
			public unsafe global::Java.Lang.Object? Get (global::Java.Lang.Object? key)
			{
				// Descriptor (Ljava/lang/Object;)Ljava/lang/Object; is the plain Map get. The int
				// and Class overloads have their own IDs.
				if (id_get_Ljava_lang_Object_ == IntPtr.Zero)
					id_get_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/Object;)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (key);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_get_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_hashCode;
#pragma warning disable 0169
			static Delegate GetGetHashCodeHandler ()
			{
				if (cb_hashCode == null)
					cb_hashCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHashCode);
				return cb_hashCode;
			}

			static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Java hashCode maps to the managed GetHashCode, and the int crosses back by
				// value.
				return __this.GetHashCode ();
			}
#pragma warning restore 0169

			IntPtr id_hashCode;
			/// <summary>
			/// The value comes from Java hashCode, so it stays consistent with the Java equals used
			/// by Equals above.
			/// </summary>
			public unsafe int GetHashCode ()
			{
				// Descriptor ()I: no arguments and an int result.
				if (id_hashCode == IntPtr.Zero)
					id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_hashCode);
			}

			static Delegate? cb_keySet;
#pragma warning disable 0169
			static Delegate GetKeySetHandler ()
			{
				if (cb_keySet == null)
					cb_keySet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_KeySet);
				return cb_keySet;
			}

			static IntPtr n_KeySet (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The managed KeySet result is converted into a Java Set reference, as in
				// n_EntrySet.
				return global::Android.Runtime.JavaSet.ToLocalJniHandle (__this.KeySet ());
			}
#pragma warning restore 0169

			IntPtr id_keySet;
			public unsafe global::System.Collections.ICollection KeySet ()
			{
				// Descriptor ()Ljava/util/Set;, the same shape as entrySet.
				if (id_keySet == IntPtr.Zero)
					id_keySet = JNIEnv.GetMethodID (class_ref, "keySet", "()Ljava/util/Set;");
				// As with EntrySet, the returned JavaSet owns the local reference it was given.
				return global::Android.Runtime.JavaSet.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_keySet), JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate? cb_put_Ljava_lang_Object_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetPut_Ljava_lang_Object_Ljava_lang_Object_Handler ()
			{
				if (cb_put_Ljava_lang_Object_Ljava_lang_Object_ == null)
					cb_put_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Put_Ljava_lang_Object_Ljava_lang_Object_);
				return cb_put_Ljava_lang_Object_Ljava_lang_Object_;
			}

			static IntPtr n_Put_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer)!;
				// Both Map arguments are borrowed. The previous value returned by Put crosses back
				// through ToLocalJniHandle.
				return JNIEnv.ToLocalJniHandle (__this.Put (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_put_Ljava_lang_Object_Ljava_lang_Object_;
			public unsafe global::Java.Lang.Object? Put (global::Java.Lang.Object? key, global::Java.Lang.Object? value)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object; is the Map
				// put. Key and value go in by their handles, and the returned earlier value, if
				// any, comes back wrapped.
				if (id_put_Ljava_lang_Object_Ljava_lang_Object_ == IntPtr.Zero)
					id_put_Ljava_lang_Object_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (key);
				__args [1] = new JValue (value);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_put_Ljava_lang_Object_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_putAll_LSystem_Collections_IDictionary_;
#pragma warning disable 0169
			static Delegate GetPutAll_LSystem_Collections_IDictionary_Handler ()
			{
				if (cb_putAll_LSystem_Collections_IDictionary_ == null)
					cb_putAll_LSystem_Collections_IDictionary_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PutAll_LSystem_Collections_IDictionary_);
				return cb_putAll_LSystem_Collections_IDictionary_;
			}

			static void n_PutAll_LSystem_Collections_IDictionary_ (IntPtr jnienv, IntPtr native__this, IntPtr native_m)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Java Map argument is borrowed as an IDictionary through JavaDictionary with
				// DoNotTransfer, so the caller keeps its reference.
				global::System.Collections.IDictionary? p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_m, JniHandleOwnership.DoNotTransfer)!;
				__this.PutAll (p0);
			}
#pragma warning restore 0169

			IntPtr id_putAll_LSystem_Collections_IDictionary_;
			public unsafe void PutAll (global::System.Collections.IDictionary? m)
			{
				// Descriptor (Ljava/util/Map;)V takes one Java Map.
				if (id_putAll_LSystem_Collections_IDictionary_ == IntPtr.Zero)
					id_putAll_LSystem_Collections_IDictionary_ = JNIEnv.GetMethodID (class_ref, "putAll", "(Ljava/util/Map;)V");
				// The dictionary is converted into a local reference, which is deleted after the
				// call.
				IntPtr native_m = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (m);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_m);
				JNIEnv.CallVoidMethod  (Handle, id_putAll_LSystem_Collections_IDictionary_, __args);
				// native_m was created for this call alone, so it is released as soon as Java
				// returns.
				JNIEnv.DeleteLocalRef (native_m);
			}

			static Delegate? cb_remove_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetRemove_Ljava_lang_Object_Handler ()
			{
				if (cb_remove_Ljava_lang_Object_ == null)
					cb_remove_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Remove_Ljava_lang_Object_);
				return cb_remove_Ljava_lang_Object_;
			}

			static IntPtr n_Remove_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_key, JniHandleOwnership.DoNotTransfer)!;
				// The Map remove(Object) result crosses back as any Java object.
				return JNIEnv.ToLocalJniHandle (__this.Remove (p0));
			}
#pragma warning restore 0169

			IntPtr id_remove_Ljava_lang_Object_;
			public unsafe global::Java.Lang.Object? Remove (global::Java.Lang.Object? key)
			{
				// Descriptor (Ljava/lang/Object;)Ljava/lang/Object; is the Map remove. The
				// IMultiMap remove(Object,I) has its own ID further down.
				if (id_remove_Ljava_lang_Object_ == IntPtr.Zero)
					id_remove_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "remove", "(Ljava/lang/Object;)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (key);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_remove_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_size;
#pragma warning disable 0169
			static Delegate GetSizeHandler ()
			{
				if (cb_size == null)
					cb_size = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Size);
				return cb_size;
			}

			static int n_Size (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The size crosses back by value as a Java int.
				return __this.Size ();
			}
#pragma warning restore 0169

			IntPtr id_size;
			public unsafe int Size ()
			{
				// Descriptor ()I, called without an argument block.
				if (id_size == IntPtr.Zero)
					id_size = JNIEnv.GetMethodID (class_ref, "size", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_size);
			}

			static Delegate? cb_values;
#pragma warning disable 0169
			static Delegate GetValuesHandler ()
			{
				if (cb_values == null)
					cb_values = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Values);
				return cb_values;
			}

			static IntPtr n_Values (IntPtr jnienv, IntPtr native__this)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// JavaCollection.ToLocalJniHandle turns the managed ICollection into a Java
				// Collection reference.
				return global::Android.Runtime.JavaCollection.ToLocalJniHandle (__this.Values ());
			}
#pragma warning restore 0169

			IntPtr id_values;
			public unsafe global::System.Collections.ICollection Values ()
			{
				// Descriptor ()Ljava/util/Collection; returns a Java Collection, exposed to C# as
				// an ICollection.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetMethodID (class_ref, "values", "()Ljava/util/Collection;");
				// The JavaCollection wrapper takes ownership of the returned local reference.
				return global::Android.Runtime.JavaCollection.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_values), JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate? cb_add_Ljava_lang_Object_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetAdd_Ljava_lang_Object_Ljava_lang_Object_Handler ()
			{
				if (cb_add_Ljava_lang_Object_Ljava_lang_Object_ == null)
					cb_add_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Add_Ljava_lang_Object_Ljava_lang_Object_);
				return cb_add_Ljava_lang_Object_Ljava_lang_Object_;
			}

			/// <summary>
			/// This one dispatches through IMultiMap, matching the Java add(Object,Object)
			/// descriptor, not the IOptionMap add(String,Object).
			/// </summary>
			static void n_Add_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// Both arguments are borrowed wrappers, passed on as is to IMultiMap.Add.
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				((global::Org.Ini4j.IMultiMap) __this).Add (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_add_Ljava_lang_Object_Ljava_lang_Object_;
			public unsafe void Add (global::Java.Lang.Object? p0, global::Java.Lang.Object? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/Object;)V is the IMultiMap add. The
				// String-keyed add differs only in its first parameter type.
				if (id_add_Ljava_lang_Object_Ljava_lang_Object_ == IntPtr.Zero)
					id_add_Ljava_lang_Object_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "add", "(Ljava/lang/Object;Ljava/lang/Object;)V");
				// Both arguments are converted into local references and released after the call,
				// since neither is passed by its handle.
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (Handle, id_add_Ljava_lang_Object_Ljava_lang_Object_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}

			static Delegate? cb_add_Ljava_lang_Object_Ljava_lang_Object_I;
#pragma warning disable 0169
			static Delegate GetAdd_Ljava_lang_Object_Ljava_lang_Object_IHandler ()
			{
				if (cb_add_Ljava_lang_Object_Ljava_lang_Object_I == null)
					cb_add_Ljava_lang_Object_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_V) n_Add_Ljava_lang_Object_Ljava_lang_Object_I);
				return cb_add_Ljava_lang_Object_Ljava_lang_Object_I;
			}

			static void n_Add_Ljava_lang_Object_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// The int arrives by value and goes to IMultiMap's three-argument Add, matching
				// add(Object,Object,I).
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				((global::Org.Ini4j.IMultiMap) __this).Add (p0, p1, p2);
			}
#pragma warning restore 0169

			IntPtr id_add_Ljava_lang_Object_Ljava_lang_Object_I;
			public unsafe void Add (global::Java.Lang.Object? p0, global::Java.Lang.Object? p1, int p2)
			{
				// Descriptor (Ljava/lang/Object;Ljava/lang/Object;I)V, with its own ID apart from
				// the two-argument add.
				if (id_add_Ljava_lang_Object_Ljava_lang_Object_I == IntPtr.Zero)
					id_add_Ljava_lang_Object_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "add", "(Ljava/lang/Object;Ljava/lang/Object;I)V");
				// This works the same way as Add(Object, Object), plus a primitive int in the
				// third slot, which needs no cleanup.
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallVoidMethod  (Handle, id_add_Ljava_lang_Object_Ljava_lang_Object_I, __args);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}

			static Delegate? cb_get_Ljava_lang_Object_I;
#pragma warning disable 0169
			static Delegate GetGet_Ljava_lang_Object_IHandler ()
			{
				if (cb_get_Ljava_lang_Object_I == null)
					cb_get_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Get_Ljava_lang_Object_I);
				return cb_get_Ljava_lang_Object_I;
			}

			static IntPtr n_Get_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// This dispatches through IMultiMap, matching the Java get(Object,I) descriptor
				// rather than IRegistry.Get(Object, int).
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IMultiMap) __this).Get (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_get_Ljava_lang_Object_I;
			public unsafe global::Java.Lang.Object? Get (global::Java.Lang.Object? p0, int p1)
			{
				// Descriptor (Ljava/lang/Object;I)Ljava/lang/Object; matches the IMultiMap get.
				// The int in slot 1 is passed by value.
				if (id_get_Ljava_lang_Object_I == IntPtr.Zero)
					id_get_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/Object;I)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_get_Ljava_lang_Object_I, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_getAll_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetGetAll_Ljava_lang_Object_Handler ()
			{
				if (cb_getAll_Ljava_lang_Object_ == null)
					cb_getAll_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetAll_Ljava_lang_Object_);
				return cb_getAll_Ljava_lang_Object_;
			}

			static IntPtr n_GetAll_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// GetAll returns an IList, so JavaList.ToLocalJniHandle builds the Java List that
				// (Ljava/lang/Object;)Ljava/util/List; promises.
				return global::Android.Runtime.JavaList.ToLocalJniHandle (((global::Org.Ini4j.IMultiMap) __this).GetAll (p0));
			}
#pragma warning restore 0169

			IntPtr id_getAll_Ljava_lang_Object_;
			public unsafe global::System.Collections.IList? GetAll (global::Java.Lang.Object? p0)
			{
				// Descriptor (Ljava/lang/Object;)Ljava/util/List;. The key goes in by handle, and
				// a Java List comes back.
				if (id_getAll_Ljava_lang_Object_ == IntPtr.Zero)
					id_getAll_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "getAll", "(Ljava/lang/Object;)Ljava/util/List;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The JavaList wrapper takes ownership of the returned local reference.
				return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAll_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef)!;
			}

			static Delegate? cb_length_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetLength_Ljava_lang_Object_Handler ()
			{
				if (cb_length_Ljava_lang_Object_ == null)
					cb_length_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_Length_Ljava_lang_Object_);
				return cb_length_Ljava_lang_Object_;
			}

			static int n_Length_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// length(Object) is called on IKey directly, and the int result crosses back by
				// value.
				return __this.Length (p0);
			}
#pragma warning restore 0169

			IntPtr id_length_Ljava_lang_Object_;
			public unsafe int Length (global::Java.Lang.Object? p0)
			{
				// Descriptor (Ljava/lang/Object;)I: one key and an int result.
				if (id_length_Ljava_lang_Object_ == IntPtr.Zero)
					id_length_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "length", "(Ljava/lang/Object;)I");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return JNIEnv.CallIntMethod  (Handle, id_length_Ljava_lang_Object_, __args);
			}

			static Delegate? cb_put_Ljava_lang_Object_Ljava_lang_Object_I;
#pragma warning disable 0169
			static Delegate GetPut_Ljava_lang_Object_Ljava_lang_Object_IHandler ()
			{
				if (cb_put_Ljava_lang_Object_Ljava_lang_Object_I == null)
					cb_put_Ljava_lang_Object_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_Put_Ljava_lang_Object_Ljava_lang_Object_I);
				return cb_put_Ljava_lang_Object_Ljava_lang_Object_I;
			}

			static IntPtr n_Put_Ljava_lang_Object_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// The cast picks IMultiMap's Put(Object, Object, int), matching
				// put(Object,Object,I). The result crosses back as any Java object.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IMultiMap) __this).Put (p0, p1, p2));
			}
#pragma warning restore 0169

			IntPtr id_put_Ljava_lang_Object_Ljava_lang_Object_I;
			public unsafe global::Java.Lang.Object? Put (global::Java.Lang.Object? p0, global::Java.Lang.Object? p1, int p2)
			{
				if (id_put_Ljava_lang_Object_Ljava_lang_Object_I == IntPtr.Zero)
					id_put_Ljava_lang_Object_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "put", "(Ljava/lang/Object;Ljava/lang/Object;I)Ljava/lang/Object;");
				// Both object arguments become local references that are deleted after the result
				// has been wrapped. The wrapper already owns the returned reference through
				// TransferLocalRef.
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				var __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_put_Ljava_lang_Object_Ljava_lang_Object_I, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				return __rm;
			}

			static Delegate? cb_putAll_Ljava_lang_Object_Ljava_util_List_;
#pragma warning disable 0169
			static Delegate GetPutAll_Ljava_lang_Object_Ljava_util_List_Handler ()
			{
				if (cb_putAll_Ljava_lang_Object_Ljava_util_List_ == null)
					cb_putAll_Ljava_lang_Object_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PutAll_Ljava_lang_Object_Ljava_util_List_);
				return cb_putAll_Ljava_lang_Object_Ljava_util_List_;
			}

			static IntPtr n_PutAll_Ljava_lang_Object_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// DoNotTransfer, because the incoming Java list belongs to the calling Java frame.
				// The wrapper must not release it.
				global::System.Collections.IList? p1 = global::Android.Runtime.JavaList.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer)!;
				// The returned managed IList is converted back into a Java List reference for the
				// caller.
				return global::Android.Runtime.JavaList.ToLocalJniHandle (((global::Org.Ini4j.IMultiMap) __this).PutAll (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_putAll_Ljava_lang_Object_Ljava_util_List_;
			public unsafe global::System.Collections.IList? PutAll (global::Java.Lang.Object? p0, global::System.Collections.IList? p1)
			{
				// Descriptor (Ljava/lang/Object;Ljava/util/List;)Ljava/util/List;: the IMultiMap
				// putAll takes a key and a list and returns a list.
				if (id_putAll_Ljava_lang_Object_Ljava_util_List_ == IntPtr.Zero)
					id_putAll_Ljava_lang_Object_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "putAll", "(Ljava/lang/Object;Ljava/util/List;)Ljava/util/List;");
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
				// The list is converted with JavaList.ToLocalJniHandle, and that reference is
				// deleted after the call. The returned Java list is wrapped as a JavaList, which
				// takes ownership of its local reference.
				IntPtr native_p1 = global::Android.Runtime.JavaList.ToLocalJniHandle (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// The result is wrapped before either temporary is deleted, so both arguments stay
				// live for the whole call.
				var __rm = global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_putAll_Ljava_lang_Object_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef)!;
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				return __rm;
			}

			static Delegate? cb_remove_Ljava_lang_Object_I;
#pragma warning disable 0169
			static Delegate GetRemove_Ljava_lang_Object_IHandler ()
			{
				if (cb_remove_Ljava_lang_Object_I == null)
					cb_remove_Ljava_lang_Object_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Remove_Ljava_lang_Object_I);
				return cb_remove_Ljava_lang_Object_I;
			}

			static IntPtr n_Remove_Ljava_lang_Object_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Org.Ini4j.IRegistry.IKey __this = global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.IKey> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The key is borrowed, and the int arrives by value as p1.
				global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				// The cast selects IMultiMap's Remove(Object, int), which matches the Java
				// remove(Object,I) descriptor.
				return JNIEnv.ToLocalJniHandle (((global::Org.Ini4j.IMultiMap) __this).Remove (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_remove_Ljava_lang_Object_I;
			public unsafe global::Java.Lang.Object? Remove (global::Java.Lang.Object? p0, int p1)
			{
				// Descriptor (Ljava/lang/Object;I)Ljava/lang/Object;. Both arguments are values or
				// existing handles, so nothing is released afterwards.
				if (id_remove_Ljava_lang_Object_I == IntPtr.Zero)
					id_remove_Ljava_lang_Object_I = JNIEnv.GetMethodID (class_ref, "remove", "(Ljava/lang/Object;I)Ljava/lang/Object;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_remove_Ljava_lang_Object_I, __args), JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Type']"
		[global::Android.Runtime.Register ("org/ini4j/Registry$Type", DoNotGenerateAcw=true)]
		public sealed class Type : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Type']/field[@name='REMOVE_CHAR']"
			[Register ("REMOVE_CHAR")]
			public const char RemoveChar = (char) 45;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Type']/field[@name='SEPARATOR_CHAR']"
			[Register ("SEPARATOR_CHAR")]
			public const char SeparatorChar = (char) 58;

			/// <summary>
			/// All static field reads and static method calls for Registry$Type go through this
			/// instance.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("org/ini4j/Registry$Type", typeof (Type));

			/// <summary>
			/// Registry$Type constants are read the same way as Hive's. These properties are
			/// declared nullable, so a null field value is reported as null.
			/// </summary>
			[global::Android.Runtime.Register ("REG_BINARY")]
			public static global::Org.Ini4j.IRegistry.Type? RegBinary {
				get {
					// The Java static field is read on every access, and the local reference from
					// GetObjectValue passes to GetObject.
					const string __id = "REG_BINARY.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("REG_DWORD")]
			public static global::Org.Ini4j.IRegistry.Type? RegDword {
				get {
					// Each __id repeats the Java field name followed by the
					// Lorg/ini4j/Registry$Type; signature.
					const string __id = "REG_DWORD.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Underscores in the Java name mark word breaks in the Pascal-case property name:
			/// REG_DWORD_BIG_ENDIAN becomes RegDwordBigEndian, while __id keeps the Java spelling.
			/// </summary>
			[global::Android.Runtime.Register ("REG_DWORD_BIG_ENDIAN")]
			public static global::Org.Ini4j.IRegistry.Type? RegDwordBigEndian {
				get {
					const string __id = "REG_DWORD_BIG_ENDIAN.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("REG_EXPAND_SZ")]
			public static global::Org.Ini4j.IRegistry.Type? RegExpandSz {
				get {
					const string __id = "REG_EXPAND_SZ.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("REG_FULL_RESOURCE_DESCRIPTOR")]
			public static global::Org.Ini4j.IRegistry.Type? RegFullResourceDescriptor {
				get {
					const string __id = "REG_FULL_RESOURCE_DESCRIPTOR.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("REG_LINK")]
			public static global::Org.Ini4j.IRegistry.Type? RegLink {
				get {
					const string __id = "REG_LINK.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("REG_MULTI_SZ")]
			public static global::Org.Ini4j.IRegistry.Type? RegMultiSz {
				get {
					const string __id = "REG_MULTI_SZ.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("REG_NONE")]
			public static global::Org.Ini4j.IRegistry.Type? RegNone {
				get {
					const string __id = "REG_NONE.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("REG_QWORD")]
			public static global::Org.Ini4j.IRegistry.Type? RegQword {
				get {
					const string __id = "REG_QWORD.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("REG_RESOURCE_LIST")]
			public static global::Org.Ini4j.IRegistry.Type? RegResourceList {
				get {
					const string __id = "REG_RESOURCE_LIST.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("REG_RESOURCE_REQUIREMENTS_LIST")]
			public static global::Org.Ini4j.IRegistry.Type? RegResourceRequirementsList {
				get {
					const string __id = "REG_RESOURCE_REQUIREMENTS_LIST.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The last Type constant bound as a property. Values returns the full list from Java,
			/// including any constant that has no property here.
			/// </summary>
			[global::Android.Runtime.Register ("REG_SZ")]
			public static global::Org.Ini4j.IRegistry.Type? RegSz {
				get {
					const string __id = "REG_SZ.Lorg/ini4j/Registry$Type;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Remove and Separator are String constants of Registry$Type read at run time.
			/// RemoveChar and SeparatorChar, by contrast, are compile-time chars.
			/// </summary>
			[global::Android.Runtime.Register ("REMOVE")]
			public static string? Remove {
				get {
					// GetString copies the Java string into a managed string and frees the local
					// reference.
					const string __id = "REMOVE.Ljava/lang/String;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The same lookup as Remove, differing only in the field name within __id.
			/// </summary>
			[global::Android.Runtime.Register ("SEPARATOR")]
			public static string? Separator {
				get {
					// Read fresh on each access, with the local reference released by GetString
					// after copying.
					const string __id = "SEPARATOR.Ljava/lang/String;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Owned by _members. Never delete it here.
			/// </summary>
			internal static IntPtr class_ref {
				// The same handle that ThresholdClass reports below. Both read it from _members on
				// every access.
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// As in Hive, these three overrides tie every Type wrapper to Registry$Type and to
			/// typeof (Type) through the shared _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so Type wrappers are only built by the runtime from existing handles.
			/// </summary>
			internal Type (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Type']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("fromString", "(Ljava/lang/String;)Lorg/ini4j/Registry$Type;", "")]
			public static unsafe global::Org.Ini4j.IRegistry.Type? FromString (string? str)
			{
				// The Java string is released in finally, so a Java exception from fromString does
				// not leave a local reference behind.
				const string __id = "fromString.(Ljava/lang/String;)Lorg/ini4j/Registry$Type;";
				// NewString runs outside the try, so a failure there leaves nothing to delete. The
				// finally covers the call and the wrapping.
				IntPtr native_str = JNIEnv.NewString (str);
				try {
					// One slot matches the single String parameter of fromString.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_str);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// A zero result becomes null, which the Type? return allows. Otherwise the
					// wrapper owns the returned reference.
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_str);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Type']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/ini4j/Registry$Type;", "")]
			public static unsafe global::Org.Ini4j.IRegistry.Type? ValueOf (string? name)
			{
				// The Java string is released in finally, so an exception from Java enum valueOf
				// for an unknown or null name does not leave a local reference behind.
				const string __id = "valueOf.(Ljava/lang/String;)Lorg/ini4j/Registry$Type;";
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// Java enum valueOf matches the constant name exactly, so the argument must be
					// the upper-case Java name, such as REG_SZ, not the Pascal-case property name
					// RegSz.
					return global::Java.Lang.Object.GetObject<global::Org.Ini4j.IRegistry.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/class[@name='Type']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/ini4j/Registry$Type;", "")]
			public static unsafe global::Org.Ini4j.IRegistry.Type[]? Values ()
			{
				// The return part [Lorg/ini4j/Registry$Type; marks an array of Type constants.
				const string __id = "values.()[Lorg/ini4j/Registry$Type;";
				// values() takes no arguments, but InvokeObjectMethod still expects an argument
				// pointer.
				JniArgumentValue* __args = stackalloc JniArgumentValue [0];
				// This yields one Java array reference, which GetArray turns into a new Type[] on
				// the next line.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetArray returns a new managed Type[] copied from the Java array, whose local
				// reference is freed.
				return (global::Org.Ini4j.IRegistry.Type[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Org.Ini4j.IRegistry.Type));
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']"
		[Register ("org/ini4j/Registry$Key", "", "Org.Ini4j.IRegistry/IKeyInvoker")]
		public interface IKey : global::Org.Ini4j.IProfile.ISection, global::Org.Ini4j.IOptionMap, global::Org.Ini4j.ICommentedMap, global::Java.Util.IMap, IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::Org.Ini4j.IMultiMap
		{
			// Metadata.xml XPath field reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/field[@name='DEFAULT_NAME']"
			[Register ("DEFAULT_NAME")]
			public const string DefaultName = "@";

			/// <summary>
			/// The handler string names GetGetParentHandler on IRegistry/IKeyInvoker, the nested
			/// type path written with a slash. The value may be null.
			/// </summary>
			IKey? Parent {
				// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='getParent' and count(parameter)=0]"
				[Register ("getParent", "()Lorg/ini4j/Registry$Key;", "GetGetParentHandler:Org.Ini4j.IRegistry/IKeyInvoker, J4iniBinding")]
				get;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='addChild' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("addChild", "(Ljava/lang/String;)Lorg/ini4j/Registry$Key;", "GetAddChild_Ljava_lang_String_Handler:Org.Ini4j.IRegistry/IKeyInvoker, J4iniBinding")]
			IKey AddChild (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='getChild' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("getChild", "(Ljava/lang/String;)Lorg/ini4j/Registry$Key;", "GetGetChild_Ljava_lang_String_Handler:Org.Ini4j.IRegistry/IKeyInvoker, J4iniBinding")]
			IKey GetChild (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='getType' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[Register ("getType", "(Ljava/lang/Object;)Lorg/ini4j/Registry$Type;", "GetGetType_Ljava_lang_Object_Handler:Org.Ini4j.IRegistry/IKeyInvoker, J4iniBinding")]
			global::Org.Ini4j.IRegistry.Type GetType (global::Java.Lang.Object? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='getType' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='org.ini4j.Registry.Type']]"
			[Register ("getType", "(Ljava/lang/Object;Lorg/ini4j/Registry$Type;)Lorg/ini4j/Registry$Type;", "GetGetType_Ljava_lang_Object_Lorg_ini4j_Registry_Type_Handler:Org.Ini4j.IRegistry/IKeyInvoker, J4iniBinding")]
			global::Org.Ini4j.IRegistry.Type GetType (global::Java.Lang.Object? p0, global::Org.Ini4j.IRegistry.Type p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='lookup' and count(parameter)=1 and parameter[1][@type='java.lang.String...']]"
			[Register ("lookup", "([Ljava/lang/String;)Lorg/ini4j/Registry$Key;", "GetLookup_arrayLjava_lang_String_Handler:Org.Ini4j.IRegistry/IKeyInvoker, J4iniBinding")]
			IKey Lookup (params string?[]? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='putType' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.ini4j.Registry.Type']]"
			[Register ("putType", "(Ljava/lang/String;Lorg/ini4j/Registry$Type;)Lorg/ini4j/Registry$Type;", "GetPutType_Ljava_lang_String_Lorg_ini4j_Registry_Type_Handler:Org.Ini4j.IRegistry/IKeyInvoker, J4iniBinding")]
			global::Org.Ini4j.IRegistry.Type PutType (string? p0, global::Org.Ini4j.IRegistry.Type p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='org.ini4j']/interface[@name='Registry']/interface[@name='Key']/method[@name='removeType' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[Register ("removeType", "(Ljava/lang/Object;)Lorg/ini4j/Registry$Type;", "GetRemoveType_Ljava_lang_Object_Handler:Org.Ini4j.IRegistry/IKeyInvoker, J4iniBinding")]
			global::Org.Ini4j.IRegistry.Type RemoveType (global::Java.Lang.Object? p0);

		}
	}
}
