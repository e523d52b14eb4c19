/*
 * Converts a shared WatermarkerInfo into the Android-side WartermarkerInfo used for drawing. The
 * conversion turns the sp text size into scaled pixels, converts the colour and wraps the text
 * into lines that fit a width. The supplied Paint is measured at the final text size, and its
 * original size is put back before returning.
 */
using System.Collections.Generic;
using Android.Graphics;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Droid.Camera;
using Xamarin.Forms.Platform.Android;
using DroidColor = Android.Graphics.Color;
using DroidDisplayMetrics = Android.Util.DisplayMetrics;
using DroidTypedValue = Android.Util.ComplexUnitType;
using DroidTypedValue2 = Android.Util.TypedValue;
namespace LanvoBex.Mobile.Droid.Extension
{
    public static class WartermarkerExtension
    {
        public static WartermarkerInfo ToNative(this WatermarkerInfo watermarkerInfo, Paint paint, int allowWidth, float textScale, float widthScale, DroidDisplayMetrics displayMetrics)
        {
            var oldSize = paint.TextSize;
            // Converts sp to pixels with the display metrics. For example, 14 sp at a scaled
            // density of 2 gives 28 px, and a textScale of 1.5 makes it 42 px.
            var textSize = DroidTypedValue2.ApplyDimension(DroidTypedValue.Sp, watermarkerInfo.TextSize, displayMetrics);
            // Lines are measured at the size they will be drawn at, so the splits match what is
            // rendered.
            paint.TextSize = textSize * textScale;

            var nativeModel = new WartermarkerInfo
            {
                TextBold  = watermarkerInfo.TextBold,
                TextColor = watermarkerInfo.TextColor.ToAndroid(),
                Area      = watermarkerInfo.Area,
                TextSize  = textSize * textScale,
                Text      = SplitWithPaint(watermarkerInfo.Text, paint, allowWidth, widthScale)
            };
            
            paint.TextSize = oldSize;

            return nativeModel;
        }

        /// <summary>
        /// Greedy wrapping against a limit of allowWidth × scale. Null or empty text gives one
        /// empty line, and text that fits gives a single line. Otherwise trailing characters move
        /// into a remainder until the front part fits; that part becomes a line and the remainder
        /// is processed next. For example, with room for four characters, "ABCDEFGHIJ" becomes
        /// "ABCD", "EFGH", "IJ".
        /// </summary>
        private static string[] SplitWithPaint(string original, Paint paint, int allowWidth, float scale)
        {
            if (string.IsNullOrEmpty(original)) return new []{""};
            if (paint.MeasureText(original) <= allowWidth * scale) return new[] {original};
            var resultList = new List<string>();

            var currentText = original;
            var remainText  = "";

            while (paint.MeasureText(currentText) > allowWidth * scale)
            {
                // Each removed character goes to the front of the remainder, so the text keeps its
                // order.
                remainText = remainText.Insert(0, currentText.Substring(currentText.Length - 1));
                currentText = currentText.Remove(currentText.Length - 1, 1);
                if (paint.MeasureText(currentText) <= allowWidth * scale)
                {
                    resultList.Add(currentText);
                    currentText = remainText;
                    remainText  = "";
                }
            }

            // The last piece already fits, so it is added as the final line.
            if (currentText.Length > 0)
            {
                resultList.Add(currentText);
            }

            return resultList.ToArray();
        }
    }
}
