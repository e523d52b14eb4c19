/*
 * Names two shop types and converts between them.
 */
using System;

namespace LanvoBex.Mobile.Data.Constants
{
    public class ShopTypes
    {
        /// <summary>
        /// SP
        /// </summary>
        public const int Standard = 2;

        /// <summary>
        /// SD
        /// </summary>
        public const int Terminal = 1;

        /// <summary>
        /// Swaps Standard and Terminal; any other value throws ArgumentOutOfRangeException.
        /// </summary>
        public static int Inverse(int type)
        {
            switch (type)
            {
                case Standard:
                    return Terminal;

                case Terminal:
                    return Standard;
            }

            throw new ArgumentOutOfRangeException(nameof(type));
        }

        /// <summary>
        /// Customer ids of 2,000,000,000 or more count as Standard; smaller ones, including zero
        /// and negatives, count as Terminal.
        /// </summary>
        public static int Detect(long customerId)
            => customerId >= 2_000_000_000 ? Standard : Terminal;
    }

}
