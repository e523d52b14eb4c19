using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Uploaded photos move on to 2 or 3 depending on whether a product was recognised.
    /// </summary>
    public enum ActivityCheckResultAiStatusEnum
    {
        /// <summary>
        /// 正常无需识别 
        /// </summary>
        [Description("正常无需识别")]
        Normal = 0,
        /// <summary>
        /// 已经上传 
        /// </summary>
        [Description("已上传照片")]
        Uploaded = 1,
        /// <summary>
        /// 已经上传且已识别产品
        /// </summary>
        [Description("已识别产品")]
        AlreadySB = 2,
        /// <summary>
        /// 已经上传但未识别产品
        /// </summary>
        [Description("未识别产品")]
        NotSB = 3
    }
}
