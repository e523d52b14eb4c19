/*
 * Code-behind for a product list page, whose XAML-wired handlers show tooltips on tapped unit
 * frames, resize a product cell when its selection changes, and re-raise the page's unload as the
 * public Unloaded event. The lastTappedUnit field carries tooltip state from one tap to the next.
 */
using System;
using LanvoBex.Mobile.Core.Effects;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListBasePage : Base.BasePage
    {
        public event EventHandler Unloaded;

        public ProductListBasePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Frame whose tooltip was shown on the previous tap, compared against each new sender.
        /// </summary>
        Frame lastTappedUnit;
        double _lastHeight =0;

        private void OnUnitTapped(object sender, EventArgs args)
        {
            if (this.lastTappedUnit != null)
            {
                if (this.lastTappedUnit == sender)
                {
                    // A repeated tap on the same frame only re-shows its tooltip.
                    TooltipEffect.SetTooltipVisible(this.lastTappedUnit, true);
                    return;
                }
                if (TooltipEffect.GetHasTooltip(this.lastTappedUnit))
                {
                    // Toggling HasTooltip off and back on resets the previous frame's tooltip
                    // before another frame's tooltip appears.
                    TooltipEffect.SetHasTooltip(this.lastTappedUnit, false);
                    TooltipEffect.SetHasTooltip(this.lastTappedUnit, true);
                }
            }


            this.lastTappedUnit = sender as Frame;
            TooltipEffect.SetTooltipVisible(this.lastTappedUnit, true);
        }

        private void ViewCellElementTapped(object sender, EventArgs args)
        {
        }

        private void IsSelectedChanged(object sender, EventArgs args)
        {
            var cell = sender as ProductItemViewCell;
            // Lets the list re-measure the cell after a selection change; senders that aren't
            // ProductItemViewCell are ignored.
            cell?.ForceUpdateSize();
        }

        static Xamarin.Forms.ViewCell GetViewCell(Element element)
        {
            if (element == null)
                return null;

            var viewCell = element as ViewCell;
            if (viewCell != null)
            {
                return viewCell;
            }
            // Climbs the parent chain recursively, returning null once the root is passed without
            // meeting a ViewCell.
            return GetViewCell(element.Parent);
        }

        private void HandlePageUnloaded(object sender, EventArgs args)
        {
            // Re-raised with the page as sender and the original args.
            Unloaded?.Invoke(this, args);
        }
    }
}
