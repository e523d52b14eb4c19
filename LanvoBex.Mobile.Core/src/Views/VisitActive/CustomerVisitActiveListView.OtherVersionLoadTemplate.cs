/*
 * Gives MainCollection a row template that shows each item as its own DividerLayout wrapped in a
 * ViewCell.
 */
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using MvvmCross.Forms.Views;
using MvvmCross.Navigation;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    public partial class CustomerVisitActiveListView : Grid
    {
        private void LoadTemplate()
        {
            // The factory runs for each row it builds, so every row gets a new DividerLayout
            // instead of sharing one view.
            MainCollection.ItemTemplate = new DataTemplate(() =>
            {
                DividerLayout layout = new DividerLayout();

                // Returns a cell with the layout as its content.
                return new ViewCell
                {
                    View = layout
                };
            });
        }
    }
}
