/*
 * Builds a get-content intent that lets the user pick a file limited to the given MIME types, and
 * returns the chosen content Uri when the picker closes with Ok.
 */
using Android.Content;
using AndroidX.Activity.Result.Contract;
using Java.Lang;
using System.Linq;

namespace LanvoBex.Mobile.Droid.Contract
{
    public class FileChooseContract : ActivityResultContract
    {
        public FileChooseContract()
        {
        }

        public override Intent CreateIntent(Context context, Java.Lang.Object input)
        {
            // The input must be an array of Java strings: the first entry becomes the intent's
            // main type and every entry goes into the MIME-type extra. Null or empty input falls
            // back to any type.
            var strs = (Java.Lang.String[])(Java.Lang.Object[])input;
            var intent = new Intent(Intent.ActionGetContent);
            if (strs == null || strs.Length == 0)
            {
                intent.SetType("*/*");
            }
            else
            {
                intent.SetType(strs[0].ToString());
            }

            intent.PutExtra(Intent.ExtraMimeTypes, strs?.Select(s => s.ToString()).ToArray());
            return intent;
        }

        public override Java.Lang.Object ParseResult(int resultCode, Intent intent)
        {
            if (resultCode == (int)Android.App.Result.Ok)
                return intent.Data;

            // Any result other than Ok, such as the user backing out, yields null.
            return null;
        }
    }
}
