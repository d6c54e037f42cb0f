/*
 * Carries the error reason and its accompanying text from a SendErrorToLinkLayer call to
 * subscribers, exposed read-only as P0 and P1.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.IO {
    public class SendErrorToLinkLayerEventArgs : global::System.EventArgs {

        PCLTcpErrorReason p0;
        public PCLTcpErrorReason P0 {
            get { return p0; }
        }

        string p1;
        public string P1 {
            get { return p1; }
        }

        public SendErrorToLinkLayerEventArgs (PCLTcpErrorReason p0, string p1)
		{
            this.p0 = p0;
            this.p1 = p1;
        }
    }
}
