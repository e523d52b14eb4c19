/*
 * Scrolls the order confirmation page so that a chosen item section's lower edge comes into view,
 * and sets or clears focus on the address editor. ScrollToItemAsync waits briefly, works out a
 * target offset from the frames' laid-out sizes, then asks NeedScroll whether the current viewport
 * already covers it.
 */
using System;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    public partial class SubmitConfirmPage : BasePage
    {
        /// <summary>
        /// 地址欄位focus 控制
        /// </summary>
        /// <param name="value"></param>
        private void SetAddressFocus(bool value)
        {
            // True focuses the editor and false unfocuses it.
            if (value)
            {
                AddressEditor.Focus();
                return;
            }
            AddressEditor.Unfocus();
        }

        /// <summary>
        /// 畫面捲動
        /// </summary>
        /// <param name="type"></param>
        private async Task ScrollToItemAsync(OrderItemType type)
        {
            //等待 label產生再進行捲動
            await Task.Delay(200);
            double offset;
            // Bill targets the bill frame's bottom, e.g. header 60 plus frame 300 gives 360; Gift
            // adds the gift frame's height below that.
            switch (type)
            {
                case OrderItemType.Bill:
                    offset = HEADER_HEIGHT + BillProductFrame.Height;
                    break;
                case OrderItemType.Gift:
                    offset = HEADER_HEIGHT + BillProductFrame.Height + GiftProductFrame.Height;
                    break;
                default:
                    offset = FrameBillInfo.Y;
                    break;
            }
            if (NeedScroll(offset))
            {
                // Subtracting the viewport height aligns the offset with the view's bottom edge:
                // offset 700, height 500 scrolls to 200.
                await ScrollView.ScrollToAsync(0, offset - ScrollView.Height, true);
            }

        }

        /// <summary>
        /// 畫面捲動判斷
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        private bool NeedScroll(double offset)
        {
            // With content 1200, ScrollY 700, height 500, zero space remains below, so scrolling
            // proceeds.
            if ((this.ScrollView.Content.Height - ScrollView.ScrollY) - this.ScrollView.Height < 10)
                return true;//表示已經在最底端

            if (offset < ScrollView.ScrollY + ScrollView.Height)
                return false;//表示畫面未超過label範圍畫面上方

            // Reached only when the offset is at or past the viewport's bottom edge.
            return offset < ScrollView.ScrollY || offset > ScrollView.ScrollY + ScrollView.Height;
        }


    }
}
