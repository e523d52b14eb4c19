/*
 * Holds an empty view model class with no state or behavior.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Information
{
    public class InformationViewModel
    {
        public InformationViewModel()
        {
        }
    }
}
