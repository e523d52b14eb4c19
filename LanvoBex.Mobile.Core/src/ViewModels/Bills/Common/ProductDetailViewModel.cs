/*
 * Concrete product detail view model whose buy command opens a ProductDetailModifyPage popup with
 * the entry Argument, handing it a callback that closes this page.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    public class ProductDetailViewModel : ProductDetailViewModelBase
    {
        /// <summary>
        /// A new Command is built on each read of this property, and the task from OpenByPage is
        /// not awaited.
        /// </summary>
        public override ICommand BuyCommand => new Command(() =>
        {
            OpenByPage();
        });


        #region Properties

        /// <summary>
        /// 进入参数
        /// </summary>
        public ProductArgument Argument { get; set; }

        #endregion

        private Task OpenByPage()
        {
            return NavigationHelper.PushPopupAsync(new ProductDetailModifyPage(Argument, Close));
        }

        private void Close()
        {
            // When ClosePageCommand is null, the close callback does nothing.
            ClosePageCommand?.Execute(null);
        }
    }
}
