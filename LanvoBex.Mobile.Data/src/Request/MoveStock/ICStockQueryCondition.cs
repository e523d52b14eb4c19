using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.MoveStock
{
    public class ICStockQueryCondition
    {
        /// <summary>
        /// 单据ID集合
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public List<string> BillStatus { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public List<long> BillTypeIds { get; set; }

        /// <summary>
        /// 当前库存操作类型List
        /// </summary>
        public List<BillTypeSubEnum> BillTypeSubIds { get; set; }

        /// <summary>
        /// 当前库存操作对应的类型
        /// </summary>
        public List<long> MoveTypeSubIds { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary> 
        public long? DistributorId { get; set; }

        /// <summary>
        /// 开始创建时间
        /// </summary>
        public DateTime? BeginDoBillDate { get; set; }

        /// <summary>
        /// 结束创建时间
        /// </summary>
        public DateTime? EndDoBillDate { get; set; }

        /// <summary>
        /// 打印时使用
        /// </summary>
        public string PrintTemplate { get; set; }

        /// <summary>
        /// 原始仓库Id
        /// </summary>
        public List<long> SrcWareHouseIds { get; set; }

        /// <summary>
        /// 联动仓库
        /// </summary>
        public List<long> DestWareHouseIds { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public List<long> CustIds { get; set; }

        /// <summary>
        /// 调拨单ID
        /// </summary>
        public long TransferBillID { get; set; }

        /// <summary>
        /// 调拨单号
        /// </summary>
        public string TransferBillNo { get; set; }

        /// <summary>
        /// 退货信息类型
        /// </summary>
        public List<string> ReturnTypes { get; set; }

        /// <summary>
        /// 关联单据为0
        /// </summary>
        public bool? HasTransferBill { get; set; }

        /// <summary>
        /// 查询发运单是否授权
        /// </summary>
        public bool? IsSearchDelivery { get; set; }
        /// <summary>
        /// 查询预申请单是查询在途或者发运在途的支货里面的发运单的信息
        /// </summary>
        public bool? IsTracking { get; set; }

        /// <summary>
        /// 是否需要包含库存明细查询数据
        /// </summary>
        public bool? IncludeDetails { get; set; } =false;
        
    }
}
