/*
 * Contract with a single call to refresh visits and activities.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    public interface ISelectionItemFeedback
    {
        void RefreshVisitAndActivities();
    }
}
