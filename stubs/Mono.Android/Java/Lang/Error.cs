// Stand-in for Java.Lang.Error, Java.Lang.Thread and Java.Lang.StackTraceElement: a serious problem reported as a
// Java error (with the stack it carries), and a thread's stack (a .NET thread can only read its own: another
// thread's stack comes out empty).
using System.Diagnostics;
using System.Linq;

namespace Java.Lang
{
    public class Error : Throwable
    {
        private StackTraceElement[] _stackTrace = new StackTraceElement[0];

        public Error()
        {
        }

        public Error(string message) : base(message)
        {
        }

        public StackTraceElement[] GetStackTrace() => _stackTrace;

        public void SetStackTrace(StackTraceElement[] stackTrace) => _stackTrace = stackTrace ?? new StackTraceElement[0];

        public override string StackTrace => string.Join("\n", _stackTrace.Select(e => "\tat " + e));
    }

    public sealed class StackTraceElement : Object
    {
        public StackTraceElement(string declaringClass, string methodName, string fileName, int lineNumber)
        {
            ClassName = declaringClass;
            MethodName = methodName;
            FileName = fileName;
            LineNumber = lineNumber;
        }

        public string ClassName { get; }
        public string MethodName { get; }
        public string FileName { get; }
        public int LineNumber { get; }

        public override string ToString() => ClassName + "." + MethodName + "(" + (FileName ?? "Unknown Source") + (LineNumber > 0 ? ":" + LineNumber : "") + ")";
    }

    public class Thread : Object
    {
        private readonly System.Threading.Thread _thread;

        internal Thread(System.Threading.Thread thread) => _thread = thread;

        public string Name => _thread?.Name;

        /// <summary>The thread's stack, innermost first (empty for a thread other than the caller's).</summary>
        public StackTraceElement[] GetStackTrace()
        {
            if (_thread != System.Threading.Thread.CurrentThread) return new StackTraceElement[0];
            return new StackTrace(1, true).GetFrames()
                .Where(f => f.GetMethod() != null)
                .Select(f => new StackTraceElement(f.GetMethod().DeclaringType?.FullName, f.GetMethod().Name, f.GetFileName(), f.GetFileLineNumber()))
                .ToArray();
        }
    }
}
