/*
 * Scrolls the page so the section for an order item type comes into view: after a short wait it
 * derives a target offset from frame sizes, then scrolls only when ShouldScrollTo accepts that
 * offset.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Bills;
using LanvoBex.Mobile.Data.Models.Sedo;
using Rg.Plugins.Popup.Extensions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class SubmitConfirmPage : ContentPage
    {
        private async Task ScrollToSectionAsync(OrderItemType type)
        {
            // Waits 200 ms before the frame heights and positions are read.
            await Task.Delay(200);
            double offset;
            switch (type)
            {
                case OrderItemType.ASale:
                    // The offset is the bottom edge of the bill product frame below the header.
                    offset = HEADER_HEIGHT + BillProductFrame.Height;
                    break;
                case OrderItemType.Gifted:
                    offset = HEADER_HEIGHT + BillProductFrame.Height + GiftProductFrame.Height;
                    break;
                default:
                    offset = FrameBillInfo.Y;
                    break;
            }

            if (ShouldScrollTo(ref offset))
            {
                // Subtracting the viewport height puts the offset at the bottom edge of the view;
                // for example, an offset of 900 with a height of 600 scrolls to 300.
                await ScrollView.ScrollToAsync(0, offset - ScrollView.Height, true);
            }
        }

        private bool ShouldScrollTo(ref double offset)
        {
            // This is the distance left to the end of the content.
            var currPos = ScrollView.Content.Height - ScrollView.ScrollY - ScrollView.Height ;
            if (currPos < 10) 
            {
                return true;
            }
            // An offset above the bottom edge of the view means no scroll is needed.
            if(offset < ScrollView.ScrollY + ScrollView.Height)
            {
                return false;
            }
            if(offset < ScrollView.ScrollY)
            {
                return true;
            }
            return offset > ScrollView.ScrollY + ScrollView.Height;
        }
    }
}
