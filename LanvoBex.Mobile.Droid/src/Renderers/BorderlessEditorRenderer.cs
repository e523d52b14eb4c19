/*
 * Android renderer for BorderlessEditor that removes the native EditText's background and vertical
 * padding, then keeps gravity, padding, max lines and keyboard focus in step with the element.
 * OnElementChanged applies all four settings once for a new element, and OnElementPropertyChanged
 * reapplies only the setting whose property changed. Editing moves focus and shows or hides the
 * soft keyboard. The _isDisposed flag, set in Dispose, stops the hide path from touching the
 * keyboard after disposal.
 */
using System;
using System.ComponentModel;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AEditor = Android.Widget.EditText;
using AGravityFlags = Android.Views.GravityFlags;
using BorderlessEditorRenderer = LanvoBex.Mobile.Droid.Renderers.BorderlessEditorRenderer;
using TextView = Android.Widget.TextView;

#nullable enable

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class BorderlessEditorRenderer : EditorRenderer
    {
        private bool _isDisposed;

        /// <summary>
        /// Typed copy of the current element, so SetMaxLines can read it without a cast.
        /// </summary>
        private BorderlessEditor? _element;

        public BorderlessEditorRenderer(Android.Content.Context context) : base(context)
        {
        }

        protected override FormsEditText CreateNativeControl()
        {
            var textView = base.CreateNativeControl();

            // A transparent colour replaces the default background drawable. Top and bottom
            // padding are zeroed, while left and right padding are kept.
            textView.SetBackgroundColor(Android.Graphics.Color.Transparent);
            textView.SetPadding(textView.PaddingLeft, 0, textView.PaddingRight, 0);

            return textView;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            // A null new element (the view detached) leaves _element null and nothing to update.
            // Any other element that is not a BorderlessEditor fails this cast.
            _element = (BorderlessEditor)e.NewElement;
            if (_element == null)
                return;

            ChangeTextGravity();
            SetPadding();

            if (Element != null)
            {
                UpdateEditing();
            }

            SetMaxLines();
        }

        protected override void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // TextGravity is tested on its own, outside the else-if chain below, so a match here
            // never stops Padding, Editing or MaxLines from being handled.
            if (e.PropertyName.Equals("TextGravity"))
            {
                ChangeTextGravity();
            }

            if (e.PropertyName.Equals("Padding"))
            {
                SetPadding();
            }
            else if(e.PropertyName.Equals(BorderlessEditor.EditingProperty.PropertyName))
            {
                UpdateEditing();
            }
            else if(e.PropertyName.Equals(BorderlessEditor.MaxLinesProperty.PropertyName))
            {
                SetMaxLines();
            }
        }

        private void ChangeTextGravity()
        {
            var borderlessEditor = (BorderlessEditor)Element!;

            // Only Top, Bottom and Center are mapped, and any other value leaves the control's
            // current gravity unchanged. Top is written as CenterVertical combined with Top.
            switch (borderlessEditor.TextGravity)
            {
                case Gravity.Top:
                    {
                        Control.Gravity = AGravityFlags.CenterVertical | AGravityFlags.Top;
                        break;
                    }
                case Gravity.Bottom:
                    {
                        Control.Gravity = AGravityFlags.Bottom;
                        break;
                    }
                case Gravity.Center:
                    {
                        Control.Gravity = AGravityFlags.Center;
                        break;
                    }
            }
        }

        private void SetMaxLines()
        {
            // A MaxLines of zero or less means no limit and becomes int.MaxValue. For example, 3
            // stays 3 and 0 becomes int.MaxValue.
            Control.SetMaxLines(_element!.MaxLines > 0 ? _element.MaxLines : int.MaxValue);
        }

        private void SetPadding()
        {
            if (Element is BorderlessEditor view)
            {
                var padding = view.Padding;
                // Padding is in device-independent units, converted to pixels and then truncated.
                // On a density of 2, a Left of 5.5 gives 11.
                Control.SetPadding(
                               (int)Context.ToPixels(padding.Left),
                               (int)Context.ToPixels(padding.Top),
                               (int)Context.ToPixels(padding.Right),
                               (int)Context.ToPixels(padding.Bottom));
            }
        }

        private void UpdateEditing()
        {
            // Nothing happens until the control has a window token, that is, until it is attached
            // to a window.
            if (Element is BorderlessEditor editor && MyWindowToken != null)
            {
                if (editor.Editing)
                {
                    // Posting defers focus and the keyboard to the view's message queue, so they
                    // run after the current pass instead of inside it.
                    Control.Post(() =>
                    {
                        Control.RequestFocus();
                        InputMethodManager?.ShowSoftInput(Control, 0);
                    });
                }
                else if (!_isDisposed)
                {
                    try
                    {
                        // Errors from hiding the keyboard are ignored, and focus is cleared either
                        // way.
                        InputMethodManager?.HideSoftInputFromWindow(MyWindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                    }
                    catch
                    {
                        // ignored
                    }

                    Control.ClearFocus();
                }
            }
        }

        /// <summary>
        /// Looked up on each use. It is null when there is no Context or the service is not an
        /// InputMethodManager.
        /// </summary>
        private Android.Views.InputMethods.InputMethodManager? InputMethodManager =>
            Context?.GetSystemService(Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            _isDisposed = true;
        }

        private Android.OS.IBinder? MyWindowToken => Control?.WindowToken;
    }
}
