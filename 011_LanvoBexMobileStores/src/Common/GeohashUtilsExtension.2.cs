using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Stores.Common
{
    /// <summary>
    /// Finds the eight cells around a geohash by treating its longitude and latitude bits as
    /// integers and adding or subtracting one.
    /// </summary>
    public class GeohashUtilsExtension
    {
        private static readonly char[] BASE_32 = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'j', 'k', 'm', 'n', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z' };

        private static readonly int[] BASE_32_IDX;

        public const int MAX_PRECISION = 24;

        private static readonly int[] BITS = { 16, 8, 4, 2, 1 };
        private static readonly double[] hashLenToLatHeight;
        private static readonly double[] hashLenToLonWidth;

        static GeohashUtilsExtension()
        {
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

        public static List<string> GetNearbyGeohash(string code, bool isContainMe = true)
        {
            var targetList = new List<string>();

            //取得需要编码的长度，Base32代表每空格5位
            var targetLength = code.Length * 5;
            //取得所需经纬度编码个数
            var maxCount = targetLength % 2 > 0 ? targetLength / 2 + 1 : targetLength / 2;
            //纬度编码个数
            var latitudeCount = targetLength / 2;

            //用于承载转换后的二进制
            string geoBinary = string.Empty;

            //用于承载经度的二进制
            string longitudeBinary = string.Empty;

            //用于承载纬度的二进制
            string latitudeBinary = string.Empty;

            //遍历参数，转换成二进制
            foreach (var item in code)
            {
                // A character outside the alphabet gives IndexOf -1, which converts to a long run
                // of 1s instead of five bits.
                var itemBinary = Convert.ToString(BASE_32.ToList().IndexOf(item), 2);
                itemBinary = itemBinary.PadLeft(5, '0');
                geoBinary += itemBinary;
            }

            //分割经纬度编码
            for (int i = 0; i < geoBinary.Length; i++)
            {
                // Even bit positions are longitude and odd ones latitude, matching the encoder.
                if (i % 2 == 0)
                {
                    longitudeBinary += geoBinary[i];
                }
                else
                {
                    latitudeBinary += geoBinary[i];
                }
            }

            //承载经度、纬度的整数值
            int longitude = Convert.ToInt32(longitudeBinary, 2);
            int latitude;
            latitude = Convert.ToInt32(latitudeBinary, 2);

            //得到左右相邻的二进制码
            var latitudeAdd1 = Convert.ToString(latitude + 1, 2).PadLeft(latitudeCount, '0');
            var longitudeAdd1 = Convert.ToString(longitude + 1, 2).PadLeft(maxCount, '0');
            var longitudeMinus1 = Convert.ToString(longitude - 1, 2).PadLeft(maxCount, '0');
            var latitudeMinus1 = Convert.ToString(latitude - 1, 2).PadLeft(latitudeCount, '0');

            //获取上下左右编码的二进制
            string topResult = string.Empty;
            string topLeftResult = string.Empty;
            string rightResult = string.Empty;
            string topRightResult = string.Empty;
            string leftResult = string.Empty;
            string bottomLeftResult = string.Empty;
            string bottomResult = string.Empty;
            string bottomRightResult = string.Empty;

            //获取上下左右编码结果
            string topHash = "";
            string rightHash = "";
            string leftHash = "";
            string bottomHash = "";
            string topLeftHash = "";
            string topRightHash = "";
            string bottomLeftHash = "";
            string bottomRightHash = "";

            //交叉转换经度、纬度的二进制码，取得左右上下编码
            for (int i = 0; i < targetLength; i++)
            {
                // Bits are interleaved again by position: longitude on even indexes, latitude on
                // odd.
                int itemPairIndex = i / 2;

                if (i % 2 == 0)
                {
                    // Top and bottom keep the longitude and shift the latitude by one; left and
                    // right do the opposite, and corners shift both.
                    topResult += longitudeBinary[itemPairIndex];
                    rightResult += longitudeAdd1[itemPairIndex];
                    leftResult += longitudeMinus1[itemPairIndex];
                    bottomResult += longitudeBinary[itemPairIndex];
                    topLeftResult += longitudeMinus1[itemPairIndex];
                    topRightResult += longitudeAdd1[itemPairIndex];
                    bottomLeftResult += longitudeMinus1[itemPairIndex];
                    bottomRightResult += longitudeAdd1[itemPairIndex];
                }
                else
                {
                    topResult += latitudeAdd1[itemPairIndex];
                    rightResult += latitudeBinary[itemPairIndex];
                    leftResult += latitudeBinary[itemPairIndex];
                    bottomResult += latitudeMinus1[itemPairIndex];
                    topLeftResult += latitudeAdd1[itemPairIndex];
                    topRightResult += latitudeAdd1[itemPairIndex];
                    bottomLeftResult += latitudeMinus1[itemPairIndex];
                    bottomRightResult += latitudeMinus1[itemPairIndex];
                }
            }

            //转换为Geohash编码
            for (int i = 0; i < geoBinary.Length / 5; i++)
            {
                var topInt = Convert.ToInt32(topResult.Substring(i * 5, 5), 2);
                topHash += BASE_32[topInt];
                var rightInt = Convert.ToInt32(rightResult.Substring(i * 5, 5), 2);
                rightHash += BASE_32[rightInt];
                var leftInt = Convert.ToInt32(leftResult.Substring(i * 5, 5), 2);
                leftHash += BASE_32[leftInt];
                var bottomInt = Convert.ToInt32(bottomResult.Substring(i * 5, 5), 2);
                bottomHash += BASE_32[bottomInt];

                var topLeftInt = Convert.ToInt32(topLeftResult.Substring(i * 5, 5), 2);
                topLeftHash += BASE_32[topLeftInt];
                var topRightInt = Convert.ToInt32(topRightResult.Substring(i * 5, 5), 2);
                topRightHash += BASE_32[topRightInt];
                var bottomLeftInt = Convert.ToInt32(bottomLeftResult.Substring(i * 5, 5), 2);
                bottomLeftHash += BASE_32[bottomLeftInt];
                var bottomRightInt = Convert.ToInt32(bottomRightResult.Substring(i * 5, 5), 2);
                bottomRightHash += BASE_32[bottomRightInt];
            }

            // Neighbours are added clockwise from the top-left; the code itself comes last when
            // requested.
            targetList.Add(topLeftHash);
            targetList.Add(topHash);
            targetList.Add(topRightHash);
            targetList.Add(rightHash);

            targetList.Add(bottomRightHash);
            targetList.Add(bottomHash);
            targetList.Add(bottomLeftHash);
            targetList.Add(leftHash);

            if (isContainMe)
            {
                targetList.Add(code);
            }

            return targetList;
        }
    }
}
