/*
 * Web content page model that adds nothing to its base class.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Web
{
    public class CustomerSkuDetailWebViewModel : WebContentViewModel
    {
        public CustomerSkuDetailWebViewModel()
        {
        }
    }
}
