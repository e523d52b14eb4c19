/*
 * Holds the settings of a three-slot option row built on an AbsoluteLayout. Each of the first,
 * second and third slots gets its own command, command parameter, checked flag and text, and the
 * row as a whole gets a required flag and a tip string. Every value lives in a static
 * BindableProperty with a plain CLR wrapper, so pages can set the values in XAML or bind them to a
 * view model. No property registers a change callback, so the code-behind never reacts to a new
 * value; any visible effect comes from the elements that InitializeComponent creates and binds to
 * these properties.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using System.Runtime.CompilerServices;

namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TribleOptionsItemView : AbsoluteLayout
    {
        /// <summary>
        /// With compiled XAML the markup becomes code at build time, so a wrong element or property
        /// name in the markup fails the build rather than this constructor at run time.
        /// </summary>
        public TribleOptionsItemView()
        {
            // This call creates the named child elements and attaches them to this layout, so it
            // must run before anything reads those children.
            InitializeComponent();
        }

        /// <summary>
        /// The default is null, so the first slot has no command until a caller sets or binds one.
        /// Create is called with no mode argument, so bindings to this property are OneWay by
        /// default.
        /// </summary>
        public static readonly BindableProperty FirstButtonCommandProperty
            = BindableProperty.Create(
                nameof(FirstButtonCommand),
                typeof(ICommand),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        /// <summary>
        /// Bindings and styles write through SetValue on the BindableProperty and skip this
        /// wrapper. Logic added to the setter would therefore not run for bound values; a
        /// propertyChanged callback would.
        /// </summary>
        public ICommand FirstButtonCommand
        {
            get => ((ICommand)GetValue(FirstButtonCommandProperty));
            set => SetValue(FirstButtonCommandProperty, value);
        }


        /// <summary>
        /// The type is object, so any value, null included, is accepted without checks; its meaning
        /// is left to the bound command.
        /// </summary>
        public static readonly BindableProperty FirstButtonCommandParameterProperty
            = BindableProperty.Create(
                nameof(FirstButtonCommandParameter),
                typeof(object),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public object FirstButtonCommandParameter
        {
            get => (object)GetValue(FirstButtonCommandParameterProperty);
            set => SetValue(FirstButtonCommandParameterProperty, value);
        }


        public static readonly BindableProperty SecondButtonCommandProperty
            = BindableProperty.Create(
                nameof(SecondButtonCommand),
                typeof(ICommand),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public ICommand SecondButtonCommand
        {
            get => ((ICommand)GetValue(SecondButtonCommandProperty));
            set => SetValue(SecondButtonCommandProperty, value);
        }


        public static readonly BindableProperty SecondButtonCommandParameterProperty
            = BindableProperty.Create(
                nameof(SecondButtonCommandParameter),
                typeof(object),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public object SecondButtonCommandParameter
        {
            get => (object)GetValue(SecondButtonCommandParameterProperty);
            set => SetValue(SecondButtonCommandParameterProperty, value);
        }


        public static readonly BindableProperty ThirdButtonCommandProperty
            = BindableProperty.Create(
                nameof(ThirdButtonCommand),
                typeof(ICommand),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public ICommand ThirdButtonCommand
        {
            get => ((ICommand)GetValue(ThirdButtonCommandProperty));
            set => SetValue(ThirdButtonCommandProperty, value);
        }

        public static readonly BindableProperty ThirdButtonCommandParameterProperty
            = BindableProperty.Create(
                nameof(ThirdButtonCommandParameter),
                typeof(object),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public object ThirdButtonCommandParameter
        {
            get => (object)GetValue(ThirdButtonCommandParameterProperty);
            set => SetValue(ThirdButtonCommandParameterProperty, value);
        }


        /// <summary>
        /// This flag applies to the row as a whole rather than to one slot, and this class only
        /// stores it without acting on it.
        /// </summary>
        public static readonly BindableProperty MustInputProperty
            = BindableProperty.Create(
                nameof(MustInput),
                typeof(bool),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public bool MustInput
        {
            get => (bool)GetValue(MustInputProperty);
            set => SetValue(MustInputProperty, value);
        }


        /// <summary>
        /// The three checked flags are independent properties, so setting one true does not clear
        /// the other two here. Any one-of-three rule must be kept by whoever sets or binds them.
        /// </summary>
        public static readonly BindableProperty FirstCheckedProperty
            = BindableProperty.Create(
                nameof(FirstChecked),
                typeof(bool),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        /// <summary>
        /// In the default OneWay mode, values flow from the bound source into this flag only. To
        /// carry the view's own changes back, the binding must ask for TwoWay.
        /// </summary>
        public bool FirstChecked
        {
            get => (bool)GetValue(FirstCheckedProperty);
            set => SetValue(FirstCheckedProperty, value);
        }

        public static readonly BindableProperty SecondCheckedProperty
            = BindableProperty.Create(
                nameof(SecondChecked),
                typeof(bool),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public bool SecondChecked
        {
            get => (bool)GetValue(SecondCheckedProperty);
            set => SetValue(SecondCheckedProperty, value);
        }

        public static readonly BindableProperty ThirdCheckedProperty
            = BindableProperty.Create(
                nameof(ThirdChecked),
                typeof(bool),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public bool ThirdChecked
        {
            get => (bool)GetValue(ThirdCheckedProperty);
            set => SetValue(ThirdCheckedProperty, value);
        }


        /// <summary>
        /// A single string serves the whole row. It is null until set, and no formatting or length
        /// limit is applied here.
        /// </summary>
        public static readonly BindableProperty TipProperty
            = BindableProperty.Create(
                nameof(Tip),
                typeof(string),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public string Tip
        {
            get => (string)GetValue(TipProperty);
            set => SetValue(TipProperty, value);
        }

        /// <summary>
        /// The label for the first slot starts null and is stored exactly as given, empty strings
        /// included, like the other two slot texts.
        /// </summary>
        public static readonly BindableProperty FirstTextProperty
            = BindableProperty.Create(
                nameof(FirstText),
                typeof(string),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public string FirstText
        {
            get => (string)GetValue(FirstTextProperty);
            set => SetValue(FirstTextProperty, value);
        }

        public static readonly BindableProperty SecondTextProperty
            = BindableProperty.Create(
                nameof(SecondText),
                typeof(string),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        public string SecondText
        {
            get => (string)GetValue(SecondTextProperty);
            set => SetValue(SecondTextProperty, value);
        }

        public static readonly BindableProperty ThirdTextProperty
            = BindableProperty.Create(
                nameof(ThirdText),
                typeof(string),
                typeof(DoubleOptionItemView),
                null,
                propertyChanged: null
                );

        /// <summary>
        /// The class has no methods beyond the constructor, so everything the row does beyond
        /// storing these values belongs to its markup and to whoever binds it.
        /// </summary>
        public string ThirdText
        {
            get => (string)GetValue(ThirdTextProperty);
            set => SetValue(ThirdTextProperty, value);
        }
    }
}
