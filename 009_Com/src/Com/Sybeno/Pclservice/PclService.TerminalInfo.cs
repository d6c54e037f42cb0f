/*
 * Makes a group of Java instance methods of an Android service callable from .NET, and lets Java
 * reach .NET overrides of those same methods. Each Java method is bridged in two directions. The
 * public virtual method packs its arguments into JNI argument values and invokes the Java method
 * through the _members instance-method table, using a name-plus-signature id. The static n_ method
 * is the entry Java calls: it turns JNI handles back into .NET objects and calls the virtual
 * method, so a .NET override runs. Each Get…Handler builds that entry's delegate on first use and
 * caches it in a static cb_ field. Byte-array parameters act as in/out buffers whose contents are
 * copied across in both directions.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclservice {
	/// <java-name>
	/// com/sybeno/pclservice/PclService
	/// </java-name>
	public partial class PclService : global::Android.App.Service, global::Com.Sybeno.Pclservice.IPclService {
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate named in the Register attribute of GetPrinterStatus, which the
		/// runtime binds to the Java method so Java calls land in n_GetPrinterStatus_arrayB.
		/// </summary>
		static Delegate GetGetPrinterStatus_arrayBHandler ()
		{
			// Only the first call creates the wrapped delegate; later calls return the cached
			// field. The delegate shape PPL_Z matches two pointers for env and this, one object
			// handle, and a boolean return.
			if (cb_getPrinterStatus_arrayB == null)
				cb_getPrinterStatus_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_GetPrinterStatus_arrayB));
			return cb_getPrinterStatus_arrayB;
		}

		/// <summary>
		/// Java enters .NET here with its environment, the Java object handle, and the byte[]
		/// handle. The result is whatever the .NET GetPrinterStatus returns, and any bytes that
		/// method wrote are pushed back into the Java array.
		/// </summary>
		static bool n_GetPrinterStatus_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			// DoNotTransfer leaves ownership of the incoming handle with the Java caller, so the
			// wrapper does not release it. The object found is the .NET peer of the Java service.
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray produces a managed copy of the Java bytes. A null Java array gives null
			// here, and then the copy-back below is skipped.
			byte[]? result = (byte[]?) JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The call goes through the virtual method, so a .NET subclass's override runs.
			var __ret = __this.GetPrinterStatus (result);
			// Java owns the original array and only sees the managed copy. Without this copy-back,
			// writes made by the override would be lost to the Java caller.
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getPrinterStatus' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getPrinterStatus", "([B)Z", "GetGetPrinterStatus_arrayBHandler")]
		public virtual unsafe bool GetPrinterStatus (byte[] result)
		{
			// The id pairs the Java method name with its JNI descriptor: ([B)Z means one byte[]
			// argument and a boolean return. The id must match the Java declaration exactly or the
			// lookup fails.
			const string __id = "getPrinterStatus.([B)Z";
			// Makes a Java array holding a copy of the managed bytes; this local reference is what
			// Java reads and writes.
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				// A one-slot argument buffer on the stack, filled in Java parameter order and
				// valid only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// Dispatched virtually, so a Java subclass's override of getPrinterStatus runs.
				// The boolean comes straight back as the result.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// This runs in finally, so the caller's array gets Java's writes even if the
				// invoke throws. The local reference is released only when a managed array was
				// passed in. For example, a 4-byte buffer passed in comes back still 4 bytes long,
				// holding whatever Java stored in it.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}

				// Keeps the managed array reachable until the native call and copy-back are done.
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback delegate through which Java reaches the .NET GetSPMCIVersion.
		/// </summary>
		static Delegate GetGetSPMCIVersion_arrayBHandler ()
		{
			if (cb_getSPMCIVersion_arrayB == null)
				cb_getSPMCIVersion_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_GetSPMCIVersion_arrayB));
			return cb_getSPMCIVersion_arrayB;
		}

		/// <summary>
		/// Same in/out pattern as the printer-status callback. The Java byte[] is copied in, the
		/// virtual method fills the copy, and the copy is written back before the boolean is
		/// returned.
		/// </summary>
		static bool n_GetSPMCIVersion_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_version)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Null when Java passes a null array; the virtual method then receives null.
			byte[]? version = (byte[]?) JNIEnv.GetArray (native_version, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.GetSPMCIVersion (version);
			// The write-back keeps the Java caller's buffer in step with what the .NET override
			// stored.
			if (version != null)
				JNIEnv.CopyArray (version, native_version);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getSPMCIVersion' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getSPMCIVersion", "([B)Z", "GetGetSPMCIVersion_arrayBHandler")]
		public virtual unsafe bool GetSPMCIVersion (byte[] version)
		{
			// Descriptor ([B)Z: one byte[] argument, boolean result.
			const string __id = "getSPMCIVersion.([B)Z";
			// The Java-side buffer is sized from the managed array, so Java sees the same length
			// the caller allocated.
			IntPtr native_version = JNIEnv.NewArray (version);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_version);
				// The Java method reports success as the boolean. Its output arrives through the
				// array, not the return value.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copying Java's bytes back before deleting the reference is the required order;
				// once the local reference is deleted the Java array can no longer be read through
				// it.
				if (version != null) {
					JNIEnv.CopyArray (native_version, version);
					JNIEnv.DeleteLocalRef (native_version);
				}

				// Prevents the managed buffer from being collected while Java still works on its
				// copy.
				global::System.GC.KeepAlive (version);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the five-int callback. Its shape PPIIIII_I is env, this, five
		/// ints, and an int return.
		/// </summary>
		static Delegate GetGetSignatureCapture_IIIIIHandler ()
		{
			if (cb_getSignatureCapture_IIIII == null)
				cb_getSignatureCapture_IIIII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIIIII_I (n_GetSignatureCapture_IIIII));
			return cb_getSignatureCapture_IIIII;
		}

		/// <summary>
		/// Primitive ints cross JNI by value, so there is no array copying and nothing to copy
		/// back. The .NET method's int result goes straight to Java.
		/// </summary>
		static int n_GetSignatureCapture_IIIII (IntPtr jnienv, IntPtr native__this, int pos_x, int pos_y, int width, int height, int timeout)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Argument order is kept exactly as Java passed it: pos_x, pos_y, width, height,
			// timeout.
			return __this.GetSignatureCapture (pos_x, pos_y, width, height, timeout);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getSignatureCapture' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("getSignatureCapture", "(IIIII)I", "GetGetSignatureCapture_IIIIIHandler")]
		public virtual unsafe int GetSignatureCapture (int pos_x, int pos_y, int width, int height, int timeout)
		{
			// Descriptor (IIIII)I: five int arguments and an int result.
			const string __id = "getSignatureCapture.(IIIII)I";
			// Five slots, one per int, filled in the same order as the Java signature. Swapping
			// two lines here would swap those values on the Java side.
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (pos_x);
			__args [1] = new JniArgumentValue (pos_y);
			__args [2] = new JniArgumentValue (width);
			__args [3] = new JniArgumentValue (height);
			__args [4] = new JniArgumentValue (timeout);
			// No JNI references are created, so this method needs no try/finally cleanup.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the no-argument callback returning a byte[]. PP_L means env,
		/// this, and an object-handle return.
		/// </summary>
		static Delegate GetGetSignatureCaptureBitmapHandler ()
		{
			if (cb_getSignatureCaptureBitmap == null)
				cb_getSignatureCaptureBitmap = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetSignatureCaptureBitmap));
			return cb_getSignatureCaptureBitmap;
		}

		/// <summary>
		/// Java expects a handle to a byte array, so the managed result has to be converted before
		/// returning.
		/// </summary>
		static IntPtr n_GetSignatureCaptureBitmap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewArray copies the managed bytes into a new Java array. The local reference
			// returned becomes the Java return value.
			return JNIEnv.NewArray (__this.GetSignatureCaptureBitmap ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getSignatureCaptureBitmap' and count(parameter)=0]"
		[Register ("getSignatureCaptureBitmap", "()[B", "GetGetSignatureCaptureBitmapHandler")]
		public virtual unsafe byte[] GetSignatureCaptureBitmap ()
		{
			// Descriptor ()[B: no arguments, returns byte[].
			const string __id = "getSignatureCaptureBitmap.()[B";

			// Null arguments, because the Java method takes no parameters.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef makes the wrapper take over the returned reference and release it
			// after copying the bytes out. The caller gets a fresh managed array, and changes to
			// it do not reach Java.
			return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the no-argument int callback; PP_I means env, this, and an int
		/// return.
		/// </summary>
		static Delegate GetGetSignatureCaptureResultHandler ()
		{
			if (cb_getSignatureCaptureResult == null)
				cb_getSignatureCaptureResult = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetSignatureCaptureResult));
			return cb_getSignatureCaptureResult;
		}

		/// <summary>
		/// The int from the .NET method goes to Java unchanged.
		/// </summary>
		static int n_GetSignatureCaptureResult (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetSignatureCaptureResult ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getSignatureCaptureResult' and count(parameter)=0]"
		[Register ("getSignatureCaptureResult", "()I", "GetGetSignatureCaptureResultHandler")]
		public virtual unsafe int GetSignatureCaptureResult ()
		{
			// Descriptor ()I: no arguments, int result.
			const string __id = "getSignatureCaptureResult.()I";

			// Null argument pointer, since the Java method has no parameters; the int is returned
			// as Java produced it.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate through which Java reaches the .NET GetSimCardNumber.
		/// </summary>
		static Delegate GetGetSimCardNumberHandler ()
		{
			if (cb_getSimCardNumber == null)
				cb_getSimCardNumber = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetSimCardNumber));
			return cb_getSimCardNumber;
		}

		/// <summary>
		/// Mirrors the signature-bitmap callback. The managed byte[] result is turned into a new
		/// Java array for the Java caller.
		/// </summary>
		static IntPtr n_GetSimCardNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The new Java array's local reference is handed back as the return value.
			return JNIEnv.NewArray (__this.GetSimCardNumber ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getSimCardNumber' and count(parameter)=0]"
		[Register ("getSimCardNumber", "()[B", "GetGetSimCardNumberHandler")]
		public virtual unsafe byte[] GetSimCardNumber ()
		{
			// Descriptor ()[B: no arguments, byte[] result.
			const string __id = "getSimCardNumber.()[B";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Takes ownership of the returned local reference and yields a managed copy. A null
			// Java result comes back as null.
			return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the callback taking one Java String and returning a boolean.
		/// </summary>
		static Delegate GetGetTerminalComponents_Ljava_lang_String_Handler ()
		{
			if (cb_getTerminalComponents_Ljava_lang_String_ == null)
				cb_getTerminalComponents_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_GetTerminalComponents_Ljava_lang_String_));
			return cb_getTerminalComponents_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java string is converted to a .NET string before the virtual method is called.
		/// Strings are immutable, so nothing is copied back.
		/// </summary>
		static bool n_GetTerminalComponents_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_strFileName)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java string handle gives a null .NET string here.
			string? strFileName = JNIEnv.GetString (native_strFileName, JniHandleOwnership.DoNotTransfer);
			return __this.GetTerminalComponents (strFileName);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getTerminalComponents' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getTerminalComponents", "(Ljava/lang/String;)Z", "GetGetTerminalComponents_Ljava_lang_String_Handler")]
		public virtual unsafe bool GetTerminalComponents (string strFileName)
		{
			const string __id = "getTerminalComponents.(Ljava/lang/String;)Z";
			// NewString creates a Java string holding the managed text, as a local reference.
			IntPtr native_strFileName = JNIEnv.NewString (strFileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_strFileName);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Released unconditionally in finally. The string is never read back, so there is
				// no copy step before the delete.
				JNIEnv.DeleteLocalRef (native_strFileName);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the two-array callback; PPLL_Z is env, this, two object handles,
		/// and a boolean return.
		/// </summary>
		static Delegate GetGetTerminalInfo_arrayBarrayBHandler ()
		{
			if (cb_getTerminalInfo_arrayBarrayB == null)
				cb_getTerminalInfo_arrayBarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_Z (n_GetTerminalInfo_arrayBarrayB));
			return cb_getTerminalInfo_arrayBarrayB;
		}

		/// <summary>
		/// Both byte[] handles are unpacked, passed to the virtual method, and written back
		/// afterwards. Each array is handled on its own.
		/// </summary>
		static bool n_GetTerminalInfo_arrayBarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_serialNumber, IntPtr native_productNumber)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The two managed copies are independent. Either can be null when Java passes null.
			byte[]? serialNumber = (byte[]?) JNIEnv.GetArray (native_serialNumber, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[]? productNumber = (byte[]?) JNIEnv.GetArray (native_productNumber, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.GetTerminalInfo (serialNumber, productNumber);
			// Each array is copied back only if it exists, so one null array does not stop the
			// other's bytes from returning to Java.
			if (serialNumber != null)
				JNIEnv.CopyArray (serialNumber, native_serialNumber);
			if (productNumber != null)
				JNIEnv.CopyArray (productNumber, native_productNumber);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getTerminalInfo' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[Register ("getTerminalInfo", "([B[B)Z", "GetGetTerminalInfo_arrayBarrayBHandler")]
		public virtual unsafe bool GetTerminalInfo (byte[] serialNumber, byte[] productNumber)
		{
			// Descriptor ([B[B)Z: two byte[] arguments, in this order, and a boolean result.
			const string __id = "getTerminalInfo.([B[B)Z";
			// Each managed buffer gets its own Java array. Both local references must be released
			// in finally.
			IntPtr native_serialNumber = JNIEnv.NewArray (serialNumber);
			IntPtr native_productNumber = JNIEnv.NewArray (productNumber);
			try {
				// Two slots, matching the Java parameter order of serialNumber then productNumber.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_serialNumber);
				__args [1] = new JniArgumentValue (native_productNumber);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Each buffer gets its own copy-back and release. Java's writes reach both managed
				// arrays even if the invoke throws.
				if (serialNumber != null) {
					JNIEnv.CopyArray (native_serialNumber, serialNumber);
					JNIEnv.DeleteLocalRef (native_serialNumber);
				}

				if (productNumber != null) {
					JNIEnv.CopyArray (native_productNumber, productNumber);
					JNIEnv.DeleteLocalRef (native_productNumber);
				}

				// Both managed arrays stay reachable until the native call and both copy-backs are
				// finished.
				global::System.GC.KeepAlive (serialNumber);
				global::System.GC.KeepAlive (productNumber);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate through which Java reaches the .NET GetTerminalTime.
		/// </summary>
		static Delegate GetGetTerminalTime_arrayBHandler ()
		{
			if (cb_getTerminalTime_arrayB == null)
				cb_getTerminalTime_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_GetTerminalTime_arrayB));
			return cb_getTerminalTime_arrayB;
		}

		/// <summary>
		/// Same single-buffer in/out path as the other ([B)Z callbacks: copy in, call the virtual
		/// method, copy back.
		/// </summary>
		static bool n_GetTerminalTime_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_time)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A managed copy of the Java buffer, or null if Java passed null.
			byte[]? time = (byte[]?) JNIEnv.GetArray (native_time, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.GetTerminalTime (time);
			// Without this step, whatever the override wrote into the copy would never reach the
			// Java array.
			if (time != null)
				JNIEnv.CopyArray (time, native_time);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getTerminalTime' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getTerminalTime", "([B)Z", "GetGetTerminalTime_arrayBHandler")]
		public virtual unsafe bool GetTerminalTime (byte[] time)
		{
			// Descriptor ([B)Z: one byte[] argument, boolean result.
			const string __id = "getTerminalTime.([B)Z";
			// The Java array takes its length from the managed buffer. If a caller passes a 7-byte
			// array and Java writes all 7 bytes, those bytes appear in the same managed array
			// after return.
			IntPtr native_time = JNIEnv.NewArray (time);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_time);
				// The boolean is Java's result. The buffer contents are only copied back in the
				// finally block that follows.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The copy-back comes before the delete, because the data can only be read through
				// the live reference.
				if (time != null) {
					JNIEnv.CopyArray (native_time, time);
					JNIEnv.DeleteLocalRef (native_time);
				}

				// Keeps the buffer reachable until the JNI work on it ends.
				global::System.GC.KeepAlive (time);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate through which Java reaches the .NET GetTerminalTimeZone.
		/// </summary>
		static Delegate GetGetTerminalTimeZone_arrayBHandler ()
		{
			if (cb_getTerminalTimeZone_arrayB == null)
				cb_getTerminalTimeZone_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_GetTerminalTimeZone_arrayB));
			return cb_getTerminalTimeZone_arrayB;
		}

		/// <summary>
		/// The handle parameter carries a byte[] that is copied in and back, exactly as in the time
		/// callback.
		/// </summary>
		static bool n_GetTerminalTimeZone_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_time)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Null stays null; otherwise this is a managed copy the override may modify.
			byte[]? time = (byte[]?) JNIEnv.GetArray (native_time, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.GetTerminalTimeZone (time);
			// Pushes the override's writes into the Java caller's array.
			if (time != null)
				JNIEnv.CopyArray (time, native_time);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='getTerminalTimeZone' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("getTerminalTimeZone", "([B)Z", "GetGetTerminalTimeZone_arrayBHandler")]
		public virtual unsafe bool GetTerminalTimeZone (byte[] time)
		{
			// Descriptor ([B)Z: one byte[] argument, boolean result.
			const string __id = "getTerminalTimeZone.([B)Z";
			// Creates the Java-side array that the Java method reads and writes.
			IntPtr native_time = JNIEnv.NewArray (time);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_time);
				// The call is made virtually, and the boolean return is passed through unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The buffer is synced back and its reference freed even if the call throws.
				if (time != null) {
					JNIEnv.CopyArray (native_time, time);
					JNIEnv.DeleteLocalRef (native_time);
				}

				// Guarantees the buffer outlives the JNI call.
				global::System.GC.KeepAlive (time);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate through which Java reaches the .NET InputSimul.
		/// </summary>
		static Delegate GetInputSimul_arrayBHandler ()
		{
			if (cb_inputSimul_arrayB == null)
				cb_inputSimul_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_InputSimul_arrayB));
			return cb_inputSimul_arrayB;
		}

		/// <summary>
		/// Although the array is an argument, it follows the same copy-in and copy-back path as the
		/// output buffers. Changes the override makes to it are therefore visible to Java.
		/// </summary>
		static bool n_InputSimul_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Null when Java passes no array.
			byte[]? key = (byte[]?) JNIEnv.GetArray (native_key, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.InputSimul (key);
			// Copy-back keeps the Java array identical to the managed copy after the call.
			if (key != null)
				JNIEnv.CopyArray (key, native_key);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='inputSimul' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("inputSimul", "([B)Z", "GetInputSimul_arrayBHandler")]
		public virtual unsafe bool InputSimul (byte[] key)
		{
			// Descriptor ([B)Z: one byte[] argument, boolean result.
			const string __id = "inputSimul.([B)Z";
			// The key bytes are copied into a new Java array for the call.
			IntPtr native_key = JNIEnv.NewArray (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				// Any writes Java makes to the array are copied back into the caller's key array.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copy-back and release happen in finally, so both take place on success and on
				// exception.
				if (key != null) {
					JNIEnv.CopyArray (native_key, key);
					JNIEnv.DeleteLocalRef (native_key);
				}

				// The key array stays reachable until the JNI call completes.
				global::System.GC.KeepAlive (key);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate through which Java reaches the .NET IsPrinterBatteryLow.
		/// </summary>
		static Delegate GetIsPrinterBatteryLow_arrayBHandler ()
		{
			if (cb_isPrinterBatteryLow_arrayB == null)
				cb_isPrinterBatteryLow_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_IsPrinterBatteryLow_arrayB));
			return cb_isPrinterBatteryLow_arrayB;
		}

		/// <summary>
		/// The boolean return and the result buffer are separate channels: one comes from the
		/// method's return value, the other from the bytes copied back.
		/// </summary>
		static bool n_IsPrinterBatteryLow_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed copy of the Java buffer, or null.
			byte[]? result = (byte[]?) JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.IsPrinterBatteryLow (result);
			// Returns the override's writes to Java.
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='isPrinterBatteryLow' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("isPrinterBatteryLow", "([B)Z", "GetIsPrinterBatteryLow_arrayBHandler")]
		public virtual unsafe bool IsPrinterBatteryLow (byte[] result)
		{
			// Descriptor ([B)Z: one byte[] argument, boolean result.
			const string __id = "isPrinterBatteryLow.([B)Z";
			// The Java array is built from the caller's buffer.
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// The boolean returned here is Java's return value; it is not read from the
				// buffer.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The buffer is filled from Java and its reference released, even when the invoke
				// throws.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}

				// Keeps the managed buffer alive through the call.
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate through which Java reaches the .NET IsPrinterConnected.
		/// </summary>
		static Delegate GetIsPrinterConnected_arrayBHandler ()
		{
			if (cb_isPrinterConnected_arrayB == null)
				cb_isPrinterConnected_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_IsPrinterConnected_arrayB));
			return cb_isPrinterConnected_arrayB;
		}

		/// <summary>
		/// Follows the same byte[] in/out callback path as IsPrinterBatteryLow.
		/// </summary>
		static bool n_IsPrinterConnected_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Null stays null; otherwise this is a managed copy.
			byte[]? result = (byte[]?) JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.IsPrinterConnected (result);
			// The write-back lets Java see bytes set by the override.
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='isPrinterConnected' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("isPrinterConnected", "([B)Z", "GetIsPrinterConnected_arrayBHandler")]
		public virtual unsafe bool IsPrinterConnected (byte[] result)
		{
			// Descriptor ([B)Z: one byte[] argument, boolean result.
			const string __id = "isPrinterConnected.([B)Z";
			// The caller's buffer is copied into a new Java array.
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// Java's boolean is returned; the buffer contents follow in finally.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copy-back comes first and the delete second, in that order.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}

				// Keeps the buffer reachable until the end.
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate through which Java reaches the .NET LaunchM2OSShortcut.
		/// </summary>
		static Delegate GetLaunchM2OSShortcut_arrayBHandler ()
		{
			if (cb_launchM2OSShortcut_arrayB == null)
				cb_launchM2OSShortcut_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_LaunchM2OSShortcut_arrayB));
			return cb_launchM2OSShortcut_arrayB;
		}

		/// <summary>
		/// The shortcut bytes are copied in, handed to the virtual method, and copied back to the
		/// Java array.
		/// </summary>
		static bool n_LaunchM2OSShortcut_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_shortcut)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java array reaches the override as null.
			byte[]? shortcut = (byte[]?) JNIEnv.GetArray (native_shortcut, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.LaunchM2OSShortcut (shortcut);
			// Keeps the Java array in step with the managed copy.
			if (shortcut != null)
				JNIEnv.CopyArray (shortcut, native_shortcut);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='launchM2OSShortcut' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("launchM2OSShortcut", "([B)Z", "GetLaunchM2OSShortcut_arrayBHandler")]
		public virtual unsafe bool LaunchM2OSShortcut (byte[] shortcut)
		{
			// Descriptor ([B)Z: one byte[] argument, boolean result.
			const string __id = "launchM2OSShortcut.([B)Z";
			// Java receives its own copy of the shortcut bytes.
			IntPtr native_shortcut = JNIEnv.NewArray (shortcut);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_shortcut);
				// The boolean result is passed through unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Java's writes reach the managed shortcut array, and the local reference is
				// freed.
				if (shortcut != null) {
					JNIEnv.CopyArray (native_shortcut, shortcut);
					JNIEnv.DeleteLocalRef (native_shortcut);
				}

				// The shortcut array stays reachable until the copy-back ends.
				global::System.GC.KeepAlive (shortcut);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the boolean-in, void-out callback; PPZ_V is env, this, a
		/// boolean, and no return.
		/// </summary>
		static Delegate GetNotifyConnection_ZHandler ()
		{
			if (cb_notifyConnection_Z == null)
				cb_notifyConnection_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_NotifyConnection_Z));
			return cb_notifyConnection_Z;
		}

		/// <summary>
		/// The boolean arrives by value, so there is no conversion, no copy-back and no return
		/// value.
		/// </summary>
		static void n_NotifyConnection_Z (IntPtr jnienv, IntPtr native__this, bool connected)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls through the virtual method so a .NET override receives the flag.
			__this.NotifyConnection (connected);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='notifyConnection' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("notifyConnection", "(Z)V", "GetNotifyConnection_ZHandler")]
		public virtual unsafe void NotifyConnection (bool connected)
		{
			// Descriptor (Z)V: one boolean argument, no result.
			const string __id = "notifyConnection.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (connected);
			// This is a void invoke; with no references created, no cleanup is needed.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the Intent-to-IBinder callback; PPL_L is one object handle in
		/// and one out.
		/// </summary>
		static Delegate GetOnBind_Landroid_content_Intent_Handler ()
		{
			if (cb_onBind_Landroid_content_Intent_ == null)
				cb_onBind_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_OnBind_Landroid_content_Intent_));
			return cb_onBind_Landroid_content_Intent_;
		}

		/// <summary>
		/// Java's Intent handle is wrapped as a .NET Intent, and the IBinder from the .NET OnBind
		/// is returned to Java as a new local reference.
		/// </summary>
		static IntPtr n_OnBind_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_arg0)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Intent handle stays owned by Java, so the wrapper does not release it.
			global::Android.Content.Intent? arg0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_arg0, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a local reference to the binder's Java object, or a zero
			// handle when OnBind returns null.
			return JNIEnv.ToLocalJniHandle (__this.OnBind (arg0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='onBind' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;", "GetOnBind_Landroid_content_Intent_Handler")]
		public override unsafe global::Android.OS.IBinder? OnBind (global::Android.Content.Intent? arg0)
		{
			// Descriptor (Landroid/content/Intent;)Landroid/os/IBinder;: one Intent argument,
			// IBinder result.
			const string __id = "onBind.(Landroid/content/Intent;)Landroid/os/IBinder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Intent is passed to Java as a zero handle; otherwise the wrapper's own
				// handle is passed directly, with no new reference created.
				__args [0] = new JniArgumentValue ((arg0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) arg0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Ownership of the returned local reference is transferred to GetObject, which
				// yields a .NET IBinder wrapper, or null for a zero handle.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Intent wrapper, and with it its handle, alive until the call returns.
				global::System.GC.KeepAlive (arg0);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate through which Java reaches the .NET OpenBarcode.
		/// </summary>
		static Delegate GetOpenBarcode_arrayBHandler ()
		{
			if (cb_openBarcode_arrayB == null)
				cb_openBarcode_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_OpenBarcode_arrayB));
			return cb_openBarcode_arrayB;
		}

		/// <summary>
		/// Standard byte[] in/out callback: copy in, call the virtual method, copy back, return the
		/// boolean.
		/// </summary>
		static bool n_OpenBarcode_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A managed copy of the Java buffer, or null if Java passed null.
			byte[]? result = (byte[]?) JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.OpenBarcode (result);
			// Returns the override's writes to Java.
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='openBarcode' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("openBarcode", "([B)Z", "GetOpenBarcode_arrayBHandler")]
		public virtual unsafe bool OpenBarcode (byte[] result)
		{
			// Descriptor ([B)Z: one byte[] argument, boolean result.
			const string __id = "openBarcode.([B)Z";
			// The result buffer is mirrored into a new Java array.
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// The boolean comes from Java; the buffer is synced in finally.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copy-back and release run even if the invoke throws.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}

				// Keeps the buffer reachable through the call.
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the int-plus-byte[] callback; PPIL_Z is env, this, an int, an
		/// object handle, and a boolean return.
		/// </summary>
		static Delegate GetOpenBarcodeWithInactivityTo_IarrayBHandler ()
		{
			if (cb_openBarcodeWithInactivityTo_IarrayB == null)
				cb_openBarcodeWithInactivityTo_IarrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_Z (n_OpenBarcodeWithInactivityTo_IarrayB));
			return cb_openBarcodeWithInactivityTo_IarrayB;
		}

		/// <summary>
		/// The int timeout arrives by value, and only the byte[] goes through the copy-in and
		/// copy-back path.
		/// </summary>
		static bool n_OpenBarcodeWithInactivityTo_IarrayB (IntPtr jnienv, IntPtr native__this, int inactivityTimeout, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Only the array needs converting; inactivityTimeout is used as passed.
			byte[]? result = (byte[]?) JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.OpenBarcodeWithInactivityTo (inactivityTimeout, result);
			// Writes the override's buffer changes back to Java.
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='openBarcodeWithInactivityTo' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("openBarcodeWithInactivityTo", "(I[B)Z", "GetOpenBarcodeWithInactivityTo_IarrayBHandler")]
		public virtual unsafe bool OpenBarcodeWithInactivityTo (int inactivityTimeout, byte[] result)
		{
			// Descriptor (I[B)Z: an int then a byte[], with a boolean result.
			const string __id = "openBarcodeWithInactivityTo.(I[B)Z";
			// Only the buffer needs a Java array; the int is passed directly.
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order must follow the descriptor: the int first, then the array handle.
				__args [0] = new JniArgumentValue (inactivityTimeout);
				__args [1] = new JniArgumentValue (native_result);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The buffer is refreshed from Java and its reference released, even on exception.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}

				// Keeps the managed buffer alive through the call.
				global::System.GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate whose wrapped n_OpenCashDrawer_arrayB entry is bound to the Java
		/// method for Java-to-.NET calls. As with the other handlers, it is created once and
		/// reused.
		/// </summary>
		static Delegate GetOpenCashDrawer_arrayBHandler ()
		{
			if (cb_openCashDrawer_arrayB == null)
				cb_openCashDrawer_arrayB = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_OpenCashDrawer_arrayB));
			return cb_openCashDrawer_arrayB;
		}
#pragma warning restore 0169
	}
}
