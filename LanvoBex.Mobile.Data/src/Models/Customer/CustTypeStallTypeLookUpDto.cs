namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 档口类型
    /// </summary>
    public class CustTypeStallTypeLookUpDto : BaseLookUpDto
    {
    }
}
