/*
 * Contract for bills that say whether a stock check is needed.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    public interface IBillChecker
    {
        /// <summary>
        /// 库存检查
        /// </summary>
        bool IsNeedCheckStock { get; }
    }
}
