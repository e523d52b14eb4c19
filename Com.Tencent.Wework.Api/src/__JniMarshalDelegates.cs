// The binding's marshal delegate types (the generator writes them into __NamespaceMapping__.cs, which this part
// lacks): the shapes of the native callbacks its classes hand to JNINativeWrapper.
delegate int _JniMarshal_PP_I (nint jnienv, nint klass);
delegate nint _JniMarshal_PP_L (nint jnienv, nint klass);
delegate void _JniMarshal_PP_V (nint jnienv, nint klass);
delegate bool _JniMarshal_PP_Z (nint jnienv, nint klass);
delegate int _JniMarshal_PPL_I (nint jnienv, nint klass, nint p0);
delegate nint _JniMarshal_PPL_L (nint jnienv, nint klass, nint p0);
delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
delegate bool _JniMarshal_PPL_Z (nint jnienv, nint klass, nint p0);
delegate nint _JniMarshal_PPLL_L (nint jnienv, nint klass, nint p0, nint p1);
delegate void _JniMarshal_PPLL_V (nint jnienv, nint klass, nint p0, nint p1);
delegate bool _JniMarshal_PPLL_Z (nint jnienv, nint klass, nint p0, nint p1);
delegate bool _JniMarshal_PPLLL_Z (nint jnienv, nint klass, nint p0, nint p1, nint p2);
delegate void _JniMarshal_PPZ_V (nint jnienv, nint klass, bool p0);
