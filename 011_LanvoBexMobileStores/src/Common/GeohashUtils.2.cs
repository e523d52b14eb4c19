using System.Text;


namespace LanvoBex.Mobile.Stores.Common
{
    public static class GeohashUtils
    {
        /// <summary>
        /// Geohash base-32 alphabet without a, i, l and o; the index of a character is its 5-bit
        /// value.
        /// </summary>
        private static readonly char[] BASE_32 = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'j', 'k', 'm', 'n', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z' };

        private static readonly int[] BASE_32_IDX;

        public const int MAX_PRECISION = 24;

        private static readonly int[] BITS = { 16, 8, 4, 2, 1 };
        private static readonly double[] hashLenToLatHeight;
        private static readonly double[] hashLenToLonWidth;

        static GeohashUtils()
        {
            // Reverse lookup sized for the range '0'..'z'; slots for characters not in the
            // alphabet hold -500.
            BASE_32_IDX = new int[BASE_32[BASE_32.Length - 1] - BASE_32[0] + 1];

            for (int i = 0; i < BASE_32_IDX.Length; i++)
            {
                BASE_32_IDX[i] = -500;
            }

            for (int i = 0; i < BASE_32.Length; i++)
            {
                BASE_32_IDX[BASE_32[i] - BASE_32[0]] = i;
            }

            hashLenToLatHeight = new double[MAX_PRECISION + 1];
            hashLenToLonWidth = new double[MAX_PRECISION + 1];

            // Cell size per hash length; the first character splits longitude into 8 and latitude
            // into 4, then the roles swap, e.g. length 1 gives 45° by 45°.
            hashLenToLatHeight[0] = 180d;
            hashLenToLonWidth[0] = 360d;

            bool isEven = false;

            for (int i = 1; i <= MAX_PRECISION; i++)
            {
                hashLenToLatHeight[i] = hashLenToLatHeight[i - 1] / (isEven ? 8 : 4);
                hashLenToLonWidth[i] = hashLenToLonWidth[i - 1] / (isEven ? 4 : 8);
                isEven = !isEven;
            }
        }

        /**
     * 转换经纬度 进行编码
     *
     * @param latitude 纬度
     * @param longitude 经度
     * @return
     */

        public static string EncodeLatLon(double latitude, double longitude)
        {
            // Ten characters give 50 bits, a cell of about 1.2 m by 0.6 m at the equator.
            return EncodeLatLon(latitude, longitude, 10);
        }
        public static string EncodeLatLon(double latitude, double longitude, int precision)
        {
            double[] latInterval = { -90.0, 90.0 };
            double[] lonInterval = { -180.0, 180.0 };

            //存储geo值
            StringBuilder geohash = new StringBuilder();
            // Bits alternate starting with longitude; each bit halves the current interval.
            bool isEven = true;
            int bit = 0, ch = 0;

            while (geohash.Length < precision)
            {
                double mid;
                if (isEven)
                {
                    mid = (lonInterval[0] + lonInterval[1]) / 2;
                    // A value exactly on the midpoint goes to the lower half.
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
                    mid = (latInterval[0] + latInterval[1]) / 2;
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

                // Every five bits make one character, read from ch and then reset.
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
