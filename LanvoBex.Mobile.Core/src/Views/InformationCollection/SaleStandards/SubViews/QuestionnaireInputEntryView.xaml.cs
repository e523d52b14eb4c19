/*
 * A reusable Grid-based input row for a questionnaire, whose child layout comes from compiled XAML
 * and whose settings are all exposed as bindable properties. Each CLR property is a thin wrapper
 * over GetValue and SetValue on its BindableProperty, so values from XAML, styles, bindings and
 * code share one store. Only InputText binds two-way by default, so changes to it flow back to a
 * bound source; the other properties flow one-way into the view.
 */
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireInputEntryView : Grid
    {
        /// <summary>
        /// InitializeComponent is generated from the paired XAML and builds the child elements; it
        /// must run before any code touches named children.
        /// </summary>
        public QuestionnaireInputEntryView()
        {
            this.InitializeComponent();
        }

        public string InputPlaceholder
        {
            // Reads from the bindable store. Unset string properties return string.Empty, not
            // null, because that is their registered default.
            get => (string)GetValue(InputPlaceholderProperty);
            set => SetValue(InputPlaceholderProperty, value);
        }

        public string InputText
        {
            get => (string)GetValue(InputTextProperty);
            set => SetValue(InputTextProperty, value);
        }

        /// <summary>
        /// Defaults to false, so the row is not marked as required unless a caller sets it.
        /// </summary>
        public bool IsMustRequired
        {
            get => (bool)GetValue(IsMustRequiredProperty);
            set => SetValue(IsMustRequiredProperty, value);
        }

        public string Tip
        {
            get => (string)GetValue(TipProperty);
            set => SetValue(TipProperty, value);
        }

        public bool IsInputReadOnly
        {
            get => (bool)GetValue(IsInputReadOnlyProperty);
            set => SetValue(IsInputReadOnlyProperty, value);
        }

        public Keyboard InputKeyboardType
        {
            get => (Keyboard)GetValue(InputKeyboardTypeProperty);
            set => SetValue(InputKeyboardTypeProperty, value);
        }

        /// <summary>
        /// The type name KeyboardExtesion is used exactly as declared elsewhere in the project.
        /// </summary>
        public KeyboardExtesion InputKeyboardExtension
        {
            get => (KeyboardExtesion)GetValue(InputKeyboardExtensionProperty);
            set => SetValue(InputKeyboardExtensionProperty, value);
        }

        /// <summary>
        /// Starts as true, so a newly created row reads as valid until a caller sets it to false.
        /// </summary>
        public bool InputValid
        {
            get => (bool)GetValue(InputValidProperty);
            set => SetValue(InputValidProperty, value);
        }

        public int DecimalLength
        {
            get => (int)GetValue(DecimalLengthProperty);
            set => SetValue(DecimalLengthProperty, value);
        }

        public string UnitText
        {
            get => (string)GetValue(UnitTextProperty);
            set => SetValue(UnitTextProperty, value);
        }

        public string LeftUnitText
        {
            get => (string)GetValue(LeftUnitTextProperty);
            set => SetValue(LeftUnitTextProperty, value);
        }

        /// <summary>
        /// Create takes the property name, value type, owner type, default value and default
        /// binding mode. The nameof call keeps the registered name in step with the wrapper.
        /// Bindings write through SetValue directly and skip the CLR setters, so any extra logic
        /// must go in property-changed callbacks, not in the wrappers.
        /// </summary>
        public static readonly BindableProperty TipProperty = BindableProperty.Create(nameof(Tip), typeof(string), typeof(QuestionnaireInputEntryView), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty IsMustRequiredProperty = BindableProperty.Create(nameof(IsMustRequired), typeof(bool), typeof(QuestionnaireInputEntryView), false, BindingMode.OneWay);

        /// <summary>
        /// With TwoWay as the default mode, a binding that does not state a mode still pushes edits
        /// back to its source.
        /// </summary>
        public static readonly BindableProperty InputTextProperty = BindableProperty.Create(nameof(InputText), typeof(string), typeof(QuestionnaireInputEntryView), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty IsInputReadOnlyProperty = BindableProperty.Create(nameof(IsInputReadOnly), typeof(bool), typeof(QuestionnaireInputEntryView), false, BindingMode.OneWay);

        public static readonly BindableProperty InputPlaceholderProperty = BindableProperty.Create(nameof(InputPlaceholder), typeof(string), typeof(QuestionnaireInputEntryView), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty InputKeyboardTypeProperty = BindableProperty.Create(nameof(InputKeyboardType), typeof(Keyboard), typeof(QuestionnaireInputEntryView), Keyboard.Default, BindingMode.OneWay);

        public static readonly BindableProperty InputKeyboardExtensionProperty = BindableProperty.Create(nameof(InputKeyboardExtension), typeof(KeyboardExtesion), typeof(QuestionnaireInputEntryView), KeyboardExtesion.Default, BindingMode.OneWay);

        public static readonly BindableProperty InputValidProperty = BindableProperty.Create(nameof(InputValid), typeof(bool), typeof(QuestionnaireInputEntryView), true, BindingMode.OneWay);

        /// <summary>
        /// Registered with a default of -1 rather than the int default of 0, so an unset value can
        /// be told apart from an explicit zero.
        /// </summary>
        public static readonly BindableProperty DecimalLengthProperty = BindableProperty.Create(nameof(DecimalLength), typeof(int), typeof(QuestionnaireInputEntryView), -1, BindingMode.OneWay);

        public static readonly BindableProperty UnitTextProperty = BindableProperty.Create(nameof(UnitText), typeof(string), typeof(QuestionnaireInputEntryView), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty LeftUnitTextProperty = BindableProperty.Create(nameof(LeftUnitText), typeof(string), typeof(QuestionnaireInputEntryView), string.Empty, BindingMode.OneWay);
    }
}
