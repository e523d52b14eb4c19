namespace LanvoBex.Mobile.Data.Models.Bill
{
    /// <summary>
    /// 车辆
    /// </summary>
    public class CarShipDto
    {
        public long Id { get; set; }

        public string Name { get; set; }
    }
}
