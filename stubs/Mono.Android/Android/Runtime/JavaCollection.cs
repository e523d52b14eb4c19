// Stand-in for Android.Runtime.JavaCollection<T> and JavaArray<T>: a .NET collection or array handed to Java and
// back (as JavaList<T> does for lists).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
    public class JavaCollection<T> : Java.Lang.Object
    {
        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaList<T>.FromJniHandle(handle, transfer);

        public static IntPtr ToLocalJniHandle(ICollection<T> items) => JavaList<T>.ToLocalJniHandle(items?.ToList());
    }

    public class JavaArray<T> : Java.Lang.Object
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaList<T>.FromJniHandle(handle, transfer);

        public static IntPtr ToLocalJniHandle(IList<T> items) => JavaList<T>.ToLocalJniHandle(items);
    }
}
