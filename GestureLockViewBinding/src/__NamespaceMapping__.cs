delegate void _JniMarshal_PPF_V (nint jnienv, nint klass, float p0);
delegate void _JniMarshal_PPI_V (nint jnienv, nint klass, int p0);
delegate void _JniMarshal_PPJ_V (nint jnienv, nint klass, long p0);
/// <summary>
/// For example, PPLFFIL_V takes a handle, two floats, an int and another handle, and returns
/// nothing.
/// </summary>
delegate void _JniMarshal_PPLFFIL_V (nint jnienv, nint klass, nint p0, float p1, float p2, int p3, nint p4);
delegate void _JniMarshal_PPLII_V (nint jnienv, nint klass, nint p0, int p1, int p2);
delegate void _JniMarshal_PPLI_V (nint jnienv, nint klass, nint p0, int p1);
/// <summary>
/// Two handles followed by six ints, with no result.
/// </summary>
delegate void _JniMarshal_PPLLIIIIII_V (nint jnienv, nint klass, nint p0, nint p1, int p2, int p3, int p4, int p5, int p6, int p7);
delegate void _JniMarshal_PPLLL_V (nint jnienv, nint klass, nint p0, nint p1, nint p2);
delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
delegate bool _JniMarshal_PPL_Z (nint jnienv, nint klass, nint p0);
delegate void _JniMarshal_PPZ_V (nint jnienv, nint klass, bool p0);
delegate int _JniMarshal_PP_I (nint jnienv, nint klass);
delegate nint _JniMarshal_PP_L (nint jnienv, nint klass);
delegate void _JniMarshal_PP_V (nint jnienv, nint klass);
delegate bool _JniMarshal_PP_Z (nint jnienv, nint klass);
