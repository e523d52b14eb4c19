using LanvoBex.Mobile.Core.ViewModels.Base;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// Base of the screens that start an order (sale order or delivery): the header fields
    /// picked before the product list opens.
    /// </summary>
    public abstract class CreateViewModel : ViewModelBase
    {
        protected CreateViewModel(bool isLocal)
        {
            IsLocal = isLocal;
        }

        public bool IsLocal { get; }
    }
}
