/*
 * Wraps the byte array passed to SendToLinkLayer; P0 returns that same array reference, so its
 * contents stay mutable.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.IO {
    public class SendToLinkLayerEventArgs : global::System.EventArgs {

        byte[] p0;
        public byte[] P0 {
            get { return p0; }
        }

        public SendToLinkLayerEventArgs (byte[] p0)
		{
            this.p0 = p0;
        }
    }
}
