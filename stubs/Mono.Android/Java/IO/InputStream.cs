// Stand-in for Java.IO.InputStream and FileInputStream: a stream of bytes read one or many at a time; a file input
// stream reads a file of the device's storage.
using Android.Runtime;

namespace Java.IO
{
    public abstract class InputStream : Java.Lang.Object
    {
        /// <summary>How many bytes can be read without waiting.</summary>
        public virtual int Available() => 0;

        /// <summary>The next byte (0 to 255), or -1 at the end.</summary>
        public abstract int Read();

        public virtual int Read(byte[] b) => Read(b, 0, b.Length);

        /// <summary>Reads up to len bytes into b from off; -1 at the end.</summary>
        public virtual int Read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            var count = 0;
            for (; count < len; count++)
            {
                var value = Read();
                if (value < 0) break;
                b[off + count] = (byte)value;
            }
            return count == 0 ? -1 : count;
        }

        public virtual void Reset() => throw new IOException("mark/reset not supported");

        /// <summary>Passes over up to n bytes; how many it passed.</summary>
        public virtual long Skip(long n)
        {
            long skipped = 0;
            while (skipped < n && Read() >= 0) skipped++;
            return skipped;
        }

        public virtual void Close() => Dispose();
    }

    public class FileInputStream : InputStream
    {
        private readonly System.IO.FileStream _stream;

        public FileInputStream(string name) => _stream = System.IO.File.OpenRead(name);

        public FileInputStream(File file) : this(file.Path)
        {
        }

        public override int Available() => (int)(_stream.Length - _stream.Position);

        public override int Read() => _stream.ReadByte();

        public override int Read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            var count = _stream.Read(b, off, len);
            return count == 0 ? -1 : count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _stream.Dispose();
            base.Dispose(disposing);
        }
    }
}
