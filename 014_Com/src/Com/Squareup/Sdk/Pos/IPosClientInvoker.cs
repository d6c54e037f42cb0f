/*
 * Lets managed code call methods on a Java PosClient object, and lets Java call into a managed
 * IPosClient implementation. Each interface member has three parts. A cached callback delegate and
 * a static n_ entry point turn Java handles back into managed objects and forward the call to the
 * managed implementation. A public member sends the call to Java using a name-and-signature key.
 * All lookups go through one shared member table bound to the Java class. Instances wrap a Java
 * handle supplied by the runtime, for example the result of PosSdk.CreateClient.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Squareup.Sdk.Pos {

	/// <summary>
	///   <para>A client to Square's Point of Sale API.</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/squareup/sdk/pos/PosClient", DoNotGenerateAcw=true)]
	internal class IPosClientInvoker : global::Java.Lang.Object, global::Com.Squareup.Sdk.Pos.IPosClient {

		/// <summary>
		/// Shared by every instance. The method keys used below are looked up against it, so each
		/// key string must match the Java method's name and JNI signature exactly, or the lookup
		/// fails when the call is made.
		/// </summary>
		static readonly JniPeerMembers _members_com_squareup_sdk_pos_PosClient =
			new XAPeerMembers ("com/squareup/sdk/pos/PosClient", typeof (IPosClientInvoker));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared member table instead of being
		/// looked up again.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members_com_squareup_sdk_pos_PosClient.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Points the base class at the same member table, so base-class calls resolve against the
		/// PosClient class as well.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_squareup_sdk_pos_PosClient; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base binding code which Java class and which
		/// managed type this wrapper stands for.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_squareup_sdk_pos_PosClient.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_squareup_sdk_pos_PosClient.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; transfer decides whether this
		/// wrapper takes over the handle's reference or leaves it with the caller.
		/// </summary>
		public IPosClientInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{}


		/// <summary>
		/// Kept in a static field so the delegate stays reachable for as long as Java may hold the
		/// native function pointer made from it.
		/// </summary>
		static Delegate cb_isPointOfSaleInstalled_IsPointOfSaleInstalled_Z;
#pragma warning disable 0169
		static Delegate GetIsPointOfSaleInstalledHandler ()
		{
			// Null only before the first request; JNINativeWrapper.CreateDelegate wraps the entry
			// point with the runtime's exception handling before it is handed to Java.
			if (cb_isPointOfSaleInstalled_IsPointOfSaleInstalled_Z == null)
				cb_isPointOfSaleInstalled_IsPointOfSaleInstalled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPointOfSaleInstalled);
			return cb_isPointOfSaleInstalled_IsPointOfSaleInstalled_Z;
		}

		/// <summary>
		/// Java reaches this when it calls isPointOfSaleInstalled on a managed implementation;
		/// native__this is borrowed, so DoNotTransfer leaves its reference with Java.
		/// </summary>
		static bool n_IsPointOfSaleInstalled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsPointOfSaleInstalled;
		}
#pragma warning restore 0169

		/// <summary>
		/// The boolean comes straight back from JNI with no object conversion, and the null
		/// argument array means the method takes no parameters.
		/// </summary>
		public unsafe bool IsPointOfSaleInstalled {
			get {
				// The key is the method name, a dot, then the JNI signature: no parameters,
				// returning boolean (Z).
				const string __id = "isPointOfSaleInstalled.()Z";
				try {
					var __rm = _members_com_squareup_sdk_pos_PosClient.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_createChargeIntent_CreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest__Landroid_content_Intent_;
#pragma warning disable 0169
		static Delegate GetCreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_Handler ()
		{
			if (cb_createChargeIntent_CreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest__Landroid_content_Intent_ == null)
				cb_createChargeIntent_CreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest__Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_);
			return cb_createChargeIntent_CreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest__Landroid_content_Intent_;
		}

		/// <summary>
		/// A Java null request becomes a null managed reference. The Intent is returned as a new
		/// local reference, which JNI hands back to the Java caller when this native call returns.
		/// </summary>
		static IntPtr n_CreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_chargeRequest)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Squareup.Sdk.Pos.ChargeRequest? chargeRequest = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest> (native_chargeRequest, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateChargeIntent (chargeRequest!));
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes the request's handle, or Java null when chargeRequest is null; a null Java result
		/// comes back as null.
		/// </summary>
		public unsafe global::Android.Content.Intent? CreateChargeIntent (global::Com.Squareup.Sdk.Pos.ChargeRequest? chargeRequest)
		{
			const string __id = "createChargeIntent.(Lcom/squareup/sdk/pos/ChargeRequest;)Landroid/content/Intent;";
			try {
				// One argument slot on the stack, valid only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((chargeRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) chargeRequest).Handle);
				var __rm = _members_com_squareup_sdk_pos_PosClient.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// TransferLocalRef gives the wrapper ownership of the local reference the call
				// returned, so the reference is not released twice or leaked.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the request wrapper reachable until Java returns, so the garbage collector
				// cannot finalize it and release its handle in the middle of the call.
				GC.KeepAlive (chargeRequest);
			}
		}

		static Delegate cb_launchPointOfSale_LaunchPointOfSale_V;
#pragma warning disable 0169
		static Delegate GetLaunchPointOfSaleHandler ()
		{
			if (cb_launchPointOfSale_LaunchPointOfSale_V == null)
				cb_launchPointOfSale_LaunchPointOfSale_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LaunchPointOfSale);
			return cb_launchPointOfSale_LaunchPointOfSale_V;
		}

		/// <summary>
		/// Entry point for launchPointOfSale; no arguments besides the borrowed this handle, and no
		/// value to return.
		/// </summary>
		static void n_LaunchPointOfSale (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.LaunchPointOfSale ();
		}
#pragma warning restore 0169

		/// <summary>
		/// A void call with no arguments; what it opens is decided entirely by the Java object.
		/// </summary>
		public unsafe void LaunchPointOfSale ()
		{
			const string __id = "launchPointOfSale.()V";
			try {
				_members_com_squareup_sdk_pos_PosClient.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_openPointOfSalePlayStoreListing_OpenPointOfSalePlayStoreListing_V;
#pragma warning disable 0169
		static Delegate GetOpenPointOfSalePlayStoreListingHandler ()
		{
			if (cb_openPointOfSalePlayStoreListing_OpenPointOfSalePlayStoreListing_V == null)
				cb_openPointOfSalePlayStoreListing_OpenPointOfSalePlayStoreListing_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OpenPointOfSalePlayStoreListing);
			return cb_openPointOfSalePlayStoreListing_OpenPointOfSalePlayStoreListing_V;
		}

		/// <summary>
		/// Same shape as n_LaunchPointOfSale, but forwards to the store-listing method.
		/// </summary>
		static void n_OpenPointOfSalePlayStoreListing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OpenPointOfSalePlayStoreListing ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Uses the same no-argument void call pattern as LaunchPointOfSale, with its own key.
		/// </summary>
		public unsafe void OpenPointOfSalePlayStoreListing ()
		{
			const string __id = "openPointOfSalePlayStoreListing.()V";
			try {
				_members_com_squareup_sdk_pos_PosClient.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_parseChargeError_ParseChargeError_Landroid_content_Intent__Lcom_squareup_sdk_pos_ChargeRequest_Error_;
#pragma warning disable 0169
		static Delegate GetParseChargeError_Landroid_content_Intent_Handler ()
		{
			if (cb_parseChargeError_ParseChargeError_Landroid_content_Intent__Lcom_squareup_sdk_pos_ChargeRequest_Error_ == null)
				cb_parseChargeError_ParseChargeError_Landroid_content_Intent__Lcom_squareup_sdk_pos_ChargeRequest_Error_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ParseChargeError_Landroid_content_Intent_);
			return cb_parseChargeError_ParseChargeError_Landroid_content_Intent__Lcom_squareup_sdk_pos_ChargeRequest_Error_;
		}

		/// <summary>
		/// Converts the borrowed Intent handle, then returns the Error as a fresh local reference,
		/// or a zero handle when the implementation returns null.
		/// </summary>
		static IntPtr n_ParseChargeError_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Intent? data = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_data, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ParseChargeError (data));
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends the result Intent to Java and wraps the ChargeRequest$Error it returns. The $ in
		/// the signature marks a nested Java class, which is bound here as ChargeRequest.Error.
		/// </summary>
		public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Error? ParseChargeError (global::Android.Content.Intent? data)
		{
			const string __id = "parseChargeError.(Landroid/content/Intent;)Lcom/squareup/sdk/pos/ChargeRequest$Error;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				var __rm = _members_com_squareup_sdk_pos_PosClient.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Error> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Intent wrapper alive until the Java call has finished, as in
				// CreateChargeIntent.
				GC.KeepAlive (data);
			}
		}

		static Delegate cb_parseChargeSuccess_ParseChargeSuccess_Landroid_content_Intent__Lcom_squareup_sdk_pos_ChargeRequest_Success_;
#pragma warning disable 0169
		static Delegate GetParseChargeSuccess_Landroid_content_Intent_Handler ()
		{
			if (cb_parseChargeSuccess_ParseChargeSuccess_Landroid_content_Intent__Lcom_squareup_sdk_pos_ChargeRequest_Success_ == null)
				cb_parseChargeSuccess_ParseChargeSuccess_Landroid_content_Intent__Lcom_squareup_sdk_pos_ChargeRequest_Success_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ParseChargeSuccess_Landroid_content_Intent_);
			return cb_parseChargeSuccess_ParseChargeSuccess_Landroid_content_Intent__Lcom_squareup_sdk_pos_ChargeRequest_Success_;
		}

		static IntPtr n_ParseChargeSuccess_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Squareup.Sdk.Pos.IPosClient __this = global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.IPosClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Intent? data = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_data, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ParseChargeSuccess (data));
		}
#pragma warning restore 0169

		/// <summary>
		/// Mirrors ParseChargeError with the same Intent argument, but wraps the returned
		/// ChargeRequest$Success instead.
		/// </summary>
		public unsafe global::Com.Squareup.Sdk.Pos.ChargeRequest.Success? ParseChargeSuccess (global::Android.Content.Intent? data)
		{
			const string __id = "parseChargeSuccess.(Landroid/content/Intent;)Lcom/squareup/sdk/pos/ChargeRequest$Success;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				var __rm = _members_com_squareup_sdk_pos_PosClient.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Squareup.Sdk.Pos.ChargeRequest.Success> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (data);
			}
		}

	}
}
