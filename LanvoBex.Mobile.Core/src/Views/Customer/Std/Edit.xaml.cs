/*
 * Pulls its view model from the XAML binding context, hands it an optional completion callback
 * and, when given an id, that id and an edit title, then initializes it on first appearance only.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LanvoBex.Mobile.Core.ViewModels.Customer.Std;

namespace LanvoBex.Mobile.Core.Views.Customer.Std
{
    [EventTrack("EditStdCustomerPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Edit : ContentPage
    {
        #region 变量、属性、构造函数
        private readonly EditViewModel _viewmodel;
        private bool _initialized;

        public Edit(Func<long, Task> completeAction = null)
        {
            this.InitializeComponent();

            // The cast throws if the XAML binding context is not an EditViewModel.
            _viewmodel = (EditViewModel)this.BindingContext;
            _viewmodel.CompleteAction = completeAction;
        }

        public Edit(long id, Func<long, Task> completeAction = null) : this(completeAction)
        {
            _viewmodel.Id = id;
            _viewmodel.Title = "编辑客户";
        }
        #endregion

        #region 页面事件重写
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // OnAppearing runs again whenever the page is shown again, so the view model is
            // initialized only once.
            if (_initialized)
            {
                return;
            }

            _viewmodel.Initialize();

            _initialized = true;
        }
        #endregion
    }
}
