namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户类型业务线标识
    /// </summary>
    public class CustBussLineMarkTypeLookUpDto : BaseLookUpDto
    {
    }
}
