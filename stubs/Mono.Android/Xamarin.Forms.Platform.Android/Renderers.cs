// Stand-in for the control renderers of Xamarin.Forms.Platform.Android that the app's renderers build on: an
// entry, editor, picker, date picker and label each get their native text view (created by CreateNativeControl and
// following the element's text); a page renderer holds the page. The text screen (stubs/AndroidDevice) prints these
// elements themselves; the native views carry what the app's renderers set on them.
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    public static class ContextExtensions
    {
        /// <summary>Device-independent units to pixels at the screen's density.</summary>
        public static float ToPixels(this Context self, double dp) => (float)Math.Round(dp * Density(self));

        public static double FromPixels(this Context self, double pixels) => pixels / Density(self);

        private static float Density(Context context) => context?.Resources?.DisplayMetrics?.Density ?? 1f;
    }

    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    /// <summary>A renderer whose native control is a text view that shows the element's text.</summary>
    public abstract class TextViewRendererBase<TElement, TNativeView> : ViewRenderer<TElement, TNativeView> where TElement : View where TNativeView : TextView
    {
        protected TextViewRendererBase(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
            if (e.NewElement != null && Control == null)
                SetNativeControl(CreateNativeControl());
            base.OnElementChanged(e);
            UpdateText();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            UpdateText();
        }

        /// <summary>The element's text (or what it shows), for the native view.</summary>
        internal abstract string ElementText { get; }

        private void UpdateText()
        {
            if (Control != null && Element != null) Control.Text = ElementText;
        }
    }

    public class EntryRenderer : TextViewRendererBase<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }

        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);

        internal override string ElementText => Element.Text;
    }

    public class EditorRenderer : TextViewRendererBase<Editor, FormsEditText>
    {
        public EditorRenderer(Context context) : base(context)
        {
        }

        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);

        internal override string ElementText => Element.Text;
    }

    public class PickerRenderer : TextViewRendererBase<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateNativeControl() => new EditText(Context);

        internal override string ElementText => Element.SelectedItem?.ToString();
    }

    /// <summary>A date picker: a tap on its native view opens the date dialog; the date chosen becomes the element's.</summary>
    public class DatePickerRenderer : TextViewRendererBase<DatePicker, EditText>
    {
        public DatePickerRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateNativeControl()
        {
            var control = new EditText(Context);
            control.Click += (sender, e) =>
            {
                var date = Element?.Date ?? DateTime.Today;
                CreateDatePickerDialog(date.Year, date.Month - 1, date.Day).Show();
            };
            return control;
        }

        protected virtual DatePickerDialog CreateDatePickerDialog(int year, int month, int day) =>
            new DatePickerDialog(Context, (sender, e) =>
            {
                if (Element != null) Element.Date = e.Date;
            }, year, month, day);

        internal override string ElementText => Element.Date.ToString(Element.Format);
    }

    public class LabelRenderer : TextViewRendererBase<Label, TextView>
    {
        public LabelRenderer(Context context) : base(context)
        {
        }

        protected override TextView CreateNativeControl() => new TextView(Context);

        internal override string ElementText => Element.FormattedText?.ToString() ?? Element.Text;
    }

    public class PageRenderer : VisualElementRenderer<Page>
    {
        public PageRenderer(Context context) : base(context)
        {
        }

        [Obsolete("This constructor is obsolete as of version 2.5. Please use PageRenderer(Context) instead.")]
        public PageRenderer()
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>A list view's renderer: its native list inside a pull-to-refresh layout (the text screen prints the
    /// list view itself).</summary>
    public class ListViewRenderer : ViewRenderer<ListView, global::Android.Widget.ListView>
    {
        public ListViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>The layout the list is pulled down in to refresh it.</summary>
        protected AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout RefreshLayout { get; private set; }

        protected virtual AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout CreateNativePullToRefresh(Context context) =>
            new AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout(context);

        protected override global::Android.Widget.ListView CreateNativeControl() => new global::Android.Widget.ListView(Context);

        internal override global::Android.Views.View NativeControl => null;

        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            if (e.NewElement != null && Control == null)
            {
                RefreshLayout = CreateNativePullToRefresh(Context);
                RefreshLayout.Refresh += (sender, args) =>
                {
                    if (Element?.RefreshCommand?.CanExecute(null) == true) Element.RefreshCommand.Execute(null);
                };
                var list = CreateNativeControl();
                SetNativeControl(list);
                // The list sits in the refresh layout, which the renderer holds.
                RemoveView(list);
                RefreshLayout.AddView(list);
                AddView(RefreshLayout);
            }
            base.OnElementChanged(e);
        }
    }
}
