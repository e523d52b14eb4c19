namespace LanvoBex.Mobile.Data.Models.Bill
{
    /// <summary>
    /// 司机
    /// </summary>
    public class DriverDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string IdCard { get; set; }

        public string Phone { get; set; }
    }
}
