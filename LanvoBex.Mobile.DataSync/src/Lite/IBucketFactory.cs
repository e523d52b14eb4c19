/*
 * Supplies the named SyncBucket and SlidingWindow instances that a SyncTransaction runs itself in.
 */
namespace LanvoBex.Mobile.DataSync.Lite
{
    public interface IBucketFactory
    {

        SyncBucket GetBucket(string buketName);
        
        SlidingWindow GetSlidingWindow(string windowName);
    }
}
