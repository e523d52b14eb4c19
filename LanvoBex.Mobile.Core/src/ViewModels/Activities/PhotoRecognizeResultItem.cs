/*
 * Holds one photo of a recognition result for binding: its URL, image, source photo keys, marked
 * copy and detection tag. Its tap command hands the URL to a callback, and string constants for
 * result states sit beside it.
 */
using LanvoBex.Mobile;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
    public class PhotoRecognizeResultItem : NotificationObject
    {
        private ImageSource _imageSource;

        public string Url { get; set; }

        public ImageSource ImageSource
        {
            get => _imageSource;
            // Only ImageSource goes through SetProperty; the other properties are plain
            // auto-properties.
            set => SetProperty(ref _imageSource, value);
        }

        /// <summary>
        /// 源照片key
        /// </summary>
        public List<string> OriginPhotoKeys { get; } = new List<string>();

        /// <summary>
        /// 标记后的图片Url
        /// </summary>
        public string MarkedPhotoUrl { get; set; }

        public string localPath { get; set; }

        public bool ShowTag { get; set; }

        public PhotoDetectResult Tag { get; set; }

        /// <summary>
        /// 标签是否为实景
        /// </summary>
        public bool IsReality => Tag == PhotoDetectResult.Reality;

        public int RecognizeResultType { get; set; }

        /// <summary>
        /// Each read builds a new AsyncCommand; tapping does nothing while TappedCallback is unset.
        /// </summary>
        public ICommand TappedCommand =>
            new AsyncCommand(async () =>
            {
                if (TappedCallback != null) await TappedCallback(Url);
            });

        internal Func<string, System.Threading.Tasks.Task> TappedCallback { get; set; }
    }

    public class PhotoRecognizeResultConstants
    {
        public const string Unknown = "unknown";
        public const string Approve = "approve";
        public const string Failure = "failure";
        public const string None = "none";
    }
}
