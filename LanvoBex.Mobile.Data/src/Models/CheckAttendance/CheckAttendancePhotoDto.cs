namespace LanvoBex.Mobile.Data.Models.CheckAttendance
{
    /// <summary>
    /// 考勤打卡照片
    /// </summary>
    public class CheckAttendancePhotoDto
    {
        public string PhotoFullPath { get; set; }
    }
}
