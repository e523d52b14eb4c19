/*
 * Android renderer for Entry. It gives the native control a plain rectangular background in the
 * element's BackgroundColor, removes its minimum size, and applies BorderlessEntry padding
 * converted to pixels, both on first attach and whenever Padding changes.
 */
using System.ComponentModel;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Droid.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using BorderlessEntryRenderer = LanvoBex.Mobile.Droid.Renderers.BorderlessEntryRenderer;
using Convert = System.Convert;

#nullable enable

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class BorderlessEntryRenderer : EntryRenderer
    {
        public BorderlessEntryRenderer(Android.Content.Context context) : base(context)
        {
            SetPadding();
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // Styling runs only on the first attach, so a change from one element to another keeps
            // the existing setup.
            if (e.OldElement != null)
            {
                return;
            }

            var entry = Element;
            if (entry == null)
            {
                return;
            }

            var gd = new Android.Graphics.Drawables.GradientDrawable();
            gd.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
            gd.SetColor(entry.BackgroundColor.ToAndroid());

            Control.SetBackground(gd);
            // TextView's min width and height and View's minimum width and height are separate
            // limits. All four are cleared so the entry can shrink to its content.
            Control.SetMinWidth(0);
            Control.SetMinHeight(0);
            Control.SetMinimumWidth(0);
            Control.SetMinimumHeight(0);
            // A fixed 5-unit padding goes on every side. The SetPadding call right after replaces
            // it when the element is a BorderlessEntry, so it stays only for other Entry types.
            var padding = (int)RendererHelper.ConvertToPixel(Context, Convert.ToSingle(5));
            Control.SetPadding(padding, padding, padding, padding);
            SetPadding();
        }

        protected override void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if ("Padding".Equals(e.PropertyName))
            {
                SetPadding();
            }
        }

        private void SetPadding()
        {
            if (Element is BorderlessEntry view)
            {
                var padding = view.Padding;
                Control.SetPadding(
                               (int)Context.ToPixels(padding.Left),
                               (int)Context.ToPixels(padding.Top),
                               (int)Context.ToPixels(padding.Right),
                               (int)Context.ToPixels(padding.Bottom));
            }
        }
    }
}
