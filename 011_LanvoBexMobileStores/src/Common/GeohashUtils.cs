using System.Text;

namespace LanvoBex.Mobile.Stores.Common
{
    public static class GeohashUtils
    {
        static readonly char[] BASE_32 = {'0', '1', '2', '3', '4', '5', '6', '7',
            '8', '9', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'j', 'k', 'm', 'n', 'p',
            'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z' };

        static readonly int[] BITS = { 16, 8, 4, 2, 1 };

        static readonly int[] BASE_32_IDX;

        public const int MAX_PRECISION = 24;

        static readonly double[] hashLenToLatHeight = new double[MAX_PRECISION
                + 1];
        static readonly double[] hashLenToLonWidth = new double[MAX_PRECISION + 1];

        static GeohashUtils()
        {
            // Character-to-digit lookup indexed by char minus '0', giving 'z' - '0' + 1 = 75
            // slots. -500 marks characters outside the alphabet.
            BASE_32_IDX = new int[BASE_32[BASE_32.Length - 1] - BASE_32[0] + 1];
            for (int i = 0; i < BASE_32_IDX.Length; i++)
            {
                BASE_32_IDX[i] = -500;
            }
            for (int i = 0; i < BASE_32.Length; i++)
            {
                BASE_32_IDX[BASE_32[i] - BASE_32[0]] = i;
            }

            // Cell size in degrees per hash length. Each character holds 5 bits, starting with
            // longitude. Odd positions split longitude 8 ways and latitude 4, even positions the
            // reverse. Length 1 gives 45° by 45°, length 2 gives 5.625° lat by 11.25° lon.
            hashLenToLatHeight[0] = 180;
            hashLenToLonWidth[0] = 360;

            bool startsWithNonEvenBits = false;
            for (int i = 1; i <= MAX_PRECISION; ++i)
            {
                hashLenToLatHeight[i] = hashLenToLatHeight[i - 1]
                        / (startsWithNonEvenBits ? 8 : 4);
                hashLenToLonWidth[i] = hashLenToLonWidth[i - 1]
                        / (startsWithNonEvenBits ? 4 : 8);
                startsWithNonEvenBits = !startsWithNonEvenBits;
            }
        }

        public static string EncodeLatLon(double latitude, double longitude)
        {
            return EncodeLatLon(latitude, longitude, 10);
        }

        public static string EncodeLatLon(double latitude, double longitude, int precision)
        {
            double[] latInterval = { -90.0, 90.0 };
            double[] lonInterval = { -180.0, 180.0 };
            StringBuilder geohash = new StringBuilder();
            // Bits alternate, starting with longitude. A value equal to the midpoint falls in the
            // lower half.
            bool isEven = true;

            int bit = 0;
            int ch = 0;

            // A precision of zero or less returns an empty string. Coordinates outside ±90/±180
            // are not clamped and push every bit the same way.
            while (geohash.Length < precision)
            {
                double mid = 0.0;
                if (isEven)
                {
                    mid = (lonInterval[0] + lonInterval[1]) / 2D;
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
                // Five bits per character, filled most significant first through BITS. The
                // character is appended after the fifth bit and the accumulator reset.
                if (bit < 4)
                {
                    bit++;
                }
                else
                {
                    geohash.Append(BASE_32[ch]);
                    bit = 0;
                    ch = 0;
                }
            }
            return geohash.ToString();
        }
    }
}
