/*
 * Shows a native tooltip beside the element each time its TooltipVisible attached property
 * changes, and hides it after two seconds or when the tooltip library reports a dismissal. OnTap
 * reads the text, position, text alignment, arrow, background colour and text colour from attached
 * properties. It builds a ToolTip from them and shows it through the ToolTipsManager. Dismiss
 * removes the tip and writes TooltipVisible back to false. The timestamp field ties each
 * auto-dismiss timer to the latest show, so an older timer cannot close a newer tip.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Views;
using Android.Widget;
using Com.Tomergoldst.Tooltips;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XView = Xamarin.Forms.View;
using XLabel = Xamarin.Forms.Label;
using AView = Android.Views.View;

[assembly: Xamarin.Forms.ExportEffect(typeof(LanvoBex.Mobile.Droid.Effect.DroidTooltipEffect), "TooltipEffect")]
namespace LanvoBex.Mobile.Droid.Effect
{
    public class DroidTooltipEffect : PlatformEffect
    {
        /// <summary>
        /// Passes the library's dismissal callback on to Dismiss, so TooltipVisible is reset to
        /// false when the tip closes on its own.
        /// </summary>
        class TipListener : Java.Lang.Object, ToolTipsManager.ITipListener
        {
            readonly DroidTooltipEffect effect;
            
            public TipListener(DroidTooltipEffect effect)
            {
                this.effect = effect;
            }

            public void OnTipDismissed(AView p0, int p1, bool p2)
            {
                effect?.Dismiss();
            }
        }

        /// <summary>
        /// Seconds a shown tip stays up before the timer dismisses it.
        /// </summary>
        const float duration = 2.0f;
        readonly ToolTipsManager _toolTipsManager;
        /// <summary>
        /// Ticks of the most recent show; each timer compares its own captured value with this one.
        /// </summary>
        long timestamp = 0;

        public DroidTooltipEffect()
        {
            // One manager per effect instance; Show and FindAndDismiss both go through it.
            _toolTipsManager = new ToolTipsManager(new TipListener(this));
        }

        /// <summary>
        /// Set only while Dismiss writes TooltipVisible, so that write does not come back here and
        /// reopen the tip.
        /// </summary>
        bool ignoreChanged = false;
        
        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            if (ignoreChanged)
                return;
            
            // Any change of TooltipVisible, to true or to false, reaches OnTap; the write made by
            // Dismiss is filtered out by ignoreChanged above.
            if (args.PropertyName == Core.Effects.TooltipEffect.TooltipVisibleProperty.PropertyName)
            {
                OnTap();
            }

            base.OnElementPropertyChanged(args);
        }

        protected override void OnAttached()
        {
        }

        protected override void OnDetached()
        {
            Dismiss();
        }

        void OnTap()
        {
            // The tip is anchored to the native Control, or to the Container when there is no
            // Control.
            var view = Control ?? Container;
            var text = Core.Effects.TooltipEffect.GetText(Element);
            // A null or empty text shows nothing and starts no timer.
            if (!string.IsNullOrEmpty(text))
            {
                ToolTip.Builder builder;
                var rootView = view.RootView;
                var position = Core.Effects.TooltipEffect.GetPosition(Element);

                switch (position)
                {
                    case Core.Effects.TooltipPosition.Top:
                        builder = new ToolTip.Builder(view.Context, view, rootView as ViewGroup, text,
                            ToolTip.PositionAbove);
                        break;
                    case Core.Effects.TooltipPosition.Left:
                        builder = new ToolTip.Builder(view.Context, view, rootView as ViewGroup, text,
                            ToolTip.PositionLeftTo);
                        break;
                    case Core.Effects.TooltipPosition.Right:
                        builder = new ToolTip.Builder(view.Context, view, rootView as ViewGroup, text,
                            ToolTip.PositionRightTo);
                        break;
                    // Bottom and any other unlisted position place the tip below the view.
                    default:
                        builder = new ToolTip.Builder(view.Context, view, rootView as ViewGroup, text,
                            ToolTip.PositionBelow);
                        break;
                }

                var textAlign = Core.Effects.TooltipEffect.GetTextAlign(Element);

                // Values other than Start, Center and End leave the builder's default gravity.
                switch (textAlign)
                {
                    case Xamarin.Forms.TextAlignment.Start:
                        builder.SetGravity(ToolTip.GravityLeft);
                        break;
                    case Xamarin.Forms.TextAlignment.Center:
                        builder.SetGravity(ToolTip.GravityCenter);
                        break;
                    case Xamarin.Forms.TextAlignment.End:
                        builder.SetGravity(ToolTip.GravityRight);
                        break;
                }

                var arrow = Core.Effects.TooltipEffect.GetArrow(Element);
                // None turns the arrow off; the other values keep the arrow and set where it is
                // aligned.
                switch (arrow)
                {
                    case Core.Effects.TooltipArrowPosition.None:
                        builder.WithArrow(false);
                        break;
                    case Core.Effects.TooltipArrowPosition.Left:
                        builder.SetAlign(ToolTip.AlignLeft);
                        break;
            
                    case Core.Effects.TooltipArrowPosition.Center:
                        builder.SetAlign(ToolTip.AlignCenter);
                        break;
            
                    case Core.Effects.TooltipArrowPosition.Right:
                        builder.SetAlign(ToolTip.AlignRight);
                        break;
                }
                
                // Forms colours are converted to packed ARGB ints, which is the form the builder
                // takes.
                builder.SetBackgroundColor(Core.Effects.TooltipEffect.GetBackgroundColor(Element)
                    .ToAndroid()
                    .ToArgb());

                builder.SetTextColor(Core.Effects.TooltipEffect.GetTextColor(Element)
                    .ToAndroid()
                    .ToArgb());

                var toolTip = builder.Build();
                var tooltipView = _toolTipsManager.Show(toolTip);

                var param = tooltipView.LayoutParameters;

                // Negative widths are Android's special layout values. WRAP_CONTENT (-2) is left
                // as it is. Any other negative, such as MATCH_PARENT (-1), is replaced by the
                // measured width and height, so the tip keeps its measured size.
                if (param.Width < 0 && param.Width != -2)
                {
                    param.Width = tooltipView.MeasuredWidth;   
                    param.Height = tooltipView.MeasuredHeight;                     
                    tooltipView.LayoutParameters = param;
                }

                // For example, a show at T and another at T+1s: the first timer fires at T+2s,
                // sees that ts no longer equals timestamp, and does nothing. The second timer
                // closes the tip at T+3s.
                long ts = timestamp = DateTime.Now.Ticks;

                Xamarin.Forms.Device.StartTimer(TimeSpan.FromSeconds(duration), () =>
                {
                    if (ts == timestamp)
                    {
                        Dismiss();
                    }

                    // Returning false runs the timer callback only once.
                    return false;
                });
            }
        }

        void Dismiss()
        {
            // Any exception from the dismissal or from the property write is caught and dropped
            // here.
            try
            {
                var view = Control ?? Container;
                _toolTipsManager.FindAndDismiss(view);
                // The flag wraps the write, so OnElementPropertyChanged returns early instead of
                // calling OnTap again.
                ignoreChanged = true;
                Core.Effects.TooltipEffect.SetTooltipVisible(Element, false);
                ignoreChanged = false;
            }
            catch
            {
            }
        }
    }
}
