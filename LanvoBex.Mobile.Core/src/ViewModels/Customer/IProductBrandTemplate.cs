/*
 * Callback contract notified when a CompetionBrandDto is selected.
 */
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public interface IProductBrandTemplate
    {
        void OnProductBrandSelected(CompetionBrandDto brand);
    }
}
