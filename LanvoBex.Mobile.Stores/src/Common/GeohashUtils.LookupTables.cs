/*
 * Fills lookup tables once: a reverse index from BASE_32 character to position, and the cell
 * height and width in degrees for each geohash length.
 */
using System.Text;


namespace LanvoBex.Mobile.Stores.Common
{
    public static partial class GeohashUtils
    {

        static GeohashUtils()
        {
            BASE_32_IDX = new int[BASE_32[BASE_32.Length - 1] - BASE_32[0] + 1];

            for (int i = 0; i < BASE_32_IDX.Length; i++)
            {
                // Codes between alphabet characters keep -500. The array spans BASE_32[0] to its
                // last character, so this assumes ascending order.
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
                // Length 1 gives 180/4 = 45 by 360/8 = 45; length 2 gives 45/8 = 5.625 by 45/4 =
                // 11.25.
                hashLenToLatHeight[i] = hashLenToLatHeight[i - 1] / (isEven ? 8 : 4);
                hashLenToLonWidth[i] = hashLenToLonWidth[i - 1] / (isEven ? 4 : 8);
                isEven = !isEven;
            }
        }
    }
}
