namespace LanvoBex.Mobile.Data.Models.AppRecord
{
    public class LoginStatisticsParam
    {
    }
}
