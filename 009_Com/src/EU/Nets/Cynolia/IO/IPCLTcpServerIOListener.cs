using System;
using Android.Runtime;

namespace EU.Nets.Cynolia.IO
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='eu.nets.cynolia.io']/interface[@name='PCLTcpServerIOListener']"
	[Register ("eu/nets/cynolia/io/PCLTcpServerIOListener", "", "EU.Nets.Cynolia.IO.IPCLTcpServerIOListenerInvoker")]
	public interface IPCLTcpServerIOListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/interface[@name='PCLTcpServerIOListener']/method[@name='sendErrorToLinkLayer' and count(parameter)=2 and parameter[1][@type='eu.nets.cynolia.io.PCLTcpErrorReason'] and parameter[2][@type='java.lang.String']]"
		[Register ("sendErrorToLinkLayer", "(Leu/nets/cynolia/io/PCLTcpErrorReason;Ljava/lang/String;)V", "GetSendErrorToLinkLayer_Leu_nets_cynolia_io_PCLTcpErrorReason_Ljava_lang_String_Handler:EU.Nets.Cynolia.IO.IPCLTcpServerIOListenerInvoker, SybenowrapperBinding")]
		void SendErrorToLinkLayer (global::EU.Nets.Cynolia.IO.PCLTcpErrorReason p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/interface[@name='PCLTcpServerIOListener']/method[@name='sendLog' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendLog", "(Ljava/lang/String;)V", "GetSendLog_Ljava_lang_String_Handler:EU.Nets.Cynolia.IO.IPCLTcpServerIOListenerInvoker, SybenowrapperBinding")]
		void SendLog (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/interface[@name='PCLTcpServerIOListener']/method[@name='sendNotificationToLinkLayer' and count(parameter)=1 and parameter[1][@type='eu.nets.cynolia.io.PCLTcpNotificationType']]"
		[Register ("sendNotificationToLinkLayer", "(Leu/nets/cynolia/io/PCLTcpNotificationType;)V", "GetSendNotificationToLinkLayer_Leu_nets_cynolia_io_PCLTcpNotificationType_Handler:EU.Nets.Cynolia.IO.IPCLTcpServerIOListenerInvoker, SybenowrapperBinding")]
		void SendNotificationToLinkLayer (global::EU.Nets.Cynolia.IO.PCLTcpNotificationType p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='eu.nets.cynolia.io']/interface[@name='PCLTcpServerIOListener']/method[@name='sendToLinkLayer' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("sendToLinkLayer", "([B)V", "GetSendToLinkLayer_arrayBHandler:EU.Nets.Cynolia.IO.IPCLTcpServerIOListenerInvoker, SybenowrapperBinding")]
		void SendToLinkLayer (byte[] p0);
	}
}
