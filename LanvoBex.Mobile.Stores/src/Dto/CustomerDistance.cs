namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// 客户坐标与到当前位置的距离
    /// </summary>
    public class CustomerDistance
    {
        public long Id { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public bool HasVisit { get; set; }

        public double Distance { get; set; }
    }
}
