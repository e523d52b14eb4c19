using LanvoBex.Mobile.Core.Animations.PopView;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitPlan
{
    /// <summary>
    /// The date filter's animation, as FilterPopupAnimation does it for the employee filter: the
    /// background fades while the calendar slides in from the top.
    /// </summary>
    class DateFilterPopupAnimation : IPopupAnimation
    {
        readonly VisitPlanDateFiterPage _filterPopup;
        readonly MoveAnimation moveAnimation = new MoveAnimation()
        {
            In = Direction.Top,
            Out = Direction.Top,
        };

        internal DateFilterPopupAnimation(VisitPlanDateFiterPage filterPopup)
        {
            _filterPopup = filterPopup;
        }

        public Task Appearing(View content, PopupPage page)
        {
            _filterPopup.BgView.Opacity = 0;
            return Task.WhenAll(_filterPopup.BgView.FadeTo(1), moveAnimation.OnShow(_filterPopup.Layer));
        }

        public Task Disappearing(View content, PopupPage page)
        {
            return Task.WhenAll(_filterPopup.BgView.FadeTo(0), moveAnimation.OnHidden(_filterPopup.Layer));
        }

        public void Disposing(View content, PopupPage page)
        {
        }

        public void Preparing(View content, PopupPage page)
        {
        }
    }
}
