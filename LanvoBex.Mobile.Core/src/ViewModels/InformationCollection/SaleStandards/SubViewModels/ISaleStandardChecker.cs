/*
 * Validation contract that returns pass or fail and gives an explanatory message through an out
 * parameter.
 */
namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public interface ISaleStandardChecker
    {
        bool CheckValid(out string message);
    }
}
