/*
 * An empty internal view model with only a parameterless constructor and no state or behavior.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    internal class WaitVisitListViewModel
    {
        public WaitVisitListViewModel()
        {
        }
    }
}
