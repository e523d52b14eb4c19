// Stand-in for Android.Runtime.JavaDictionary<K, V>: a .NET dictionary handed to Java as a java.util.Map (kept in the
// device's handle table, see JNIEnv).
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public class JavaDictionary<K, V> : Java.Lang.Object
    {
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) =>
            dictionary == null ? IntPtr.Zero : JniHandles.NewLocal(dictionary);
    }
}
