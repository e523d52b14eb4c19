namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 部门
    /// </summary>
    public class DepartmentLookupDto
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsValid { get; set; }
        public long CompanyId { get; set; }
        public int? Type { get; set; }
        public string TypeName { get; set; }
    }
}
