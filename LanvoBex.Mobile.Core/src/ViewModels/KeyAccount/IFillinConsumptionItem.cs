/*
 * List item contract that back-fills from a ConsumptionParam and contributes asynchronously to
 * creating or updating one.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public interface IFillinConsumptionItem : IListItemControl
    {
        Task CreateOrUpdateConsumption(ConsumptionParam consumptionParam);

        void BackFillConsumption(ConsumptionParam consumptionParam);
    }
}
