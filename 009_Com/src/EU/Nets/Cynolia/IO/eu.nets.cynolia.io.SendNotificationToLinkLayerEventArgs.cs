/*
 * Holds the notification type passed to SendNotificationToLinkLayer; P0 exposes it read-only, and
 * it cannot be changed after construction.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.IO {
    public class SendNotificationToLinkLayerEventArgs : global::System.EventArgs {

        PCLTcpNotificationType p0;
        public PCLTcpNotificationType P0 {
            get { return p0; }
        }

        public SendNotificationToLinkLayerEventArgs (PCLTcpNotificationType p0)
		{
            this.p0 = p0;
        }
    }
}
