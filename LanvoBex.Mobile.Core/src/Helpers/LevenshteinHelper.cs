/*
 * Scores how alike two strings are from their Levenshtein edit distance, as 1 minus the distance
 * over the longer length, so results run from 0 to 1.
 */
using System;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// 编辑距离
    /// </summary>
    public class LevenshteinHelper
    {
        private static int LowerOfThree(int first, int second, int third)
        {
            return Math.Min(Math.Min(first, second), third);
        }

        /// <summary>
        /// A null argument throws when its Length is read.
        /// </summary>
        public static decimal Calculate(string str1, string str2)
        {
            int lengthOfStr1 = str1.Length;
            int lengthOfStr2 = str2.Length;

            int i = 0;
            int j = 0;
            // When one string is empty, 1 is returned if both are empty and 0 otherwise.
            if (lengthOfStr1 == 0)
            {
                return lengthOfStr2 == 0 ? 1 : 0;
            }
            if (lengthOfStr2 == 0)
            {
                return 0;
            }
            int[,] matrix = new int[lengthOfStr1 + 1, lengthOfStr2 + 1];
            for (i = 0; i <= lengthOfStr1; i++)
            {
                //fill the first column of the matrix
                matrix[i, 0] = i;
            }
            for (j = 0; j <= lengthOfStr2; j++)
            {
                //fill the first row of the matrix
                matrix[0, j] = j;
            }
            for (i = 1; i <= lengthOfStr1; i++)
            {
                var x = str1[i - 1];
                for (j = 1; j <= lengthOfStr2; j++)
                {
                    var y = str2[j - 1];
                    int cost = x.Equals(y) ? 0 : 1;
                    // matrix[i, j] is the distance between the first i characters of str1 and the
                    // first j of str2. It takes the cheapest of deletion, insertion or
                    // substitution, and substitution is free when the characters match.
                    matrix[i, j] = LowerOfThree(matrix[i - 1, j] + 1, matrix[i, j - 1] + 1, matrix[i - 1, j - 1] + cost);
                }
            }
            int editDistance = matrix[lengthOfStr1, lengthOfStr2];
            // Example: "kitten" and "sitting" differ by 3 edits and the longer length is 7, so the
            // score is 1 - 3/7 ≈ 0.571.
            return 1 - ((decimal)editDistance / (decimal)Math.Max(str1.Length, str2.Length));
        }
    }
}
