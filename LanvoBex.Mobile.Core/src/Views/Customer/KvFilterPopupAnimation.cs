/*
 * Animates a filter popup by fading its background view while sliding its Layer in from the top
 * and back out to it, both at once. Each call reads BgView and Layer from the page given to the
 * constructor, so BgView must exist by then; a null Layer leaves only the fade.
 */
using LanvoBex.Mobile.Core.Animations.PopView;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    class KvFilterPopupAnimation : IPopupAnimation
    {
        CustomerKvFilterPage _filterPopup;
        /// <summary>
        /// One instance serves both directions, so the layer enters from and leaves toward the top
        /// edge.
        /// </summary>
        MoveAnimation moveAnimation = new MoveAnimation
        {
            In = Direction.Top,
            Out = Direction.Top
        };
        internal KvFilterPopupAnimation(CustomerKvFilterPage filterPopup)
        {
            _filterPopup = filterPopup;
        }

        public Task Appearing(View content, PopupPage page)
        {
            List<Task> tasks = new List<Task>();
            // Resetting to 0 makes every show fade up from invisible, even after an earlier hide.
            _filterPopup.BgView.Opacity = 0;
            tasks.Add(_filterPopup.BgView.FadeTo(1, 250));
            if(_filterPopup.Layer != null)
            {
                tasks.Add(moveAnimation.OnShow(_filterPopup.Layer));
            }
            // Completes only when the fade and the slide have both finished.
            return Task.WhenAll(tasks);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            List<Task> tasks = new List<Task>();
            tasks.Add(_filterPopup.BgView.FadeTo(0, 250));
            if(_filterPopup.Layer != null)
            {
                tasks.Add(moveAnimation.OnHidden(_filterPopup.Layer));
            }
            return Task.WhenAll(tasks);
        }

        public void Disposing(View content, PopupPage page)
        {
        }

        public void Preparing(View content, PopupPage page)
        {
        }
    }
}
