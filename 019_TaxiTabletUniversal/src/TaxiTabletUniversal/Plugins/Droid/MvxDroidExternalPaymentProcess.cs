/*
 * Binds to an external Android payment service by explicit component name and forwards payment,
 * cancel, reconciliation, receipt and version requests to it through its binder interface. Results
 * come back through one callback stub that passes them to the response handler set in
 * StartConnection and to the OnTransactionStatusUpdate event. RunExternalProcess must succeed and
 * the service must connect before the other calls do anything. Until then GetService returns null,
 * and the calls return false or an empty string, or do nothing. Only one process type is handled,
 * and any other type gets the same default results.
 */
using System;
using Android.Content;
using Android.OS;
using Com.Nordero.Baxihandler;
using MvvmCross;
using TaxiTabletUniversal.Core;
using System.Text;
using System.Linq;
// ReSharper disable CommentTypo

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidExternalPaymentProcess : IExternalPaymentProcess
    {
        /// <summary>
        /// Stores the binder interface when Android connects the service; it stays null until then
        /// and becomes null again on disconnect, which is what each caller checks.
        /// </summary>
        public class CynoliaServiceConnection : Java.Lang.Object, IServiceConnection
        {
            private ICynoliaPaymentHandler remoteServiceInterface;

            public ICynoliaPaymentHandler GetService()
            {
                return remoteServiceInterface;
            }
            public void OnServiceConnected(ComponentName name, IBinder service)
            {
                remoteServiceInterface = ICynoliaPaymentHandlerStub.AsInterface(service);
            }
            public void OnServiceDisconnected(ComponentName name)
            {
                remoteServiceInterface = null;
            }
        }

        /// <summary>
        /// One instance is passed to every service call, so all remote results reach the parent
        /// through here.
        /// </summary>
        public class CynoliaCallbackHandler : IPaymentResultCallbackStub
        {
            private MvxDroidExternalPaymentProcess _Parent;

            public CynoliaCallbackHandler(MvxDroidExternalPaymentProcess parent)
            {
                _Parent = parent;
            }

            public override void TransactionResult(string jobNumber, string terminalId, string merchantId, string reference, int result, double totalAmount, string responseCode, string cardData, string timeStamp, string stanAuth, string TCC, string AID, string sessionNumber, int rejectionSource)
            {
                // Results and receipt output are dropped when StartConnection has not yet set a
                // response handler.
                if (_Parent.paymentResponseHandler != null)
                    _Parent.paymentResponseHandler.TransactionResultNotification(jobNumber, terminalId, merchantId, reference, result, totalAmount, responseCode, cardData, timeStamp, stanAuth, TCC, AID, sessionNumber, rejectionSource);
            }

            public override void TransactionStatusUpdate(string progress, int sourceId, int textId)
            {
                // The tuple is filled by position, so progress goes into transactionId, sourceId
                // into terminalIndex and textId into statusCode.
                _Parent.OnTransactionStatusUpdate?.Invoke(_Parent, (progress, sourceId, textId));                
            }

            public override void PrintOutput(string receiptData)
            {
                if (_Parent.paymentResponseHandler != null) _Parent.paymentResponseHandler.PrintOutput(receiptData);
            }
        }
        
        public event EventHandler<(string transactionId, int terminalIndex, int statusCode)> OnTransactionStatusUpdate;

        /// <summary>
        /// Null until the first RunExternalProcess and again after a successful
        /// StopExternalProcess.
        /// </summary>
        private CynoliaServiceConnection cynoliaServiceConnection;
        private IExternalPaymentProcessResponseHandler paymentResponseHandler;
        /// <summary>
        /// Created once in the constructor, so every transaction reuses the same callback object.
        /// </summary>
        private CynoliaCallbackHandler callBack;
        private readonly Context _Context = Android.App.Application.Context;

        public MvxDroidExternalPaymentProcess()
        {
            callBack = new CynoliaCallbackHandler(this);
        }

        /// <summary>
        /// Asks the bound service to answer a ping; no connection, no bound interface or any
        /// exception all give false.
        /// </summary>
        public bool IsExternalProcessRunning(ExternalProcessType externalProcessType)
        {
            bool isRunning = false;

            if (externalProcessType == ExternalProcessType.CynoliaMobile)
            {
                try
                {
                    if (cynoliaServiceConnection != null)
                    {
                        var service = cynoliaServiceConnection.GetService();
                        if (service != null)
                        {
                            isRunning = service.Ping();
                        }
                    }
                }
                catch (Exception) { }
            }

            return isRunning;
        }

        /// <summary>
        /// A true result only means Android accepted the bind request; the service interface
        /// arrives later through OnServiceConnected, and AutoCreate starts the service if it is not
        /// running.
        /// </summary>
        public bool RunExternalProcess(ExternalProcessType externalProcessType, string[] paramters)
        {
            if (cynoliaServiceConnection == null)
                cynoliaServiceConnection = new CynoliaServiceConnection();

            bool waitingToConnect = false;
            if (externalProcessType == ExternalProcessType.CynoliaMobile)
            {
                try
                {
                    Intent intent = new Intent();
                    intent.SetClassName("com.nordero.baxihandler", "com.nordero.baxihandler.CynoliaHandlerMessengerService");
                    waitingToConnect = Android.App.Application.Context.BindService(intent, cynoliaServiceConnection, global::Android.Content.Bind.AutoCreate);
                }
                catch (Exception) { }
            }

            return waitingToConnect;
        }

        /// <summary>
        /// If UnbindService throws, the connection object is kept and false is returned.
        /// </summary>
        public bool StopExternalProcess(ExternalProcessType externalProcessType)
        {
            bool unbinding = false;

            if (externalProcessType == ExternalProcessType.CynoliaMobile && cynoliaServiceConnection != null)
            {
                try
                {
                    Android.App.Application.Context.UnbindService(cynoliaServiceConnection);
                    cynoliaServiceConnection = null;
                    unbinding = true;
                }
                catch (Exception) { }
            }

            return unbinding;
        }

        /// <summary>
        /// True only when the service accepted the transaction; its outcome arrives later through
        /// the callback.
        /// </summary>
        public bool DoTransaction(ExternalProcessType externalProcessType, double amount, string jobNumber)
        {
            bool transactionStarted = false;

            if (externalProcessType == ExternalProcessType.CynoliaMobile && cynoliaServiceConnection != null)
            {
                try
                {
                    var service = cynoliaServiceConnection.GetService();
                    if (service != null)
                    {
                        transactionStarted = service.StartTransaction(amount, jobNumber, callBack);
                    }
                }
                catch (Exception) { 
                
                }
            }

            return transactionStarted;
        }

        /// <summary>
        /// Unlike the other service calls, exceptions from the remote call are not caught here and
        /// reach the caller.
        /// </summary>
        public bool CancelTransaction(ExternalProcessType externalProcessType)
        {
            bool transactionCanceled = false;
            if (externalProcessType == ExternalProcessType.CynoliaMobile && cynoliaServiceConnection != null)
            {
                var service = cynoliaServiceConnection.GetService();
                if (service != null)
                {
                    transactionCanceled = service.CancelTransaction(callBack);
                }
            }

            return transactionCanceled;
        }

        public void StartEndOfShiftReconciliation(ExternalProcessType externalProcessType)
        {
            if (externalProcessType == ExternalProcessType.CynoliaMobile && cynoliaServiceConnection != null)
            {
                var service = cynoliaServiceConnection.GetService();
                if (service != null)
                {
                    service.StartEndOfShiftReconciliation(callBack);
                }
            }
        }

        /// <summary>
        /// The response handler is stored before the service check, so later callbacks reach it
        /// even if this call returns false.
        /// </summary>
        public bool StartConnection(string vendorAbbreviation, string driverAppVersion, string assetId, string hostIpAddress, int hostPort, IExternalPaymentProcessResponseHandler paymentResponseHandler)
        {
            this.paymentResponseHandler = paymentResponseHandler; 

            bool transactionStarted = false;
            if (cynoliaServiceConnection != null)
            {
                var service = cynoliaServiceConnection.GetService();
                if (service != null)
                {
                    transactionStarted = service.StartConnection(vendorAbbreviation, driverAppVersion, assetId, hostIpAddress, hostPort, callBack);
                }
            }

            return transactionStarted;
        }

        public string GetHandlerVersion(ExternalProcessType externalProcessType)
        {
            string version = "";
            if (externalProcessType == ExternalProcessType.CynoliaMobile && cynoliaServiceConnection != null)
            {
                var service = cynoliaServiceConnection.GetService();
                if (service != null)
                {
                    version = service.GetCynoliaHandlerVersion();
                }
            }

            return version;
        }
    
        public string GetTerminalSerialNumber(ExternalProcessType externalProcessType)
        {
            string serialNumber = "";
            if (externalProcessType == ExternalProcessType.CynoliaMobile && cynoliaServiceConnection != null)
            {
                var service = cynoliaServiceConnection.GetService();
                if (service != null)
                {
                    serialNumber = service.GetTerminalSerialNumber();
                }
            }

            return serialNumber;
        }
    
        /// <summary>
        /// Builds a print request with one text row per receipt line; for example "A\n\nB" gives
        /// rows for A, one blank, B, and then a final ten-line blank feed.
        /// </summary>
        private string FormatReceiptToJsonRequest(string data)
        {
            StringBuilder sb = new StringBuilder(@" { ""printmsg"" : { ""ver"": ""1.0"", ""rows"" : [");
            // Splitting only on '\n' keeps any '\r' of CRLF text, and quoteAndJsonEscape turns it
            // into \r.
            foreach (var line in data.Split(new char[] { '\n' }, StringSplitOptions.None))
            {
                if (!string.IsNullOrWhiteSpace(line))
                {
                    sb.Append(@"{  ""type"" : ""txt"", ");
                    sb.Append(@"""data"" : ").Append(quoteAndJsonEscape(line));
                    // Every line row ends with a comma because the fixed blank feed row always
                    // follows as the last array element.
                    sb.Append(@"  }, ");
                }
                else
                {
                    // Empty and whitespace-only lines both become a one-line blank instead of
                    // text.
                    sb.Append(@"{  ""type"" : ""txt"", ""blank"": 1 }, ");
                }
            }
            sb.Append(@"{  ""type"" : ""txt"", ""blank"": 10 } ");
            sb.Append(@"] } } ");
            return sb.ToString();
        }

        /// <summary>
        /// Failures from the service or from building the request are swallowed, so the caller gets
        /// no sign that printing did not happen.
        /// </summary>
        public void PrintReceipt(ExternalProcessType externalProcessType, string data)
        {
            if (externalProcessType == ExternalProcessType.CynoliaMobile)
            {
                try
                {
                    if (cynoliaServiceConnection != null)
                    {
                        var service = cynoliaServiceConnection.GetService();
                        try
                        {
                            if (service != null)
                            {
                                service.PrintReceipt(FormatReceiptToJsonRequest(data));
                            }
                        }
                        catch (Exception) { }
                    }
                }
                catch (Exception) { }
            }
        }

        /**
         * Produce a quoted string with special JSON characters escaped.
         * @param instr some string possibly containing special characters.
         * @return new string, double-quoted and w/ special JSON characters escaped.
         * @see <a href="https://stackoverflow.com/a/33799579/6647444">Stackoverflow answer</a>
         */
        public static String quoteAndJsonEscape(String instr)
        {
            if (instr == null || instr.Length == 0)
                return "\"\"";
            char c = '\0';
            int i;
            int len = instr.Length;
            // The capacity is only a starting size; the builder grows when escapes lengthen the
            // text.
            StringBuilder sb = new StringBuilder(len + 4);

            sb.Append('"');   /* Open quote */
            for (i = 0; i < len; i += 1)
            {
                c = instr.ElementAt(i);
                switch (c)
                {
                    case '\\':
                    case '"':
                        sb.Append('\\');
                        sb.Append(c);
                        break;
                    // JSON allows an escaped slash, so "/" is written as "\/".
                    case '/':
                        sb.Append('\\');
                        sb.Append(c);
                        break;
                    case '\b':
                        sb.Append("\\b");
                        break;
                    case '\t':
                        sb.Append("\\t");
                        break;
                    case '\n':
                        sb.Append("\\n");
                        break;
                    case '\f':
                        sb.Append("\\f");
                        break;
                    case '\r':
                        sb.Append("\\r");
                        break;
                    default:
                        if (c < ' ')
                        {
                            short s = (short)((int)c);
                            String t = "000" + s.ToString("X");
                            sb.Append("\\u" + t.Substring(t.Length - 4));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"'); /* Close quote */
            return sb.ToString();
        }
    }
}
