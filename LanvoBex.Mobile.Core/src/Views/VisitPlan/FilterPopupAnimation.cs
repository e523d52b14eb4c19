/*
 * Animates a popup built on EmployeeFiterPage: opening fades the page's BgView in while a
 * MoveAnimation runs on its Layer, and closing reverses both, each pair in parallel. The page is
 * held from construction, so the content and page arguments passed in are ignored.
 */
using LanvoBex.Mobile.Core.Animations.PopView;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitPlan
{
    class FilterPopupAnimation : IPopupAnimation
    {
        EmployeeFiterPage _filterPopup;
        /// <summary>
        /// Uses Direction.Top for both entering and leaving.
        /// </summary>
        MoveAnimation moveAnimation = new MoveAnimation()
        {
            In = Direction.Top,
            Out = Direction.Top,
        };
        internal FilterPopupAnimation(EmployeeFiterPage filterPopup)
        {
            _filterPopup = filterPopup;
        }

        public Task Appearing(global::Xamarin.Forms.View content, PopupPage page)
        {
            List<Task> list = new List<Task>();
            // Reset to 0 so the fade starts from transparent every time the popup opens.
            _filterPopup.BgView.Opacity = 0;
            list.Add(_filterPopup.BgView.FadeTo(1));
            // With no Layer, only the background fades.
            if (_filterPopup.Layer != null)
            {
                list.Add(moveAnimation.OnShow(_filterPopup.Layer));
            }
            // Completes once the slower animation finishes.
            return Task.WhenAll(list);
        }

        public Task Disappearing(global::Xamarin.Forms.View content, PopupPage page)
        {
            List<Task> list = new List<Task>();
            // This fade starts from whatever opacity BgView currently has.
            list.Add(_filterPopup.BgView.FadeTo(0));
            if (_filterPopup.Layer != null)
            {
                list.Add(moveAnimation.OnHidden(_filterPopup.Layer));
            }
            return Task.WhenAll(list);
        }

        public void Disposing(global::Xamarin.Forms.View content, PopupPage page)
        {
        }

        public void Preparing(global::Xamarin.Forms.View content, PopupPage page)
        {
        }
    }
}
