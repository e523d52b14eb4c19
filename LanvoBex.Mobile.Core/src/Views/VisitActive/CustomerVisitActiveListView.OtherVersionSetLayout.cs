/*
 * Sets up a grid for one visit item: the constructor loads the XAML content, then SetLayout keeps
 * the layout and item, shows a caption for the linked item and passes them on to BuildBag.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Printer;
using MvvmCross;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerVisitActiveListView : Grid
    {
        private ComLayout _custLayout;
        private ComItem _comItem;
        public CustomerVisitActiveListView()
        {
            InitializeComponent();
        }

        public void SetLayout(ComLayout custLayout, ComItem comItem)
        {
            _custLayout = custLayout;
            _comItem = comItem;
            // For Name "Tea" and LinkedName "Box", the caption reads "Tea - (Linked Box)".
            LinkedName.Text = comItem.Name + " " + "-" + " (" + "Linked" + " " + comItem.LinkedName + ")";
            var serie = 1;
            var rowQty = 0;
            var bagSeq = 0;
            // Starts at series 1 with zeroed counters; rowQty is passed by ref so BuildBag can
            // update it.
            BuildBag(serie, comItem.Id, comItem.Item.Id, comItem.ItemClass.Id, custLayout, ref rowQty, 0, bagSeq,
                comItem.SaleId);
        }
    }
}
