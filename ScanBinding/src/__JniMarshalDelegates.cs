// Stand-in for the binding's generated __NamespaceMapping__.cs (absent from this part): its marshal delegate types,
// the shapes of the native callbacks its classes hand to JNINativeWrapper.
delegate float _JniMarshal_PP_F (nint jnienv, nint klass);
delegate int _JniMarshal_PP_I (nint jnienv, nint klass);
delegate long _JniMarshal_PP_J (nint jnienv, nint klass);
delegate nint _JniMarshal_PP_L (nint jnienv, nint klass);
delegate void _JniMarshal_PP_V (nint jnienv, nint klass);
delegate void _JniMarshal_PPF_V (nint jnienv, nint klass, float p0);
delegate void _JniMarshal_PPFI_V (nint jnienv, nint klass, float p0, int p1);
delegate int _JniMarshal_PPFF_I (nint jnienv, nint klass, float p0, float p1);
delegate void _JniMarshal_PPI_V (nint jnienv, nint klass, int p0);
delegate void _JniMarshal_PPII_V (nint jnienv, nint klass, int p0, int p1);
delegate void _JniMarshal_PPJ_V (nint jnienv, nint klass, long p0);
delegate void _JniMarshal_PPL_V (nint jnienv, nint klass, nint p0);
