namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 开票类型
    /// </summary>
    public class BillTypeDto
    {
        /// <summary>
        /// Stands for "no bill type found" (Id 0, no code or name).
        /// </summary>
        public static readonly BillTypeDto EMPTY = new BillTypeDto();

        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }
    }
}
