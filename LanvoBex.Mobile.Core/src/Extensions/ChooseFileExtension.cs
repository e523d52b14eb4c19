/*
 * Turns a ChooseFileParam's MIME types into a Xamarin.Essentials FilePickerFileType with Android
 * and iOS entries. Android gets the types as given, except that application/ofd is sent as
 * application/octet-stream. iOS gets each type mapped to a uniform type identifier.
 */
using LanvoBex.Mobile.Data.Web;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class ChooseFileExtension
    {

        public static FilePickerFileType ToPickerFileType(this ChooseFileParam param)
        {
            if (param == null || param.MimeTypes == null || param.MimeTypes.Length == 0)
            {
                return new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                    {
                        { DevicePlatform.Android, new[] { "*/*" } },
                        { DevicePlatform.iOS, new[] { "public.item" } }
                    });
            }
            // Several MIME types can map to the same iOS identifier. For example, text/plain and
            // image/gif both become public.item.
            return new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DevicePlatform.Android, param.MimeTypes.Select(ApplyFromMineTypeToGeneralType) },
                    { DevicePlatform.iOS, param.MimeTypes.Select(ApplyFromMineTypeToIOSUniformType) }
                });
        }

        private static string ApplyFromMineTypeToGeneralType(string mimeType)
        {
            if (mimeType == "application/ofd")
            {
                return "application/octet-stream";
            }
            return mimeType;
        }

        private static string ApplyFromMineTypeToIOSUniformType(string mimeType)
        {
            switch (mimeType)
            {
                case "image/*":
                    return "public.image";
                case "video/*":
                    return "public.video";
                case "image/jpeg":
                    return "public.jpeg";
                case "image/png":
                    return "public.png";
                case "application/pdf":
                    return "com.adobe.pdf";
                case "application/ofd":
                    return "public.ofd";
                case "application/*":
                case "application/octet-stream":
                    return "public.data";
                default:
                    return "public.item";
            }
        }
    }
}
