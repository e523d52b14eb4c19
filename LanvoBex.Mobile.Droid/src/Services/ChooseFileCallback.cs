/*
 * Receives the result of a file-picking activity, copies the chosen content into the
 * PlatformService's choose-file cache and reports the cached path through a ChooseFileResult
 * callback. The Uri is opened through the application's ContentResolver and its stream is handed
 * to _chooseFileCache.CopyAsync. The outcome is Success with a path, Failed after an exception, or
 * Canceled for an empty Uri.
 */
using System;
using System.IO;
using Android.App;
using AndroidX.Activity.Result;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Services;
using Encoding = System.Text.Encoding;

namespace LanvoBex.Mobile.Droid.Services
{
    internal class ChooseFileCallback : Java.Lang.Object, IActivityResultCallback
    {   
        #region Constructors

        internal ChooseFileCallback(PlatformService service, Action<ChooseFileResult> callback)
        {
            _service = service;
            _callback = callback;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A result that is not an Android Uri, including null, falls through without invoking the
        /// callback at all.
        /// </summary>
        public async void OnActivityResult(Java.Lang.Object result)
        {
            if (result is Android.Net.Uri uri)
            {
                if (!string.IsNullOrEmpty(uri?.ToString()))
                {
                    var contentResolver = Application.Context.ContentResolver;

                    try
                    {
                        // The await sits inside the using block, so the stream stays open until
                        // CopyAsync has finished with it.
                        using (Stream inputStream = contentResolver?.OpenInputStream(uri))
                        {
                            var filePath = await _service._chooseFileCache.CopyAsync(inputStream);
                            _callback?.Invoke(new ChooseFileResult {
                                FilePath = filePath,
                                Code = ErrorCode.Success
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while opening or copying is tracked and then reported as
                        // Failed, with no FilePath set.
                        ex.Track();
                        _callback?.Invoke(new ChooseFileResult {
                            Code = ErrorCode.Failed
                        });
                    }
                }
                else
                {
                    _callback?.Invoke(new ChooseFileResult { Code = ErrorCode.Canceled });
                }
            }

        }

        #endregion

        #region Private Fields

        readonly PlatformService _service;
        readonly Action<ChooseFileResult> _callback;

        #endregion
    }
}
