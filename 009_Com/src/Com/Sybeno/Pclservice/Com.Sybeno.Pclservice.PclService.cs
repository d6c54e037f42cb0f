/*
 * Binds a Java Android service class to C# so that managed code can call its Java methods and Java
 * can call back into C# overrides of them. Each Java method has up to three parts here: a static
 * factory that builds and caches a callback delegate, a static n_ callback that Java enters when
 * it calls the method on an object with a managed peer, and a public virtual method that calls the
 * Java method. Outgoing calls copy managed arrays and strings into new Java objects, pack the
 * arguments into a stack buffer and dispatch through _members by a "name.signature" key. Their
 * finally blocks then copy arrays back and release local references. Incoming callbacks copy Java
 * arrays into managed ones, run the managed method, and copy the arrays back, so arrays act as
 * in/out buffers in both directions.
 */
using System;
using Android.App;
using Android.Runtime;
using Java.Interop;

namespace Com.Sybeno.Pclservice {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']"
	public partial class PclService : global::Android.App.Service, global::Com.Sybeno.Pclservice.IPclService {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='setTerminalTime' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setTerminalTime", "([B)Z", "GetSetTerminalTime_arrayBHandler")]
		public virtual unsafe bool SetTerminalTime (byte[] result)
		{
			// The key is the Java method name, a dot, and its JNI signature; "([B)Z" means one
			// byte[] parameter and a boolean result. The method is looked up by this key, so it
			// must match the Java declaration exactly.
			const string __id = "setTerminalTime.([B)Z";
			// The Java method works on this new Java byte[] copy, not on the managed array itself.
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				// One slot per Java parameter. The buffer lives on the stack until the method
				// returns, so nothing has to be freed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// Virtual dispatch on the Java object behind this, so a Java-side override of
				// setTerminalTime runs if there is one.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The Java method may have written into its copy, so copying it back lets the
				// caller read output from result. Being in finally, the copy-back and the local
				// reference release happen even if the call throws.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				// Keeps result reachable until the Java call and the copy-back are done.
				GC.KeepAlive (result);
			}
		}

		/// <summary>
		/// Builds the delegate that lets Java reach n_SetTerminalTimeZone_arrayB. It is stored in
		/// the cb_ field, so every later call returns the same instance. Its delegate type matches
		/// the callback's shape: environment pointer, object pointer, one reference argument, bool
		/// result.
		/// </summary>
		static Delegate GetSetTerminalTimeZone_arrayBHandler ()
		{
			if (cb_setTerminalTimeZone_arrayB == null)
				cb_setTerminalTimeZone_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z)n_SetTerminalTimeZone_arrayB)!;

			return cb_setTerminalTimeZone_arrayB!;
		}

		/// <summary>
		/// Java enters here when setTerminalTimeZone is called on an object that has a managed
		/// peer. The result array round-trips through a managed copy, so a C# override can fill it
		/// for the Java caller.
		/// </summary>
		static bool n_SetTerminalTimeZone_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			// DoNotTransfer: the handle belongs to the JNI call frame, so it is neither taken over
			// nor released here.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A managed copy of the Java array; the copy-back below is skipped when it is null.
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Virtual call, so a C# subclass override of SetTerminalTimeZone runs here.
			bool __rm = __this.SetTerminalTimeZone (result);
			// Pushes whatever the managed method wrote into the caller's Java array, which would
			// otherwise not see it.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='setTerminalTimeZone' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setTerminalTimeZone", "([B)Z", "GetSetTerminalTimeZone_arrayBHandler")]
		public virtual unsafe bool SetTerminalTimeZone (byte[] result)
		{
			// Same signature shape as setTerminalTime: a byte[] in, a boolean out.
			const string __id = "setTerminalTimeZone.([B)Z";
			// The Java copy that the Java method reads and may write.
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_result);
				// Dispatched virtually, so a Java override of setTerminalTimeZone is honoured.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copy back, then free the JNI local reference. Both are skipped when result is
				// null.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				GC.KeepAlive (result);
			}
		}

		/// <summary>
		/// Caches the delegate for n_SetexchangeWaitTime1us_I. Its shape takes one int argument and
		/// returns a bool.
		/// </summary>
		static Delegate GetSetexchangeWaitTime1us_IHandler ()
		{
			if (cb_setexchangeWaitTime1us_I == null)
				cb_setexchangeWaitTime1us_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z)n_SetexchangeWaitTime1us_I)!;

			return cb_setexchangeWaitTime1us_I!;
		}

		/// <summary>
		/// Java int and C# int are both 32-bit signed, so time passes through unchanged.
		/// </summary>
		static bool n_SetexchangeWaitTime1us_I (IntPtr jnienv, IntPtr native__this, int time)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			bool __rm = __this.SetexchangeWaitTime1us (time);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='setexchangeWaitTime1us' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setexchangeWaitTime1us", "(I)Z", "GetSetexchangeWaitTime1us_IHandler")]
		public virtual unsafe bool SetexchangeWaitTime1us (int time)
		{
			// "(I)Z": one int parameter and a boolean result.
			const string __id = "setexchangeWaitTime1us.(I)Z";

			// No array or string is created, so no try/finally or cleanup is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (time);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);

			return __rm;
		}

		/// <summary>
		/// Delegate shape with no arguments beyond the environment and the object, returning int.
		/// </summary>
		static Delegate GetShouldAddSignatureHandler ()
		{
			if (cb_shouldAddSignature == null)
				cb_shouldAddSignature = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I)n_ShouldAddSignature)!;

			return cb_shouldAddSignature!;
		}

		/// <summary>
		/// Callback for shouldAddSignature; the int result goes back to Java as is.
		/// </summary>
		static int n_ShouldAddSignature (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __rm = __this.ShouldAddSignature ();
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='shouldAddSignature' and count(parameter)=0]"
		[Register ("shouldAddSignature", "()I", "GetShouldAddSignatureHandler")]
		public virtual unsafe int ShouldAddSignature ()
		{
			// "()I": no parameters and an int result.
			const string __id = "shouldAddSignature.()I";

			// No parameters, so a null argument pointer is passed instead of a buffer.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Lazily created and cached in cb_shouldCutPaper, like the other handler factories.
		/// </summary>
		static Delegate GetShouldCutPaperHandler ()
		{
			if (cb_shouldCutPaper == null)
				cb_shouldCutPaper = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I)n_ShouldCutPaper)!;

			return cb_shouldCutPaper!;
		}

		/// <summary>
		/// Resolves the managed peer and forwards to ShouldCutPaper, which may be overridden in C#.
		/// </summary>
		static int n_ShouldCutPaper (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __rm = __this.ShouldCutPaper ();
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='shouldCutPaper' and count(parameter)=0]"
		[Register ("shouldCutPaper", "()I", "GetShouldCutPaperHandler")]
		public virtual unsafe int ShouldCutPaper ()
		{
			// "()I": no parameters and an int result.
			const string __id = "shouldCutPaper.()I";

			// Null argument pointer because the method takes no parameters.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Cached delegate factory for the shouldEndReceipt callback.
		/// </summary>
		static Delegate GetShouldEndReceiptHandler ()
		{
			if (cb_shouldEndReceipt == null)
				cb_shouldEndReceipt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I)n_ShouldEndReceipt)!;

			return cb_shouldEndReceipt!;
		}

		/// <summary>
		/// Java-to-managed entry for shouldEndReceipt; no arguments to marshal.
		/// </summary>
		static int n_ShouldEndReceipt (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __rm = __this.ShouldEndReceipt ();
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='shouldEndReceipt' and count(parameter)=0]"
		[Register ("shouldEndReceipt", "()I", "GetShouldEndReceiptHandler")]
		public virtual unsafe int ShouldEndReceipt ()
		{
			// "()I": no parameters and an int result.
			const string __id = "shouldEndReceipt.()I";

			// Virtual dispatch with no arguments.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Delegate shape: one int argument and an int result.
		/// </summary>
		static Delegate GetShouldFeedPaper_IHandler ()
		{
			if (cb_shouldFeedPaper_I == null)
				cb_shouldFeedPaper_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I)n_ShouldFeedPaper_I)!;

			return cb_shouldFeedPaper_I!;
		}

		/// <summary>
		/// dwLines is forwarded unchanged to the managed method.
		/// </summary>
		static int n_ShouldFeedPaper_I (IntPtr jnienv, IntPtr native__this, int dwLines)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __rm = __this.ShouldFeedPaper (dwLines);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='shouldFeedPaper' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("shouldFeedPaper", "(I)I", "GetShouldFeedPaper_IHandler")]
		public virtual unsafe int ShouldFeedPaper (int dwLines)
		{
			// "(I)I": one int parameter and an int result.
			const string __id = "shouldFeedPaper.(I)I";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The single slot holds dwLines by value; no JNI reference is involved.
			__args [0] = new JniArgumentValue (dwLines);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		/// <summary>
		/// Delegate shape: two ints, one reference, one byte, returning int, matching
		/// n_ShouldPrintImage_IIarrayBB's parameters.
		/// </summary>
		static Delegate GetShouldPrintImage_IIarrayBBHandler ()
		{
			if (cb_shouldPrintImage_IIarrayBB == null)
				cb_shouldPrintImage_IIarrayBB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIILB_I)n_ShouldPrintImage_IIarrayBB)!;

			return cb_shouldPrintImage_IIarrayBB!;
		}

		/// <summary>
		/// Java byte is signed, so justification arrives as sbyte; for example, a byte with all
		/// bits set arrives as -1, not 255.
		/// </summary>
		static int n_ShouldPrintImage_IIarrayBB (IntPtr jnienv, IntPtr native__this, int width, int height, IntPtr native_image, sbyte justification)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the image bytes, given to the managed method.
			byte[]? image = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_image, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __rm = __this.ShouldPrintImage (width, height, image, justification);
			// Writes any change the managed method made to image back into the Java array.
			if (image != null)
				global::Android.Runtime.JNIEnv.CopyArray (image, native_image);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='shouldPrintImage' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='byte[]'] and parameter[4][@type='byte']]"
		[Register ("shouldPrintImage", "(II[BB)I", "GetShouldPrintImage_IIarrayBBHandler")]
		public virtual unsafe int ShouldPrintImage (int width, int height, byte[] image, sbyte justification)
		{
			// "(II[BB)I": int width, int height, byte[] image, byte justification, and an int
			// result.
			const string __id = "shouldPrintImage.(II[BB)I";
			// Java copy of the image bytes; width and height travel separately as plain ints.
			IntPtr native_image = JNIEnv.NewArray (image);
			try {
				// Slots must follow the order of the JNI signature: width, height, image,
				// justification.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (width);
				__args [1] = new JniArgumentValue (height);
				// The Java array's handle, not the managed array, is what Java receives.
				__args [2] = new JniArgumentValue (native_image);
				__args [3] = new JniArgumentValue (justification);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Copy back and release only when an image was supplied.
				if (image != null) {
					JNIEnv.CopyArray (native_image, image);
					JNIEnv.DeleteLocalRef (native_image);
				}
				// Keeps image reachable until after the Java call and the copy-back.
				GC.KeepAlive (image);
			}
		}

		/// <summary>
		/// Delegate shape for six arguments: one reference, two bytes, one char, two bytes,
		/// returning int.
		/// </summary>
		static Delegate GetShouldPrintText_arrayBBBCBBHandler ()
		{
			if (cb_shouldPrintText_arrayBBBCBB == null)
				cb_shouldPrintText_arrayBBBCBB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLBBCBB_I)n_ShouldPrintText_arrayBBBCBB)!;

			return cb_shouldPrintText_arrayBBBCBB!;
		}

		/// <summary>
		/// Java char and C# char are both 16-bit UTF-16 code units, so mode passes through without
		/// conversion; the byte-typed arguments arrive as sbyte.
		/// </summary>
		static int n_ShouldPrintText_arrayBBBCBB (IntPtr jnienv, IntPtr native__this, IntPtr native_text, sbyte font, sbyte justification, char mode, sbyte bold, sbyte charset)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Managed copy of the text bytes; the bytes are not decoded into a string here.
			byte[]? text = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_text, JniHandleOwnership.DoNotTransfer, typeof (byte));
			int __rm = __this.ShouldPrintText (text, font, justification, mode, bold, charset);
			// Mirrors managed edits to text back into the Java array.
			if (text != null)
				global::Android.Runtime.JNIEnv.CopyArray (text, native_text);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='shouldPrintText' and count(parameter)=6 and parameter[1][@type='byte[]'] and parameter[2][@type='byte'] and parameter[3][@type='byte'] and parameter[4][@type='char'] and parameter[5][@type='byte'] and parameter[6][@type='byte']]"
		[Register ("shouldPrintText", "([BBBCBB)I", "GetShouldPrintText_arrayBBBCBBHandler")]
		public virtual unsafe int ShouldPrintText (byte[] text, sbyte font, sbyte justification, char mode, sbyte bold, sbyte charset)
		{
			// "([BBBCBB)I": byte[] text, byte font, byte justification, char mode, byte bold, byte
			// charset, and an int result.
			const string __id = "shouldPrintText.([BBBCBB)I";
			// The bytes are copied as they are into a new Java array; no text encoding is applied.
			IntPtr native_text = JNIEnv.NewArray (text);
			try {
				// Six slots in signature order; swapping two byte arguments would still compile
				// but would send them to the wrong parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_text);
				__args [1] = new JniArgumentValue (font);
				__args [2] = new JniArgumentValue (justification);
				__args [3] = new JniArgumentValue (mode);
				__args [4] = new JniArgumentValue (bold);
				__args [5] = new JniArgumentValue (charset);
				// Virtual dispatch returning the Java int result.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Release the Java copy only after its contents have been copied back.
				if (text != null) {
					JNIEnv.CopyArray (native_text, text);
					JNIEnv.DeleteLocalRef (native_text);
				}
				GC.KeepAlive (text);
			}
		}

		/// <summary>
		/// Delegate shape: one byte argument and an int result.
		/// </summary>
		static Delegate GetShouldStartReceipt_BHandler ()
		{
			if (cb_shouldStartReceipt_B == null)
				cb_shouldStartReceipt_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPB_I)n_ShouldStartReceipt_B)!;

			return cb_shouldStartReceipt_B!;
		}

		/// <summary>
		/// type comes in as a signed Java byte.
		/// </summary>
		static int n_ShouldStartReceipt_B (IntPtr jnienv, IntPtr native__this, sbyte type)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __rm = __this.ShouldStartReceipt (type);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='shouldStartReceipt' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("shouldStartReceipt", "(B)I", "GetShouldStartReceipt_BHandler")]
		public virtual unsafe int ShouldStartReceipt (sbyte type)
		{
			// "(B)I": one byte parameter and an int result.
			const string __id = "shouldStartReceipt.(B)I";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// type passes by value as a Java byte.
			__args [0] = new JniArgumentValue (type);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		/// <summary>
		/// Cached delegate for the stopPcl callback.
		/// </summary>
		static Delegate GetStopPclHandler ()
		{
			if (cb_stopPcl == null)
				cb_stopPcl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I)n_StopPcl)!;

			return cb_stopPcl!;
		}

		/// <summary>
		/// Forwards Java's stopPcl call to the possibly overridden StopPcl.
		/// </summary>
		static int n_StopPcl (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			int __rm = __this.StopPcl ();
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='stopPcl' and count(parameter)=0]"
		[Register ("stopPcl", "()I", "GetStopPclHandler")]
		public virtual unsafe int StopPcl ()
		{
			// "()I": no parameters and an int result.
			const string __id = "stopPcl.()I";

			// No arguments, so a null buffer is passed.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Delegate shape: reference, int, reference, int, reference, returning bool, matching the
		/// string and two byte arrays of storeLogo.
		/// </summary>
		static Delegate GetStoreLogo_Ljava_lang_String_IarrayBIarrayBHandler ()
		{
			if (cb_storeLogo_Ljava_lang_String_IarrayBIarrayB == null)
				cb_storeLogo_Ljava_lang_String_IarrayBIarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLILIL_Z)n_StoreLogo_Ljava_lang_String_IarrayBIarrayB)!;

			return cb_storeLogo_Ljava_lang_String_IarrayBIarrayB!;
		}

		/// <summary>
		/// Unmarshals the name, both arrays and the two ints, then calls StoreLogo. Afterwards both
		/// arrays, but not the string, are copied back into the Java arrays.
		/// </summary>
		static bool n_StoreLogo_Ljava_lang_String_IarrayBIarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_name, int type, IntPtr native_bmpBuf, int bmpSize, IntPtr native_result)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java strings are immutable, so name is read once into a managed string and never
			// copied back.
			string? name = global::Android.Runtime.JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			// bmpBuf and result each get their own managed copy.
			byte[]? bmpBuf = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_bmpBuf, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __rm = __this.StoreLogo (name, type, bmpBuf, bmpSize, result);
			// Changes to bmpBuf are mirrored back as well, not just those to result.
			if (bmpBuf != null)
				global::Android.Runtime.JNIEnv.CopyArray (bmpBuf, native_bmpBuf);
			// This is where a managed override's output in result reaches the Java caller.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='storeLogo' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='byte[]'] and parameter[4][@type='int'] and parameter[5][@type='byte[]']]"
		[Register ("storeLogo", "(Ljava/lang/String;I[BI[B)Z", "GetStoreLogo_Ljava_lang_String_IarrayBIarrayBHandler")]
		public virtual unsafe bool StoreLogo (string? name, int type, byte[]? bmpBuf, int bmpSize, byte[]? result)
		{
			// "(Ljava/lang/String;I[BI[B)Z": String name, int type, byte[] bmpBuf, int bmpSize,
			// byte[] result, and a boolean result.
			const string __id = "storeLogo.(Ljava/lang/String;I[BI[B)Z";
			// Creates a Java string holding a copy of name.
			IntPtr native_name = JNIEnv.NewString (name);
			// Each array gets its own Java copy; bmpSize is passed separately as an int.
			IntPtr native_bmpBuf = JNIEnv.NewArray (bmpBuf);
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				// Five slots in signature order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (type);
				__args [2] = new JniArgumentValue (native_bmpBuf);
				__args [3] = new JniArgumentValue (bmpSize);
				__args [4] = new JniArgumentValue (native_result);
				// Virtual boolean dispatch with all five arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Unlike the arrays, the string's reference is released without a null check and
				// with no copy-back.
				JNIEnv.DeleteLocalRef (native_name);
				// Java may have changed the bitmap buffer too, so it is copied back before its
				// reference is released.
				if (bmpBuf != null) {
					JNIEnv.CopyArray (native_bmpBuf, bmpBuf);
					JNIEnv.DeleteLocalRef (native_bmpBuf);
				}
				// Copying result back makes it the output buffer for the caller.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				// Both arrays stay reachable until the cleanup above has finished.
				GC.KeepAlive (bmpBuf);
				GC.KeepAlive (result);
			}
		}

		/// <summary>
		/// Delegate shape: one reference argument and no return value.
		/// </summary>
		static Delegate GetSubmitSignatureWithImage_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_submitSignatureWithImage_Landroid_graphics_Bitmap_ == null)
				cb_submitSignatureWithImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V)n_SubmitSignatureWithImage_Landroid_graphics_Bitmap_)!;

			return cb_submitSignatureWithImage_Landroid_graphics_Bitmap_!;
		}

		/// <summary>
		/// Callback for submitSignatureWithImage; a void Java method, so nothing is returned.
		/// </summary>
		static void n_SubmitSignatureWithImage_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bmp)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Bitmap handle in a managed peer. There is no null-forgiving operator here,
			// so bmp may be null when it reaches the managed method.
			var bmp = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bmp, JniHandleOwnership.DoNotTransfer);
			__this.SubmitSignatureWithImage (bmp);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='submitSignatureWithImage' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("submitSignatureWithImage", "(Landroid/graphics/Bitmap;)V", "GetSubmitSignatureWithImage_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe void SubmitSignatureWithImage (global::Android.Graphics.Bitmap? bmp)
		{
			// "(Landroid/graphics/Bitmap;)V": one Bitmap parameter and a void result.
			const string __id = "submitSignatureWithImage.(Landroid/graphics/Bitmap;)V";

			// No arrays are created, so the try/finally exists only for the KeepAlive call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Bitmap peer itself is passed; its existing Java handle is used, so no new
				// local reference needs deleting.
				__args [0] = new JniArgumentValue (bmp);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed Bitmap wrapper, and with it the handle Java is using, alive
				// until the call returns.
				GC.KeepAlive (bmp);
			}
		}

		/// <summary>
		/// Delegate shape: two references and a bool result, for the TmsParam overload of
		/// tmsReadParam.
		/// </summary>
		static Delegate GetTmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayBHandler ()
		{
			if (cb_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB == null)
				cb_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z)n_TmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB)!;

			return cb_tmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB!;
		}

		/// <summary>
		/// Resolves both the service and the TmsParam peer, copies result into a managed array,
		/// then calls the managed overload.
		/// </summary>
		static bool n_TmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_param, IntPtr native_result)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The TmsParam object is wrapped, not copied, so changes to it are made on the Java
			// object itself.
			var param = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TmsParam> (native_param, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			bool __rm = __this.TmsReadParam (param, result);
			// Only result needs copying back; param already refers to the live Java object.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='tmsReadParam' and count(parameter)=2 and parameter[1][@type='com.sybeno.pclservice.TmsParam'] and parameter[2][@type='byte[]']]"
		[Register ("tmsReadParam", "(Lcom/sybeno/pclservice/TmsParam;[B)Z", "GetTmsReadParam_Lcom_sybeno_pclservice_TmsParam_arrayBHandler")]
		public virtual unsafe bool TmsReadParam (global::Com.Sybeno.Pclservice.TmsParam? param, byte[]? result)
		{
			// "(Lcom/sybeno/pclservice/TmsParam;[B)Z": one TmsParam and one byte[], returning a
			// boolean. This signature tells it apart from the string-array overload of the same
			// Java name.
			const string __id = "tmsReadParam.(Lcom/sybeno/pclservice/TmsParam;[B)Z";
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null param is sent as IntPtr.Zero, which Java sees as null. Otherwise the
				// peer's existing handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue ((param == null) ? IntPtr.Zero : param.Handle);
				__args [1] = new JniArgumentValue (native_result);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Copies the Java method's output into result, then frees the local reference.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				// Keeps the TmsParam peer alive so its handle stays valid through the call.
				GC.KeepAlive (param);
				GC.KeepAlive (result);
			}
		}

		/// <summary>
		/// Delegate shape: six reference arguments and a bool result, for the string-array overload
		/// of tmsReadParam.
		/// </summary>
		static Delegate GetTmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayBHandler ()
		{
			if (cb_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB == null)
				cb_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLLL_Z)n_TmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB)!;

			return cb_tmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB!;
		}

		/// <summary>
		/// Each of the five string arrays and the byte array is copied into a managed array, the
		/// managed overload runs, and every non-null array is copied back. A managed override can
		/// therefore replace elements, for example ip_addr[0], and the Java caller sees the change.
		/// </summary>
		static bool n_TmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_ip_addr, IntPtr native_port, IntPtr native_identifier, IntPtr native_ssl_profiles, IntPtr native_current_ssl_profile, IntPtr native_result)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// String arrays are converted element by element into managed strings.
			string[]? ip_addr = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_ip_addr, JniHandleOwnership.DoNotTransfer, typeof (string));
			string[]? port = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_port, JniHandleOwnership.DoNotTransfer, typeof (string));
			string[]? identifier = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_identifier, JniHandleOwnership.DoNotTransfer, typeof (string));
			string[]? ssl_profiles = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_ssl_profiles, JniHandleOwnership.DoNotTransfer, typeof (string));
			string[]? current_ssl_profile = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_current_ssl_profile, JniHandleOwnership.DoNotTransfer, typeof (string));
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Virtual call, so a C# override of this overload runs.
			bool __rm = __this.TmsReadParam (ip_addr, port, identifier, ssl_profiles, current_ssl_profile, result);
			// Copy-backs run in parameter order; each is skipped when its array is null.
			if (ip_addr != null)
				global::Android.Runtime.JNIEnv.CopyArray (ip_addr, native_ip_addr);
			if (port != null)
				global::Android.Runtime.JNIEnv.CopyArray (port, native_port);
			if (identifier != null)
				global::Android.Runtime.JNIEnv.CopyArray (identifier, native_identifier);
			if (ssl_profiles != null)
				global::Android.Runtime.JNIEnv.CopyArray (ssl_profiles, native_ssl_profiles);
			// current_ssl_profile is copied back like the other arrays.
			if (current_ssl_profile != null)
				global::Android.Runtime.JNIEnv.CopyArray (current_ssl_profile, native_current_ssl_profile);
			// result is copied back last, after the five string arrays.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='tmsReadParam' and count(parameter)=6 and parameter[1][@type='java.lang.String[]'] and parameter[2][@type='java.lang.String[]'] and parameter[3][@type='java.lang.String[]'] and parameter[4][@type='java.lang.String[]'] and parameter[5][@type='java.lang.String[]'] and parameter[6][@type='byte[]']]"
		[Register ("tmsReadParam", "([Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[B)Z", "GetTmsReadParam_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayLjava_lang_String_arrayBHandler")]
		public virtual unsafe bool TmsReadParam (string[]? ip_addr, string[]? port, string[]? identifier, string[]? ssl_profiles, string[]? current_ssl_profile, byte[]? result)
		{
			// Five String[] parameters followed by one byte[], returning a boolean. The signature
			// differs from the TmsParam overload, so each resolves to its own Java method.
			const string __id = "tmsReadParam.([Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[Ljava/lang/String;[B)Z";
			// Each managed string array becomes a new Java String[]; the Java method works on
			// these copies.
			IntPtr native_ip_addr = JNIEnv.NewArray (ip_addr);
			IntPtr native_port = JNIEnv.NewArray (port);
			IntPtr native_identifier = JNIEnv.NewArray (identifier);
			IntPtr native_ssl_profiles = JNIEnv.NewArray (ssl_profiles);
			IntPtr native_current_ssl_profile = JNIEnv.NewArray (current_ssl_profile);
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				// Six slots in signature order: ip_addr, port, identifier, ssl_profiles,
				// current_ssl_profile, result.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_ip_addr);
				__args [1] = new JniArgumentValue (native_port);
				__args [2] = new JniArgumentValue (native_identifier);
				__args [3] = new JniArgumentValue (native_ssl_profiles);
				__args [4] = new JniArgumentValue (native_current_ssl_profile);
				__args [5] = new JniArgumentValue (native_result);
				// Virtual boolean dispatch with all six array references.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Each array is copied back and its local reference released independently, so a
				// null in one does not affect the others.
				if (ip_addr != null) {
					JNIEnv.CopyArray (native_ip_addr, ip_addr);
					JNIEnv.DeleteLocalRef (native_ip_addr);
				}
				if (port != null) {
					JNIEnv.CopyArray (native_port, port);
					JNIEnv.DeleteLocalRef (native_port);
				}
				if (identifier != null) {
					JNIEnv.CopyArray (native_identifier, identifier);
					JNIEnv.DeleteLocalRef (native_identifier);
				}
				if (ssl_profiles != null) {
					JNIEnv.CopyArray (native_ssl_profiles, ssl_profiles);
					JNIEnv.DeleteLocalRef (native_ssl_profiles);
				}
				if (current_ssl_profile != null) {
					JNIEnv.CopyArray (native_current_ssl_profile, current_ssl_profile);
					JNIEnv.DeleteLocalRef (native_current_ssl_profile);
				}
				// result carries the Java method's output back to the caller.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				// Every managed array stays reachable until all copy-backs above have finished.
				GC.KeepAlive (ip_addr);
				GC.KeepAlive (port);
				GC.KeepAlive (identifier);
				GC.KeepAlive (ssl_profiles);
				GC.KeepAlive (current_ssl_profile);
				GC.KeepAlive (result);
			}
		}

		/// <summary>
		/// Delegate shape: two references and a bool result, for tmsWriteParam.
		/// </summary>
		static Delegate GetTmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayBHandler ()
		{
			if (cb_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB == null)
				cb_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z)n_TmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB)!;

			return cb_tmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB!;
		}

		/// <summary>
		/// Same marshalling as the TmsParam overload of tmsReadParam: the param peer is wrapped,
		/// and result round-trips through a managed copy.
		/// </summary>
		static bool n_TmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_param, IntPtr native_result)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.PclService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var param = global::Java.Lang.Object.GetObject<global::Com.Sybeno.Pclservice.TmsParam> (native_param, JniHandleOwnership.DoNotTransfer)!;
			byte[]? result = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_result, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Virtual call, so a C# override of TmsWriteParam runs here.
			bool __rm = __this.TmsWriteParam (param, result);
			// Mirrors the managed method's writes to result back into the Java array.
			if (result != null)
				global::Android.Runtime.JNIEnv.CopyArray (result, native_result);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.sybeno.pclservice']/class[@name='PclService']/method[@name='tmsWriteParam' and count(parameter)=2 and parameter[1][@type='com.sybeno.pclservice.TmsParam'] and parameter[2][@type='byte[]']]"
		[Register ("tmsWriteParam", "(Lcom/sybeno/pclservice/TmsParam;[B)Z", "GetTmsWriteParam_Lcom_sybeno_pclservice_TmsParam_arrayBHandler")]
		public virtual unsafe bool TmsWriteParam (global::Com.Sybeno.Pclservice.TmsParam? param, byte[]? result)
		{
			// "(Lcom/sybeno/pclservice/TmsParam;[B)Z": the same parameter list as the TmsParam
			// overload of tmsReadParam, but a different Java method name.
			const string __id = "tmsWriteParam.(Lcom/sybeno/pclservice/TmsParam;[B)Z";
			IntPtr native_result = JNIEnv.NewArray (result);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null param becomes a Java null; otherwise the peer's own handle is passed,
				// with nothing to release afterwards.
				__args [0] = new JniArgumentValue ((param == null) ? IntPtr.Zero : param.Handle);
				__args [1] = new JniArgumentValue (native_result);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The Java method's output in its copy is copied into result before the reference
				// is freed.
				if (result != null) {
					JNIEnv.CopyArray (native_result, result);
					JNIEnv.DeleteLocalRef (native_result);
				}
				// Keeps both the param peer and the result array reachable until cleanup is
				// complete.
				GC.KeepAlive (param);
				GC.KeepAlive (result);
			}
		}
	}
}
