/*
 * Defines a Grid-based view with a compiled XAML layout, configured through six bindable
 * properties: a tip, a required flag, a label text and placeholder, and a click command with its
 * parameter. Each CLR property only reads or writes its BindableProperty through GetValue and
 * SetValue. Bindings and direct assignments therefore share one stored value per property. The
 * view holds no other state or logic.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionnaireLabelView : Grid
    {
        /// <summary>
        /// Builds the child elements declared in the companion XAML; the constructor does no other
        /// setup.
        /// </summary>
        public QuestionnaireLabelView()
        {
            InitializeComponent();
        }

        #region BindableProperty
        /// <summary>
        /// <see cref="Tip"/> Bindable property.
        /// </summary>
        public static readonly BindableProperty TipProperty =
            BindableProperty.Create("Tip", typeof(string), typeof(QuestionnaireLabelView), string.Empty);

        /// <summary>
        /// Reads back an empty string, not null, until a value is assigned or bound, because that
        /// is the default given at creation.
        /// </summary>
        public string Tip
        {
#pragma warning disable CS0618 // 类型或成员已过时
            get { return (string)GetValue(TipProperty); }
#pragma warning restore CS0618 // 类型或成员已过时
            set { SetValue(TipProperty, value); }
        }

        public static readonly BindableProperty IsMustRequiredProperty =
            BindableProperty.Create("IsMustRequired", typeof(bool), typeof(QuestionnaireLabelView), false);

        /// <summary>
        /// Reads false until set, matching the default passed to BindableProperty.Create.
        /// </summary>
        public bool IsMustRequired
        {
#pragma warning disable CS0618 // 类型或成员已过时
            get { return (bool)GetValue(IsMustRequiredProperty); }
#pragma warning restore CS0618 // 类型或成员已过时
            set { SetValue(IsMustRequiredProperty, value); }
        }

        /// <summary>
        /// <see cref="LabelText"/> Bindable property.
        /// </summary>
        public static BindableProperty LabelTextProperty =
            BindableProperty.Create("LabelText", typeof(string), typeof(QuestionnaireLabelView), string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// The property was created with BindingMode.TwoWay, so a binding that gives no mode of its
        /// own also pushes changes made here back to its source. It defaults to an empty string.
        /// </summary>
        public string LabelText
        {
#pragma warning disable CS0618 // 类型或成员已过时
            get { return (string)GetValue(LabelTextProperty); }
#pragma warning restore CS0618 // 类型或成员已过时
            set { SetValue(LabelTextProperty, value); }
        }

        /// <summary>
        /// <see cref="LabelPlaceholder"/> Bindable property.
        /// </summary>
        public static BindableProperty LabelPlaceholderProperty =
            BindableProperty.Create("LabelPlaceholder", typeof(string), typeof(QuestionnaireLabelView), string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// Like LabelText, it binds two-way by default and starts as an empty string.
        /// </summary>
        public string LabelPlaceholder
        {
#pragma warning disable CS0618 // 类型或成员已过时
            get { return (string)GetValue(LabelPlaceholderProperty); }
#pragma warning restore CS0618 // 类型或成员已过时
            set { SetValue(LabelPlaceholderProperty, value); }
        }

        /// <summary>
        /// <see cref="ClickCommand"/> Bindable property.
        /// </summary>
        public static BindableProperty ClickCommandProperty =
            BindableProperty.Create("ClickCommand", typeof(ICommand), typeof(QuestionnaireLabelView), null, BindingMode.TwoWay);

        /// <summary>
        /// Starts as null, so no command is held until one is bound or assigned; its default
        /// binding mode is two-way.
        /// </summary>
        public ICommand ClickCommand
        {
#pragma warning disable CS0618 // 类型或成员已过时
            get { return (ICommand)GetValue(ClickCommandProperty); }
#pragma warning restore CS0618 // 类型或成员已过时
            set { SetValue(ClickCommandProperty, value); }
        }

        /// <summary>
        /// <see cref="ClickCommandParameter"/> Bindable property.
        /// </summary>
        public static BindableProperty ClickCommandParameterProperty =
            BindableProperty.Create("ClickCommandParameter", typeof(object), typeof(QuestionnaireLabelView), null, BindingMode.TwoWay);

        /// <summary>
        /// Typed as object, so any value or null can be stored, and the getter needs no cast.
        /// </summary>
        public object ClickCommandParameter
        {
            get { return GetValue(ClickCommandParameterProperty); }
            set { SetValue(ClickCommandParameterProperty, value); }
        }
        #endregion
    }
}
