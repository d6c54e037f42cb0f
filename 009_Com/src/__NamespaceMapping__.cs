using System;

/// <summary>
/// The marshalling delegates of this assembly's callbacks. Names encode the JNI shape: "PP" is the
/// JNIEnv and the object or class, then one letter per argument (L object, I int, J long, Z boolean,
/// B byte), and the letter after "_" is the result (V void).
/// </summary>
delegate int _JniMarshal_PPB_I (IntPtr jnienv, IntPtr klass, sbyte p0);
delegate void _JniMarshal_PPIIIII_V (IntPtr jnienv, IntPtr klass, int p0, int p1, int p2, int p3, int p4);
delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
delegate void _JniMarshal_PPLBBBBBBB_V (IntPtr jnienv, IntPtr klass, IntPtr p0, sbyte p1, sbyte p2, sbyte p3, sbyte p4, sbyte p5, sbyte p6, sbyte p7);
delegate void _JniMarshal_PPLBBBBBB_V (IntPtr jnienv, IntPtr klass, IntPtr p0, sbyte p1, sbyte p2, sbyte p3, sbyte p4, sbyte p5, sbyte p6);
delegate void _JniMarshal_PPLB_V (IntPtr jnienv, IntPtr klass, IntPtr p0, sbyte p1);
delegate void _JniMarshal_PPLLILJ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, IntPtr p3, long p4);
delegate void _JniMarshal_PPLLILLJ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, IntPtr p3, IntPtr p4, long p5);
delegate void _JniMarshal_PPLLILL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, IntPtr p3, IntPtr p4);
delegate void _JniMarshal_PPLLIL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, IntPtr p3);
delegate void _JniMarshal_PPLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
delegate void _JniMarshal_PPLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
delegate void _JniMarshal_PPLLZL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, bool p2, IntPtr p3);
delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PPZ_V (IntPtr jnienv, IntPtr klass, bool p0);
delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
