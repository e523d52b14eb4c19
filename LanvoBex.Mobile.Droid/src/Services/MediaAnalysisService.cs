/*
 * Reads media facts from local file paths: a video's first key frame as JPEG bytes, an image's
 * pixel size, and a video's duration and byte size. Each method checks its path synchronously, so
 * a blank path throws at the call itself. The actual work then runs on a thread-pool task.
 */
using Android.Graphics;
using Android.Media;
using Java.IO;
using LanvoBex.Mobile.Core.Services;
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Droid.Services
{
    public class MediaAnalysisService : IMediaAnalysisService
    {
        /// <summary>
        /// 获取视频首帧
        /// </summary>
        /// <param name="videoPath"></param>
        /// <returns></returns>
        public Task<byte[]> GetVideoFirstFrameAsync(string videoPath)
        {
            if (string.IsNullOrWhiteSpace(videoPath))
                throw new ArgumentNullException(nameof(videoPath));

            return Task.Run<byte[]>(() =>
            {
                // The retriever is disposed when the task body ends, after the frame has been
                // read.
                using var retriever = new MediaMetadataRetriever();

                // Android 的媒体元数据提取
                retriever.SetDataSource(videoPath); // 支持文件路径

                // 获取第0帧, OPTION_CLOSEST_SYNC 表示取最接近指定时间的关键帧
                using var frame = retriever.GetFrameAtTime(0, Option.ClosestSync);
                // Thrown inside the task, so the caller sees it as a faulted task when awaiting.
                if (frame == null)
                {
                    throw new InvalidOperationException("无法获取视频首帧");
                }

                // 转字节流
                using var ms = new System.IO.MemoryStream();
                // Encodes as JPEG at quality 85; the MemoryStream grows to hold the encoded frame.
                frame.Compress(Bitmap.CompressFormat.Jpeg, 85, ms);
              
                return ms.ToArray();
            });

        }
        public Task<ValueTuple<long, long>> GetImageSizeAsync(string imagePath)
        {
            if (string.IsNullOrWhiteSpace(imagePath))
                throw new ArgumentNullException(nameof(imagePath));

            // With InJustDecodeBounds set, DecodeFile fills only the Out fields and returns no
            // bitmap, so even large images cost no pixel memory.
            return Task.Run(() =>
            {
                // 配置只解析边界，不载入内存
                BitmapFactory.Options options = new BitmapFactory.Options
                {
                    InJustDecodeBounds = true
                };

                // 解析
                BitmapFactory.DecodeFile(imagePath, options);

                // 返回结果
                return ((long)options.OutWidth, (long)options.OutHeight);
            });
        }

        public Task<ValueTuple<long, long>> GetVideoMetaAsync(string videoPath)
        {
         
            if (string.IsNullOrWhiteSpace(videoPath))
                throw new ArgumentNullException(nameof(videoPath));

            return Task.Run( () =>
            {
                // 1.获取时长 (Duration)
                long durationMs = 0L;
                using var retriever = new MediaMetadataRetriever();

                retriever.SetDataSource(videoPath);

                // MetadataKey.Duration = 9
                // 返回的是毫秒值
                string durationStr = retriever.ExtractMetadata(MetadataKey.Duration);
                // A missing or non-numeric value leaves the duration at 0: "12345" gives 12345 ms,
                // while null gives 0.
                if (!string.IsNullOrWhiteSpace(durationStr) && long.TryParse(durationStr, out long d))
                {
                    durationMs = d;
                }

                // 2.获取字节大小 (Size)
                long fileSize = 0L;
                // Any failure reading the size is swallowed and leaves it at 0, as does a missing
                // file.
                try
                {
                    var fileInfo = new System.IO.FileInfo(videoPath);
                    if (fileInfo.Exists)
                    {
                         fileSize = fileInfo.Length;
                    }
                }
                catch 
                {
                }
              // Tuple order is (duration in ms, size in bytes).
              return (durationMs, fileSize);
            });
        }
    }
}
