/*
 * Exposes a group of PclService's Java instance methods to C# and lets Java calls reach managed
 * overrides. Each Java method has three parts. A public virtual wrapper packs its arguments into
 * JniArgumentValue slots and invokes the Java method through _members, using a "name.signature"
 * id. A static Get…Handler lazily builds a delegate and caches it in a cb_ field. A static n_
 * callback turns incoming JNI handles into managed values, calls the virtual wrapper, and copies
 * array contents back. Arrays cross the boundary as copies, so every array argument is copied
 * before the call and copied back afterwards; this is how callers receive data written into their
 * buffers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclservice {
    public partial class PclService : global::Android.App.Service, global::Com.Sybeno.Pclservice.IPclService {
		
		/// <summary>
		/// The attribute binds this method to the Java method doTmsInstall with JNI signature
		/// ([B)Z, meaning one byte array in and a boolean out. It also names the static handler
		/// used to reach the managed override.
		/// </summary>
		[Register ("doTmsInstall", "([B)Z", "GetDoTmsInstall_arrayBHandler")]
		public virtual unsafe bool DoTmsInstall (byte[]? result)
		{
			// The id joins the Java name and its JNI signature with a dot, and _members resolves
			// the Java method from it. It must match the Register attribute character for
			// character, or the lookup targets a different method or none.
			const string __id = "doTmsInstall.([B)Z";
			// NewArray creates a Java byte array holding a copy of result. Java sees only this
			// copy, so its writes reach result only through the copy-back in the finally block.
			IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				// A single stack-allocated slot is enough: it holds the array handle and only
				// needs to live for the duration of the synchronous call below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// The call is virtual, so a Java subclass override of doTmsInstall runs if one
				// exists. The Java boolean is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The copy-back runs in finally, so bytes Java wrote before throwing still reach
				// result and the local reference is always released. For example, with a 64-byte
				// result, all 64 bytes are copied back whatever Java changed. The null check skips
				// both steps when no Java array was made.
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				// KeepAlive keeps result reachable until the native call and the copy-back have
				// finished.
				GC.KeepAlive (result);
			}
		}
		
		/// <summary>
		/// Builds the delegate only on first use and stores it in cb_doTmsInstall_arrayB, so every
		/// later request returns the same instance. The cast picks the delegate shape that matches
		/// n_DoTmsInstall_arrayB's parameters and return type.
		/// </summary>
		static Delegate GetDoTmsInstall_arrayBHandler ()
		{
			if (cb_doTmsInstall_arrayB == null)
				cb_doTmsInstall_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DoTmsInstall_arrayB);
			return cb_doTmsInstall_arrayB;
		}
		
		/// <summary>
		/// Entry point when Java invokes doTmsInstall on an object backed by a managed PclService.
		/// All handles arrive with DoNotTransfer because they belong to the calling JNI frame, not
		/// to this method.
		/// </summary>
		static bool n_DoTmsInstall_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			// Finds the managed peer for the Java this handle. The ! asserts that a peer exists
			// for any object that can reach this callback.
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java array into a new managed byte[], so the override works on a copy
			// rather than on Java memory.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.DoTmsInstall (result);
			// Writes the override's changes back into the caller's Java array. Without this step,
			// data placed in result would never reach Java. The handle is not deleted because the
			// JNI frame owns it.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
		
		/// <summary>
		/// Binds doTransaction, which takes a TransactionIn and a TransactionOut and returns a
		/// boolean.
		/// </summary>
		[Register ("doTransaction", "(Lcom/sybeno/pclservice/TransactionIn;Lcom/sybeno/pclservice/TransactionOut;)Z", "GetDoTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_Handler")]
		public virtual unsafe bool DoTransaction (global::Com.Sybeno.Pclservice.TransactionIn? transIn, global::Com.Sybeno.Pclservice.TransactionOut? transOut)
		{
			const string __id = "doTransaction.(Lcom/sybeno/pclservice/TransactionIn;Lcom/sybeno/pclservice/TransactionOut;)Z";
			// The two arguments are object references, not arrays, so no copies are made. Java
			// works on the same objects the managed peers wrap, and any writes to transOut are
			// visible through its peer afterwards.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument is sent as IntPtr.Zero, which Java receives as null. Otherwise
				// the peer's existing Handle is passed.
				__args [0] = new JniArgumentValue ((transIn == null) ? IntPtr.Zero : ((global::Java.Lang.Object) transIn).Handle);
				__args [1] = new JniArgumentValue ((transOut == null) ? IntPtr.Zero : ((global::Java.Lang.Object) transOut).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps both peers alive so their handles stay valid for the whole Java call.
				GC.KeepAlive (transIn);
				GC.KeepAlive (transOut);
			}
		}
		
		/// <summary>
		/// Same lazy caching as the other handlers, with a delegate shape taking two object handles
		/// after env and this.
		/// </summary>
		static Delegate GetDoTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_Handler ()
		{
			if (cb_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_ == null)
				cb_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_DoTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_);
			return cb_doTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_;
		}
		
		static bool n_DoTransaction_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_ (IntPtr jnienv, IntPtr native__this, IntPtr native_transIn, IntPtr native_transOut)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetObject returns the managed peer for the handle, or null when Java passed null.
			// DoNotTransfer leaves the reference owned by the JNI frame.
			global::Com.Sybeno.Pclservice.TransactionIn? transIn = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TransactionIn> (native_transIn, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.TransactionOut? transOut = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TransactionOut> (native_transOut, JniHandleOwnership.DoNotTransfer);
			// No copy-back is needed here because neither argument is an array.
			bool __ret = __this.DoTransaction (transIn, transOut);
			return __ret;
		}
		
		/// <summary>
		/// Binds doTransactionEx: TransactionIn, TransactionOut, an int, a byte array, a long, a
		/// byte array and a long array, returning a boolean.
		/// </summary>
		[Register ("doTransactionEx", "(Lcom/sybeno/pclservice/TransactionIn;Lcom/sybeno/pclservice/TransactionOut;I[BJ[B[J)Z", "GetDoTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJHandler")]
		public virtual unsafe bool DoTransactionEx (global::Com.Sybeno.Pclservice.TransactionIn? transIn, global::Com.Sybeno.Pclservice.TransactionOut? transOut, int appNumber, byte[]? inBuffer, long inBufferSize, byte[]? outBuffer, long[]? outBufferSize)
		{
			const string __id = "doTransactionEx.(Lcom/sybeno/pclservice/TransactionIn;Lcom/sybeno/pclservice/TransactionOut;I[BJ[B[J)Z";
			// Three separate Java copies are made, one for each array argument. Each is released
			// in finally only when its managed array was non-null.
			IntPtr native_inBuffer = global::Android.Runtime.JNIEnv.NewArray (inBuffer);
			IntPtr native_outBuffer = global::Android.Runtime.JNIEnv.NewArray (outBuffer);
			// outBufferSize is an array because Java writes into it. A plain long like
			// inBufferSize travels by value only, so a value written by Java could come back only
			// through an array.
			IntPtr native_outBufferSize = global::Android.Runtime.JNIEnv.NewArray (outBufferSize);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((transIn == null) ? IntPtr.Zero : ((global::Java.Lang.Object) transIn).Handle);
				__args [1] = new JniArgumentValue ((transOut == null) ? IntPtr.Zero : ((global::Java.Lang.Object) transOut).Handle);
				// appNumber and inBufferSize (slot 4) are primitives and are placed directly in
				// their slots without conversion.
				__args [2] = new JniArgumentValue (appNumber);
				__args [3] = new JniArgumentValue (native_inBuffer);
				__args [4] = new JniArgumentValue (inBufferSize);
				__args [5] = new JniArgumentValue (native_outBuffer);
				__args [6] = new JniArgumentValue (native_outBufferSize);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// inBuffer is also copied back, not just the out buffers, so anything Java writes
				// into it overwrites the caller's array. The three copy-backs run in argument
				// order, each independent of the others.
				if (inBuffer != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_inBuffer, inBuffer);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_inBuffer);
				}
				if (outBuffer != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_outBuffer, outBuffer);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_outBuffer);
				}
				if (outBufferSize != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_outBufferSize, outBufferSize);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_outBufferSize);
				}
				// Keeps all five reference arguments reachable until the call and every copy-back
				// are done.
				GC.KeepAlive (transIn);
				GC.KeepAlive (transOut);
				GC.KeepAlive (inBuffer);
				GC.KeepAlive (outBuffer);
				GC.KeepAlive (outBufferSize);
			}
		}
		
		/// <summary>
		/// Caches the delegate for the seven-argument callback, mixing handle, int and long
		/// parameters in Java signature order.
		/// </summary>
		static Delegate GetDoTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJHandler ()
		{
			if (cb_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ == null)
				cb_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLILJLL_Z) n_DoTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ);
			return cb_doTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ;
		}
		
		/// <summary>
		/// Parameters arrive in the order of the Java signature, after env and this: primitives as
		/// values, objects and arrays as handles.
		/// </summary>
		static bool n_DoTransactionEx_Lcom_sybeno_pclservice_TransactionIn_Lcom_sybeno_pclservice_TransactionOut_IarrayBJarrayBarrayJ (IntPtr jnienv, IntPtr native__this, IntPtr native_transIn, IntPtr native_transOut, int appNumber, IntPtr native_inBuffer, long inBufferSize, IntPtr native_outBuffer, IntPtr native_outBufferSize)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Sybeno.Pclservice.TransactionIn? transIn = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TransactionIn> (native_transIn, JniHandleOwnership.DoNotTransfer);
			global::Com.Sybeno.Pclservice.TransactionOut? transOut = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TransactionOut> (native_transOut, JniHandleOwnership.DoNotTransfer);
			// Each of the three arrays is copied to a managed array of its element type: byte,
			// byte and long.
			byte[]? inBuffer = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_inBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[]? outBuffer = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_outBuffer, JniHandleOwnership.DoNotTransfer, typeof (byte));
			long[]? outBufferSize = (long[]?) global::Android.Runtime.JNIEnv.GetArray (native_outBufferSize, JniHandleOwnership.DoNotTransfer, typeof (long));
			bool __ret = __this.DoTransactionEx (transIn, transOut, appNumber, inBuffer, inBufferSize, outBuffer, outBufferSize);
			// All three arrays are written back after the override returns, so out-data set by
			// managed code reaches the Java caller. Arrays that arrived as null are skipped.
			if (inBuffer != null)
				global::Android.Runtime.JNIEnv.CopyArray (inBuffer, native_inBuffer);
			if (outBuffer != null)
				global::Android.Runtime.JNIEnv.CopyArray (outBuffer, native_outBuffer);
			if (outBufferSize != null)
				global::Android.Runtime.JNIEnv.CopyArray (outBufferSize, native_outBufferSize);
			return __ret;
		}
		
		/// <summary>
		/// One of three doUpdate overloads. They share the Java name but differ in signature, and
		/// each has its own id, handler and cb_ field.
		/// </summary>
		[Register ("doUpdate", "([B)Z", "GetDoUpdate_arrayBHandler")]
		public virtual unsafe bool DoUpdate (byte[]? result)
		{
			const string __id = "doUpdate.([B)Z";
			// Copies result into a fresh Java byte array. The copy-back below returns whatever
			// Java fills in.
			IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// Dispatches virtually to the one-argument Java doUpdate, selected by the ([B)Z
				// part of the id.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}
		
		/// <summary>
		/// The handler name includes the signature, so the runtime can tell this overload from the
		/// other two.
		/// </summary>
		static Delegate GetDoUpdate_arrayBHandler ()
		{
			if (cb_doUpdate_arrayB == null)
				cb_doUpdate_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DoUpdate_arrayB);
			return cb_doUpdate_arrayB;
		}
		
		/// <summary>
		/// Callback for the ([B)Z overload only. It calls the one-argument managed DoUpdate, not
		/// the other overloads.
		/// </summary>
		static bool n_DoUpdate_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.DoUpdate (result);
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
		
		/// <summary>
		/// Overload taking a TmsParam, a long timeout and a byte array. The @ lets the C# keyword
		/// params be used as a parameter name.
		/// </summary>
		[Register ("doUpdate", "(Lcom/sybeno/pclservice/TmsParam;J[B)Z", "GetDoUpdate_Lcom_sybeno_pclservice_TmsParam_JarrayBHandler")]
		public virtual unsafe bool DoUpdate (global::Com.Sybeno.Pclservice.TmsParam? @params, long timeout, byte[]? result)
		{
			const string __id = "doUpdate.(Lcom/sybeno/pclservice/TmsParam;J[B)Z";
			IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null @params is sent as IntPtr.Zero; otherwise the peer's Handle is passed.
				__args [0] = new JniArgumentValue ((@params == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @params).Handle);
				// The timeout is passed through as a 64-bit value, matching J in the signature.
				__args [1] = new JniArgumentValue (timeout);
				__args [2] = new JniArgumentValue (native_result);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				// Both the parameter object and the buffer stay reachable until the call ends.
				GC.KeepAlive (@params);
				GC.KeepAlive (result);
			}
		}
		
		static Delegate GetDoUpdate_Lcom_sybeno_pclservice_TmsParam_JarrayBHandler ()
		{
			if (cb_doUpdate_Lcom_sybeno_pclservice_TmsParam_JarrayB == null)
				cb_doUpdate_Lcom_sybeno_pclservice_TmsParam_JarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJL_Z) n_DoUpdate_Lcom_sybeno_pclservice_TmsParam_JarrayB);
			return cb_doUpdate_Lcom_sybeno_pclservice_TmsParam_JarrayB;
		}
		
		/// <summary>
		/// native__params has a doubled underscore because the parameter name params is combined
		/// with the native_ prefix.
		/// </summary>
		static bool n_DoUpdate_Lcom_sybeno_pclservice_TmsParam_JarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native__params, long timeout, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Sybeno.Pclservice.TmsParam? @params = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TmsParam> (native__params, JniHandleOwnership.DoNotTransfer);
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.DoUpdate (@params, timeout, result);
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
		
		/// <summary>
		/// Overload with a long timeout and a byte array, signature (J[B)Z.
		/// </summary>
		[Register ("doUpdate", "(J[B)Z", "GetDoUpdate_JarrayBHandler")]
		public virtual unsafe bool DoUpdate (long timeout, byte[]? result)
		{
			const string __id = "doUpdate.(J[B)Z";
			IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The timeout goes first and the array second, matching the Java parameter order.
				// Swapping them would mismatch the signature.
				__args [0] = new JniArgumentValue (timeout);
				__args [1] = new JniArgumentValue (native_result);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}
		
		static Delegate GetDoUpdate_JarrayBHandler ()
		{
			if (cb_doUpdate_JarrayB == null)
				cb_doUpdate_JarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_Z) n_DoUpdate_JarrayB);
			return cb_doUpdate_JarrayB;
		}
		
		/// <summary>
		/// Here the timeout arrives as a plain long, not a handle, so it is passed on unchanged.
		/// </summary>
		static bool n_DoUpdate_JarrayB (IntPtr jnienv, IntPtr native__this, long timeout, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.DoUpdate (timeout, result);
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
		
		/// <summary>
		/// Binds enableDebugLog, which takes a boolean and returns nothing.
		/// </summary>
		[Register ("enableDebugLog", "(Z)V", "GetEnableDebugLog_ZHandler")]
		public virtual unsafe void EnableDebugLog (bool yes)
		{
			const string __id = "enableDebugLog.(Z)V";
			// The finally block is empty because nothing needs to be copied back or kept alive for
			// a bool argument.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (yes);
				// A void invoke, so nothing is returned.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
		
		static Delegate GetEnableDebugLog_ZHandler ()
		{
			if (cb_enableDebugLog_Z == null)
				cb_enableDebugLog_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_EnableDebugLog_Z);
			return cb_enableDebugLog_Z;
		}
		
		/// <summary>
		/// Unwraps the Java this and forwards the flag. There is nothing to copy back.
		/// </summary>
		static void n_EnableDebugLog_Z (IntPtr jnienv, IntPtr native__this, bool yes)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableDebugLog (yes);
		}
		
		/// <summary>
		/// Binds encodeConnectRequest: an int, two byte arrays, two ints, a byte array and an int
		/// array, returning a boolean.
		/// </summary>
		[Register ("encodeConnectRequest", "(I[B[BII[B[I)Z", "GetEncodeConnectRequest_IarrayBarrayBIIarrayBarrayIHandler")]
		public virtual unsafe bool EncodeConnectRequest (int pIpPC, byte[]? name, byte[]? mac, int macSize, int conType, byte[]? response, int[]? byteReceived)
		{
			const string __id = "encodeConnectRequest.(I[B[BII[B[I)Z";
			// Four Java copies are made, one for each array: name, mac, response and byteReceived.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewArray (name);
			IntPtr native_mac = global::Android.Runtime.JNIEnv.NewArray (mac);
			IntPtr native_response = global::Android.Runtime.JNIEnv.NewArray (response);
			IntPtr native_byteReceived = global::Android.Runtime.JNIEnv.NewArray (byteReceived);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (pIpPC);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue (native_mac);
				// macSize is forwarded as given; nothing here compares it with mac's length.
				__args [3] = new JniArgumentValue (macSize);
				__args [4] = new JniArgumentValue (conType);
				__args [5] = new JniArgumentValue (native_response);
				// byteReceived is an int array, so Java can report a count back through it.
				__args [6] = new JniArgumentValue (native_byteReceived);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Every array is copied back, including the inputs name and mac, so Java writes to
				// them also reach the managed caller. Each copy-back and release is skipped when
				// that array was null.
				if (name != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_name, name);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
				if (mac != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_mac, mac);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_mac);
				}
				if (response != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_response, response);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_response);
				}
				if (byteReceived != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_byteReceived, byteReceived);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_byteReceived);
				}
				GC.KeepAlive (name);
				GC.KeepAlive (mac);
				GC.KeepAlive (response);
				GC.KeepAlive (byteReceived);
			}
		}
		
		static Delegate GetEncodeConnectRequest_IarrayBarrayBIIarrayBarrayIHandler ()
		{
			if (cb_encodeConnectRequest_IarrayBarrayBIIarrayBarrayI == null)
				cb_encodeConnectRequest_IarrayBarrayBIIarrayBarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILLIILL_Z) n_EncodeConnectRequest_IarrayBarrayBIIarrayBarrayI);
			return cb_encodeConnectRequest_IarrayBarrayBIIarrayBarrayI;
		}
		
		/// <summary>
		/// The three int parameters arrive by value. The four arrays arrive as handles and are each
		/// copied to managed arrays before the override runs.
		/// </summary>
		static bool n_EncodeConnectRequest_IarrayBarrayBIIarrayBarrayI (IntPtr jnienv, IntPtr native__this, int pIpPC, IntPtr native_name, IntPtr native_mac, int macSize, int conType, IntPtr native_response, IntPtr native_byteReceived)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? name = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_name, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[]? mac = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_mac, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[]? response = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_response, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int[]? byteReceived = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_byteReceived, JniHandleOwnership.DoNotTransfer, typeof (int));
			bool __ret = __this.EncodeConnectRequest (pIpPC, name, mac, macSize, conType, response, byteReceived);
			// All four arrays are written back to their Java originals after the override returns.
			if (name != null)
				global::Android.Runtime.JNIEnv.CopyArray (name, native_name);
			if (mac != null)
				global::Android.Runtime.JNIEnv.CopyArray (mac, native_mac);
			if (response != null)
				global::Android.Runtime.JNIEnv.CopyArray (response, native_response);
			if (byteReceived != null)
				global::Android.Runtime.JNIEnv.CopyArray (byteReceived, native_byteReceived);
			return __ret;
		}
		
		/// <summary>
		/// Binds flushMessages, which takes no arguments and returns a boolean.
		/// </summary>
		[Register ("flushMessages", "()Z", "GetFlushMessagesHandler")]
		public virtual unsafe bool FlushMessages ()
		{
			const string __id = "flushMessages.()Z";
			try {
				// null is passed for the argument pointer because the Java method takes no
				// parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}
		
		static Delegate GetFlushMessagesHandler ()
		{
			if (cb_flushMessages == null)
				cb_flushMessages = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_FlushMessages);
			return cb_flushMessages;
		}
		
		static bool n_FlushMessages (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.FlushMessages ();
			return __ret;
		}
		
		/// <summary>
		/// Binds getBatteryInfo, which returns an int array.
		/// </summary>
		[Register ("getBatteryInfo", "()[I", "GetGetBatteryInfoHandler")]
		public virtual unsafe int[]? GetBatteryInfo ()
		{
			const string __id = "getBatteryInfo.()[I";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetArray copies the returned Java int array into a managed int[].
				// TransferLocalRef gives it ownership of the local reference so it is released
				// after copying.
				return (int[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
			} finally {
			}
		}
		
		static Delegate GetGetBatteryInfoHandler ()
		{
			if (cb_getBatteryInfo == null)
				cb_getBatteryInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBatteryInfo);
			return cb_getBatteryInfo;
		}
		
		/// <summary>
		/// Returns a handle to a new Java array built from the override's int[]. Java receives this
		/// handle as the method's result.
		/// </summary>
		static IntPtr n_GetBatteryInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.GetBatteryInfo ();
			return global::Android.Runtime.JNIEnv.NewArray (__ret);
		}
		
		/// <summary>
		/// Binds getBatteryLevel. The int array is the channel through which Java returns level
		/// data.
		/// </summary>
		[Register ("getBatteryLevel", "([I)Z", "GetGetBatteryLevel_arrayIHandler")]
		public virtual unsafe bool GetBatteryLevel (int[]? level)
		{
			const string __id = "getBatteryLevel.([I)Z";
			IntPtr native_level = global::Android.Runtime.JNIEnv.NewArray (level);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_level);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copies Java's writes back into level and frees the copy. Both steps are skipped
				// for null.
				if (level != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_level, level);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_level);
				}
				GC.KeepAlive (level);
			}
		}
		
		static Delegate GetGetBatteryLevel_arrayIHandler ()
		{
			if (cb_getBatteryLevel_arrayI == null)
				cb_getBatteryLevel_arrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetBatteryLevel_arrayI);
			return cb_getBatteryLevel_arrayI;
		}
		
		/// <summary>
		/// Copies the Java array in, runs the override, then copies the managed array back so Java
		/// sees the values set.
		/// </summary>
		static bool n_GetBatteryLevel_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_level)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int[]? level = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_level, JniHandleOwnership.DoNotTransfer, typeof (int));
			bool __ret = __this.GetBatteryLevel (level);
			if (level != null)
				global::Android.Runtime.JNIEnv.CopyArray (level, native_level);
			return __ret;
		}
		
		/// <summary>
		/// Binds getConnectionStatus, which takes an int selector and returns a byte array.
		/// </summary>
		[Register ("getConnectionStatus", "(I)[B", "GetGetConnectionStatus_IHandler")]
		public virtual unsafe byte[]? GetConnectionStatus (int type)
		{
			const string __id = "getConnectionStatus.(I)[B";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (type);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned local reference is handed to GetArray with TransferLocalRef. It is
				// converted to a managed byte[] and then released.
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}
		
		static Delegate GetGetConnectionStatus_IHandler ()
		{
			if (cb_getConnectionStatus_I == null)
				cb_getConnectionStatus_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetConnectionStatus_I);
			return cb_getConnectionStatus_I;
		}
		
		/// <summary>
		/// The override's byte[] is turned into a new Java array, and its handle is returned to the
		/// Java caller.
		/// </summary>
		static IntPtr n_GetConnectionStatus_I (IntPtr jnienv, IntPtr native__this, int type)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.GetConnectionStatus (type);
			return global::Android.Runtime.JNIEnv.NewArray (__ret);
		}
		
		/// <summary>
		/// Binds getFullSerialNumber. The byte array is filled by Java and read back through the
		/// copy-back.
		/// </summary>
		[Register ("getFullSerialNumber", "([B)Z", "GetGetFullSerialNumber_arrayBHandler")]
		public virtual unsafe bool GetFullSerialNumber (byte[]? fullSerialNumber)
		{
			const string __id = "getFullSerialNumber.([B)Z";
			IntPtr native_fullSerialNumber = global::Android.Runtime.JNIEnv.NewArray (fullSerialNumber);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_fullSerialNumber);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copy-back and release only happen when a non-null buffer was supplied.
				if (fullSerialNumber != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_fullSerialNumber, fullSerialNumber);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fullSerialNumber);
				}
				GC.KeepAlive (fullSerialNumber);
			}
		}
		
		static Delegate GetGetFullSerialNumber_arrayBHandler ()
		{
			if (cb_getFullSerialNumber_arrayB == null)
				cb_getFullSerialNumber_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetFullSerialNumber_arrayB);
			return cb_getFullSerialNumber_arrayB;
		}
		
		/// <summary>
		/// Copies the Java buffer in, runs the override, and writes the bytes back for the Java
		/// caller.
		/// </summary>
		static bool n_GetFullSerialNumber_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_fullSerialNumber)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? fullSerialNumber = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_fullSerialNumber, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.GetFullSerialNumber (fullSerialNumber);
			if (fullSerialNumber != null)
				global::Android.Runtime.JNIEnv.CopyArray (fullSerialNumber, native_fullSerialNumber);
			return __ret;
		}
		
		/// <summary>
		/// Binds getLastInfo, which takes an API_ID object and a byte array, returning a boolean.
		/// </summary>
		[Register ("getLastInfo", "(Lcom/sybeno/pclservice/API_ID;[B)Z", "GetGetLastInfo_Lcom_sybeno_pclservice_API_ID_arrayBHandler")]
		public virtual unsafe bool GetLastInfo (global::Com.Sybeno.Pclservice.API_ID? api, byte[]? result)
		{
			const string __id = "getLastInfo.(Lcom/sybeno/pclservice/API_ID;[B)Z";
			IntPtr native_result = global::Android.Runtime.JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null api is passed as IntPtr.Zero; otherwise its peer's Handle is passed.
				__args [0] = new JniArgumentValue ((api == null) ? IntPtr.Zero : ((global::Java.Lang.Object) api).Handle);
				__args [1] = new JniArgumentValue (native_result);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (result != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_result, result);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_result);
				}
				// Keeps the api peer and the result buffer alive until the Java call and copy-back
				// complete.
				GC.KeepAlive (api);
				GC.KeepAlive (result);
			}
		}
		
		static Delegate GetGetLastInfo_Lcom_sybeno_pclservice_API_ID_arrayBHandler ()
		{
			if (cb_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB == null)
				cb_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_GetLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB);
			return cb_getLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB;
		}
		
		/// <summary>
		/// Resolves api to its managed peer, or null, and copies result into a managed array. After
		/// the override runs, result is written back to Java.
		/// </summary>
		static bool n_GetLastInfo_Lcom_sybeno_pclservice_API_ID_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_api, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Sybeno.Pclservice.API_ID? api = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.API_ID> (native_api, JniHandleOwnership.DoNotTransfer);
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.GetLastInfo (api, result);
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
		
	}
}
