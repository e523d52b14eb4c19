/*
 * Animates the order filter popup with Rg.Plugins.Popup: showing fades the page's BgView in over
 * 250 ms while its Layer, if present, slides in from the top, and hiding runs the reverse. Each
 * returned task finishes only when every animation it started has finished.
 */
using Rg.Plugins.Popup.Interfaces.Animations;
using System.Collections.Generic;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Animations.PopView;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    class FilterPopupAnimation : IPopupAnimation
    {
        OrderFilterPage _filterPopup;
        internal FilterPopupAnimation(OrderFilterPage filterPopup)
        {
            _filterPopup = filterPopup;
        }

        /// <summary>
        /// One instance serves both showing and hiding, so Layer enters and leaves through the same
        /// top edge.
        /// </summary>
        MoveAnimation moveAnimation = new MoveAnimation()
        {
            In = Direction.Top,
            Out = Direction.Top
        };

        public Task Appearing(View content, PopupPage page)
        {
            List<Task> array = new List<Task>();
            // Opacity is reset first so the fade always starts fully transparent.
            _filterPopup.BgView.Opacity = 0;
            array.Add(_filterPopup.BgView.FadeTo(1, 250));
            // With no Layer, only the background fades.
            if (_filterPopup.Layer != null)
            {
                array.Add(moveAnimation.OnShow(_filterPopup.Layer));
            }
            return Task.WhenAll(array);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            List<Task> array = new List<Task>();
            // No reset here, so the fade starts from the current opacity.
            array.Add(_filterPopup.BgView.FadeTo(0, 250));
            if (_filterPopup.Layer != null)
            {
                array.Add(moveAnimation.OnHidden(_filterPopup.Layer));
            }
            return Task.WhenAll(array);
        }

        public void Disposing(View content, PopupPage page)
        {           
        }

        public void Preparing(View content, PopupPage page)
        {     
        }
    }
}
