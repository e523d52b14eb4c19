namespace LanvoBex.Mobile.Data.Models.Delivery
{
    /// <summary>
    /// 配送类型
    /// </summary>
    public class DeliveryTypeDto : BaseLookUpDto
    {
      
    }
}
