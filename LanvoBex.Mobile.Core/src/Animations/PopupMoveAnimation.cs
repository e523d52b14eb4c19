/*
 * Bottom-edge move animation for Rg.Plugins.Popup pages. Appearing and disappearing on the same
 * instance are serialized, so one waits until the other has finished.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using BaseMoveAnimation = Rg.Plugins.Popup.Animations.MoveAnimation;

namespace LanvoBex.Mobile.Core.Animations
{
    public class PopupMoveAnimation : BaseMoveAnimation
    {
        /// <summary>
        /// One slot shared by both overrides: a Disappearing call blocks until a running Appearing
        /// completes, and the reverse.
        /// </summary>
        readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        public PopupMoveAnimation() : base(MoveAnimationOptions.Bottom, MoveAnimationOptions.Bottom)
        {
        }

        public override async Task Appearing(View content, PopupPage page)
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                await base.Appearing(content, page);
            }
            finally
            {
                // Released in finally so a throwing base animation cannot leave the slot held and
                // stall later calls.
                semaphoreSlim.Release();
            }
        }

        public override async Task Disappearing(View content, PopupPage page)
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                await base.Disappearing(content, page);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
