/*
 * Sets up editors, after the base borderless renderer runs, as multi-line text fields whose
 * scrollbars fade out.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Android.Widget;
using Android.Content;
using AView = Android.Views.View;
using LanvoBex.Mobile.Droid.Renderers;
using Android.Views;
using Android.Text;
using InputTypes = Android.Text.InputTypes;

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class FixScrollEnableEditorRenderer : BorderlessEditorRenderer
    {
        public FixScrollEnableEditorRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Runs after the base setup has built the native control, so the settings below replace
        /// the base values.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
#pragma warning disable XAOBS001 // Obsolete
                // This assignment replaces the input type set by the base renderer with the
                // text class and the multi-line flag.
                Control.InputType = InputTypes.ClassText | InputTypes.TextFlagMultiLine;
#pragma warning restore XAOBS001 // Obsolete
                // Lets the scrollbars fade out while the text is not being scrolled instead of
                // staying visible.
                Control.ScrollbarFadingEnabled = true;
            }
        }
    }
}
