/*
 * A view model with an empty constructor and no state or behavior.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class DalviTorTerminalDetailViewModel
    {
        public DalviTorTerminalDetailViewModel()
        {
        }
    }
}
