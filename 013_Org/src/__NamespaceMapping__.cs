/*
 * Declares the delegate types that fix the native signatures of Java-to-managed callbacks. Each
 * takes the JNI environment and the Java this or class handle first, followed by the Java method's
 * parameters in order.
 */
using System;

internal delegate int _JniMarshal_PPIIII_I (IntPtr jnienv, IntPtr klass, int p0, int p1, int p2, int p3);
/// <summary>
/// Arrays travel as references: the texture callback's float array is the L between its three
/// leading ints and the final int and long.
/// </summary>
internal delegate void _JniMarshal_PPIIILIJ_V (IntPtr jnienv, IntPtr klass, int p0, int p1, int p2, IntPtr p3, int p4, long p5);
internal delegate IntPtr _JniMarshal_PPIIL_L (IntPtr jnienv, IntPtr klass, int p0, int p1, IntPtr p2);
internal delegate void _JniMarshal_PPILJ_V (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, long p2);
internal delegate void _JniMarshal_PPJJLI_V (IntPtr jnienv, IntPtr klass, long p0, long p1, IntPtr p2, int p3);
internal delegate void _JniMarshal_PPJJ_V (IntPtr jnienv, IntPtr klass, long p0, long p1);
internal delegate int _JniMarshal_PPJLIZ_I (IntPtr jnienv, IntPtr klass, long p0, IntPtr p1, int p2, bool p3);
internal delegate void _JniMarshal_PPJLLLLLI_V (IntPtr jnienv, IntPtr klass, long p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4, IntPtr p5, int p6);
internal delegate void _JniMarshal_PPJLLLL_V (IntPtr jnienv, IntPtr klass, long p0, IntPtr p1, IntPtr p2, IntPtr p3, IntPtr p4);
internal delegate void _JniMarshal_PPJLLZZL_V (IntPtr jnienv, IntPtr klass, long p0, IntPtr p1, IntPtr p2, bool p3, bool p4, IntPtr p5);
internal delegate int _JniMarshal_PPJLZZ_I (IntPtr jnienv, IntPtr klass, long p0, IntPtr p1, bool p2, bool p3);
internal delegate void _JniMarshal_PPJZLI_V (IntPtr jnienv, IntPtr klass, long p0, bool p1, IntPtr p2, int p3);
internal delegate void _JniMarshal_PPLIIIJ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, int p2, int p3, long p4);
internal delegate int _JniMarshal_PPLIIZ_I (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, int p2, bool p3);
internal delegate IntPtr _JniMarshal_PPSJ_L (IntPtr jnienv, IntPtr klass, short p0, long p1);
internal delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
/// <summary>
/// Used by the annotation's value callback, which takes nothing beyond the two handles and returns
/// a Java string reference.
/// </summary>
internal delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
