namespace LanvoBex.Mobile.Data.Models.Customer
{
	/// <summary>
	/// 客户状态查询结果
	/// </summary>
	public class CustomerStateLookUpDto : BaseLookUpDto
	{
	}
}
