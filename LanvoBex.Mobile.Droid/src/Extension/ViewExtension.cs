/*
 * Calls View.setSystemUiVisibility and getSystemUiVisibility through raw JNI instead of the bound
 * API, and resolves the Java method ID again on every call.
 */
using Android.Runtime;
using Android.Views;
using System;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class ViewExtension
    {
        public static void SetSystemUiVisibility(this View view, int systemUiVisibiltyFlags)
        {
            // The JNI signature "(I)V" means one int argument and a void return, matching the
            // flags passed in the JValue.
            IntPtr setSystemUiVisibility = JNIEnv.GetMethodID(JNIEnv.FindClass("android/view/View"), "setSystemUiVisibility", "(I)V");
            JNIEnv.CallVoidMethod(view.Handle, setSystemUiVisibility, new JValue(systemUiVisibiltyFlags));
        }

        public static int GetSystemUiVisibility(this View view)
        {
            IntPtr setSystemUiVisibility = JNIEnv.GetMethodID(JNIEnv.FindClass("android/view/View"), "getSystemUiVisibility", "()I");          
            // "()I" selects the method that takes no arguments and returns an int.
            return JNIEnv.CallIntMethod(view.Handle, setSystemUiVisibility);
        }
    }
}
