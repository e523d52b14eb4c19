/*
 * Provides geohash helpers over a 32-character alphabet. A static constructor builds a
 * character-to-index table and the cell sizes for each hash length, and GetNearbyGeohash finds the
 * eight cells around a given hash. The neighbour search splits the hash's bits into even-position
 * and odd-position halves and shifts each half by one as an integer. It then reinterleaves the
 * halves and re-encodes them at the input's length.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Stores.Common
{
    public partial class GeohashUtilsExtension
    {
        /// <summary>
        /// Indexed by character minus BASE_32[0]; entries for characters outside the alphabet hold
        /// -500.
        /// </summary>
        private static readonly int[] BASE_32_IDX;

        /// <summary>
        /// Maximal number of significant digits in hash string.
        /// </summary>
        public const int MAX_PRECISION = 24;

        private static readonly int[] BITS = { 16, 8, 4, 2, 1 };

        /// <summary>
        /// Maps hash length to the latitude height.
        /// </summary>
        private static readonly double[] hashLenToLatHeight;

        /// <summary>
        /// Maps hash length to the longitude width.
        /// </summary>
        private static readonly double[] hashLenToLonWidth;

        static GeohashUtilsExtension() {
            BASE_32 = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'j', 'k', 'm', 'n', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z' };
            // Sized to cover '0' through 'z', 75 slots, so any alphabet character maps directly by
            // its offset.
            BASE_32_IDX = new int[BASE_32[BASE_32.Length - 1] - BASE_32[0] + 1];
            for (var i = 0; i < BASE_32_IDX.Length; i++) {
                BASE_32_IDX[i] = -500;
            }
            for (var i = 0; i < BASE_32.Length; i++) {
                BASE_32_IDX[BASE_32[i] - BASE_32[0]] = i;
            }
            hashLenToLatHeight = new double[MAX_PRECISION + 1];
            hashLenToLonWidth = new double[MAX_PRECISION + 1];

            hashLenToLatHeight[0] = 180;
            hashLenToLonWidth[0] = 360;

            // Each hash character adds 5 bits, split 3/2 or 2/3 between the axes, so latitude
            // divides alternately by 4 then 8 and longitude by 8 then 4; length 1 gives 45 by 45
            // degrees, length 2 gives 5.625 by 11.25.
            var bits = false;
            for (int i = 1; i <= MAX_PRECISION; i++) {
                hashLenToLatHeight[i] = hashLenToLatHeight[i - 1] / (bits ? 8 : 4);
                hashLenToLonWidth[i] = hashLenToLonWidth[i - 1] / (bits ? 4 : 8);

                bits = !bits;
            }
        }

        /// <summary>
        /// Return geohash's nearby 8 geohash
        /// </summary>
        public static List<string> GetNearbyGeohash(string code, bool isContainMe = true)
        {
            var newCodeList = new List<string>();
            // Each character carries 5 bits; bitCount is the number of even positions (rounded up)
            // and lngBitCount the number of odd ones, so a one-character hash has 3 and 2.
            var bitCountTotal = code.Length * 5;
            var bitCount = bitCountTotal % 2 > 0 ? bitCountTotal / 2 + 1 : bitCountTotal / 2;
            var lngBitCount = bitCountTotal / 2;
            string binaryTo10Code = string.Empty;
            string binaryTo10Lat = string.Empty;
            string binaryTo10Lng = string.Empty;

            foreach (var codeItem in code)
            {
                // Each character becomes its alphabet index written as 5 binary digits, e.g. 's'
                // is 24, written 11000.
                var index = BASE_32.ToList().IndexOf(codeItem);
                var item = System.Convert.ToString(index, 2);
                item = item.PadLeft(5, '0');
                binaryTo10Code += item;
            }

            for (var i = 0; i < binaryTo10Code.Length; i++)
            {

                if (i % 2 == 0)
                {
                    binaryTo10Lat += binaryTo10Code[i];
                }
                else
                {
                    binaryTo10Lng += binaryTo10Code[i];
                }
            }

            // For 's' the even-position bits 1,0,0 give 4 and the odd-position bits 1,0 give 2.
            var lat = System.Convert.ToInt32(binaryTo10Lat, 2);
            var lng = System.Convert.ToInt32(binaryTo10Lng, 2);

            // latUp and lngDown hold the odd-position value plus and minus one, while lngUp and
            // latDown hold the even-position value plus and minus one, each padded back to its
            // half's width; for 's' these are 11, 01, 101 and 011.
            string latUp = System.Convert.ToString(lng + 1, 2).PadLeft(lngBitCount, '0');
            string lngUp = System.Convert.ToString(lat + 1, 2).PadLeft(bitCount, '0');
            string latDown = System.Convert.ToString(lat - 1, 2).PadLeft(bitCount, '0');
            string lngDown = System.Convert.ToString(lng - 1, 2).PadLeft(lngBitCount, '0');

            string up = string.Empty;
            string down = string.Empty;
            string upRight = string.Empty;
            string upLeft = string.Empty;
            string downRight = string.Empty;
            string downLeft = string.Empty;
            string right = string.Empty;
            string left = string.Empty;

            string upCode = "";
            string downCode = "";
            string upRightCode = "";
            string upLeftCode = "";
            string downRightCode = "";
            string downLeftCode = "";
            string rightCode = "";
            string leftCode = "";

            // Rebuilds each neighbour bit by bit: up and down keep the even bits and take the odd
            // value plus or minus one, left and right keep the odd bits and take the even value
            // minus or plus one, and the corners shift both halves.
            for (var i = 0; i < bitCountTotal; i++)
            {
                // Position i takes the (i/2)-th bit of whichever half it belongs to.
                var index = i / 2;
                if (i % 2 == 0)
                {
                    //Up
                    up += binaryTo10Lat[index];
                    //UpRight
                    upRight += lngUp[index];
                    //UpLeft
                    upLeft += latDown[index];
                    //Down
                    down += binaryTo10Lat[index];
                    //Left
                    left += latDown[index];
                    //Right
                    right += lngUp[index];
                    //DownLeft
                    downLeft += latDown[index];
                    //DownRight
                    downRight += lngUp[index];
                }
                else
                {
                    //Up
                    up += latUp[index];
                    left += binaryTo10Lng[index];
                    right += binaryTo10Lng[index];
                    down += lngDown[index];
                    upRight += latUp[index];
                    upLeft += latUp[index];
                    downRight += lngDown[index];
                    downLeft += lngDown[index];
                }
            }
            
            // Every 5 bits are read back as an alphabet index, so each neighbour has the input's
            // length; for 's', up becomes 11010, index 26, which is 'u'.
            for (var i = 0; i < binaryTo10Code.Length / 5; i++)
            {
                var tempIndex = Convert.ToInt32(up.Substring(i * 5, 5), 2);
                upCode += BASE_32[tempIndex]; 

                tempIndex = Convert.ToInt32(upRight.Substring(i * 5, 5), 2); 
                upRightCode += BASE_32[tempIndex];

                tempIndex = Convert.ToInt32(right.Substring(i * 5, 5), 2); 
                rightCode += BASE_32[tempIndex];
                
                tempIndex = Convert.ToInt32(downRight.Substring(i * 5, 5), 2);
                downRightCode += BASE_32[tempIndex]; 

                tempIndex = Convert.ToInt32(down.Substring(i * 5, 5), 2); 
                downCode += BASE_32[tempIndex];
                
                tempIndex = Convert.ToInt32(downLeft.Substring(i * 5, 5), 2);
                downLeftCode += BASE_32[tempIndex];

                tempIndex = Convert.ToInt32(left.Substring(i * 5, 5), 2);
                leftCode += BASE_32[tempIndex];
                
                tempIndex = Convert.ToInt32(upLeft.Substring(i * 5, 5), 2);
                upLeftCode += BASE_32[tempIndex];
            }


            // Neighbours are listed clockwise from upper left, and the input is appended last when
            // isContainMe is true, giving eight or nine entries.
            newCodeList.Add(upLeftCode);
            newCodeList.Add(upCode);
            newCodeList.Add(upRightCode);
            newCodeList.Add(rightCode);
            newCodeList.Add(downRightCode);
            newCodeList.Add(downCode);
            newCodeList.Add(downLeftCode);
            newCodeList.Add(leftCode);
            if (isContainMe)
            {
                newCodeList.Add(code);
            }

            return newCodeList;
        }
    }
}
