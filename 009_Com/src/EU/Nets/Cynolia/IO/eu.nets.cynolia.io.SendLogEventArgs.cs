/*
 * Holds the log text passed to SendLog, exposed read-only through P0 once constructed.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace EU.Nets.Cynolia.IO {
    public class SendLogEventArgs : global::System.EventArgs {

        string p0;
        public string P0 {
            get { return p0; }
        }

        public SendLogEventArgs (string p0)
		{
            this.p0 = p0;
        }
    }
}
