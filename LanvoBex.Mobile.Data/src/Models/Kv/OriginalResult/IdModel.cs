namespace LanvoBex.Mobile.Data.Models.Kv.OriginalResult
{
    public class IdModel
    {
    }
}
