namespace LanvoBex.Mobile.Data.Models.Customer
{
	/// <summary>
	/// 渠道类型
	/// </summary>
	public class ChannelTypeDto : BaseLookUpDto
	{
	}
}
