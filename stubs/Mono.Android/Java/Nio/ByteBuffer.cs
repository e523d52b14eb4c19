// Stand-in for Java.Nio.ByteBuffer: bytes with a read position.
using System;

namespace Java.Nio
{
    public class ByteBuffer : Java.Lang.Object
    {
        private readonly byte[] _bytes;
        private int _position;

        private ByteBuffer(byte[] bytes) => _bytes = bytes;

        public static ByteBuffer Wrap(byte[] array) => new ByteBuffer(array);

        public int Capacity() => _bytes.Length;

        public int Remaining() => _bytes.Length - _position;

        public ByteBuffer Position(int newPosition)
        {
            if (newPosition < 0 || newPosition > _bytes.Length) throw new ArgumentOutOfRangeException(nameof(newPosition));
            _position = newPosition;
            return this;
        }

        /// <summary>Reads length bytes into dst at offset (fewer when fewer remain).</summary>
        public ByteBuffer Get(byte[] dst, int offset, int length)
        {
            var count = Math.Min(length, Remaining());
            Array.Copy(_bytes, _position, dst, offset, count);
            _position += count;
            return this;
        }
    }
}
