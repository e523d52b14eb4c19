/*
 * Contract with a change call and an On-prefixed notification, both taking the cooperation flag.
 */
namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
    public interface IAddCustomerAssist
    {
        void ChangeCooperationSituation(bool isCooperated);
        void OnChangeCooperationSituation(bool isCooperated);
    }
}
