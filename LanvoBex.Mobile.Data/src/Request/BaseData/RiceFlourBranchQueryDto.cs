namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// 米粉分公司查询条件
    /// </summary>
    public class RiceFlourBranchQueryDto
    {
        public string CodeName { get; set; }
        public int PageNum { get; set; }
        public int PageSize { get; set; }
    }
}
