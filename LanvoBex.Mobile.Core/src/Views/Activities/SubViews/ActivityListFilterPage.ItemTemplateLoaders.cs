using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;

using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.Views.Activities.SubViews
{
    public partial class ActivityListFilterPage : LayoutPopupPage
    {
        /// <summary>
        /// Loads one status button of the filter grid (see CreateFilterButtonTemplate).
        /// </summary>
        private sealed class ActivityStatusItemTemplate
        {
            internal ActivityListFilterPage root;

            internal object LoadDataTemplate() => root.CreateFilterButtonTemplate().CreateContent();
        }

        /// <summary>
        /// Loads one product-line button of the filter grid (see CreateFilterButtonTemplate).
        /// </summary>
        private sealed class ProductLineItemTemplate
        {
            internal ActivityListFilterPage root;

            internal object LoadDataTemplate() => root.CreateFilterButtonTemplate().CreateContent();
        }

        /// <summary>
        /// A tap beside the panel closes it the way the cancel command does.
        /// </summary>
        private void LayoutPopupPage_BackgroundClicked(object sender, System.EventArgs e)
        {
            (BindingContext as ViewModels.Activities.Filters.ActivityListFilterViewModel)?.CancelCommand.Execute(null);
        }
    };
}
