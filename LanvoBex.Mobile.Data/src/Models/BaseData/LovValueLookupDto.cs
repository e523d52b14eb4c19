namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// LOV值（查找）
    /// </summary>
    public class LovValueLookupDto : LanvoBex.Mobile.Data.Models.BaseLookUpDto
    {
    }
}
