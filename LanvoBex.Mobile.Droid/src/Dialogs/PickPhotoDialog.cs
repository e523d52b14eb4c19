/*
 * Bottom sheet offering three choices (take a photo, pick from the library, or cancel) that
 * exposes the choice as an awaitable task. StartChooseFileAsync shows the sheet and returns a task
 * that ends with the chosen file path or is cancelled. The cancel listener and the item listener
 * both complete the dialog's shared TaskCompletionSource. The item listener checks the permission,
 * dismisses the sheet, runs the media plugin's picker or camera, and then reports the path through
 * OnFileChoosed.
 */
using Android.Content;
using System;
using System.Threading.Tasks;
using Android.Runtime;
using Google.Android.Material.BottomSheet;
using Plugin.Media;
using System.IO;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using Java.Interop;
using LanvoBex.Mobile.Core.Helpers;
using Android.Widget;
using Plugin.Media.Abstractions;
using LanvoBex.Mobile.Droid.Contract;
using Android.Views;
using Android.Provider;
using AndroidX.Fragment.App;

namespace LanvoBex.Mobile.Droid.Dialogs
{
    public class PickPhotoDialog : Google.Android.Material.BottomSheet.BottomSheetDialog
    {
        /// <summary>
        /// Internal so the listeners can complete it. Each call to StartChooseFileAsync replaces it
        /// with a new source.
        /// </summary>
        internal TaskCompletionSource<string> _chooseSource;
        public PickPhotoDialog(Context context) : base(context)
        {
            this.SetContentView(Resource.Layout.dialog_pick_cp);
            // Back press, an outside touch or Cancel() call OnCancel, which cancels the pending
            // task. Dismiss() does not call it.
            this.SetOnCancelListener(new OnCancelListener(this));
            // All three options share the same listener type, which tells them apart by view id.
            this.FindViewById(Resource.Id.takingPhotoLayout).SetOnClickListener(new OnItemPickListener(this));
            this.FindViewById(Resource.Id.libraryChooseLayout).SetOnClickListener(new OnItemPickListener(this));
            this.FindViewById(Resource.Id.cancelChooseLayout).SetOnClickListener(new OnItemPickListener(this));
        }

        internal void OnFileChoosed(string filePath)
        {
            // Only a task still pending is completed, so a later report for the same request is
            // ignored.
            if (_chooseSource != null &&
                !_chooseSource.Task.IsCompleted &&
                !_chooseSource.Task.IsCanceled)
            {
                // A null or empty path means nothing was chosen, so the task is cancelled and an
                // awaiting caller gets a TaskCanceledException.
                if (string.IsNullOrEmpty(filePath))
                {
                    _chooseSource.TrySetCanceled();
                }
                else
                {
                    _chooseSource.TrySetResult(filePath);
                }
                this.Dismiss();
            }
        }

        /// <summary>
        /// Must be called before any result can be delivered, because it creates the source that
        /// the listeners complete.
        /// </summary>
        public Task<string> StartChooseFileAsync()
        {
            _chooseSource = new TaskCompletionSource<string>();
            this.Show();
            return _chooseSource.Task;
        }
    }

    internal class OnCancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
    {
        PickPhotoDialog _dialog;

        internal OnCancelListener(PickPhotoDialog dialog)
        {
            _dialog = dialog;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            _dialog?._chooseSource?.TrySetCanceled();
        }
    }

    internal class OnItemPickListener : Java.Lang.Object, View.IOnClickListener
    {
        PickPhotoDialog _dialog;

        internal OnItemPickListener(PickPhotoDialog dialog)
        {
            _dialog = dialog;
        }

        /// <summary>
        /// Runs on the click, awaiting the permission check and then the media plugin before
        /// reporting back to the dialog.
        /// </summary>
        public async void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.libraryChooseLayout:
                    //调用相册
                    //检测图库权限
                    var storagegranted = await PermissionHelper.CheckStoragePermission(true, false);
                    // When permission is refused, a toast is shown while the sheet stays open and
                    // the task stays pending, so the user can choose another option or cancel.
                    if (!storagegranted)
                    {
                        Toast.MakeText(_dialog.Context.ApplicationContext, "需要您开启存储空间权限以便读取和处理选中的图片", ToastLength.Short).Show();
                        return;
                    }
                    // The sheet is dismissed before the picker opens. Dismissing does not fire the
                    // cancel listener, so the task waits for OnFileChoosed.
                    _dialog.Dismiss();
                    var pickMediaFile = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions()
                    {
                        RotateImage = true,
                        CompressionQuality = 100
                    });

                    // If the picker is closed without a choice, the media file is null, the path
                    // is null, and the task is cancelled.
                    _dialog.OnFileChoosed(pickMediaFile?.Path);
                    break;
                case Resource.Id.takingPhotoLayout:
                    //调用相机
                    //检测相机权限
                    var cameragranted = await PermissionHelper.CheckCameraPermission(true, false);
                    if (!cameragranted)
                    {
                        Toast.MakeText(_dialog.Context.ApplicationContext, "拍照需要您开启摄像头权限", ToastLength.Short).Show();
                        return;
                    }
                    _dialog.Dismiss();
                    // The photo is rotated, kept at full quality and not saved to the album, and
                    // only its file path is reported.
                    var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions()
                    {
                        SaveToAlbum = false,
                        RotateImage = true,
                        CompressionQuality = 100
                    });

                    _dialog.OnFileChoosed(file?.Path);
                    break;
                case Resource.Id.cancelChooseLayout:
                    // Cancel dismisses the sheet and fires the cancel listener, which cancels the
                    // pending task.
                    _dialog.Cancel();
                    break;
            }
        }
    }
}
