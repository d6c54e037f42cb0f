/*
 * Exposes Java enum constants and a Java class of byte-array constants to C# through JNI, so
 * managed code can read them and call their methods. Each wrapper owns one static JniPeerMembers
 * table built from its Java class path. Every field read or method call goes through that table,
 * using a key made of the member name, a dot, and its JNI signature. Properties and methods call
 * into Java on every use, then turn the returned local reference into a managed peer, a managed
 * array or a string. Arguments that must become Java objects are created just before the call and
 * released in finally blocks, so a call that throws still frees them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.EF
{
	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='CardStatus']/field[@name='INSERTED']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/ef/CardStatus", DoNotGenerateAcw=true)]
	public sealed class CardStatus : global::Java.Lang.Enum {


		/// <summary>
		/// Reads the Java static field INSERTED. Its key pairs the field name with its JNI type,
		/// which is the enum class itself. TransferLocalRef hands the returned local reference to
		/// GetObject, which frees it once the wrapper exists, so this getter needs no cleanup of
		/// its own.
		/// </summary>
		[global::Android.Runtime.Register ("INSERTED")]
		public static global::EU.Nets.Cynolia.EF.CardStatus Inserted {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.CardStatus> (_members.StaticFields.GetObjectValue ("INSERTED.Leu/nets/cynolia/ef/CardStatus;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// Reads SWIPED in the same way as Inserted. Each access does a new JNI static-field
		/// lookup, so a caller that reads it many times pays that cost on every read.
		/// </summary>
		[global::Android.Runtime.Register ("SWIPED")]
		public static global::EU.Nets.Cynolia.EF.CardStatus Swiped {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.CardStatus> (_members.StaticFields.GetObjectValue ("SWIPED.Leu/nets/cynolia/ef/CardStatus;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// The property name Withdrawn differs from the Java field WITHDRAWN only in casing. The
		/// Register attribute and the lookup key both keep the Java spelling, so renaming the
		/// property does not change which field is read.
		/// </summary>
		[global::Android.Runtime.Register ("WITHDRAWN")]
		public static global::EU.Nets.Cynolia.EF.CardStatus Withdrawn {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.CardStatus> (_members.StaticFields.GetObjectValue ("WITHDRAWN.Leu/nets/cynolia/ef/CardStatus;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNI class handle for CardStatus, taken from _members. The "new" modifier hides the
		/// class_ref inherited from Java.Lang.Enum, so code in this assembly gets this enum's class
		/// and not the base one. The handle belongs to _members, and callers must not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives base-class code the CardStatus member table, so members invoked through the
		/// inherited Java.Lang.Object machinery are looked up on this Java class and not on
		/// java.lang.Enum.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(CardStatus).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType, below, both come from _members. This keeps the Java
		/// class and the managed type that the base class works with in step with each other.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(CardStatus).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Because CardStatus is sealed, an instance's runtime type always equals the managed type
		/// returned here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(CardStatus).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only the runtime calls this constructor, when it wraps a reference coming back from
		/// Java. There is no public constructor, so managed code gets CardStatus values only from
		/// the static properties, GetMatch, ValueOf or Values.
		/// </summary>
		internal CardStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Set up once, when the type is first used. The class path string must match the Java
		/// class exactly, or lookups made through this table fail on first use.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/ef/CardStatus", typeof (CardStatus));

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='CardStatus']/method[@name='getValue' and count(parameter)=0]"
		public unsafe int Value {
			// "()I" means no parameters and an int result. InvokeAbstractInt32Method dispatches on
			// the Java object itself, so the getValue defined by that constant's Java class is the
			// one that runs.
			[global::Android.Runtime.Register ("getValue", "()I", "")]
			get {
				const string __id = "getValue.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='CardStatus']/method[@name='getMatch' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getMatch", "(I)Leu/nets/cynolia/ef/CardStatus;", "")]
		public static unsafe global::EU.Nets.Cynolia.EF.CardStatus GetMatch (int value)
		{
			// Puts the single int argument into a one-slot stack buffer, which lives only until
			// this method returns, and then calls the static Java getMatch. Java decides which
			// constant, if any, belongs to a given int. A null result from Java comes back here as
			// null.
			const string __id = "getMatch.(I)Leu/nets/cynolia/ef/CardStatus;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.CardStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='CardStatus']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/ef/CardStatus;", "")]
		public static unsafe global::EU.Nets.Cynolia.EF.CardStatus ValueOf (string name)
		{
			// The name becomes a Java string local reference. The finally block deletes it whether
			// the call succeeds or throws. The call itself uses the same one-slot stack buffer as
			// GetMatch.
			const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/ef/CardStatus;";
			var native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// A name that matches no constant makes Java's valueOf throw. That surfaces as an
				// exception from this call, and then the finally still releases the string.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				var __r = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.CardStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				return __r;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='CardStatus']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Leu/nets/cynolia/ef/CardStatus;", "")]
		public static unsafe global::EU.Nets.Cynolia.EF.CardStatus[] Values ()
		{
			// values() returns a new Java array in declaration order. GetArray copies it into a
			// new managed CardStatus[] and releases the local reference, so editing the result
			// changes nothing on the Java side.
			const string __id = "values.()[Leu/nets/cynolia/ef/CardStatus;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (global::EU.Nets.Cynolia.EF.CardStatus[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.EF.CardStatus));
		}

	}
}

namespace EU.Nets.Cynolia.EF
{
	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='EFState']/field[@name='EFDATA']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/ef/EFState", DoNotGenerateAcw=true)]
	public sealed class EFState : global::Java.Lang.Enum {


		/// <summary>
		/// Reads a static field keyed by name and enum type, as CardStatus.Inserted does. EFState
		/// binds no getValue or getMatch, so the only lookups by key are by name, through ValueOf,
		/// or by scanning Values.
		/// </summary>
		[global::Android.Runtime.Register ("EFDATA")]
		public static global::EU.Nets.Cynolia.EF.EFState Efdata {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.EFState> (_members.StaticFields.GetObjectValue ("EFDATA.Leu/nets/cynolia/ef/EFState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("IDLE")]
		public static global::EU.Nets.Cynolia.EF.EFState Idle {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.EFState> (_members.StaticFields.GetObjectValue ("IDLE.Leu/nets/cynolia/ef/EFState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("TRANSACTION")]
		public static global::EU.Nets.Cynolia.EF.EFState Transaction {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.EFState> (_members.StaticFields.GetObjectValue ("TRANSACTION.Leu/nets/cynolia/ef/EFState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the inherited Java.Lang.Enum class_ref with the EFState class handle owned by
		/// _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Supplies EFState's member table to base-class code. ThresholdClass and ThresholdType,
		/// below, read from the same table.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(EFState).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(EFState).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(EFState).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Runtime-only wrapping constructor, as in CardStatus. Managed code gets EFState instances
		/// from the static members.
		/// </summary>
		internal EFState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Keyed to the EFState Java class path, which must match the Java side exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/ef/EFState", typeof (EFState));

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='EFState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/ef/EFState;", "")]
		public static unsafe global::EU.Nets.Cynolia.EF.EFState ValueOf (string name)
		{
			// Same string-argument pattern as CardStatus.ValueOf. A local string reference is
			// created, passed in a one-slot buffer, and deleted in finally, even when an unknown
			// name makes the call throw.
			const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/ef/EFState;";
			var native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				var __r = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.EFState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				return __r;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='EFState']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Leu/nets/cynolia/ef/EFState;", "")]
		public static unsafe global::EU.Nets.Cynolia.EF.EFState[] Values ()
		{
			// Copies the array returned by Java's values() into a new managed EFState[]. No local
			// reference is left open after GetArray.
			const string __id = "values.()[Leu/nets/cynolia/ef/EFState;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (global::EU.Nets.Cynolia.EF.EFState[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.EF.EFState));
		}

	}
}

namespace EU.Nets.Cynolia.EF
{
	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='TLDCommand']/field[@name='CardInfoAllTags']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/ef/TLDCommand", DoNotGenerateAcw=true)]
	public sealed class TLDCommand : global::Java.Lang.Enum {


		/// <summary>
		/// TLDCommand constants are read like those of the other enums. Here the managed property
		/// names match the Java field names exactly, so the Register name, the key and the property
		/// name are the same text.
		/// </summary>
		[global::Android.Runtime.Register ("CardInfoAllTags")]
		public static global::EU.Nets.Cynolia.EF.TLDCommand CardInfoAllTags {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.TLDCommand> (_members.StaticFields.GetObjectValue ("CardInfoAllTags.Leu/nets/cynolia/ef/TLDCommand;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// Shares its name with TLDTag.CardValidation, but this one is an enum constant while that
		/// one is a byte list. They are separate Java fields in separate classes.
		/// </summary>
		[global::Android.Runtime.Register ("CardValidation")]
		public static global::EU.Nets.Cynolia.EF.TLDCommand CardValidation {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.TLDCommand> (_members.StaticFields.GetObjectValue ("CardValidation.Leu/nets/cynolia/ef/TLDCommand;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("CustomerId")]
		public static global::EU.Nets.Cynolia.EF.TLDCommand CustomerId {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.TLDCommand> (_members.StaticFields.GetObjectValue ("CustomerId.Leu/nets/cynolia/ef/TLDCommand;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// InformationField1 and PspCommand, below, also exist in TLDTag as byte lists. Code that
		/// uses both classes must name the class to get the right type.
		/// </summary>
		[global::Android.Runtime.Register ("InformationField1")]
		public static global::EU.Nets.Cynolia.EF.TLDCommand InformationField1 {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.TLDCommand> (_members.StaticFields.GetObjectValue ("InformationField1.Leu/nets/cynolia/ef/TLDCommand;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("PspCommand")]
		public static global::EU.Nets.Cynolia.EF.TLDCommand PspCommand {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.TLDCommand> (_members.StaticFields.GetObjectValue ("PspCommand.Leu/nets/cynolia/ef/TLDCommand;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("PspVasIdCustomerInfo")]
		public static global::EU.Nets.Cynolia.EF.TLDCommand PspVasIdCustomerInfo {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.TLDCommand> (_members.StaticFields.GetObjectValue ("PspVasIdCustomerInfo.Leu/nets/cynolia/ef/TLDCommand;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("VASCustomerInfo")]
		public static global::EU.Nets.Cynolia.EF.TLDCommand VASCustomerInfo {
			get {
				return global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.TLDCommand> (_members.StaticFields.GetObjectValue ("VASCustomerInfo.Leu/nets/cynolia/ef/TLDCommand;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the inherited class_ref with the TLDCommand class handle. The handle is owned by
		/// _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Base-class code resolves members through this TLDCommand table.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(TLDCommand).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(TLDCommand).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(TLDCommand).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Runtime-only wrapping constructor. Instances come from the static properties, ValueOf or
		/// Values.
		/// </summary>
		internal TLDCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Must match the TLDCommand Java class path exactly, or every lookup below fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/ef/TLDCommand", typeof (TLDCommand));

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='TLDCommand']/method[@name='getBytes' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getBytes", "()[B", "")]
		public unsafe byte[] GetBytes ()
		{
			// "()[B" means no parameters and a byte-array result. The call dispatches on this
			// constant's Java object. GetArray copies the returned bytes into a new byte[] and
			// frees the local reference, so each call returns an independent array.
			const string __id = "getBytes.()[B";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='TLDCommand']/method[@name='getCommandListAsBytes' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.ef.TLDCommand[]']]"
		[global::Android.Runtime.Register ("getCommandListAsBytes", "([Leu/nets/cynolia/ef/TLDCommand;)[B", "")]
		public static unsafe byte[] GetCommandListAsBytes (global::EU.Nets.Cynolia.EF.TLDCommand[] commandList)
		{
			const string __id = "getCommandListAsBytes.([Leu/nets/cynolia/ef/TLDCommand;)[B";
			// NewArray builds a Java TLDCommand array from the handles of the managed elements.
			// For example, a managed array holding CardValidation and CustomerId becomes a
			// two-element Java array, passed as the single argument.
			var native_commandList = global::Android.Runtime.JNIEnv.NewArray (commandList);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_commandList);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The byte[] result is copied out here, before the finally runs, so releasing the
				// argument array cannot affect it.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				// When commandList is null, the copy-back and the release are skipped. Otherwise
				// CopyArray writes the Java array's elements back into commandList, so any change
				// the Java method made to the array shows up for the caller. The local reference
				// is deleted after that.
				if (commandList != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_commandList, commandList);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_commandList);
				}
				// Keeps commandList and the wrappers it holds reachable until the Java call and
				// the copy-back have finished, so their Java references stay valid throughout.
				GC.KeepAlive (commandList);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='TLDCommand']/method[@name='getCommandListAsString' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.ef.TLDCommand[]']]"
		[global::Android.Runtime.Register ("getCommandListAsString", "([Leu/nets/cynolia/ef/TLDCommand;)Ljava/lang/String;", "")]
		public static unsafe string? GetCommandListAsString (global::EU.Nets.Cynolia.EF.TLDCommand[] commandList)
		{
			const string __id = "getCommandListAsString.([Leu/nets/cynolia/ef/TLDCommand;)Ljava/lang/String;";
			// Handles the argument the same way as GetCommandListAsBytes. Only the conversion of
			// the result differs.
			var native_commandList = global::Android.Runtime.JNIEnv.NewArray (commandList);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_commandList);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString turns the Java string into a managed string and frees its local
				// reference. A null Java result gives null, which the string? return type allows.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Because this is in finally, the copy-back and the release also run when the Java
				// call throws. The null check matches the one in GetCommandListAsBytes.
				if (commandList != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_commandList, commandList);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_commandList);
				}
				// Must stay after the copy-back, so the elements stay reachable while CopyArray
				// reads their handles.
				GC.KeepAlive (commandList);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='TLDCommand']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Leu/nets/cynolia/ef/TLDCommand;", "")]
		public static unsafe global::EU.Nets.Cynolia.EF.TLDCommand ValueOf (string name)
		{
			// Matches the name exactly against the TLDCommand constant names. For example,
			// "CardValidation" returns that constant, while "cardvalidation" makes Java's valueOf
			// throw. The string reference is still deleted in finally.
			const string __id = "valueOf.(Ljava/lang/String;)Leu/nets/cynolia/ef/TLDCommand;";
			var native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				var __r = global::Java.Lang.Object.GetObject<global::EU.Nets.Cynolia.EF.TLDCommand> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				return __r;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.ef']/enum[@name='TLDCommand']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Leu/nets/cynolia/ef/TLDCommand;", "")]
		public static unsafe global::EU.Nets.Cynolia.EF.TLDCommand[] Values ()
		{
			// Returns a new managed TLDCommand[] copied from Java's values() array. That array
			// lists constants in declaration order, starting with CardInfoAllTags.
			const string __id = "values.()[Leu/nets/cynolia/ef/TLDCommand;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (global::EU.Nets.Cynolia.EF.TLDCommand[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::EU.Nets.Cynolia.EF.TLDCommand));
		}

	}
}

namespace EU.Nets.Cynolia.EF
{
	// Metadata.xml XPath field reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='TLDTag']/field[@name='BankAgent']"
	[global::Android.Runtime.Register ("eu/nets/cynolia/ef/TLDTag", DoNotGenerateAcw=true)]
	public class TLDTag : global::Java.Lang.Object {


		/// <summary>
		/// TLDTag derives from Java.Lang.Object, not Java.Lang.Enum. Each property reads a static
		/// byte-array field, whose JNI type is "[B", and returns it through
		/// JavaArray&lt;byte&gt;.FromJniHandle as an IList&lt;byte&gt;. GetBytes, by contrast,
		/// returns a byte[] produced by GetArray.
		/// </summary>
		[global::Android.Runtime.Register ("BankAgent")]
		public static global::System.Collections.Generic.IList<byte> BankAgent {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("BankAgent.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("CardFee")]
		public static global::System.Collections.Generic.IList<byte> CardFee {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CardFee.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// Every property in this class does a fresh JNI static-field read on each access. A caller
		/// that needs the same tag many times can keep the returned list rather than reading it
		/// again.
		/// </summary>
		[global::Android.Runtime.Register ("CardInsertedStatus")]
		public static global::System.Collections.Generic.IList<byte> CardInsertedStatus {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CardInsertedStatus.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("CardRestrictions")]
		public static global::System.Collections.Generic.IList<byte> CardRestrictions {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CardRestrictions.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("CardValidation")]
		public static global::System.Collections.Generic.IList<byte> CardValidation {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CardValidation.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("CountryCode")]
		public static global::System.Collections.Generic.IList<byte> CountryCode {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CountryCode.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// The Java field here is spelled CustomerID, with a capital D, while the TLDCommand
		/// constant is CustomerId. Each lookup key must keep its own class's exact spelling.
		/// </summary>
		[global::Android.Runtime.Register ("CustomerID")]
		public static global::System.Collections.Generic.IList<byte> CustomerID {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("CustomerID.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// The Java field is ICC and the property is Icc. The Register attribute and the key keep
		/// the Java spelling, so renaming the property leaves the field that is read unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("ICC")]
		public static global::System.Collections.Generic.IList<byte> Icc {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("ICC.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("INFO")]
		public static global::System.Collections.Generic.IList<byte> Info {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("INFO.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("InformationField1")]
		public static global::System.Collections.Generic.IList<byte> InformationField1 {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("InformationField1.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("InformationField2")]
		public static global::System.Collections.Generic.IList<byte> InformationField2 {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("InformationField2.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("IssuerId")]
		public static global::System.Collections.Generic.IList<byte> IssuerId {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("IssuerId.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("ITUStatusInfo")]
		public static global::System.Collections.Generic.IList<byte> ITUStatusInfo {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("ITUStatusInfo.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// Like Icc, the properties Pan, Tcc and Vas map to the upper-case Java fields PAN, TCC and
		/// VAS.
		/// </summary>
		[global::Android.Runtime.Register ("PAN")]
		public static global::System.Collections.Generic.IList<byte> Pan {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("PAN.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("PspCommand")]
		public static global::System.Collections.Generic.IList<byte> PspCommand {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("PspCommand.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("PspVasId")]
		public static global::System.Collections.Generic.IList<byte> PspVasId {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("PspVasId.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("ReconciliationData")]
		public static global::System.Collections.Generic.IList<byte> ReconciliationData {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("ReconciliationData.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("RecurringToken")]
		public static global::System.Collections.Generic.IList<byte> RecurringToken {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("RecurringToken.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("ReportDataHeader")]
		public static global::System.Collections.Generic.IList<byte> ReportDataHeader {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("ReportDataHeader.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("StatusCode")]
		public static global::System.Collections.Generic.IList<byte> StatusCode {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("StatusCode.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("TCC")]
		public static global::System.Collections.Generic.IList<byte> Tcc {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("TCC.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("TerminalSwcVersion")]
		public static global::System.Collections.Generic.IList<byte> TerminalSwcVersion {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("TerminalSwcVersion.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("Track2")]
		public static global::System.Collections.Generic.IList<byte> Track2 {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("Track2.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		[global::Android.Runtime.Register ("VAS")]
		public static global::System.Collections.Generic.IList<byte> Vas {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("VAS.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// The last tag field. Its key follows the same "name.[B" form as all the properties above.
		/// </summary>
		[global::Android.Runtime.Register ("ZReportData")]
		public static global::System.Collections.Generic.IList<byte> ZReportData {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.StaticFields.GetObjectValue ("ZReportData.[B").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides Java.Lang.Object's class_ref with the TLDTag class handle owned by _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Base-class code resolves members through the TLDTag table.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(TLDTag).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Unlike the enums, TLDTag is not sealed. For a managed subclass, the runtime type
		/// therefore differs from the ThresholdType returned below.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(TLDTag).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(TLDTag).")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping an existing Java reference. It is protected so that subclasses can
		/// chain to it.
		/// </summary>
		protected TLDTag (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by the constructor below and by every static property, and keyed to the TLDTag
		/// Java class path.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("eu/nets/cynolia/ef/TLDTag", typeof (TLDTag));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='eu.nets.cynolia.ef']/class[@name='TLDTag']/constructor[@name='TLDTag' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break the application.", Justification = "_members.JniPeerType.GetManagedTypeName() always returns the same value as nameof(TLDTag).")]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TLDTag () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call left the handle at zero. If Handle is already non-zero, another path
			// has already bound a Java object to this wrapper, and returning here avoids creating
			// a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// "()V" selects the no-argument Java constructor. Passing this object's runtime type
			// lets StartCreateInstance create the Java object for a managed subclass's own Java
			// class, not for plain TLDTag.
			var __rm = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// SetHandle takes over the local reference and binds it to this wrapper before
			// FinishCreateInstance runs. That way the link between the peer and the Java object
			// exists while construction completes.
			SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

	}
}
