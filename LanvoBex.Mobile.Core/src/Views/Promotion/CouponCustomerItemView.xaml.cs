/*
 * A reusable Xamarin.Forms view whose layout comes from compiled XAML, exposing eight bindable
 * properties for a parent page or list template to fill. Each property is registered as a static
 * BindableProperty with a null default and one-way binding, so values flow from the binding source
 * into the view and never back. The CLR properties only wrap GetValue and SetValue on those
 * registrations, so the view holds no state of its own beyond the bindable store.
 */
using System.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouponCustomerItemView : ContentView
    {
        /// <summary>
        /// The name passed to Create must match the CLR property name, because XAML bindings find
        /// the property by that name; nameof keeps the two in step if the property is renamed.
        /// </summary>
        public static readonly BindableProperty TypeTagProperty = BindableProperty.Create(
            nameof(TypeTag),
            typeof(string),
            typeof(CouponCustomerItemView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty NameProperty = BindableProperty.Create(
            nameof(Name),
            typeof(string),
            typeof(CouponCustomerItemView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CustomerTypeProperty = BindableProperty.Create(
            nameof(CustomerType),
            typeof(string),
            typeof(CouponCustomerItemView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CodeProperty = BindableProperty.Create(
            nameof(Code),
            typeof(string),
            typeof(CouponCustomerItemView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty AddressProperty = BindableProperty.Create(
            nameof(Address),
            typeof(string),
            typeof(CouponCustomerItemView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Distance is a nullable double, so the null default can stand for "no distance" apart
        /// from a real value of 0.
        /// </summary>
        public static readonly BindableProperty DistanceProperty = BindableProperty.Create(
            nameof(Distance),
            typeof(double?),
            typeof(CouponCustomerItemView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ImageProperty = BindableProperty.Create(
            nameof(Image),
            typeof(string),
            typeof(CouponCustomerItemView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Typed as the non-generic IEnumerable so that any collection, such as a List or an
        /// ObservableCollection, can be bound here.
        /// </summary>
        public static readonly BindableProperty TagsProperty = BindableProperty.Create(
            nameof(Tags),
            typeof(IEnumerable),
            typeof(CouponCustomerItemView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public CouponCustomerItemView()
        {
            // Loads the compiled XAML; until this runs, the elements named in the XAML do not
            // exist.
            InitializeComponent();
        }

        public string TypeTag
        {
            // Bindings call SetValue directly and skip this setter, so logic added to these
            // accessors would not run for bound values; a propertyChanged callback in Create is
            // the place for that.
            get { return (string)GetValue(TypeTagProperty); }
            set { SetValue(TypeTagProperty, value); }
        }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public string CustomerType
        {
            get { return (string)GetValue(CustomerTypeProperty); }
            set { SetValue(CustomerTypeProperty, value); }
        }

        public string Code
        {
            get { return (string)GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

        public double? Distance
        {
            // The cast to double? also succeeds when the stored value is the null default, where a
            // cast to double would throw.
            get { return (double?)GetValue(DistanceProperty); }
            set { SetValue(DistanceProperty, value); }
        }

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public IEnumerable Tags
        {
            get { return (IEnumerable)GetValue(TagsProperty); }
            set { SetValue(TagsProperty, value); }
        }
    }
}
