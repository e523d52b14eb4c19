namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// LOV值（查找）
    /// </summary>
    public class LovValueLookupDto
    {
        public string Code { get; set; }
    }
}
