/*
 * Animates the potential customer filter popup by fading its background view and sliding its Layer
 * view from the top. Appearing and Disappearing each return one task that completes when every
 * animation they started has finished, while Preparing and Disposing do nothing.
 */
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Potential
{
    class PotentialFilterPopupAnimation : IPopupAnimation
    {
        PotentialCustomerFilterPage _filterPopup;

        /// <summary>
        /// Both directions are Top, so the panel enters and leaves through the same edge.
        /// </summary>
        Animations.PopView.MoveAnimation moveAnimation = new Animations.PopView.MoveAnimation()
        {
            In = Animations.PopView.Direction.Top,
            Out = Animations.PopView.Direction.Top
        };

        internal PotentialFilterPopupAnimation(PotentialCustomerFilterPage filterPopup)
        {
            _filterPopup = filterPopup;
        }

        public Task Appearing(View content, PopupPage page)
        {
            List<Task> taskLst = new List<Task>();
            // Resetting opacity makes the fade always start from transparent, even when the popup
            // is reopened.
            _filterPopup.BgView.Opacity = 0;
            taskLst.Add(_filterPopup.BgView.FadeTo(1, 250));

            // When Layer is null, only the background fades.
            if (_filterPopup.Layer != null)
            {
                taskLst.Add(moveAnimation.OnShow(_filterPopup.Layer));
            }

            return Task.WhenAll(taskLst);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            List<Task> taskLst = new List<Task>();
            taskLst.Add(_filterPopup.BgView.FadeTo(0, 250));

            if (_filterPopup.Layer != null)
            {
                taskLst.Add(moveAnimation.OnHidden(_filterPopup.Layer));
            }

            return Task.WhenAll(taskLst);
        }
        public void Disposing(View content, PopupPage page)
        {
        }

        public void Preparing(View content, PopupPage page)
        {
        }
    }
}
