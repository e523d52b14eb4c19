namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 组织
    /// </summary>
    public class OrgDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }
    }
}
