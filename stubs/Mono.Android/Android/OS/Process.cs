// Stand-in for Android.OS.Process: the app's process (this one). Killing it ends the program.
namespace Android.OS
{
    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        public static void KillProcess(int pid)
        {
            if (pid != MyPid()) return;
            System.Console.WriteLine("[device] app process killed");
            System.Console.Out.Flush();
            System.Environment.Exit(0);
        }
    }
}
