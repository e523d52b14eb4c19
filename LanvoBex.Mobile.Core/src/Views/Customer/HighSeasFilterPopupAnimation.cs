/*
 * Animates a filter popup's show and hide transitions. On appearing, the popup's background view
 * fades in from transparent while its Layer, if present, slides in from the top; on disappearing,
 * both reverse. Each transition runs its animations together and completes only when all have
 * finished.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Animations.PopView;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    class HighSeasFilterPopupAnimation : IPopupAnimation
    {
        private HighSeasCustomerListFilterPage _filterPopup;
        /// <summary>
        /// One shared instance handles both directions, so the popup enters from and leaves toward
        /// the top edge.
        /// </summary>
        MoveAnimation moveAnimation = new MoveAnimation() { In = Direction.Top, Out = Direction.Top };
        internal HighSeasFilterPopupAnimation(HighSeasCustomerListFilterPage filterPopup)
        {
            _filterPopup = filterPopup;
        }

        public Task Appearing(View content, PopupPage page)
        {
            var animation = new List<Task>();

            // Resetting opacity to zero first means the fade always starts from fully transparent.
            _filterPopup.BgView.Opacity = 0;
            animation.Add(_filterPopup.BgView.FadeTo(1, 250));
            // When Layer is null, only the background fades.
            if (_filterPopup.Layer != null)
            {
                animation.Add(moveAnimation.OnShow(_filterPopup.Layer));
            }
            return Task.WhenAll(animation);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            var animation = new List<Task>();
            animation.Add(_filterPopup.BgView.FadeTo(0, 250));
            if (_filterPopup.Layer != null)
            {
                animation.Add(moveAnimation.OnHidden(_filterPopup.Layer));
            }
            return Task.WhenAll(animation);
        }

        /// <summary>
        /// These stages need no setup or cleanup.
        /// </summary>
        public void Disposing(View content, PopupPage page)
        {
        }

        public void Preparing(View content, PopupPage page)
        {
        }
    }
}
