// Stand-in for Android.Media.MediaMetadataRetriever: reads a media file's facts and frames. The device decodes
// pictures (with Skia) but no video: a picture's frame is the picture itself; a video gives no frame and no duration.
using System;
using Android.Graphics;

namespace Android.Media
{
    public enum Option
    {
        PreviousSync = 0,
        NextSync = 1,
        ClosestSync = 2,
        Closest = 3
    }

    public enum MetadataKey
    {
        Duration = 9,
        VideoWidth = 18,
        VideoHeight = 19
    }

    public class MediaMetadataRetriever : Java.Lang.Object
    {
        private string _path;

        public void SetDataSource(string path)
        {
            if (!System.IO.File.Exists(path)) throw new ArgumentException("No such file: " + path);
            _path = path;
        }

        public Bitmap GetFrameAtTime(long timeUs, Option option) => BitmapFactory.DecodeFile(_path, null);

        public string ExtractMetadata(MetadataKey keyCode)
        {
            var options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(_path, options);
            switch (keyCode)
            {
                case MetadataKey.VideoWidth: return options.OutWidth > 0 ? options.OutWidth.ToString() : null;
                case MetadataKey.VideoHeight: return options.OutHeight > 0 ? options.OutHeight.ToString() : null;
                default: return null;
            }
        }

        public void Release() => _path = null;
    }
}
