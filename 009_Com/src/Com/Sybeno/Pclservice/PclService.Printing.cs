/*
 * Binds a Java service's printing, terminal-control and messaging methods so managed code can call
 * them, and so Java can call back into managed overrides. Most Java methods appear here in up to
 * three parts. A public virtual method turns managed arguments into JNI values and invokes the
 * Java method by its name and JNI signature. A static n_ callback, which Java reaches, looks up
 * the managed instance and calls that virtual method. A Get…Handler builds that callback's
 * delegate once and caches it in a static field. Byte and int arrays act as in-out buffers, so
 * non-null arrays are copied back after each call, and JNI handles created for a call are released
 * in finally blocks.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;


namespace Com.Sybeno.Pclservice {
	public partial class PclService : global::Android.App.Service, global::Com.Sybeno.Pclservice.IPclService {
#pragma warning disable 0169
		/// <summary>
		/// Reached from Java through the delegate registered for openCashDrawer. It unwraps the JNI
		/// arguments, dispatches to the virtual method and returns that method's boolean as the
		/// Java result.
		/// </summary>
		static bool n_OpenCashDrawer_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			// DoNotTransfer leaves ownership of the incoming handle with the JNI caller, so this
			// method must not delete it. The null-forgiving operator treats the receiver as always
			// present.
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java byte[] into a new managed array. The type is nullable because the
			// Java argument may be null.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The call goes through the virtual method, so an override in a derived class runs
			// instead of the Java-invoking base version.
			bool __ret = __this.OpenCashDrawer (result);
			// The managed array is a copy, so anything OpenCashDrawer wrote into result must be
			// copied back into the Java array, or the Java caller would never see it. The copy is
			// skipped when Java passed null.
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			// The boolean from the managed method becomes the return value of the Java call
			// unchanged.
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='openCashDrawer' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("openCashDrawer", "([B)Z", "GetOpenCashDrawer_arrayBHandler")]
		public virtual unsafe bool OpenCashDrawer (byte[]? result)
		{
			// Creates a Java byte[] holding a copy of result, so the Java method receives an array
			// it can fill. This local reference is released in the finally block.
			var native_result = JNIEnv.NewArray (result);
			try {
				// The argument buffer lives on the stack, sized to the Java method's single
				// parameter, and exists only for this call, which is why the method is marked
				// unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// The key pairs the Java name with its JNI signature: ([B)Z means one byte[]
				// parameter and a boolean return. The Java method's boolean is returned directly.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("openCashDrawer.([B)Z", this, __args);
			} finally {
				// This runs even if the Java call throws. It copies the Java array's contents back
				// into the caller's managed array so output written by Java reaches it, then frees
				// the local reference. Both steps need a real array, hence the null guard.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				// Keeps result reachable until the native call and the copy-back have both
				// finished.
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_OpenPrinter_arrayB on the first request and caches it in the
		/// static field, so later lookups return the same instance. The method name matches the
		/// connector string in OpenPrinter's Register attribute.
		/// </summary>
		static Delegate GetOpenPrinter_arrayBHandler ()
		{
			// The delegate type must match the callback's shape: environment and receiver
			// pointers, one reference argument and a boolean return. CreateDelegate wraps the
			// callback for the JNI boundary.
			if (cb_openPrinter_arrayB == null)
				cb_openPrinter_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OpenPrinter_arrayB);
			return cb_openPrinter_arrayB;
		}

		/// <summary>
		/// Follows the same unwrap, dispatch and copy-back sequence as the openCashDrawer callback,
		/// but dispatches to OpenPrinter.
		/// </summary>
		static bool n_OpenPrinter_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.OpenPrinter (result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='openPrinter' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("openPrinter", "([B)Z", "GetOpenPrinter_arrayBHandler")]
		public virtual unsafe bool OpenPrinter (byte[]? result)
		{
			// Marshalling is identical to OpenCashDrawer; only the Java method key differs. A
			// change to one buffer-handling step should be mirrored in every array-taking method
			// here, or the methods will behave differently for the same buffer.
			var native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("openPrinter.([B)Z", this, __args);
			} finally {
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The int-taking callback needs a delegate type whose third parameter is a plain int
		/// rather than a handle, because primitives cross JNI by value.
		/// </summary>
		static Delegate GetPowerOffTerminal_IHandler ()
		{
			if (cb_powerOffTerminal_I == null)
				cb_powerOffTerminal_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_PowerOffTerminal_I);
			return cb_powerOffTerminal_I;
		}

		/// <summary>
		/// There are no array or object arguments, so nothing is converted or copied back:
		/// powerOffInfo arrives as an ordinary int.
		/// </summary>
		static bool n_PowerOffTerminal_I (IntPtr jnienv, IntPtr native__this, int powerOffInfo)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.PowerOffTerminal (powerOffInfo);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='powerOffTerminal' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("powerOffTerminal", "(I)Z", "GetPowerOffTerminal_IHandler")]
		public virtual unsafe bool PowerOffTerminal (int powerOffInfo)
		{
			// With only a primitive argument there is no local reference to release, so no
			// try/finally is needed. The signature (I)Z means one int in and a boolean out.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (powerOffInfo);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("powerOffTerminal.(I)Z", this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate shape covers three arguments: two reference handles with an int between
		/// them.
		/// </summary>
		static Delegate GetPrintBitmap_arrayBIarrayBHandler ()
		{
			if (cb_printBitmap_arrayBIarrayB == null)
				cb_printBitmap_arrayBIarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_Z) n_PrintBitmap_arrayBIarrayB);
			return cb_printBitmap_arrayBIarrayB;
		}

		/// <summary>
		/// Two arrays and an int arrive together. Each array is converted separately, and after the
		/// call each non-null array is copied back independently, so a null bmpBuf does not stop
		/// result from reaching Java.
		/// </summary>
		static bool n_PrintBitmap_arrayBIarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_bmpBuf, int bmpSize, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? bmpBuf = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_bmpBuf, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.PrintBitmap (bmpBuf, bmpSize, result);
			// bmpBuf is copied back as well as result, so changes an override makes to the bitmap
			// bytes become visible in Java's array.
			if (bmpBuf != null)
				JNIEnv.CopyArray (bmpBuf, native_bmpBuf);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='printBitmap' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='byte[]']]"
		[Register ("printBitmap", "([BI[B)Z", "GetPrintBitmap_arrayBIarrayBHandler")]
		public virtual unsafe bool PrintBitmap (byte[]? bmpBuf, int bmpSize, byte[]? result)
		{
			// Both arrays get Java copies before the call. For a 4-byte bmpBuf and a 2-byte
			// result, Java arrays of length 4 and 2 are created. bmpSize is passed as given and is
			// not checked against bmpBuf's length here.
			var native_bmpBuf = JNIEnv.NewArray (bmpBuf);
			var native_result = JNIEnv.NewArray (result);
			try {
				// The three slots follow the signature ([BI[B)Z in order: byte[] bmpBuf, then int
				// bmpSize, then byte[] result.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_bmpBuf);
				__args [1] = new JniArgumentValue (bmpSize);
				__args [2] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("printBitmap.([BI[B)Z", this, __args);
			} finally {
				// Each array is copied back and released under its own null check, so a null
				// argument does not skip cleanup of the other.
				if (bmpBuf != null) {
					JNIEnv.CopyArray (native_bmpBuf, bmpBuf);
					JNIEnv.DeleteLocalRef (native_bmpBuf);
				}
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				// Both managed arrays must stay reachable until their contents have been copied
				// back from Java.
				GC.KeepAlive (bmpBuf);
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Bitmap and byte[] are both references at the JNI level, so this callback uses a
		/// two-handle delegate shape, as the string-taking and message methods do.
		/// </summary>
		static Delegate GetPrintBitmapObject_Landroid_graphics_Bitmap_arrayBHandler ()
		{
			if (cb_printBitmapObject_Landroid_graphics_Bitmap_arrayB == null)
				cb_printBitmapObject_Landroid_graphics_Bitmap_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_PrintBitmapObject_Landroid_graphics_Bitmap_arrayB);
			return cb_printBitmapObject_Landroid_graphics_Bitmap_arrayB;
		}

		static bool n_PrintBitmapObject_Landroid_graphics_Bitmap_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_bmp, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java Bitmap in a managed peer without taking ownership. No null-forgiving
			// operator is used, so a null bitmap passes through as null. The bitmap is an object
			// reference, not a copied array, so nothing is written back for it.
			global::Android.Graphics.Bitmap? bmp = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bmp, JniHandleOwnership.DoNotTransfer);
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.PrintBitmapObject (bmp, result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='printBitmapObject' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='byte[]']]"
		[Register ("printBitmapObject", "(Landroid/graphics/Bitmap;[B)Z", "GetPrintBitmapObject_Landroid_graphics_Bitmap_arrayBHandler")]
		public virtual unsafe bool PrintBitmapObject (global::Android.Graphics.Bitmap? bmp, byte[]? result)
		{
			var native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The bitmap's existing JNI handle is passed directly, or a null reference when
				// bmp is null. No new local reference is created for it, so only result needs
				// freeing afterwards.
				__args [0] = new JniArgumentValue ((bmp == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bmp).Handle);
				__args [1] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("printBitmapObject.(Landroid/graphics/Bitmap;[B)Z", this, __args);
			} finally {
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				// Keeping bmp alive stops its peer, and with it the handle just passed, from being
				// collected in the middle of the call.
				GC.KeepAlive (bmp);
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetPrintLogo_Ljava_lang_String_arrayBHandler ()
		{
			if (cb_printLogo_Ljava_lang_String_arrayB == null)
				cb_printLogo_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_PrintLogo_Ljava_lang_String_arrayB);
			return cb_printLogo_Ljava_lang_String_arrayB;
		}

		/// <summary>
		/// Like the bitmap callback, this takes two handles, but the first is a Java string that
		/// becomes a managed string.
		/// </summary>
		static bool n_PrintLogo_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Strings are immutable on both sides, so unlike result, name is never copied back to
			// Java.
			string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.PrintLogo (name, result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='printLogo' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[Register ("printLogo", "(Ljava/lang/String;[B)Z", "GetPrintLogo_Ljava_lang_String_arrayBHandler")]
		public virtual unsafe bool PrintLogo (string? name, byte[]? result)
		{
			// A new Java string is created for name. It is released in finally without any
			// condition, unlike the array reference, which is freed only when result was non-null.
			var native_name = JNIEnv.NewString (name);
			var native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("printLogo.(Ljava/lang/String;[B)Z", this, __args);
			} finally {
				// The string reference is freed first, and the array cleanup below does not depend
				// on it.
				JNIEnv.DeleteLocalRef (native_name);
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetPrintText_Ljava_lang_String_arrayBHandler ()
		{
			if (cb_printText_Ljava_lang_String_arrayB == null)
				cb_printText_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_PrintText_Ljava_lang_String_arrayB);
			return cb_printText_Ljava_lang_String_arrayB;
		}

		/// <summary>
		/// Same conversion as the printLogo callback: the Java text becomes a managed string and
		/// only the result buffer is written back.
		/// </summary>
		static bool n_PrintText_Ljava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_strText, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? strText = JNIEnv.GetString (native_strText, JniHandleOwnership.DoNotTransfer);
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.PrintText (strText, result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='printText' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]']]"
		[Register ("printText", "(Ljava/lang/String;[B)Z", "GetPrintText_Ljava_lang_String_arrayBHandler")]
		public virtual unsafe bool PrintText (string? strText, byte[]? result)
		{
			// A temporary Java string for strText and a copied result buffer are both created, and
			// both are cleaned up after the call, even if it throws.
			var native_strText = JNIEnv.NewString (strText);
			var native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_strText);
				__args [1] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("printText.(Ljava/lang/String;[B)Z", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_strText);
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Two array handles share the same delegate shape used for two object handles, because JNI
		/// passes both as references.
		/// </summary>
		static Delegate GetReceiveMessage_arrayBarrayIHandler ()
		{
			if (cb_receiveMessage_arrayBarrayI == null)
				cb_receiveMessage_arrayBarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_ReceiveMessage_arrayBarrayI);
			return cb_receiveMessage_arrayBarrayI;
		}

		/// <summary>
		/// Both arguments here are buffers. The byte[] and the int[] are each copied into managed
		/// arrays, passed to ReceiveMessage, and copied back, so values the override stores in
		/// either array reach the Java caller.
		/// </summary>
		static bool n_ReceiveMessage_arrayBarrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_message, IntPtr native_byteReceived)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? message = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_message, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// typeof(int) makes GetArray build an int[] rather than a byte[], which the cast on
			// this line requires.
			int[]? byteReceived = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_byteReceived, JniHandleOwnership.DoNotTransfer, typeof (int));
			bool __ret = __this.ReceiveMessage (message, byteReceived);
			if (message != null)
				JNIEnv.CopyArray (message, native_message);
			if (byteReceived != null)
				JNIEnv.CopyArray (byteReceived, native_byteReceived);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='receiveMessage' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int[]']]"
		[Register ("receiveMessage", "([B[I)Z", "GetReceiveMessage_arrayBarrayIHandler")]
		public virtual unsafe bool ReceiveMessage (byte[]? message, int[]? byteReceived)
		{
			// NewArray is called for the byte[] and the int[] alike. The signature ([B[I)Z
			// requires them in that order.
			var native_message = JNIEnv.NewArray (message);
			var native_byteReceived = JNIEnv.NewArray (byteReceived);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_message);
				__args [1] = new JniArgumentValue (native_byteReceived);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("receiveMessage.([B[I)Z", this, __args);
			} finally {
				// The message buffer and the int buffer are refreshed from Java independently,
				// each only if the caller supplied it.
				if (message != null) {
					JNIEnv.CopyArray (native_message, message);
					JNIEnv.DeleteLocalRef (native_message);
				}
				if (byteReceived != null) {
					JNIEnv.CopyArray (native_byteReceived, byteReceived);
					JNIEnv.DeleteLocalRef (native_byteReceived);
				}
				GC.KeepAlive (message);
				GC.KeepAlive (byteReceived);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The callback returns nothing, so the delegate type has a void return instead of a
		/// boolean one.
		/// </summary>
		static Delegate GetRegisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_Handler ()
		{
			if (cb_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ == null)
				cb_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RegisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_);
			return cb_registerCallback_Lcom_sybeno_pclservice_IPclServiceCallback_;
		}

		static void n_RegisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cb)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Gets the managed view of the Java callback object. The null-forgiving operator
			// treats it as non-null even though RegisterCallback itself accepts null.
			global::Com.Sybeno.Pclservice.IPclServiceCallback cb = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.IPclServiceCallback> (native_cb, JniHandleOwnership.DoNotTransfer)!;
			__this.RegisterCallback (cb);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='registerCallback' and count(parameter)=1 and parameter[1][@type='com.sybeno.pclservice.IPclServiceCallback']]"
		[Register ("registerCallback", "(Lcom/sybeno/pclservice/IPclServiceCallback;)V", "GetRegisterCallback_Lcom_sybeno_pclservice_IPclServiceCallback_Handler")]
		public virtual unsafe void RegisterCallback (global::Com.Sybeno.Pclservice.IPclServiceCallback? cb)
		{
			// The try exists only for GC.KeepAlive: no local reference is created here, so nothing
			// else needs releasing.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The callback object's existing handle is passed, or a Java null when cb is null.
				// Java receives a reference to the object itself, not a copy.
				__args [0] = new JniArgumentValue ((cb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("registerCallback.(Lcom/sybeno/pclservice/IPclServiceCallback;)V", this, __args);
			} finally {
				GC.KeepAlive (cb);
			}
		}

#pragma warning disable 0169
		static Delegate GetResetTerminal_IHandler ()
		{
			if (cb_resetTerminal_I == null)
				cb_resetTerminal_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_ResetTerminal_I);
			return cb_resetTerminal_I;
		}

		/// <summary>
		/// Same primitive-only dispatch as the powerOffTerminal callback: resetInfo arrives by
		/// value and the boolean is returned as is.
		/// </summary>
		static bool n_ResetTerminal_I (IntPtr jnienv, IntPtr native__this, int resetInfo)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.ResetTerminal (resetInfo);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='resetTerminal' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("resetTerminal", "(I)Z", "GetResetTerminal_IHandler")]
		public virtual unsafe bool ResetTerminal (int resetInfo)
		{
			// resetInfo is passed by value under the signature (I)Z, and the Java boolean comes
			// straight back.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (resetInfo);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("resetTerminal.(I)Z", this, __args);
		}

#pragma warning disable 0169
		static Delegate GetSendMessage_arrayBarrayIHandler ()
		{
			if (cb_sendMessage_arrayBarrayI == null)
				cb_sendMessage_arrayBarrayI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_SendMessage_arrayBarrayI);
			return cb_sendMessage_arrayBarrayI;
		}

		/// <summary>
		/// Mirrors the receiveMessage callback. Both message and byteSent are converted to managed
		/// arrays and copied back after SendMessage, so the override can report output through
		/// either array.
		/// </summary>
		static bool n_SendMessage_arrayBarrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_message, IntPtr native_byteSent)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? message = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_message, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int[]? byteSent = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_byteSent, JniHandleOwnership.DoNotTransfer, typeof (int));
			bool __ret = __this.SendMessage (message, byteSent);
			if (message != null)
				JNIEnv.CopyArray (message, native_message);
			if (byteSent != null)
				JNIEnv.CopyArray (byteSent, native_byteSent);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='sendMessage' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int[]']]"
		[Register ("sendMessage", "([B[I)Z", "GetSendMessage_arrayBarrayIHandler")]
		public virtual unsafe bool SendMessage (byte[]? message, int[]? byteSent)
		{
			// Java copies of both arrays are made before the call, and each one is released in
			// finally only if its managed array exists.
			var native_message = JNIEnv.NewArray (message);
			var native_byteSent = JNIEnv.NewArray (byteSent);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_message);
				__args [1] = new JniArgumentValue (native_byteSent);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("sendMessage.([B[I)Z", this, __args);
			} finally {
				if (message != null) {
					JNIEnv.CopyArray (native_message, message);
					JNIEnv.DeleteLocalRef (native_message);
				}
				// byteSent is refreshed from the Java int[] so values Java stored there reach the
				// managed caller.
				if (byteSent != null) {
					JNIEnv.CopyArray (native_byteSent, byteSent);
					JNIEnv.DeleteLocalRef (native_byteSent);
				}
				GC.KeepAlive (message);
				GC.KeepAlive (byteSent);
			}
		}

#pragma warning disable 0169
		static Delegate GetServerStatus_arrayBHandler ()
		{
			if (cb_serverStatus_arrayB == null)
				cb_serverStatus_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ServerStatus_arrayB);
			return cb_serverStatus_arrayB;
		}

		/// <summary>
		/// A single-buffer callback of the same form as openCashDrawer's, dispatching to
		/// ServerStatus.
		/// </summary>
		static bool n_ServerStatus_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.ServerStatus (result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='serverStatus' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("serverStatus", "([B)Z", "GetServerStatus_arrayBHandler")]
		public virtual unsafe bool ServerStatus (byte[]? result)
		{
			// result is an in-out buffer: its contents go to Java, and whatever Java writes into
			// it is copied back before this method returns.
			var native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("serverStatus.([B)Z", this, __args);
			} finally {
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetBacklightLock_IarrayBHandler ()
		{
			if (cb_setBacklightLock_IarrayB == null)
				cb_setBacklightLock_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_SetBacklightLock_IarrayB);
			return cb_setBacklightLock_IarrayB;
		}

		/// <summary>
		/// The @ prefix lets the parameter use the name lock, which is otherwise a C# keyword.
		/// </summary>
		static bool n_SetBacklightLock_IarrayB (IntPtr jnienv, IntPtr native__this, int @lock, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.SetBacklightLock (@lock, result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='setBacklightLock' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("setBacklightLock", "(I[B)Z", "GetSetBacklightLock_IarrayBHandler")]
		public virtual unsafe bool SetBacklightLock (int @lock, byte[]? result)
		{
			var native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order follows (I[B)Z: the int goes first, then the array handle.
				__args [0] = new JniArgumentValue (@lock);
				__args [1] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("setBacklightLock.(I[B)Z", this, __args);
			} finally {
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for a boolean argument with no return value.
		/// </summary>
		static Delegate GetSetLogCat_ZHandler ()
		{
			if (cb_setLogCat_Z == null)
				cb_setLogCat_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetLogCat_Z);
			return cb_setLogCat_Z;
		}

		/// <summary>
		/// A JNI boolean arrives as a bool, and the void return means there is nothing to pass back
		/// to Java.
		/// </summary>
		static void n_SetLogCat_Z (IntPtr jnienv, IntPtr native__this, bool yes)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLogCat (yes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='setLogCat' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setLogCat", "(Z)V", "GetSetLogCat_ZHandler")]
		public virtual unsafe void SetLogCat (bool yes)
		{
			// (Z)V means one boolean and no result, which is why InvokeVirtualVoidMethod is used
			// instead of the boolean variant.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (yes);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setLogCat.(Z)V", this, __args);
		}

#pragma warning disable 0169
		static Delegate GetSetPrinterFont_IarrayBHandler ()
		{
			if (cb_setPrinterFont_IarrayB == null)
				cb_setPrinterFont_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_SetPrinterFont_IarrayB);
			return cb_setPrinterFont_IarrayB;
		}

		/// <summary>
		/// font arrives by value and needs no conversion. Only the result buffer is converted and
		/// copied back after SetPrinterFont runs.
		/// </summary>
		static bool n_SetPrinterFont_IarrayB (IntPtr jnienv, IntPtr native__this, int font, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.SetPrinterFont (font, result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='setPrinterFont' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("setPrinterFont", "(I[B)Z", "GetSetPrinterFont_IarrayBHandler")]
		public virtual unsafe bool SetPrinterFont (int font, byte[]? result)
		{
			// Same int-plus-buffer marshalling as SetBacklightLock. The int slot is filled
			// directly, and only the array needs a Java copy and cleanup.
			var native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (font);
				__args [1] = new JniArgumentValue (native_result);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("setPrinterFont.(I[B)Z", this, __args);
			} finally {
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}

#pragma warning disable 0169
		static Delegate GetSetSignatureCaptureResult_IHandler ()
		{
			if (cb_setSignatureCaptureResult_I == null)
				cb_setSignatureCaptureResult_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSignatureCaptureResult_I);
			return cb_setSignatureCaptureResult_I;
		}

		/// <summary>
		/// Here result is a plain int passed in, not an output buffer, so nothing is copied back
		/// and the Java method returns nothing.
		/// </summary>
		static void n_SetSignatureCaptureResult_I (IntPtr jnienv, IntPtr native__this, int result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSignatureCaptureResult (result);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='setSignatureCaptureResult' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSignatureCaptureResult", "(I)V", "GetSetSignatureCaptureResult_IHandler")]
		public virtual unsafe void SetSignatureCaptureResult (int result)
		{
			// The int travels by value under (I)V, so no handle is created and no cleanup is
			// needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (result);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setSignatureCaptureResult.(I)V", this, __args);
		}

#pragma warning disable 0169
		static Delegate GetSetTerminalTime_arrayBHandler ()
		{
			if (cb_setTerminalTime_arrayB == null)
				cb_setTerminalTime_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetTerminalTime_arrayB);
			return cb_setTerminalTime_arrayB;
		}

		/// <summary>
		/// Java-facing side of setTerminalTime. result is converted to a managed array, passed to
		/// SetTerminalTime, and copied back into Java's array when it is non-null.
		/// </summary>
		static bool n_SetTerminalTime_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			global::Com.Sybeno.Pclservice.PclService __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __ret = __this.SetTerminalTime (result);
			if (result != null)
				JNIEnv.CopyArray (result, native_result);
			return __ret;
		}
#pragma warning restore 0169
	}
}
