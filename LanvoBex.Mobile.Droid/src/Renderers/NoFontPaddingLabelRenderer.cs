/*
 * Creates label TextViews with font padding turned off, so the view's height follows the font's
 * ascent and descent without the extra space Android adds above and below.
 */
using Android.Content;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

namespace LanvoBex.Mobile.Droid.Renderers;

public class NoFontPaddingLabelRenderer : LabelRenderer
{
    public NoFontPaddingLabelRenderer(Context context) : base(context)
    {
    }
    
    protected override TextView CreateNativeControl()
    {
        var textView= base.CreateNativeControl();
        textView.SetIncludeFontPadding(false);

        return textView;

    }
}
