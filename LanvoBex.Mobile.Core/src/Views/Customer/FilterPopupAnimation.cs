/*
 * Animates the customer filter popup. On appearing, it makes the page's background view
 * transparent, then fades it in while sliding its Layer in from the top. On disappearing, it fades
 * the background out and slides the Layer out toward the top. Each direction runs its animations
 * in parallel, and Preparing and Disposing do nothing.
 */
using LanvoBex.Mobile.Core.Animations.PopView;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    class FilterPopupAnimation: IPopupAnimation
    {
         CustomerClientFilterPage _filterPopup;

        MoveAnimation moveAnimation = new MoveAnimation()
        {
            In = Direction.Top,
            Out = Direction.Top
        };
        internal FilterPopupAnimation( CustomerClientFilterPage filterPopup)
        {
             _filterPopup = filterPopup;
        }
        public Task Appearing(View content, PopupPage page)
        {
            List<Task> list = new List<Task>();

            // Zeroing opacity first makes the fade-in start from fully transparent.
            _filterPopup.BgView.Opacity = 0;

            list.Add(_filterPopup.BgView.FadeTo(1));

            // When Layer is null, only the background fades.
            if (_filterPopup.Layer != null)
            {
                list.Add(moveAnimation.OnShow(_filterPopup.Layer));
            }

            // Completes once every queued animation has finished.
            return Task.WhenAll(list);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            List<Task> list = new List<Task>();

            list.Add(_filterPopup.BgView.FadeTo(0));

            if (_filterPopup.Layer != null)
            {
                list.Add(moveAnimation.OnHidden(_filterPopup.Layer));
            }

            return Task.WhenAll(list);
        }

        public void Disposing(View content, PopupPage page)
        {

        }

        public void Preparing(View content, PopupPage page)
        {

        }
    
    }
}
