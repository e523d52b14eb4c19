/*
 * Translates the media plugin's camera options into the native CaptureOption. The quality and
 * metadata flags copy straight over. The photo size choice becomes a sample factor of 1, 2, 4 or
 * 8.
 */
using LanvoBex.Mobile.Droid.Camera;
using Plugin.Media.Abstractions;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class CameraExtension
    {
        public static CaptureOption ToNative(this StoreCameraMediaOptions options)
        {
            return new CaptureOption()
            {
                Quantity = options.CompressionQuality,
                InSampleSize = ConvertSizeRatioToImSampleSize(options),
                SaveMetadata = options.SaveMetaData,
            };
        }

        private static int ConvertSizeRatioToImSampleSize(StoreCameraMediaOptions options)
        {
            if (options.PhotoSize == PhotoSize.Custom)
            {
                // Custom uses the CustomPhotoSize percentage instead of a preset bucket.
                return ConvertSizeRatioToImSampleSize(options.CustomPhotoSize);
            }
            else if (options.PhotoSize == PhotoSize.Full)
                return 1;
            else if (options.PhotoSize == PhotoSize.MaxWidthHeight)
                return 1;
            else if (options.PhotoSize == PhotoSize.Large)
                return 2;
            else if (options.PhotoSize == PhotoSize.Medium)
                return 4;
            else
                return 8;
        }

        /// <summary>
        /// Buckets a custom percentage: 75 and above gives 1, 50–74 gives 2, 25–49 gives 4, and
        /// anything lower, including negatives, gives 8. For example, 60 yields 2.
        /// </summary>
        private static int ConvertSizeRatioToImSampleSize(int size)
        {
            if (size >= 75)
                return 1;
            else if (size >= 50)
                return 2;
            else if (size >= 25)
                return 4;
            else
                return 8;
        }

    }
}
