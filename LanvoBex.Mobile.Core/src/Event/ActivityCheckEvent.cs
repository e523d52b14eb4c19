/*
 * Event payload holding a single activity id, set in the constructor and read-only afterwards.
 */
namespace LanvoBex.Mobile.Core.Event
{
    /// <summary>
    ///     活动列表检查 -调用此事件
    /// </summary>
    public class ActivityCheckEvent
    {
        public ActivityCheckEvent(long activityId)
        {
            ActivityId = activityId;
        }

        public long ActivityId { get; }
    }
}
