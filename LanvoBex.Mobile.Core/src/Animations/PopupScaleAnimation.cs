/*
 * Centered scale animation for Rg.Plugins.Popup pages. Appearing and disappearing on one instance
 * run strictly one at a time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Animations
{
    public class PopupScaleAnimation : ScaleAnimation
    {
        /// <summary>
        /// Single-slot gate shared by both overrides, so an appear and a disappear never overlap.
        /// </summary>
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        public PopupScaleAnimation() : base(MoveAnimationOptions.Center, MoveAnimationOptions.Center)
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
                // Released in finally so an exception in the base animation does not block later
                // calls.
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
