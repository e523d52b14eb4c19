/*
 * Presents one dated questionnaire item as a Grid whose four bindable properties carry a tip text,
 * a required flag, a placeholder label and a nullable date. None of the properties has a change
 * callback, so the class only stores values, and any reaction to them has to come through
 * bindings.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class QuestionnaireDatePickerView : Grid
    {
        /// <summary>
        /// Defaults to an empty string and binds one way by default, so changes made inside the
        /// view never flow back to the source.
        /// </summary>
        public static readonly BindableProperty TipProperty = BindableProperty.Create (propertyName: "Tip",
            returnType: typeof (string),
            declaringType: typeof (QuestionnaireDatePickerView),
            defaultValue: string.Empty);
        public string Tip
        {
            get => (string)GetValue (TipProperty);
            set => SetValue (TipProperty, value);
        }

        /// <summary>
        /// False by default, and the value is only stored; nothing here checks that a date was
        /// actually picked.
        /// </summary>
        public static readonly BindableProperty IsMustRequiredProperty = BindableProperty.Create (propertyName: "IsMustRequired",
            returnType: typeof (bool),
            declaringType: typeof (QuestionnaireDatePickerView),
            defaultValue: false);
        public bool IsMustRequired
        {
            get => (bool)GetValue (IsMustRequiredProperty);
            set => SetValue (IsMustRequiredProperty, value);
        }

        /// <summary>
        /// Two-way by default, unlike Tip, so a bound source receives changes made to the
        /// placeholder from inside the view.
        /// </summary>
        public static BindableProperty LabelPlaceholderProperty = BindableProperty.Create (propertyName: "LabelPlaceholder",
            returnType: typeof (string),
            declaringType: typeof (QuestionnaireDatePickerView),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);
        public string LabelPlaceholder
        {
            get { return (string)GetValue (LabelPlaceholderProperty); }
            set { SetValue (LabelPlaceholderProperty, value); }
        }

        /// <summary>
        /// Nullable with a null default, so "no date chosen" stays distinct from every real
        /// DateTime, and two-way so a picked date is written back to the bound model.
        /// </summary>
        public static BindableProperty DateProperty =
            BindableProperty.Create (
               propertyName: "Date",
               returnType: typeof (DateTime?),
               declaringType: typeof (QuestionnaireDatePickerView),
               defaultValue: null,
               defaultBindingMode: BindingMode.TwoWay);
        public DateTime? Date
        {
            get => (DateTime?)GetValue (DateProperty);
            set => SetValue (DateProperty, value);
        }

        /// <summary>
        /// Loads the XAML layout, which the XamlCompilation attribute has compiled at build time
        /// rather than parsing at run time.
        /// </summary>
        public QuestionnaireDatePickerView ()
        {
            InitializeComponent ();
        }
    }
}
