/*
 * Callback contract notified when a CompetionFactoryDto is selected.
 */
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public interface IFactoryTemplate
    {
        void OnFactorySelected(CompetionFactoryDto factory);
    }
}
