/*
 * Computes a minimum quantity by dividing an option's Quantity by its UnitFactor, using 1 when
 * that factor is not positive, then multiplying by minFactor.
 */
using LanvoBex.Mobile.Data.Web.Request;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class AiSaveOrderDtoExtension
    {
        public static decimal GetMinQty(this AiOrderSaveProdUnitOption option, decimal minFactor)
        {
            return option.Quantity / (option.UnitFactor > 0 ? option.UnitFactor : 1) * minFactor;
        }
    }
}
