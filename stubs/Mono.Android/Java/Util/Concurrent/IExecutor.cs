// Stand-in for Java.Util.Concurrent.IExecutor: runs work handed to it (e.g. on the main thread).
namespace Java.Util.Concurrent
{
    public interface IExecutor
    {
        void Execute(Java.Lang.IRunnable command);
    }
}
