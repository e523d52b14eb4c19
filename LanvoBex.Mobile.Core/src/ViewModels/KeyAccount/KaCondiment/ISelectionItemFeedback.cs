/*
 * Contract with a single call to refresh visits and activities.
 */
namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
    public interface ISelectionItemFeedback
    {
        void RefreshVisitAndActivities();
    }
}
