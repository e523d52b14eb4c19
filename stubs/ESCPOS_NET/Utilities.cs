// Stand-in for ESCPOS_NET: helpers that join command byte arrays.
using System.Collections.Generic;
using System.Linq;

namespace ESCPOS_NET.Utilities
{
    public static class ByteSplicer
    {
        public static byte[] Combine(params byte[][] arrays) =>
            arrays.Where(a => a != null).SelectMany(a => a).ToArray();
    }

    public class ByteArrayBuilder
    {
        private readonly List<byte> _bytes = new List<byte>();

        public ByteArrayBuilder Append(byte[] bytes)
        {
            if (bytes != null)
                _bytes.AddRange(bytes);
            return this;
        }

        public byte[] ToArray() => _bytes.ToArray();
    }
}
