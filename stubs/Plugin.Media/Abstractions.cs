// Stand-in for Plugin.Media (Xam.Plugin.Media): the options, the photo file and the media interface the app calls.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize
    {
        Small,
        Medium,
        Large,
        Full,
        Custom,
        MaxWidthHeight
    }

    public class StoreCameraMediaOptions
    {
        /// <summary>Sub-folder of the app's pictures folder the photo is stored in.</summary>
        public string Directory { get; set; }
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        /// <summary>Percent of the original size, used with PhotoSize.Custom.</summary>
        public int CustomPhotoSize { get; set; } = 100;
        /// <summary>JPEG quality 0-100.</summary>
        public int CompressionQuality { get; set; } = 100;
        public bool RotateImage { get; set; } = true;
        public bool SaveMetaData { get; set; } = true;
        /// <summary>Also keep a copy in the device album.</summary>
        public bool SaveToAlbum { get; set; }
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CompressionQuality { get; set; } = 100;
        public bool RotateImage { get; set; } = true;
        public bool SaveMetaData { get; set; } = true;
    }

    /// <summary>A photo on the device: its path, an optional album copy, and a way to read it.</summary>
    public class MediaFile
    {
        private readonly Func<Stream> _streamGetter;

        public MediaFile(string path, Func<Stream> streamGetter, Func<Stream> streamGetterForExternalStorage = null, string albumPath = null)
        {
            Path = path;
            AlbumPath = albumPath;
            _streamGetter = streamGetter;
        }

        public string Path { get; }

        public string AlbumPath { get; }

        public Stream GetStream() => _streamGetter();
    }

    public interface IMedia
    {
        Task<bool> Initialize();

        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);

        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }
}
