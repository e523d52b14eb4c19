using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// Handles image processing tasks on the mobile device
    /// </summary>
    public interface IMediaAnalysisService
    {
        /// <summary>
        /// 获取视频第一帧
        /// </summary>
        Task<byte[]> GetVideoFirstFrameAsync(string videoPath);
        
        /// <summary>
        /// 获取图片尺寸
        /// </summary>
        /// <returns>(宽: 长: )</returns>
        Task<ValueTuple<long, long>> GetImageSizeAsync(string imagePath);

        /// <summary>
        /// 获取视频尺寸
        /// </summary>
        /// <returns>(宽: 长: )</returns>
        Task<ValueTuple<long, long>> GetVideoMetaAsync(string videoPath);
    }
}
