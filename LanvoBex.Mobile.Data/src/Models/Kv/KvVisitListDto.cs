namespace LanvoBex.Mobile.Data.Models.Kv
{
    public class KvVisitListDto
    {
    }
}
