using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.CheckAttendance
{
    /// <summary>
    /// 考勤打卡记录
    /// </summary>
    public class CheckAttendanceDetailDto
    {
        public ChuckAttendanceTypeEnum Type { get; set; }
        public string TypeName { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public string Address { get; set; }
        public string Remark { get; set; }
        public string CreateTime { get; set; }
        public List<CheckAttendancePhotoDto> Photos { get; set; }
    }
}
