/*
 * Loads the compiled XAML page, then binds it to a view model built from the customer id and name,
 * handing the optional callback to the view model as its submit callback.
 */
using LanvoBex.Mobile.Core.ViewModels.Kv;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    /// <summary>
    /// 终端活动填写
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionInfoWritePage : ContentPage
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ActionInfoWritePage(long customerId, string customerName, System.Action callback = null)
        {
            InitializeComponent();

            // Without a callback argument, SubmitCallback is set to null.
            BindingContext = new ActionInfoWriteViewModel(customerId, customerName)
            {
                SubmitCallback = callback
            };
        }
    }
}
