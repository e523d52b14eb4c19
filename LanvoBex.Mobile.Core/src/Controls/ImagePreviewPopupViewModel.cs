/*
 * Backs an image preview popup. It holds the shown image, closes the popup, and offers an action
 * sheet whose one item saves the image to the device gallery. Saving first requests the save-media
 * permission and stops with an alert if it is not granted. A file image goes to the gallery
 * directly. A URI image is downloaded into a cache folder, and a completion handler saves it,
 * reports the result and deletes the local copy.
 */
using NativeMedia;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <inheritdoc cref="ViewModelBase" />
    public class ImagePreviewPopupViewModel : ViewModelBase
    {
        #region Backing Fields

        ImageSource _image;
        private ICommand _hideCommand;
        ICommand _saveGalleryCommand;
        #endregion
        #region Properties

        public ImageSource Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }

        #endregion

        /// <summary>
        /// Created on first access and then reused. The sheet item starts SaveToGallery without
        /// awaiting it, using whatever Image holds when tapped.
        /// </summary>
        public ICommand SaleGalleryCommand => _saveGalleryCommand ??= new AsyncCommand(async () =>
         {
             await ActionSheetPopup.Show(new ActionSheetItem("保存图片到相册", () =>
             {
                 SaveToGallery(MediaFileType.Image, Image);
             }));
         });

        /// <summary>
        /// Lazily created like the save command; it only pops the popup.
        /// </summary>
        public ICommand HideCommand => _hideCommand ??= new AsyncCommand(async () =>
        {
            await NavigationHelper.PopPopupAsync(false);
        });

        /// <summary>
        /// Because this is async void, it returns at its first await and callers get no completion
        /// signal. Image sources other than file or URI are ignored.
        /// </summary>
        private async void SaveToGallery(MediaFileType type, ImageSource source)
        {
            var result = await Permissions.RequestAsync<SaveMediaPermission>();
            // Any status other than Granted ends the save here.
            if (result != PermissionStatus.Granted)
            {
                await Acr.UserDialogs.UserDialogs.Instance.AlertAsync("请先开启相册访问权限");
                return;
            }
            if (source is FileImageSource fileImageSource)
            {
                // This path shows no success alert, unlike the URI path.
                await MediaGallery.SaveAsync(type, fileImageSource.File);
            }
            else if (source is UriImageSource uriImageSource)
            {
                //SDK24之后 不相对整个文件直接访问路径，需要使用文件操作
                var filepath = uriImageSource.Uri.Segments[^1];
                string currentFilePath = System.IO.Path.Combine(FileSystem.CacheDirectory, "download");
                if (!Directory.Exists(currentFilePath))
                {
                    Directory.CreateDirectory(currentFilePath);
                }
                // The last URI segment becomes the file name. For example, a URI ending /img/a.jpg
                // yields download/a.jpg under the cache directory.
                string file = System.IO.Path.Combine(currentFilePath, filepath);
                using WebClient client = new WebClient();
                // Subscribed before the download starts so completion is handled.
                client.DownloadFileCompleted += async (sender, args) =>
                {
                    if (args.Error != null)
                    {
                        args.Error.Track();
                        await Acr.UserDialogs.UserDialogs.Instance.AlertAsync("图片/视频下载失败");
                        // Returning here also skips the delete below.
                        return;
                    }
                    try
                    {
                        await Task.Delay(500);
                        await MediaGallery.SaveAsync(type, file);
                        await Acr.UserDialogs.UserDialogs.Instance.AlertAsync("保存成功");
                    }
                    catch (System.Exception ex)
                    {
                        ex.Track();
                        await Acr.UserDialogs.UserDialogs.Instance.AlertAsync("保存失败");
                    }
                    //删除文件
                    try
                    {
                        // Runs after both success and failure of saving, and delete errors are
                        // swallowed.
                        File.Delete(file);
                    }
                    catch (System.Exception)
                    {

                    }
                };
                // Returns at once; the handler above finishes the work.
                client.DownloadFileAsync(uriImageSource.Uri, file);
            }
        }
    }
}
