/*
 * Drives a Bluetooth card terminal through the Cynolia controller library and reports its state as
 * OnTerminalStatusChanged events. Open goes through OpenCynolia, EnableBluetooth and
 * LaunchBTDevices, which pick the first paired reader, open the controller and register this
 * object as its event listener. Purchase and CancelPayment send requests to the open controller.
 * An accepted purchase is only reported as ActiveTransaction, and its approval or decline arrives
 * later in OnLocalMode. Close shuts and drops the controller, and the next Open builds a new one.
 */
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Widget;
using EU.Nets.Cynolia.Pcl;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidSybenoLinkPOS : Java.Lang.Object, EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener, ILink2500POS
    {
        /// <summary>
        /// Reader chosen by the last LaunchBTDevices run; it is kept when a later scan returns an
        /// empty list.
        /// </summary>
        BluetoothDevice _device;

        /// <summary>
        /// Set to null by Close; OpenCynolia creates a new one when it finds null.
        /// </summary>
        EU.Nets.Cynolia.Client.CynoliaCtrl _cynoliaCtr;

        /// <summary>
        /// Every status, approval and decline is reported through this event.
        /// </summary>
        public event EventHandler<TerminalInfo> OnTerminalStatusChanged;
        public event EventHandler<int> OnTerminalError;

        public MvxDroidSybenoLinkPOS()
        {
            _cynoliaCtr = new EU.Nets.Cynolia.Client.CynoliaCtrl(Application.Context);
        }

        /// <summary>
        /// Returns 1 when the link was opened and 0 otherwise. An already-open controller returns 0
        /// early, so ILink2500POS.Open reports false in that case. Exceptions are shown to the user
        /// as a toast rather than thrown.
        /// </summary>
        int OpenCynolia(Context ctx)
        {
            int bOK = 0;

            if (_cynoliaCtr == null)
            {
                _cynoliaCtr = new EU.Nets.Cynolia.Client.CynoliaCtrl(Application.Context);
            }

            if (_cynoliaCtr != null && _cynoliaCtr.IsOpen)
            {
                return 0;
            }

            try
            {
                // Only the sybeno serial driver leads to a Bluetooth open; any other driver just
                // logs a hint to switch.
                if (_cynoliaCtr.SerialDriver.Equals("sybeno", StringComparison.OrdinalIgnoreCase))
                {
                    if (EnableBluetooth(ctx))
                    {
                        bOK = 1;
                    }
                }
                else if (!_cynoliaCtr.SerialDriver.Equals("sybeno", StringComparison.OrdinalIgnoreCase))
                {
                    PluginLogger.Log(LogType.INFORMATION, "Change the communication channel to sybeno.");
                }
                else if (_cynoliaCtr.Open() != 1)
                {
                    PluginLogger.Log(LogType.INFORMATION, "Failed to open cynolia");
                }
                else
                {
                    bOK = 1;
                }
            }
            catch (System.Exception ex)
            {
                Toast.MakeText(ctx, "Exception in open: " + ex.Message, ToastLength.Long).Show();
            }

            return bOK;
        }

        /// <summary>
        /// False when the device has no Bluetooth adapter or it is switched off; this method never
        /// turns Bluetooth on.
        /// </summary>
        private bool EnableBluetooth(Context ctx)
        {
            bool isEnable = false;
            BluetoothAdapter defaultAdapter = BluetoothAdapter.DefaultAdapter;

            if (defaultAdapter != null)
            {
                if (!defaultAdapter.IsEnabled)
                {
                    PluginLogger.Log(LogType.INFORMATION, "Bluetooth is not enabled");
                }
                else
                {
                    isEnable = LaunchBTDevices(ctx);
                }
            }

            return isEnable;
        }

        /// <summary>
        /// True only when a paired reader was selected, the controller's Open returned 1 and the
        /// listener was added.
        /// </summary>
        bool LaunchBTDevices(Context contex)
        {
            bool isSetReader = false;
            PCLReader _reader = new PCLReader(contex);

            System.Collections.Generic.IList<EU.Nets.Cynolia.Pcl.PCLDevice> btDevs = _reader.PairedReaders;

            if (btDevs != null && btDevs.Count > 0)
            {
                // Always takes the first paired reader; any others are ignored.
                _device = btDevs.First().Device;
            }

            if (btDevs == null)
            {
                PluginLogger.Log(LogType.INFORMATION, "No Paired Device available!");
                return false;
            }

            // An empty list leaves _device as it was, and if that is still null, a null address is
            // passed.
            if (_reader.SetCurrentReader(_device?.Address))
            {
                try
                {
                    if (_cynoliaCtr.Open() != 1)
                    {
                        PluginLogger.LogError("Plugins", "Failed to open cynolia controller");
                    }
                    else
                    {
                        // Registered on each successful open, because a controller created after
                        // Close has no listener yet.
                        _cynoliaCtr.AddCynoliaCtrlEventListener((EU.Nets.Cynolia.Client.ICynoliaCtrlEventListener)this);
                        isSetReader = true;

                    }
                }
                catch (System.Exception ex)
                {
                    PluginLogger.LogException("Plugins", "Error on MvxDroidSybenoLinkPOS.LaunchBTDevices", ex);
                }
            }

            return isSetReader;
        }


        public void OnBarcodeReader(EU.Nets.Cynolia.Client.BarcodeReaderEventArgs p0)
        {
        }

        /// <summary>
        /// Any library error is reported as terminalError; the details in p0 are not passed on.
        /// </summary>
        public void OnCynoliaError(EU.Nets.Cynolia.Client.CynoliaErrorEventArgs p0)
        {
            if (OnTerminalStatusChanged != null)
            {
                OnTerminalStatusChanged(this, new TerminalInfo()
                {
                    link2500POSStatus = Link2500POSStatus.terminalError,
                });
            }
        }

        public void OnConnected()
        {
            if (OnTerminalStatusChanged != null)
            {
                OnTerminalStatusChanged(this, new TerminalInfo() { link2500POSStatus = Link2500POSStatus.Ready });
            }
        }

        public void OnDisconnected()
        {
            if (OnTerminalStatusChanged != null)
            {
                OnTerminalStatusChanged(this, new TerminalInfo() { link2500POSStatus = Link2500POSStatus.Disconnected });
            }
        }

        public void OnDisplayText(EU.Nets.Cynolia.Client.DisplayTextEventArgs p0)
        {
        }

        public void OnJsonReceived(EU.Nets.Cynolia.Client.JsonReceivedEventArgs p0)
        {
        }

        public void OnLastFinancialResult(EU.Nets.Cynolia.Client.LastFinancialResultEventArgs p0)
        {
        }

        /// <summary>
        /// Purchase outcome. Approve needs Result 0 and a non-empty ResponseCode, and it carries
        /// the card and terminal details. A null event, a nonzero result or an empty response code
        /// all become Decline.
        /// </summary>
        public void OnLocalMode(EU.Nets.Cynolia.Client.LocalModeEventArgs p0)
        {
            if (p0 != null && p0.Result == 0)
            {
                if (!string.IsNullOrEmpty(p0?.ResponseCode))
                {
                    PaymentDetails paymentDetail = new PaymentDetails()
                    {
                        TotalFare = p0.TotalAmount,
                        TruncatedPan = p0.TruncatedPan,
                        AccountType = p0.CardIssuerName,
                        StanAuth = p0.StanAuth

                    };

                    OnTerminalStatusChanged(this, new TerminalInfo()
                    {
                        link2500POSStatus = Link2500POSStatus.Approve,
                        TerminalPayment = paymentDetail,
                        TerminalID = p0.TerminalID,
                        AcquirerMerchantID = p0.AcquirerMerchantID,
                        ResponseCode = p0.ResponseCode
                    });
                }
                else
                {
                    OnTerminalStatusChanged(this, new TerminalInfo() { link2500POSStatus = Link2500POSStatus.Decline });
                }
            }
            else
            {
                OnTerminalStatusChanged(this, new TerminalInfo() { link2500POSStatus = Link2500POSStatus.Decline });
            }
        }

        public void OnPrintText(EU.Nets.Cynolia.Client.PrintTextEventArgs p0)
        {
        }

        public void OnStdRspReceived(EU.Nets.Cynolia.Client.StdRspReceivedEventArgs p0)
        {
        }

        public void OnTLDReceived(EU.Nets.Cynolia.Client.TLDReceivedEventArgs p0)
        {
        }

        public void OnTerminalReady(EU.Nets.Cynolia.Client.TerminalReadyEventArgs p0)
        {
        }

        public void DisposeUnlessReferenced()
        {
        }

        public void Disposed()
        {
        }

        public void Finalized()
        {
        }

        public new void Dispose()
        {
        }

        /// <summary>
        /// Maps OpenCynolia's 1/0 result to true/false.
        /// </summary>
        bool ILink2500POS.Open()
        {
            if (OpenCynolia(Application.Context) != 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing when the controller is null or already closed.
        /// </summary>
        void ILink2500POS.Close()
        {
            if (_cynoliaCtr != null && _cynoliaCtr.IsOpen)
            {
                _cynoliaCtr?.Close();
                _cynoliaCtr = null;
            }
        }

        /// <summary>
        /// Sends the fare as Amount1 with the other two amounts set to zero; callers learn the
        /// result through events, not a return value.
        /// </summary>
        void ILink2500POS.Purchase(PaymentDetails paymentData)
        {
            string operId = paymentData?.OperID;
            string transAmount = paymentData?.TotalFare.ToString();

            EU.Nets.Cynolia.Client.TransferAmountArgs arguments = new EU.Nets.Cynolia.Client.TransferAmountArgs();
            arguments.OperID = operId;

            // TotalFare's text must parse as a whole int; a decimal point, null paymentData or
            // overflow all make Amount1 0.
            try
            {
                arguments.Amount1 = int.Parse(transAmount);
            }
            catch
            {
                arguments.Amount1 = 0;
            }

            arguments.Type1 = 48;
            arguments.Amount2 = 0;
            arguments.Type2 = 48;
            arguments.Amount3 = 0;
            arguments.Type3 = 50;

            int returnValue = 0;

            // With no controller, returnValue stays 0, so the request is reported as a decline
            // with a null rejection code.
            if (_cynoliaCtr != null)
            {
                returnValue = _cynoliaCtr.TransferAmount(arguments);

            }

            // Zero means the controller rejected the request, and MethodRejectCode holds the
            // reason.
            if (returnValue == 0)
            {
                Console.WriteLine($"Transfer Amount success = 0 with methodRejectCode = {_cynoliaCtr?.MethodRejectCode}");

                OnTerminalStatusChanged(this, new TerminalInfo()
                {
                    link2500POSStatus = Link2500POSStatus.Decline,
                    RejectionCode = _cynoliaCtr?.MethodRejectCode,
                });

                PluginLogger.LogError("Plugins", $"payment failed: RejectionCode " + _cynoliaCtr?.MethodRejectCode.ToString());

                return;
            }

            // A nonzero result means the request was accepted; the final result arrives later in
            // OnLocalMode.
            OnTerminalStatusChanged(this, new TerminalInfo() { link2500POSStatus = Link2500POSStatus.ActiveTransaction });
        }

        /// <summary>
        /// Sends an administration request for the given operator; a zero result is only logged,
        /// and no status event is raised either way.
        /// </summary>
        public void CancelPayment(string operID)
        {
            EU.Nets.Cynolia.Client.AdministrationArgs arguments = new EU.Nets.Cynolia.Client.AdministrationArgs();

            arguments.AdmCode = 0x3132;

            arguments.OperID = operID;
            arguments.OptionalData = "";

            int returnValue = 0;

            if (_cynoliaCtr != null)
            {
                returnValue = _cynoliaCtr.Administration(arguments);
            }

            if (returnValue == 0)
            {
                PluginLogger.LogError("Plugins", "Cancel payment failed");
            }
        }
    }
}
