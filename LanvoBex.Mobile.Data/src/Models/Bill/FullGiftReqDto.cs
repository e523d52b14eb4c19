using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Bill
{
    /// <summary>
    /// 满赠计算请求
    /// </summary>
    public class FullGiftReqDto
    {
        public long? Id { get; set; }
        public long CustId { get; set; }
        public long DistributorId { get; set; }
        public long BillTypeSubId { get; set; }
        public bool IsJoinGift { get; set; }
        public List<FullGiftDetailDto> SedoDetailList { get; set; }
    }
}
