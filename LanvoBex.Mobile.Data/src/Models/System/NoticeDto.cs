/*
 * Describes a published notice with its content, type, status, timing, image and business line,
 * together with the list of per-user records attached to it.
 */
namespace LanvoBex.Mobile.Data.Models.System
{
    using global::System;
    using global::System.Collections.Generic;

    using Newtonsoft.Json;

    using LanvoBex.Mobile.Data;

    public class NoticeDto : BaseDto<long>
    {
        public string Subject { get; set; }
        public string Summary { get; set; }
        public string Content { get; set; }
        public string TypeName { get; set; }

        public string Type { get; set; }
        public string StatusName { get; set; }

        public string Status { get; set; }
        public DateTime PublishDate { get; set; }
        /// <summary>
        /// EndDate is nullable while PublishDate is not, so only the end of a notice can be absent.
        /// </summary>
        public DateTime? EndDate { get; set; }
        public string Remark { get; set; }
        public int ShowType { get; set; }
        public string Image { get; set; }
        public string ImageUrl { get; set; }

        public long BussLineId { get; set; }
        public string BussLineName { get; set; }

        public string NoticeSysType { get; set; }
        public string NoticeSysTypeName { get; set; }

        /// <summary>
        /// Newtonsoft reads and writes this list under the name UserNoticeList rather than Users.
        /// </summary>
        [JsonProperty("UserNoticeList")]
        public List<NoticeUserDto> Users { get; set; }
    }

    /// <summary>
    /// Links one user to a notice through NoticeId, with a numeric status and a company id.
    /// </summary>
    public class NoticeUserDto
    {
        public long UserId { get; set; }
        public long NoticeId { get; set; }
        public int Status { get; set; }
        public long CompanyId { get; set; }
        public string Remark { get; set; }
    }
}
