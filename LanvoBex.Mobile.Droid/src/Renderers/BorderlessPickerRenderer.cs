/*
 * Android renderer for BorderlessPicker that replaces the native picker's background with a flat
 * rectangle in the element's BackgroundColor, removes its minimum size limits and pads all four
 * sides evenly.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Droid.Helpers;
using LanvoBex.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(BorderlessPicker), typeof(BorderlessPickerRenderer))]
namespace LanvoBex.Mobile.Droid.Renderers
{
    public class BorderlessPickerRenderer : PickerRenderer
    {
        public BorderlessPickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
                return;

            var entry = (BorderlessPicker)Element;
            if (entry == null) return;

            // A plain filled rectangle takes the place of the native background, and the color is
            // read when the element is first attached.
            GradientDrawable gd = new GradientDrawable();
            gd.SetShape(ShapeType.Rectangle);
            gd.SetColor(entry.BackgroundColor.ToAndroid());
            Control.SetBackground(gd);

            // Both the TextView and the View minimum-size setters are zeroed, so the picker can
            // shrink to its text plus padding.
            Control.SetMinWidth(0);
            Control.SetMinHeight(0);
            Control.SetMinimumWidth(0);
            Control.SetMinimumHeight(0);

            // The same value, 5 converted to pixels by RendererHelper, is used for all four sides,
            // top and bottom included.
            int horizontalPadding = (int)RendererHelper.ConvertToPixel(Context, Convert.ToSingle(5));
            Control.SetPadding(horizontalPadding, horizontalPadding, horizontalPadding, horizontalPadding);
        }
    }
}
