/*
 * Callback contract notified when a CompetionProductLineDto is selected.
 */
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public interface IProductLineTemplate
    {
        void OnProductLineSelected(CompetionProductLineDto productLine);
    }
}
