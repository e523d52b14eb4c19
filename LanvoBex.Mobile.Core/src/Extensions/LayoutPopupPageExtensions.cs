/*
 * Positions a LayoutPopupPage just below an anchor view and pushes it as a popup through
 * NavigationHelper. The anchor's top is found by summing Bounds.Top up the chain of parent views,
 * and the anchor's height is added to it. On iOS the status bar height is then taken off, and the
 * result goes into OffsetY before the push. Both public overloads do the same work; the first
 * takes the page to push as a separate argument.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class LayoutPopupPageExtensions
    {
        public static async Task ShowAsDownAsync(this Page naviPage, View anchor, LayoutPopupPage popupPage,
            bool animation = true, double paddAnchorTop = 0, ILandscapeControl landscapeControl = null)
        {
            if (anchor != null)
            {
                // Example: an anchor with top 40 inside a parent at 100 and with height 30 gives
                // 170; on iOS with a 20 status bar the offset is 150.
                var y = await FindTotalY(anchor) + anchor.Height;
                if (Device.RuntimePlatform == "iOS")
                {
                    y -= DependencyService.Get<IPlatformService>().StatusBarHeight;
                }

                popupPage.OffsetY = y;
            }

 	        // Without an anchor, OffsetY keeps whatever value the popup already had.
 	        await NavigationHelper.PushPopupAsync(popupPage, true, landscapeControl);
        }

        public static async Task ShowAsDownAsync(this LayoutPopupPage page, View anchor, bool animation = true,
            double paddAnchorTop = 0, ILandscapeControl landscapeControl = null)
        {
            if (anchor != null)
            {
                var y = await FindTotalY(anchor) + anchor.Height;
                if (Device.RuntimePlatform == "iOS")
                {
                    y -= DependencyService.Get<IPlatformService>().StatusBarHeight;
                }

                page.OffsetY = y;
            }

 	        await NavigationHelper.PushPopupAsync(page, true, landscapeControl);
        }

        private static async Task<double> FindTotalY(this View anchor)
        {
            return await Task.Run(() =>
            {
                var y = anchor.Bounds.Top;
                while (true)
                {
                    if (anchor.Parent == null)
                    {
                        break;
                    }

                    if (anchor.Parent is View parent)
                    {
                        anchor = parent;
                        // Bounds.Top is relative to the parent, so the running sum gives the
                        // position within the topmost view.
                        y += anchor.Bounds.Top;
                    }
                    else
                    {
                        break;
                    }
                }

                return y;
            });
        }
    }
}
