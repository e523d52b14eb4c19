/*
 * Contract that raises DetailPagePoped through an explicit send call returning a boolean.
 */
using System;

namespace LanvoBex.Mobile.Core.Controls.Land
{
    public interface ILandDetailPageControl
    {
        event EventHandler<EventArgs> DetailPagePoped;

        bool SendDetailPagePoped();
    }
}
