namespace LanvoBex.Mobile.Data.Models.CheckAttendance
{
    public class CheckAttendanceDetailDto
    {
    }
}
