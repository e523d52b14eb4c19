namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 开票子类型
    /// </summary>
    public class BillTypeSubDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public long BillTypeID { get; set; }
    }
}
