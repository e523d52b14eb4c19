/*
 * Reusable view that exposes a progress value, a caption and a visibility flag as bindable
 * properties, so a page can drive it through bindings while its compiled markup lays out the
 * content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SyncProgressLayout : ContentView
    {
        /// <summary>
        /// The default must be the float literal 0.0f because the declared type is float; a plain 0
        /// is an int and would fail the default-value type check when the property is created.
        /// </summary>
        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create(
                propertyName: "Progress",
                returnType: typeof(float),
                declaringType: typeof(SyncProgressLayout),
                defaultValue: 0.0f,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Starts as an empty string rather than null, so a reader of ProgressText gets text even
        /// before any binding supplies a value.
        /// </summary>
        public static readonly BindableProperty ProgressTextProperty =
            BindableProperty.Create(
                propertyName: "ProgressText",
                returnType: typeof(string),
                declaringType: typeof(SyncProgressLayout),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Reads true until a binding supplies false.
        /// </summary>
        public static readonly BindableProperty IsProgressBarVisibleProperty =
            BindableProperty.Create(
                propertyName: "IsProgressBarVisible",
                returnType: typeof(bool),
                declaringType: typeof(SyncProgressLayout),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay);

        public float Progress
        {
            // The cast relies on the property's declared float type, which SetValue enforces.
            get => (float)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public string ProgressText
        {
            get => (string)GetValue(ProgressTextProperty);
            set => SetValue(ProgressTextProperty, value);
        }

        public bool IsProgressBarVisible
        {
            get => (bool)GetValue(IsProgressBarVisibleProperty);
            set => SetValue(IsProgressBarVisibleProperty, value);
        }

        public SyncProgressLayout()
        {
            // Builds the children declared in the compiled markup.
            InitializeComponent();
        }
    }
}
