/*
 * Declares the managed view of the Java PosClient interface, and its Register attribute names
 * IPosClientInvoker as the wrapper for Java objects that implement it. Each member's Register
 * attribute gives the Java name, the JNI signature and a handler reference. The handler reference
 * takes the form getter name, colon, type, comma, assembly. The runtime uses it when a managed
 * class implements this interface. The handler names must match the static methods in
 * IPosClientInvoker.
 */
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Squareup.Sdk.Pos {
	/// <java-name>
	/// com/squareup/sdk/pos/PosClient
	/// </java-name>
	[global::Android.Runtime.Register ("com/squareup/sdk/pos/PosClient", "", "Com.Squareup.Sdk.Pos.IPosClientInvoker")]
	public interface IPosClient : global::Android.Runtime.IJavaObject {
		/// <java-name>
		/// isPointOfSaleInstalled
		/// </java-name>
		bool IsPointOfSaleInstalled {
			// For a property, the attribute sits on the getter, because on the Java side it is the
			// method isPointOfSaleInstalled.
			[global::Android.Runtime.Register ("isPointOfSaleInstalled", "()Z", "GetIsPointOfSaleInstalledHandler:Com.Squareup.Sdk.Pos.IPosClientInvoker, SquarePointOfSale.Droid")]
			get;
		}

		/// <java-name>
		/// createChargeIntent
		/// </java-name>
		[global::Android.Runtime.Register ("createChargeIntent", "(Lcom/squareup/sdk/pos/ChargeRequest;)Landroid/content/Intent;", "GetCreateChargeIntent_Lcom_squareup_sdk_pos_ChargeRequest_Handler:Com.Squareup.Sdk.Pos.IPosClientInvoker, SquarePointOfSale.Droid")]
		global::Android.Content.Intent CreateChargeIntent (global::Com.Squareup.Sdk.Pos.ChargeRequest? chargeRequest);

		/// <java-name>
		/// launchPointOfSale
		/// </java-name>
		[global::Android.Runtime.Register ("launchPointOfSale", "()V", "GetLaunchPointOfSaleHandler:Com.Squareup.Sdk.Pos.IPosClientInvoker, SquarePointOfSale.Droid")]
		void LaunchPointOfSale ();

		/// <java-name>
		/// openPointOfSalePlayStoreListing
		/// </java-name>
		[global::Android.Runtime.Register ("openPointOfSalePlayStoreListing", "()V", "GetOpenPointOfSalePlayStoreListingHandler:Com.Squareup.Sdk.Pos.IPosClientInvoker, SquarePointOfSale.Droid")]
		void OpenPointOfSalePlayStoreListing ();

		/// <java-name>
		/// parseChargeError
		/// </java-name>
		[global::Android.Runtime.Register ("parseChargeError", "(Landroid/content/Intent;)Lcom/squareup/sdk/pos/ChargeRequest$Error;", "GetParseChargeError_Landroid_content_Intent_Handler:Com.Squareup.Sdk.Pos.IPosClientInvoker, SquarePointOfSale.Droid")]
		global::Com.Squareup.Sdk.Pos.ChargeRequest.Error? ParseChargeError (global::Android.Content.Intent? data);

		/// <java-name>
		/// parseChargeSuccess
		/// </java-name>
		[global::Android.Runtime.Register ("parseChargeSuccess", "(Landroid/content/Intent;)Lcom/squareup/sdk/pos/ChargeRequest$Success;", "GetParseChargeSuccess_Landroid_content_Intent_Handler:Com.Squareup.Sdk.Pos.IPosClientInvoker, SquarePointOfSale.Droid")]
		global::Com.Squareup.Sdk.Pos.ChargeRequest.Success? ParseChargeSuccess (global::Android.Content.Intent? data);

	}
}
