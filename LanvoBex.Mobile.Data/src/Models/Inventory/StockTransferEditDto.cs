using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Inventory
{
    public class StockTransferEditDto
    {
        /// <summary>
        /// 0 creates a new transfer; otherwise the transfer to update.
        /// </summary>
        public long Id { get; set; }

        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public DateTime DoBillDate { get; set; }

        public long SrcWareHouseId { get; set; }

        public long DestWareHouseId { get; set; }

        public string Remark { get; set; }

        public List<StockTransferDetailDto> Details { get; set; }
    }
}
