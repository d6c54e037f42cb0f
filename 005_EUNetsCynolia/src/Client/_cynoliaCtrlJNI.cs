/*
 * Declares the .NET side of a Java event listener interface so that Java code can call C#
 * implementations of it. Each Register attribute ties a method to a Java method name, a JNI
 * signature and a handler connector on the named invoker type in the RalmeRio assembly. An
 * implementing class receives callbacks for connection changes, terminal readiness, display and
 * print text, barcode reads, errors and received responses. Every callback takes one
 * event-argument object, except the two connection callbacks, which take none.
 */
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace EU.Nets.Cynolia.Client {
    // Metadata.xml XPath interface reference: path="/api/package[@name='eu.nets.cynolia.client']/interface[@name='CynoliaCtrlEventListener']"
    [Register ("eu/nets/cynolia/client/CynoliaCtrlEventListener", "", "EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker")]
    public interface ICynoliaCtrlEventListener : global::Java.Util.IEventListener
    {
        /// <summary>
        /// The signature (Leu/nets/cynolia/client/BarcodeReaderEventArgs;)V means one argument of
        /// that Java class and a void return. It and the name OnBarcodeReader must match the Java
        /// interface exactly, or the method cannot be bound when Java calls it. After the colon
        /// come the handler getter on the invoker type and the assembly that holds it.
        /// </summary>
        [Register ("OnBarcodeReader", "(Leu/nets/cynolia/client/BarcodeReaderEventArgs;)V", "GetOnBarcodeReader_Leu_nets_cynolia_client_BarcodeReaderEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnBarcodeReader (global::EU.Nets.Cynolia.Client.BarcodeReaderEventArgs p0);

        [Register ("OnCynoliaError", "(Leu/nets/cynolia/client/CynoliaErrorEventArgs;)V", "GetOnCynoliaError_Leu_nets_cynolia_client_CynoliaErrorEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnCynoliaError (global::EU.Nets.Cynolia.Client.CynoliaErrorEventArgs p0);

        /// <summary>
        /// ()V marks a Java method with no parameters and a void return, so OnConnected and
        /// OnDisconnected carry no event data. Their handler getters therefore lack the
        /// argument-type suffix that the other connectors append.
        /// </summary>
        [Register ("OnConnected", "()V", "GetOnConnectedHandler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnConnected ();

        [Register ("OnDisconnected", "()V", "GetOnDisconnectedHandler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnDisconnected ();

        [Register ("OnDisplayText", "(Leu/nets/cynolia/client/DisplayTextEventArgs;)V", "GetOnDisplayText_Leu_nets_cynolia_client_DisplayTextEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnDisplayText (global::EU.Nets.Cynolia.Client.DisplayTextEventArgs p0);

        [Register ("OnJsonReceived", "(Leu/nets/cynolia/client/JsonReceivedEventArgs;)V", "GetOnJsonReceived_Leu_nets_cynolia_client_JsonReceivedEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnJsonReceived (global::EU.Nets.Cynolia.Client.JsonReceivedEventArgs p0);

        [Register ("OnLastFinancialResult", "(Leu/nets/cynolia/client/LastFinancialResultEventArgs;)V", "GetOnLastFinancialResult_Leu_nets_cynolia_client_LastFinancialResultEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnLastFinancialResult (global::EU.Nets.Cynolia.Client.LastFinancialResultEventArgs p0);

        [Register ("OnLocalMode", "(Leu/nets/cynolia/client/LocalModeEventArgs;)V", "GetOnLocalMode_Leu_nets_cynolia_client_LocalModeEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnLocalMode (global::EU.Nets.Cynolia.Client.LocalModeEventArgs p0);

        [Register ("OnPrintText", "(Leu/nets/cynolia/client/PrintTextEventArgs;)V", "GetOnPrintText_Leu_nets_cynolia_client_PrintTextEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnPrintText (global::EU.Nets.Cynolia.Client.PrintTextEventArgs p0);

        [Register ("OnStdRspReceived", "(Leu/nets/cynolia/client/StdRspReceivedEventArgs;)V", "GetOnStdRspReceived_Leu_nets_cynolia_client_StdRspReceivedEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnStdRspReceived (global::EU.Nets.Cynolia.Client.StdRspReceivedEventArgs p0);

        [Register ("OnTLDReceived", "(Leu/nets/cynolia/client/TLDReceivedEventArgs;)V", "GetOnTLDReceived_Leu_nets_cynolia_client_TLDReceivedEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnTLDReceived (global::EU.Nets.Cynolia.Client.TLDReceivedEventArgs p0);

        /// <summary>
        /// The Java class in this signature must correspond to TerminalReadyEventArgs, the .NET
        /// type of p0. Renaming p0 has no effect on binding, because only the Java name and the
        /// signature are matched.
        /// </summary>
        [Register ("OnTerminalReady", "(Leu/nets/cynolia/client/TerminalReadyEventArgs;)V", "GetOnTerminalReady_Leu_nets_cynolia_client_TerminalReadyEventArgs_Handler:EU.Nets.Cynolia.Client.ICynoliaCtrlEventListenerInvoker, RalmeRio")]
        void OnTerminalReady (global::EU.Nets.Cynolia.Client.TerminalReadyEventArgs p0);
    }
}
