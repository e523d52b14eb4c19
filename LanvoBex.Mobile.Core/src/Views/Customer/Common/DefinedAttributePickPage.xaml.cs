/*
 * Lets the user pick a customer attribute value from a list held by a
 * DefinedAttributePickViewModel taken from the XAML binding context, and turns the view model's
 * selection callback into a DataPickResult for the base page. Callers set the distributor,
 * attribute code, clear option and SelectedCode before the page is shown. When the page appears,
 * it waits briefly, passes SelectedCode on and initializes the view model.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer.Common;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.Views.Customer.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefinedAttributePickPage : DataPickPage
    {
        private readonly DefinedAttributePickViewModel _viewmodel;

        public string SelectedCode { get; set; }

        public DefinedAttributePickPage()
        {
            InitializeComponent();

            // The cast throws if the XAML sets a BindingContext of another type.
            _viewmodel = (DefinedAttributePickViewModel)BindingContext;
            _viewmodel.CanClear = true;
            _viewmodel.ClearCallback = OnCleared;
            _viewmodel.SelectCallback = (DefinedAttributePickItemModel data) =>
            {
                if (data == null)
                {
                    // A null selection is reported as id 0 with empty name and code, not as null.
                    OnSelected(new DataPickResult(0, string.Empty, string.Empty));
                }
                else
                {
                    OnSelected(new DataPickResult(data.Id, data.Name, data.Code));
                }

            };
        }

        public override DataPickBaseViewModel Viewmodel => _viewmodel;

        /// <summary>
        /// Call before the page appears, since OnAppearing starts Initialize with whatever values
        /// are set then.
        /// </summary>
        public void SetValue(long distributorId, CustomerAttributeName attributeCode)
        {
            _viewmodel.DistributorId = distributorId;
            _viewmodel.AttributeCode = (string)attributeCode;
        }

        public void SetCanClear(bool canClear)
        {
            _viewmodel.CanClear = canClear;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Viewmodel != null)
            {
#pragma warning disable CS4014
                MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    // OnAppearing へのオーバーライドが必要だが、
                    // 長い page 遷移アニメーションが終る前にリストを表示し終わる
                    // それが目立つので、200ms くらい待ってから更新し始める
                    await Task.Delay(200);

                    // Copied just before Initialize, so a SelectedCode set after construction
                    // still takes effect.
                    _viewmodel.SelectedCode = SelectedCode;
                    Viewmodel.Initialize();
                });
#pragma warning restore CS4014
            }
        }
    }
}
