// Stand-in for Java.Lang.Exception: an exception thrown on the Java side.
namespace Java.Lang
{
    public class Exception : System.Exception
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }
}
