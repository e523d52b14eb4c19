namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    /// <summary>
    /// 销售标准状态(1新建2审核3作废)
    /// </summary>
    public enum SaleStandardStatusEnum
    {
        Create = 1,
        Audit = 2,
        Invalid = 3,
    }
}
