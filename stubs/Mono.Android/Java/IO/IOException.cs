// Stand-in for Java.IO.IOException and FileNotFoundException: a failed read or write (a file that isn't there).
namespace Java.IO
{
    public class IOException : System.IO.IOException
    {
        public IOException(string message) : base(message)
        {
        }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}
