/*
 * Declares, inside the sales submit-confirm page, a private struct holding one scroll offset.
 */
using LanvoBex.Mobile.Core.Views.Base;
using System.Runtime.InteropServices;

namespace LanvoBex.Mobile.Core.Views.Sales;

public partial class SubmitConfirmPage : BasePage
{
    /// <summary>
    /// Auto layout lets the runtime order fields, so it cannot be marshalled.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct ScrollPosition
    {
        public double offset;
    }
}
