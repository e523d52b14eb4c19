/*
 * Encodes a latitude/longitude pair as a geohash string by repeatedly halving the longitude and
 * latitude ranges and packing the resulting bits five at a time into base-32 characters; the
 * default precision is 10 characters.
 */
using System.Text;

namespace LanvoBex.Mobile.Stores.Common
{
    public static partial class GeohashUtils
    {
        /// <summary>
        /// Geohash base-32 alphabet, which leaves out the letters a, i, l and o; a 5-bit value
        /// indexes straight into it.
        /// </summary>
        static readonly char[] BASE_32 = {'0', '1', '2', '3', '4', '5', '6', '7',
            '8', '9', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'j', 'k', 'm', 'n', 'p',
            'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z' };

        /// <summary>
        /// Masks that place each of a character's five bits, most significant first.
        /// </summary>
        static readonly int[] BITS = { 16, 8, 4, 2, 1 };

        static readonly int[] BASE_32_IDX;

        public const int MAX_PRECISION = 24;

        static readonly double[] hashLenToLatHeight = new double[MAX_PRECISION
                + 1];
        static readonly double[] hashLenToLonWidth = new double[MAX_PRECISION + 1];

        public static string EncodeLatLon(double latitude, double longitude)
        {
            return EncodeLatLon(latitude, longitude, 10);
        }

        public static string EncodeLatLon(double latitude, double longitude, int precision)
        {
            double[] latInterval = { -90.0, 90.0 };
            double[] lonInterval = { -180.0, 180.0 };
            StringBuilder geohash = new StringBuilder();
            // Interleaving starts with longitude, so bits at even positions narrow longitude and
            // bits at odd positions narrow latitude.
            bool isEven = true;

            int bit = 0;
            int ch = 0;

            while (geohash.Length < precision)
            {
                double mid = 0.0;
                if (isEven)
                {
                    mid = (lonInterval[0] + lonInterval[1]) / 2D;
                    // A value above the midpoint sets the bit and keeps the upper half; a value
                    // exactly on the midpoint goes to the lower half.
                    if (longitude > mid)
                    {
                        ch |= BITS[bit];
                        lonInterval[0] = mid;
                    }
                    else
                    {
                        lonInterval[1] = mid;
                    }
                }
                else
                {
                    mid = (latInterval[0] + latInterval[1]) / 2D;
                    if (latitude > mid)
                    {
                        ch |= BITS[bit];
                        latInterval[0] = mid;
                    }
                    else
                    {
                        latInterval[1] = mid;
                    }
                }

                isEven = !isEven;
                if (bit < 4)
                {
                    bit++;
                }
                else
                {
                    // After the fifth bit the character is emitted and the accumulator cleared;
                    // e.g. bits 1,0,1,1,0 give 16+4+2 = 22, which is the character 'q'.
                    geohash.Append(BASE_32[ch]);
                    bit = 0;
                    ch = 0;
                }
            }
            return geohash.ToString();
        }
    }
}
