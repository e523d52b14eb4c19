using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.System
{
    public class NoticeQueryDto
    {
        //是否排除系统强提醒
        public bool IsExcludeSystemWarning { get; set; }
        /// <summary>
        /// The get-only members below (ShowTypes, Status, NoticeSysType, IsSFAIndex) are fixed
        /// filters that callers cannot change; every query sends ShowTypes 1 and 2, Status "1" and
        /// NoticeSysType "LANVOBEX".
        /// </summary>
        public string Type { get; set; }
        //是否过期
        public bool? IsExpired { get; set; }
        //类型
        public List<int> ShowTypes { get; } = new List<int>
         {
            1,2
        };

        public long BussLineId { get; set; }

        public List<long> BussLineIds { get; set; }
        public List<long> BussLineCodes { get; set; }
        

        /// <summary>
        /// Null leaves the user filter unset, unlike BussLineId, which is non-nullable and always
        /// sends 0 when not assigned.
        /// </summary>
        public long? FytUserId { get; set; }
        
        public string Status { get; } = "1";
        
        public string NoticeSysType { get; } = "LANVOBEX";
        
        public  bool IsSFAIndex{ get; } = true;
    }


}
