/*
 * Contract with one notification call that takes the cooperation flag.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    public interface IAddCustomerAssist
    {
        void OnChangeCooperationSituation(bool isCooperated);
    }
}
