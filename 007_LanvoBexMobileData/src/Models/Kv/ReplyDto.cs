namespace LanvoBex.Mobile.Data.Models.Kv
{
    public class ReplyDto
    {
    }
}
