using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.ImageAi
{
    /// <summary>
    /// 请求参数
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class ImageAiParams
    {
        /// <summary>
        /// 合作伙伴唯一标识
        /// </summary>
        [Newtonsoft.Json.JsonProperty("client_id")]
        public string Client_id { get; set; }
        /// <summary>
        /// 密钥值
        /// </summary>
        [Newtonsoft.Json.JsonProperty("secret_key")]
        public string Secret_key { get; set; }
        /// <summary>
        /// 任务Id，用于区分业务及请求唯一标识，由使用者传入，64位以内
        /// </summary>
        [Newtonsoft.Json.JsonProperty("taskId")]
        public string TaskId { get; set; }
        /// <summary>
        /// 	最大数量，有效值范围：1-5
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumNumber")]
        public ulong MaximumNumber { get; set; }
        /// <summary>
        /// 是否开启图片建模检测，true为开启，false为关闭
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isModelInspection")]
        public bool IsModelInspection { get; set; }
        /// <summary>
        /// 是否开启图片质量检测。true为开启，false为关闭
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isQualityInspection")]
        public bool IsQualityInspection { get; set; }

        /// <summary>
        /// 亮度检测结果。有效值范围：0.50-1.00，建议开启图片质量检测时传入1.00，其他情况不必传入此参数。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("brightnessAccuracy")]
        public string BrightnessAccuracy { get; set; }

        /// <summary>
        /// 模糊检测结果，有效值范围：0.50-1.00，建议开启图片质量检测时传入0.96，建议开启拼接时传入0.5，其他情况不必传入此参数。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("blurAccuracy")]
        public string BlurAccuracy { get; set; }

        /// <summary>
        /// 倾斜检测结果，有效值范围：0.50-1.00，建议开启图片质量检测时传入0.65，其他情况不必传入此参数。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("tiltAccuracy")]
        public string TiltAccuracy { get; set; }

        /// <summary>
        /// 滚动角度检测结果，有效值范围0-25，建议开启图片质量检测时传入25，其他情况不必传入此参数。
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rollAngle")]
        public float RollAngle { get; set; }

        /// <summary>
        /// 是否强制重新生成大拼接图。true为开启，false为关闭，开启后无论是否开启盖重检测，均强制重新生成大拼接图;默认值为false
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isForceSubmission")]
        public bool IsForceSubmission { get; set; }
    }

    /// <summary>
    /// 响应结果数据
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class ImageAiResultDto
    {
        /// <summary>
        /// 任务Id，用于区分业务及请求唯一标识
        /// </summary>
        [Newtonsoft.Json.JsonProperty("taskId")]
        public string TaskId { get; set; }

        /// <summary>
        /// 单张图片相关结果集合，请查看结果表单张图片结果集合返回字段
        /// </summary>
        [Newtonsoft.Json.JsonProperty("picResults")]
        public List<ImageItemDto> PicResults { get; set; }

        /// <summary>
        /// 拼接生成的最终示范图code,此字段仅供本地调试使用
        /// </summary>
        [Newtonsoft.Json.JsonProperty("splicingCode")]
        public int? SplicingCode { get; set; }

        /// <summary>
        /// 拼接生成的最终示范图url,客户请使用此url获取结果示范图
        /// </summary>
        [Newtonsoft.Json.JsonProperty("splicingUrl")]
        public string SplicingUrl { get; set; }
    }

    /// <summary>
    /// 单张图片相关结果集合
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    public class ImageItemDto
    {
        /// <summary>
        /// 图片id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("imageId")]
        public string ImageId { get; set; }

        /// <summary>
        /// 图片url
        /// </summary>
        [Newtonsoft.Json.JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// 亮度检测结果
        /// </summary>
        [Newtonsoft.Json.JsonProperty("brightnessQualified")]
        public string BrightnessQualified { get; set; }

        /// <summary>
        /// 模糊检测结果
        /// </summary>
        [Newtonsoft.Json.JsonProperty("blurQualified")]
        public string BlurQualified { get; set; }

        /// <summary>
        /// 倾斜检测结果
        /// </summary>
        [Newtonsoft.Json.JsonProperty("tiltQualified")]
        public string TiltQualified { get; set; }
    }
}
