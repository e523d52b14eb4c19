/*
 * Formats a byte count in 1024 steps with two decimals: 500 gives "500 B" and 1536 gives "1.50
 * KB". Negative sizes take the B branch, and the decimal separator follows the current culture.
 */
namespace LanvoBex.Mobile.Core.Extensions
{
    public static class LongExtension
    {
        public static string ToFileSizeString(this long size)
        {
            if (size < 1024)
            {
                return $"{size} B";
            }
            else if (size < 1048576)
            {
                return $"{size / 1024.0:F2} KB";
            }
            else if (size < 1073741824)
            {
                return $"{size / 1048576.0:F2} MB";
            }
            else
            {
                return $"{size / 1073741824.0:F2} GB";
            }
        }
    }
}
