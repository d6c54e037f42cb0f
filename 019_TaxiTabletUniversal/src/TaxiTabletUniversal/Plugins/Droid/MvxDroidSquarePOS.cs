/*
 * Starts a card-only charge in the Square Point of Sale app through its Android SDK and decodes
 * the result the app sends back. RequestPayment builds the charge and launches it with the
 * caller's request code. If the app is missing, it shows a dialog whose positive button opens the
 * app's store listing instead. The outcome arrives in the current activity's activity-result
 * handling, where ParseSuccessResponse or ParseFailureResponse turns the returned Intent into
 * strings.
 */
using Android.App;
using Android.Content;
using Com.Squareup.Sdk.Pos;
using Java.Util.Concurrent;
using Microsoft.Maui.ApplicationModel;
using System.Globalization;
using TaxiTabletUniversal.Shared;
using ChargeRequest = Com.Squareup.Sdk.Pos.ChargeRequest;
using IPosClient = Com.Squareup.Sdk.Pos.IPosClient;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidSquarePOS : ISquarePOS
    {
        readonly IPosClient _PosClient;
        readonly PointOfSaleActions _PosClientActions;

        /// <summary>
        /// The client is bound to whichever activity is current at construction time.
        /// </summary>
        public MvxDroidSquarePOS()
        {
            _PosClient = PosSdk.CreateClient(Platform.CurrentActivity, "YOUR_SQUARE_APPLICATION_ID");
            _PosClientActions = new PointOfSaleActions(_PosClient);
        }

        public void RequestPayment(int requestCode, RegionInfo currentRegion, CultureInfo currentCulture, decimal chargeAmount, string note, string metadata)
        {
            if (_PosClient.IsPointOfSaleInstalled)
            {
                // The SDK takes the amount in minor units, and the currency code comes from the
                // region's ISO currency symbol.
                var amount = TaxiTabletUniversal.Money.DecimalToCents(chargeAmount, currentCulture);

                var currency = CurrencyCode.ValueOf(currentRegion.ISOCurrencySymbol);

                // Auto-return brings the app back 3200 ms after completion, only card tenders are
                // offered, and customer and business-location ids are left empty.
                var request = new ChargeRequest.Builder(amount, currency)
                    .Note(note)
                    .RequestMetadata(metadata)
                    .CustomerId(string.Empty)
                    .EnforceBusinessLocation(string.Empty)
                    .AutoReturn(3200, TimeUnit.Milliseconds)
                    .RestrictTendersTo(ChargeRequest.TenderType.Card)
                    .Build();
                try
                {
                    Intent intent = _PosClient.CreateChargeIntent(request);
                    // No outcome is returned here; it comes back to the current activity tagged
                    // with requestCode.
                    Platform.CurrentActivity.StartActivityForResult(intent, requestCode);
                }
                catch (ActivityNotFoundException)
                {
                    // Square Point of Sale is not installed.
                    // This should never happen because you've already called
                    // posClient#isPointOfSaleInstalled.
                }
                catch (Exception e)
                {
                }
            }
            else
            {
                // Cancel has a null listener, so that button just closes the dialog.
                new AlertDialog.Builder(Platform.CurrentActivity)
                        .SetTitle("Square Point of Sale is not installed")
                        .SetMessage("Please download Square Point of Sale from the Play Store.")
                        .SetPositiveButton("Open Play Store", _PosClientActions)
                        .SetNegativeButton("Cancel", (IDialogInterfaceOnClickListener)null)
                        .Show();
            }
        }

        /// <summary>
        /// data must be the result Intent; the tuple holds the client transaction id, the server
        /// transaction id and the request metadata echoed back, in that order.
        /// </summary>
        public (string transationNo, string serverTransationNo, string txResult) ParseSuccessResponse(object data)
        {
            var success = _PosClient.ParseChargeSuccess(data as Intent);
            return (success.ClientTransactionId, success.ServerTransactionId, success.RequestMetadata);
        }

        /// <summary>
        /// Returns the error code as text, the SDK's debug description and the echoed request
        /// metadata, in that order.
        /// </summary>
        public (string errorCode, string errorDomain, string errorDescription) ParseFailureResponse(object data)
        {
            var failure = _PosClient.ParseChargeError(data as Intent);
            return (failure.Code.ToString(), failure.DebugDescription, failure.RequestMetadata);
        }

        /// <summary>
        /// Dialog button listener that opens the Play Store listing for Point of Sale.
        /// </summary>
        internal class PointOfSaleActions : Java.Lang.Object, IDialogInterfaceOnClickListener
        {
            readonly IPosClient _PosClient;

            public PointOfSaleActions(IPosClient posClient)
            {
                _PosClient = posClient;
            }

            public void OnClick(IDialogInterface dialog, int which)
            {
                _PosClient.OpenPointOfSalePlayStoreListing();
            }
        }
    }
}
