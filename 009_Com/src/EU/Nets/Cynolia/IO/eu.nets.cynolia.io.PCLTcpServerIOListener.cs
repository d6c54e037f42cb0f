/*
 * Turns calls on a Java listener interface into .NET events. The Java peer invokes the four
 * listener methods, and each one copies its arguments into an EventArgs object. It then raises the
 * matching handler field, passing the sender stored at construction. Subscribers combine into the
 * public delegate fields, and __IsEmpty is true only when all four are null.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.IO {
	[global::Android.Runtime.Register ("mono/eu/nets/cynolia/io/PCLTcpServerIOListenerImplementor")]
	internal sealed class IPCLTcpServerIOListenerImplementor
		: global::Java.Lang.Object, IPCLTcpServerIOListener {
		public global::System.EventHandler<global::EU.Nets.Cynolia.IO.SendErrorToLinkLayerEventArgs>? SendErrorToLinkLayerHandler;
		public global::System.EventHandler<global::EU.Nets.Cynolia.IO.SendLogEventArgs>? SendLogHandler;
		public global::System.EventHandler<global::EU.Nets.Cynolia.IO.SendNotificationToLinkLayerEventArgs>? SendNotificationToLinkLayerHandler;
		public global::System.EventHandler<global::EU.Nets.Cynolia.IO.SendToLinkLayerEventArgs>? SendToLinkLayerHandler;

		object sender;

		public unsafe IPCLTcpServerIOListenerImplementor (object sender)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java handle already exists, return without creating another Java instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			// Creates the Java peer through its no-argument constructor ("()V"); the handle must
			// be attached before FinishCreateInstance runs that constructor on it.
			var __r = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", ((global::Java.Lang.Object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
			this.sender = sender;
		}
		
		#pragma warning disable 0169
		public void SendErrorToLinkLayer (global::EU.Nets.Cynolia.IO.PCLTcpErrorReason p0, string p1)
		{
			// Copying the field to a local first keeps a concurrent unsubscribe between the null
			// check and the call from causing a null invocation.
			var __h = SendErrorToLinkLayerHandler;
			if (__h != null)
				__h (sender, new global::EU.Nets.Cynolia.IO.SendErrorToLinkLayerEventArgs (p0, p1));
		}
		#pragma warning restore 0169
		
		#pragma warning disable 0169
		public void SendLog (string p0)
		{
			var __h = SendLogHandler;
			if (__h != null)
				__h (sender, new global::EU.Nets.Cynolia.IO.SendLogEventArgs (p0));
		}
		#pragma warning restore 0169
		
		#pragma warning disable 0169
		public void SendNotificationToLinkLayer (global::EU.Nets.Cynolia.IO.PCLTcpNotificationType p0)
		{
			var __h = SendNotificationToLinkLayerHandler;
			if (__h != null)
				__h (sender, new global::EU.Nets.Cynolia.IO.SendNotificationToLinkLayerEventArgs (p0));
		}
		#pragma warning restore 0169
		
		#pragma warning disable 0169
		public void SendToLinkLayer (byte[] p0)
		{
			var __h = SendToLinkLayerHandler;
			if (__h != null)
				__h (sender, new global::EU.Nets.Cynolia.IO.SendToLinkLayerEventArgs (p0));
		}
		#pragma warning restore 0169

		/// <summary>
		/// Any one non-null handler makes this false.
		/// </summary>
		internal static bool __IsEmpty (IPCLTcpServerIOListenerImplementor value)
		{
			return value.SendErrorToLinkLayerHandler == null && value.SendLogHandler == null && value.SendNotificationToLinkLayerHandler == null && value.SendToLinkLayerHandler == null;
		}
	}
}
