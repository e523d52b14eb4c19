/*
 * Wraps a XAML-defined stack layout that shows a product name. It exposes the name, an expand flag
 * and a row limit as one-way bindable properties for the markup to bind against. It also gives
 * code-behind callers the name label and the measured height of an inner view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductNameExpandView : StackLayout
    {
        public static readonly BindableProperty PNameProperty = BindableProperty.Create(
            propertyName: nameof(PName),
            returnType: typeof(string),
            declaringType: typeof(ProductNameExpandView),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay
            );

        /// <summary>
        /// Registered under a literal name that must match the CLR property below for bindings to
        /// resolve, and defaults to false.
        /// </summary>
        public static readonly BindableProperty IsProductNameExpandProperty = BindableProperty.Create(
            propertyName: "IsProductNameExpand",
            returnType: typeof(bool),
            declaringType: typeof(ProductNameExpandView),
            defaultValue: default(bool),
            defaultBindingMode: BindingMode.OneWay
            );

        /// <summary>
        /// Also registered by literal name, and defaults to 0 when nothing is bound.
        /// </summary>
        public static readonly BindableProperty MaxProductNameRowProperty = BindableProperty.Create(
            propertyName: "MaxProductNameRow",
            returnType: typeof(int),
            declaringType: typeof(ProductNameExpandView),
            defaultValue: default(int),
            defaultBindingMode: BindingMode.OneWay
            );

        public ProductNameExpandView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands out the label element generated from the XAML, so callers can read or style it
        /// directly.
        /// </summary>
        public Label PNameLabel { get => ProductNameLabel; }

        public string PName
        {
            get => (string)GetValue(PNameProperty);
            set => SetValue(PNameProperty, value);
        }

        public bool IsProductNameExpand
        {
            get => (bool)GetValue(IsProductNameExpandProperty);
            set => SetValue(IsProductNameExpandProperty, value);
        }

        public int MaxProductNameRow
        {
            get => (int)GetValue(MaxProductNameRowProperty);
            set => SetValue(MaxProductNameRowProperty, value);
        }

        /// <summary>
        /// Reads the inner view's laid-out bounds, so it is only meaningful after a layout pass; it
        /// hides the inherited Height, so callers holding a plain VisualElement still get the
        /// layout's own height.
        /// </summary>
        public double Height => productNameView.Bounds.Height;
    }
}
