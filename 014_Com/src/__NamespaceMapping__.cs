/*
 * Delegate types for the JNI entry points used in IPosClientInvoker; after the underscore, L means
 * handle, V void and Z bool.
 */
using System;

delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
