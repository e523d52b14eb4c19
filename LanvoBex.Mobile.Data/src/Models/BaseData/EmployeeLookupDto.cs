namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 员工选项
    /// </summary>
    public class EmployeeLookupDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }

        public string MobilePhone { get; set; }

        public string Remark { get; set; }
    }
}
