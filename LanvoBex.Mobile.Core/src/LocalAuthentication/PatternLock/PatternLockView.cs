/*
 * Cross-platform side of the pattern lock control. It carries the bindable state a renderer needs:
 * the error flag, the config, and the preview text and colour. Reset is forwarded to a platform
 * object once one is assigned. Public methods raise the drawing events, so code outside the class
 * can report drawing progress. Point here resolves to the pattern lock's own Point type, because
 * types in the enclosing namespace take precedence over the Xamarin.Forms using directive.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.LocalAuthentication.PatternLock
{
    public class PatternLockView : ContentView
    {
        public static readonly BindableProperty IsErrorProperty =
            BindableProperty.Create(nameof(IsError), typeof(bool), typeof(PatternLockView), default(bool), BindingMode.OneWay);

        /// <summary>
        /// This defaults to null, not PatternLockConfig.Default, and the view does not fall back to
        /// the shared instance on its own.
        /// </summary>
        public static readonly BindableProperty ConfigProperty =
            BindableProperty.Create(nameof(Config), typeof(PatternLockConfig), typeof(PatternLockView), default(PatternLockConfig), BindingMode.OneWay);


        public static readonly BindableProperty PreviewTextProperty =
            BindableProperty.Create(nameof(PreviewText), typeof(string), typeof(PatternLockView), default(string), BindingMode.OneWay);

        public static readonly BindableProperty PreviewTextColorProperty =
            BindableProperty.Create(nameof(PreviewTextColor), typeof(Color), typeof(PatternLockView), Color.DarkGray,
                        BindingMode.OneWay);

        public string PreviewText
        {
            get => (string)GetValue(PreviewTextProperty);
            set => SetValue(PreviewTextProperty, value);
        }
        public Color PreviewTextColor
        {
            get => (Color)GetValue(PreviewTextColorProperty);
            set => SetValue(PreviewTextColorProperty, value);
        }


        public bool IsError
        {
            get => (bool)GetValue(IsErrorProperty);
            set => SetValue(IsErrorProperty, value);
        }

        public PatternLockConfig Config
        {
            get => (PatternLockConfig)GetValue(ConfigProperty);
            set => SetValue(ConfigProperty, value);
        }

        public IPatterLockNative PatterLockNative { get; set; }

        public event EventHandler<EventArg<List<Point>>> DrawingChanged;

        public event EventHandler DrawingCompleted;

        public void InvokeDrawingChanged(List<Point> connectedPoints)
        {
            // Nothing happens when no handler is subscribed.
            DrawingChanged?.Invoke(this, new EventArg<List<Point>>(connectedPoints));
        }

        public void InvokeDrawingCompleted()
        {
            DrawingCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void Reset()
        {
            // Reset does nothing until PatterLockNative is assigned.
            PatterLockNative?.Reset();
        }

        /// <summary>
        /// Returns the base measurement unchanged; the override adds no sizing rule of its own.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return base.OnMeasure(widthConstraint, heightConstraint);
        }
    }
}
