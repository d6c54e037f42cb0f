/*
 * Binds barcode, printer and connection methods of a Java service class to .NET, for calls in both
 * directions. Each Java method gets a public or protected virtual wrapper that packs its arguments
 * into JNI values and calls the Java method through _members.InstanceMethods. It also gets a
 * static connector that creates and caches a delegate in a cb_ field, and a static n_ callback
 * that Java reaches when a managed subclass overrides the method. Byte arrays behave as in/out
 * buffers both ways. An outgoing call copies the managed array into a new Java array, calls Java,
 * then copies the contents back and frees the local reference. A callback copies the Java array
 * into a managed one, runs the override, then writes the changes back into the Java array.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclservice {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']"
	public partial class PclService : global::Android.App.Service, global::Com.Sybeno.Pclservice.IPclService {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrGetSettingsVersion' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrGetSettingsVersion", "([B)Z", "GetBcrGetSettingsVersion_arrayBHandler")]
		public virtual unsafe bool BcrGetSettingsVersion (byte[] version)
		{
			// Creates a Java byte[] that holds a copy of version's contents and keeps its local
			// reference. Java can only write into this Java array, so anything it returns reaches
			// the caller only through the copy-back in finally. For example, a 4-byte version
			// yields a Java byte[4] with the same bytes, and whatever Java leaves there is copied
			// back into those 4 managed slots.
			global::System.IntPtr native_version = global::Android.Runtime.JNIEnv.NewArray (version);
			try {
				// One JniArgumentValue per parameter of the JNI signature "([B)Z", which means a
				// byte[] argument and a boolean result. It is allocated on the stack so the call
				// needs no heap block. The slots must follow the parameter order of the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_version);
				// The method is found by its "name.signature" key and dispatched on this. The Java
				// boolean is returned unchanged, and the finally block still runs after that value
				// is computed.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrGetSettingsVersion.([B)Z", this, __args);
			} finally {
				// The copy-back must come before DeleteLocalRef, because the handle can no longer
				// be used once it is deleted. When version is null, both steps are skipped.
				if (version != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_version, version);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_version);
				}
				// Keeps the managed array reachable until the Java call and the copy-back have
				// finished.
				global::System.GC.KeepAlive (version);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute. It returns the delegate that the runtime
		/// binds as the native body of bcrGetSettingsVersion for managed overrides. The delegate is
		/// built on the first request and reused afterwards. Holding it in a static field keeps it
		/// from being collected while Java can still call it.
		/// </summary>
		static Delegate GetBcrGetSettingsVersion_arrayBHandler ()
		{
			if (cb_bcrGetSettingsVersion_arrayB == null)
				cb_bcrGetSettingsVersion_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_BcrGetSettingsVersion_arrayB));
			return cb_bcrGetSettingsVersion_arrayB;
		}

		/// <summary>
		/// Entry point that Java calls for an override. Its parameters are raw JNI handles: the
		/// environment, the receiver and the array. This shape, two pointers plus one reference
		/// with a boolean result, matches the _JniMarshal_PPL_Z delegate type.
		/// </summary>
		static bool n_BcrGetSettingsVersion_arrayB (nint jnienv, nint native__this, nint native_version)
		{
			// Maps the Java receiver back to its managed peer. DoNotTransfer is used because the
			// handle stays owned by the Java caller and must not be released here.
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Makes a managed copy of the Java array. The copy is null when Java passed null, so
			// an override must cope with a null array.
			byte[]? version = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_version, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrGetSettingsVersion (version);
			// Writes the override's changes back into the Java array, so the Java caller sees the
			// array as an out parameter.
			if (version != null)
				global::Android.Runtime.JNIEnv.CopyArray (version, native_version);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrSetBeep' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrSetBeep", "(II[B)Z", "GetBcrSetBeep_IIarrayBHandler")]
		public virtual unsafe bool BcrSetBeep (int freq, int length, byte[] result)
		{
			// As in the other array methods, result is an in/out buffer. The Java method gets a
			// fresh Java copy, and its writes appear in result only after the finally block copies
			// them back.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				// Three slots for "(II[B)Z": freq and length go in as plain ints, then the array
				// handle, in that order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (freq);
				__args [1] = new JniArgumentValue (length);
				__args [2] = new JniArgumentValue (native_result);
				// Java's boolean answer is returned directly. The int arguments are passed by
				// value, so only the array can carry data back.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrSetBeep.(II[B)Z", this, __args);
			} finally {
				// Only a non-null result has a Java counterpart to read and release. A null result
				// skips both steps.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				// Keeps result alive across the Java call, so the array is still reachable for the
				// copy-back.
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Uses the same lazy caching pattern as the other connectors. The delegate shape
		/// _JniMarshal_PPIIL_Z matches n_BcrSetBeep_IIarrayB: two pointers, two ints and one
		/// reference, with a boolean result.
		/// </summary>
		static Delegate GetBcrSetBeep_IIarrayBHandler ()
		{
			if (cb_bcrSetBeep_IIarrayB == null)
				cb_bcrSetBeep_IIarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIIL_Z (n_BcrSetBeep_IIarrayB));
			return cb_bcrSetBeep_IIarrayB;
		}

		/// <summary>
		/// freq and length arrive as JNI ints and are passed through unchanged. Only the array
		/// handle needs converting.
		/// </summary>
		static bool n_BcrSetBeep_IIarrayB (nint jnienv, nint native__this, int freq, int length, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java array into a new managed array. The managed override works on this
			// copy, not on the Java array itself.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrSetBeep (freq, length, result);
			// Skipped when Java passed null, since there is then no array to write back into.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrSetGoodScanBeep' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrSetGoodScanBeep", "(I[B)Z", "GetBcrSetGoodScanBeep_IarrayBHandler")]
		public virtual unsafe bool BcrSetGoodScanBeep (int beepMode, byte[] result)
		{
			// Uses the same two-way array handling as BcrSetBeep, with one int placed ahead of the
			// array in signature "(I[B)Z".
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// beepMode fills slot 0 and the array fills slot 1, matching the parameter order
				// of the JNI signature.
				__args [0] = new JniArgumentValue (beepMode);
				__args [1] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrSetGoodScanBeep.(I[B)Z", this, __args);
			} finally {
				// The bytes Java wrote are copied back into result, and then the temporary Java
				// array's local reference is released.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for bcrSetGoodScanBeep. It uses _JniMarshal_PPIL_Z, the shape shared by every
		/// int-plus-array method in this class.
		/// </summary>
		static Delegate GetBcrSetGoodScanBeep_IarrayBHandler ()
		{
			if (cb_bcrSetGoodScanBeep_IarrayB == null)
				cb_bcrSetGoodScanBeep_IarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_BcrSetGoodScanBeep_IarrayB));
			return cb_bcrSetGoodScanBeep_IarrayB;
		}

		static bool n_BcrSetGoodScanBeep_IarrayB (nint jnienv, nint native__this, int beepMode, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java array becomes a null managed array, which is passed to the override as
			// is.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrSetGoodScanBeep (beepMode, result);
			// Pushes the override's edits back into the caller's Java array. A null array leaves
			// nothing to update.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrSetImagerMode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrSetImagerMode", "(I[B)Z", "GetBcrSetImagerMode_IarrayBHandler")]
		public virtual unsafe bool BcrSetImagerMode (int imagerMode, byte[] result)
		{
			// imagerMode goes to Java by value, while result is copied out to Java and back again.
			// The return value is Java's boolean.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (imagerMode);
				__args [1] = new JniArgumentValue (native_result);
				// Java fills the temporary Java array while this call runs. Those bytes reach
				// result only in the finally block.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrSetImagerMode.(I[B)Z", this, __args);
			} finally {
				// Copy-back first, then release. Reversing these two calls would read through a
				// handle that is already deleted.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetBcrSetImagerMode_IarrayBHandler ()
		{
			// Caches the delegate for bcrSetImagerMode on the first request, so every later
			// registration gets the same instance.
			if (cb_bcrSetImagerMode_IarrayB == null)
				cb_bcrSetImagerMode_IarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_BcrSetImagerMode_IarrayB));
			return cb_bcrSetImagerMode_IarrayB;
		}

		static bool n_BcrSetImagerMode_IarrayB (nint jnienv, nint native__this, int imagerMode, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Gives the override a managed view of Java's array. Changes to it are lost unless
			// they are copied back.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrSetImagerMode (imagerMode, result);
			// Copies the managed edits back into the Java array passed by the caller.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrSetLightingMode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrSetLightingMode", "(I[B)Z", "GetBcrSetLightingMode_IarrayBHandler")]
		public virtual unsafe bool BcrSetLightingMode (int mode, byte[] result)
		{
			// mode is sent as a plain int. result is duplicated into a Java array, which is the
			// only way data can come back from Java.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (mode);
				__args [1] = new JniArgumentValue (native_result);
				// Key "bcrSetLightingMode.(I[B)Z" must match the Java method name and signature,
				// or the lookup fails.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrSetLightingMode.(I[B)Z", this, __args);
			} finally {
				// No work is needed for a null result, because no Java array stands behind it.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetBcrSetLightingMode_IarrayBHandler ()
		{
			// Connector for bcrSetLightingMode. It builds its delegate once and returns the cached
			// instance on later calls.
			if (cb_bcrSetLightingMode_IarrayB == null)
				cb_bcrSetLightingMode_IarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_BcrSetLightingMode_IarrayB));
			return cb_bcrSetLightingMode_IarrayB;
		}

		static bool n_BcrSetLightingMode_IarrayB (nint jnienv, nint native__this, int mode, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the incoming Java array handle into a managed byte array. The handle itself
			// is not released here.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrSetLightingMode (mode, result);
			// Mirrors the managed array's contents back to Java after the override returns.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrSetNonVolatileMode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrSetNonVolatileMode", "(I[B)Z", "GetBcrSetNonVolatileMode_IarrayBHandler")]
		public virtual unsafe bool BcrSetNonVolatileMode (int @set, byte[] result)
		{
			// @set is the C# way of writing a parameter named set. Its int value is passed to Java
			// without change.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The int goes first and the array handle second, matching "(I[B)Z".
				__args [0] = new JniArgumentValue (@set);
				__args [1] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrSetNonVolatileMode.(I[B)Z", this, __args);
			} finally {
				// Copies Java's writes into result and then releases the temporary Java array.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetBcrSetNonVolatileMode_IarrayBHandler ()
		{
			// Connector for bcrSetNonVolatileMode, using the int-plus-array delegate shape
			// _JniMarshal_PPIL_Z.
			if (cb_bcrSetNonVolatileMode_IarrayB == null)
				cb_bcrSetNonVolatileMode_IarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_BcrSetNonVolatileMode_IarrayB));
			return cb_bcrSetNonVolatileMode_IarrayB;
		}

		static bool n_BcrSetNonVolatileMode_IarrayB (nint jnienv, nint native__this, int @set, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java array is turned into a managed copy before the override runs.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrSetNonVolatileMode (@set, result);
			// Java sees the override's array writes only because of this copy.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrSetReaderMode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrSetReaderMode", "(I[B)Z", "GetBcrSetReaderMode_IarrayBHandler")]
		public virtual unsafe bool BcrSetReaderMode (int mode, byte[] result)
		{
			// mode is passed by value and result is copied both ways around the call, as in the
			// other setters.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (mode);
				__args [1] = new JniArgumentValue (native_result);
				// Returns Java's boolean unchanged once the call has finished.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrSetReaderMode.(I[B)Z", this, __args);
			} finally {
				// A null result skips both the copy-back and the release.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetBcrSetReaderMode_IarrayBHandler ()
		{
			// Connector for bcrSetReaderMode. It creates the delegate on first use and keeps it
			// cached in its static field.
			if (cb_bcrSetReaderMode_IarrayB == null)
				cb_bcrSetReaderMode_IarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_BcrSetReaderMode_IarrayB));
			return cb_bcrSetReaderMode_IarrayB;
		}

		static bool n_BcrSetReaderMode_IarrayB (nint jnienv, nint native__this, int mode, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Builds the managed array that the override receives. It is null when Java passed
			// null.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrSetReaderMode (mode, result);
			// Returns the override's array changes to the Java caller.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrSetSettingsVersion' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrSetSettingsVersion", "([B[B)Z", "GetBcrSetSettingsVersion_arrayBarrayBHandler")]
		public virtual unsafe bool BcrSetSettingsVersion (byte[] version, byte[] result)
		{
			// Both arrays become Java arrays before the call, so Java may read or write either
			// one. A 2-byte version and an 8-byte result become a Java byte[2] and a Java byte[8].
			global::System.IntPtr native_version = global::Android.Runtime.JNIEnv.NewArray (version);
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				// Two slots, both array handles, in the order of "([B[B)Z": version first, then
				// result.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_version);
				__args [1] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrSetSettingsVersion.([B[B)Z", this, __args);
			} finally {
				// Each array is copied back and released on its own. A null version does not stop
				// result from being handled, and the reverse holds too.
				if (version != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_version, version);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_version);
				}
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				// Both managed arrays are kept alive until the Java call and both copy-backs have
				// finished.
				global::System.GC.KeepAlive (version);
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The _JniMarshal_PPLL_Z shape carries two reference parameters after the environment and
		/// receiver pointers, with a boolean result.
		/// </summary>
		static Delegate GetBcrSetSettingsVersion_arrayBarrayBHandler ()
		{
			if (cb_bcrSetSettingsVersion_arrayBarrayB == null)
				cb_bcrSetSettingsVersion_arrayBarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_Z (n_BcrSetSettingsVersion_arrayBarrayB));
			return cb_bcrSetSettingsVersion_arrayBarrayB;
		}

		static bool n_BcrSetSettingsVersion_arrayBarrayB (nint jnienv, nint native__this, nint native_version, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Each Java array gets its own managed copy. Either copy may be null on its own.
			byte[]? version = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_version, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrSetSettingsVersion (version, result);
			// Both arrays are written back after the override, so Java sees changes to either one.
			if (version != null)
				global::Android.Runtime.JNIEnv.CopyArray (version, native_version);
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrSoftReset' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrSoftReset", "([B)Z", "GetBcrSoftReset_arrayBHandler")]
		public virtual unsafe bool BcrSoftReset (byte[] result)
		{
			// The only parameter is the result array, copied out to Java and back again after the
			// call.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// Calls bcrSoftReset on the Java object and returns its boolean.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrSoftReset.([B)Z", this, __args);
			} finally {
				// The copy-back fills result with whatever Java wrote before the temporary
				// reference is freed.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetBcrSoftReset_arrayBHandler ()
		{
			// Connector for bcrSoftReset. It reuses the single-array delegate shape
			// _JniMarshal_PPL_Z.
			if (cb_bcrSoftReset_arrayB == null)
				cb_bcrSoftReset_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_BcrSoftReset_arrayB));
			return cb_bcrSoftReset_arrayB;
		}

		static bool n_BcrSoftReset_arrayB (nint jnienv, nint native__this, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the Java array to managed form for the override.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrSoftReset (result);
			// Copies the override's output back so the Java caller can read it.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrStartScan' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrStartScan", "([B)Z", "GetBcrStartScan_arrayBHandler")]
		public virtual unsafe bool BcrStartScan (byte[] result)
		{
			// Sends a Java copy of result to bcrStartScan, and on the way out copies Java's writes
			// back into result.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// Java's boolean is returned. The finally block still runs afterwards to sync the
				// array.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrStartScan.([B)Z", this, __args);
			} finally {
				// When result is null, no Java array exists to copy from or delete.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetBcrStartScan_arrayBHandler ()
		{
			// Connector for bcrStartScan. It builds the delegate once and caches it.
			if (cb_bcrStartScan_arrayB == null)
				cb_bcrStartScan_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_BcrStartScan_arrayB));
			return cb_bcrStartScan_arrayB;
		}

		static bool n_BcrStartScan_arrayB (nint jnienv, nint native__this, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override receives a managed copy of Java's array, or null.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrStartScan (result);
			// Writes the managed array's contents back into the caller's Java array.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrStopScan' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("bcrStopScan", "([B)Z", "GetBcrStopScan_arrayBHandler")]
		public virtual unsafe bool BcrStopScan (byte[] result)
		{
			// Passes result to bcrStopScan as a temporary Java array, then copies its contents
			// back into result.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("bcrStopScan.([B)Z", this, __args);
			} finally {
				// Copy-back and release happen together and only for a non-null result.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetBcrStopScan_arrayBHandler ()
		{
			// Connector for bcrStopScan, using the same caching and delegate shape as the other
			// single-array methods.
			if (cb_bcrStopScan_arrayB == null)
				cb_bcrStopScan_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_BcrStopScan_arrayB));
			return cb_bcrStopScan_arrayB;
		}

		static bool n_BcrStopScan_arrayB (nint jnienv, nint native__this, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the Java array handle into the managed array given to the override.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.BcrStopScan (result);
			// Makes the override's changes to the array visible on the Java side.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='bcrSymbologyToText' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("bcrSymbologyToText", "(I)Ljava/lang/String;", "GetBcrSymbologyToText_IHandler")]
		public virtual unsafe string BcrSymbologyToText (int symbology)
		{
			// No array is involved, since only an int goes out. That is why this wrapper has no
			// try/finally and no copy-back.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (symbology);
			// Returns a reference to the Java string that the Java method produced.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("bcrSymbologyToText.(I)Ljava/lang/String;", this, __args);
			// GetString converts that reference to a .NET string, and TransferLocalRef releases
			// the local reference after reading it. The trailing ! only silences the nullable
			// warning; it performs no check.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

#pragma warning disable 0169
		static Delegate GetBcrSymbologyToText_IHandler ()
		{
			// Connector for bcrSymbologyToText. Its delegate shape _JniMarshal_PPI_L takes an int
			// and returns a reference.
			if (cb_bcrSymbologyToText_I == null)
				cb_bcrSymbologyToText_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_BcrSymbologyToText_I));
			return cb_bcrSymbologyToText_I;
		}

		/// <summary>
		/// The return type is IntPtr because Java expects a string handle, not a .NET string.
		/// </summary>
		static IntPtr n_BcrSymbologyToText_I (nint jnienv, nint native__this, int symbology)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string __ret = __this.BcrSymbologyToText (symbology);
			// Wraps the override's .NET string in a new Java string and returns that handle to the
			// Java caller.
			return global::Android.Runtime.JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='checkSignatureTimeout' and count(parameter)=0]"
		[global::Android.Runtime.Register ("checkSignatureTimeout", "()V", "GetCheckSignatureTimeoutHandler")]
		protected unsafe virtual void CheckSignatureTimeout ()
		{
			// Key for the no-argument void method. A null argument pointer is passed because "()V"
			// takes no parameters.
			const string __id = "checkSignatureTimeout.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetCheckSignatureTimeoutHandler ()
		{
			// Connector for checkSignatureTimeout. Because it is a void method, it uses the
			// _JniMarshal_PP_V delegate shape.
			if (cb_checkSignatureTimeout == null)
				cb_checkSignatureTimeout = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_CheckSignatureTimeout));
			return cb_checkSignatureTimeout;
		}

		static void n_CheckSignatureTimeout (nint jnienv, nint native__this)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the managed override. A void result with no arguments leaves nothing to marshal
			// back.
			__this.CheckSignatureTimeout ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='closeBarcode' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("closeBarcode", "([B)Z", "GetCloseBarcode_arrayBHandler")]
		public virtual unsafe bool CloseBarcode (byte[] result)
		{
			// Same in/out array handling as the other single-array methods, applied to
			// closeBarcode.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// Returns Java's boolean. Any bytes Java wrote into its array are copied back in
				// finally.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("closeBarcode.([B)Z", this, __args);
			} finally {
				// Skipped when result is null, since no Java array was filled.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetCloseBarcode_arrayBHandler ()
		{
			// Connector for closeBarcode. It creates the cached delegate on first request.
			if (cb_closeBarcode_arrayB == null)
				cb_closeBarcode_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_CloseBarcode_arrayB));
			return cb_closeBarcode_arrayB;
		}

		static bool n_CloseBarcode_arrayB (nint jnienv, nint native__this, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Gives the override a managed copy of Java's array.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.CloseBarcode (result);
			// Copies the override's writes back into the Java array.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='closePrinter' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("closePrinter", "([B)Z", "GetClosePrinter_arrayBHandler")]
		public virtual unsafe bool ClosePrinter (byte[] result)
		{
			// Same array handling, applied to closePrinter: a Java copy goes out and the contents
			// come back in finally.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("closePrinter.([B)Z", this, __args);
			} finally {
				// Copy-back comes before deletion of the temporary Java array's local reference.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetClosePrinter_arrayBHandler ()
		{
			// Connector for closePrinter. The delegate is cached after the first call.
			if (cb_closePrinter_arrayB == null)
				cb_closePrinter_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_ClosePrinter_arrayB));
			return cb_closePrinter_arrayB;
		}

		static bool n_ClosePrinter_arrayB (nint jnienv, nint native__this, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the incoming Java array for the managed override.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.ClosePrinter (result);
			// Keeps the Java caller's array in step with the override's changes.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='connectPcl' and count(parameter)=0]"
		[global::Android.Runtime.Register ("connectPcl", "()Z", "GetConnectPclHandler")]
		public virtual unsafe bool ConnectPcl ()
		{
			// Takes no parameters and returns a boolean. It passes a null argument pointer and
			// needs no array handling.
			const string __id = "connectPcl.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetConnectPclHandler ()
		{
			// Connector for connectPcl. It uses _JniMarshal_PP_Z, a shape with only the
			// environment and receiver pointers and a boolean result.
			if (cb_connectPcl == null)
				cb_connectPcl = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_ConnectPcl));
			return cb_connectPcl;
		}

		static bool n_ConnectPcl (nint jnienv, nint native__this)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the override's boolean straight to Java. There is nothing to convert.
			return __this.ConnectPcl ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='disconnectPcl' and count(parameter)=0]"
		[global::Android.Runtime.Register ("disconnectPcl", "()Z", "GetDisconnectPclHandler")]
		public virtual unsafe bool DisconnectPcl ()
		{
			// Like ConnectPcl, it has no parameters and returns Java's boolean directly.
			const string __id = "disconnectPcl.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

#pragma warning disable 0169
		static Delegate GetDisconnectPclHandler ()
		{
			// Connector for disconnectPcl. It builds the delegate once and reuses it.
			if (cb_disconnectPcl == null)
				cb_disconnectPcl = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_DisconnectPcl));
			return cb_disconnectPcl;
		}

		static bool n_DisconnectPcl (nint jnienv, nint native__this)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed override's result directly to the Java caller.
			return __this.DisconnectPcl ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='doTmsCancel' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("doTmsCancel", "([B)Z", "GetDoTmsCancel_arrayBHandler")]
		public virtual unsafe bool DoTmsCancel (byte[] result)
		{
			// Passes a Java copy of result to doTmsCancel and copies Java's writes back into
			// result afterwards.
			global::System.IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("doTmsCancel.([B)Z", this, __args);
			} finally {
				// Only a non-null result is synced and released.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetDoTmsCancel_arrayBHandler ()
		{
			// Connector for doTmsCancel, using the single-array delegate shape and caching the
			// delegate.
			if (cb_doTmsCancel_arrayB == null)
				cb_doTmsCancel_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_DoTmsCancel_arrayB));
			return cb_doTmsCancel_arrayB;
		}

		static bool n_DoTmsCancel_arrayB (nint jnienv, nint native__this, nint native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override works on this managed copy of Java's array.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.DoTmsCancel (result);
			// Copies the override's array edits back for the Java caller before the boolean is
			// returned.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169
	}
}
