/*
 * A StackLayout header that exposes a bindable TipText string and re-raises button clicks from
 * OnButtonClicked as its own AddButtonClicked event.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillProductItemHeader : StackLayout
    {
        /// <summary>
        /// Defaults to null and binds one-way, so values flow from the binding source into the
        /// header only.
        /// </summary>
        public static readonly BindableProperty TipTextProperty = BindableProperty.Create(
                                      propertyName: "TipText",
                                      returnType: typeof(string),
                                      declaringType: typeof(BillProductItemHeader),
                                      defaultValue: null,
                                      defaultBindingMode: BindingMode.OneWay);

        public string TipText
        {
            get
            {
                return (string)this.GetValue(TipTextProperty);
            }
            set
            {
                this.SetValue(TipTextProperty, value);
            }
        }

        public event EventHandler<EventArgs> AddButtonClicked;

        public BillProductItemHeader()
        {
            // Builds the children declared in the paired XAML.
            InitializeComponent();
        }

        private void OnButtonClicked(object sender, EventArgs e)
        {
            // Skips raising when nothing has subscribed; the sender passed on is this header, not
            // the control that was clicked.
            AddButtonClicked?.Invoke(this, e);
        }
    }
}
