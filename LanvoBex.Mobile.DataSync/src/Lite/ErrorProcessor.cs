/*
 * Callback contract that receives a failed SyncTransaction and its wrapped exception.
 */
namespace LanvoBex.Mobile.DataSync.Lite
{
    public interface ErrorProcessor
    {
        void Process(SyncTransaction transaction, SyncException e);
    }
}
