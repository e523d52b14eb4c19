using LanvoBex.Mobile.Core.ViewModels.Base;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// Base of the order confirm screens: the order's lines taken from the cart, split into
    /// billed lines and gift lines, and the submit.
    /// </summary>
    /// <typeparam name="T">The view model of one order line.</typeparam>
    public abstract class BillConfirmViewModel<T> : ViewModelBase
    {
    }
}
