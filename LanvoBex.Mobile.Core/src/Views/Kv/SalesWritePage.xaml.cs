/*
 * Shows a sales-entry page for one customer, binding it to a view model built from the customer's
 * id, name and type. On first appearance, a background task waits two seconds before asking the
 * view model to initialise whether saving is allowed. The entry focus handlers swap between "0"
 * and empty text.
 */
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models.Kv;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    /// <summary>
    /// 销量填写
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SalesWritePage : ContentPage
    {

        private SalesWriteViewModel _vm;
        /// <summary>
        /// Makes the delayed initialisation run once per page instance, even if the page appears
        /// again after navigation.
        /// </summary>
        private bool _isInit = false;
        public SalesWritePage(long customerId,string customerName,KaCustomerType cutomerType = KaCustomerType.NotStart)
        {
            InitializeComponent();
            this._vm = new SalesWriteViewModel(customerId, customerName, cutomerType);
            this.BindingContext = _vm;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!_isInit)
            {
                    // Runs on a thread-pool thread after a fixed 2000 ms pause; the flag below is
                    // set at once, without waiting for it.
                    Task.Run(() =>
                    {
                        System.Threading.Thread.Sleep(2000);
                        _vm.InitCanSave();
                    });

                _isInit = true;
          
            }
        }

        private void BorderlessEntry_Focused(object sender, FocusEventArgs e)
        {
            var control = sender as Controls.BorderlessEntry;
            // Clearing a lone zero lets typing replace it, so entering 5 gives "5" rather than
            // "05".
            if (control.Text == "0")
            {
                control.Text = "";
            }
        }

        private void BorderlessEntry_Unfocused(object sender, FocusEventArgs e)
        {
            var control = sender as Controls.BorderlessEntry;
            // Restores "0" when the field is left blank, so it never stays empty after losing
            // focus.
            if (control.Text == "")
            {
                control.Text = "0";
            }
        }
    }
}
