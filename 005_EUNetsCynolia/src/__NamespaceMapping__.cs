delegate void _JniMarshal_PPB_V (nint jnienv, nint klass, sbyte p0);
delegate bool _JniMarshal_PPB_Z (nint jnienv, nint klass, sbyte p0);
delegate void _JniMarshal_PPIIL_V (nint jnienv, nint klass, int p0, int p1, nint p2);
delegate bool _JniMarshal_PPIIL_Z (nint jnienv, nint klass, int p0, int p1, nint p2);
delegate void _JniMarshal_PPILIL_V (nint jnienv, nint klass, int p0, nint p1, int p2, nint p3);
delegate int _JniMarshal_PPIL_I (nint jnienv, nint klass, int p0, nint p1);
delegate void _JniMarshal_PPIL_V (nint jnienv, nint klass, int p0, nint p1);
delegate bool _JniMarshal_PPIL_Z (nint jnienv, nint klass, int p0, nint p1);
delegate void _JniMarshal_PPI_V (nint jnienv, nint klass, int p0);
delegate bool _JniMarshal_PPI_Z (nint jnienv, nint klass, int p0);
/// <summary>
/// This delegate takes 33 parameters after jnienv and klass, in Java order. The delegate below
/// lacks only the final reference, so the two names differ by a single trailing L.
/// </summary>
delegate void _JniMarshal_PPLIIILLILLLIILIILLLLLLLLLLLLLLLLLL_V (nint jnienv, nint klass, nint p0, int p1, int p2, int p3, nint p4, nint p5, int p6, nint p7, nint p8, nint p9, int p10, int p11, nint p12, int p13, int p14, nint p15, nint p16, nint p17, nint p18, nint p19, nint p20, nint p21, nint p22, nint p23, nint p24, nint p25, nint p26, nint p27, nint p28, nint p29, nint p30, nint p31, nint p32);
delegate void _JniMarshal_PPLIIILLILLLIILIILLLLLLLLLLLLLLLLL_V (nint jnienv, nint klass, nint p0, int p1, int p2, int p3, nint p4, nint p5, int p6, nint p7, nint p8, nint p9, int p10, int p11, nint p12, int p13, int p14, nint p15, nint p16, nint p17, nint p18, nint p19, nint p20, nint p21, nint p22, nint p23, nint p24, nint p25, nint p26, nint p27, nint p28, nint p29, nint p30, nint p31);
delegate int _JniMarshal_PPLII_I (nint jnienv, nint klass, nint p0, int p1, int p2);
delegate int _JniMarshal_PPLI_I (nint jnienv, nint klass, nint p0, int p1);
delegate nint _JniMarshal_PPLI_L (nint jnienv, nint klass, nint p0, int p1);
delegate void _JniMarshal_PPLI_V (nint jnienv, nint klass, nint p0, int p1);
delegate bool _JniMarshal_PPLI_Z (nint jnienv, nint klass, nint p0, int p1);
delegate bool _JniMarshal_PPLLL_Z (nint jnienv, nint klass, nint p0, nint p1, nint p2);
/// <summary>
/// Mixed shapes keep the Java parameter order: PPLLZ_V takes two references and then a bool.
/// </summary>
delegate void _JniMarshal_PPLLZ_V (nint jnienv, nint klass, nint p0, nint p1, bool p2);
delegate nint _JniMarshal_PPLL_L (nint jnienv, nint klass, nint p0, nint p1);
delegate void _JniMarshal_PPLL_V (nint jnienv, nint klass, nint p0, nint p1);
delegate int _JniMarshal_PPL_I (nint jnienv, nint klass, nint p0);
delegate nint _JniMarshal_PPL_L (nint jnienv, nint klass, nint p0);
delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
delegate bool _JniMarshal_PPL_Z (nint jnienv, nint klass, nint p0);
delegate void _JniMarshal_PPZ_V (nint jnienv, nint klass, bool p0);
delegate bool _JniMarshal_PPZ_Z (nint jnienv, nint klass, bool p0);
/// <summary>
/// Return letter B maps a Java byte to sbyte, since both are signed 8-bit values. The parameterless
/// PP_ forms here differ only in their return type.
/// </summary>
delegate sbyte _JniMarshal_PP_B (nint jnienv, nint klass);
delegate int _JniMarshal_PP_I (nint jnienv, nint klass);
delegate nint _JniMarshal_PP_L (nint jnienv, nint klass);
delegate void _JniMarshal_PP_V (nint jnienv, nint klass);
delegate bool _JniMarshal_PP_Z (nint jnienv, nint klass);
