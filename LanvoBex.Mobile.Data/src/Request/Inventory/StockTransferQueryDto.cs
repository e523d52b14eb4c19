using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Inventory
{
    /// <summary>
    /// Filter for stock transfer bills. Null lists and null flags are left unset in the request
    /// body.
    /// </summary>
    public class StockTransferQueryDto
    {
        /// <summary>
        /// An empty constructor keeps the type creatable by the serializer and by object
        /// initializers.
        /// </summary>
        public StockTransferQueryDto()
        {
        }

        /// <summary>
        /// 单据Id集合
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 单据状态集合
        /// </summary>
        public List<string> BillStatus { get; set; }

        /// <summary>
        /// 单据类型Id集
        /// </summary>
        public List<long> BillTypeIds { get; set; }

        /// <summary>
        /// 单据类型子项
        /// </summary>
        public List<BillTypeSubEnum> BillTypeSubIds { get; set; }

        /// <summary>
        /// 移动类型子项
        /// </summary>
        public List<long> MoveTypeSubIds { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 批发商Id
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// ERP操作日期
        /// </summary>
        public DateTime? BeginDoBillDate { get; set; }

        /// <summary>
        /// End of the ERP operation date range that opens at BeginDoBillDate; either end may be
        /// null.
        /// </summary>
        public DateTime? EndDoBillDate { get; set; }

        /// <summary>
        /// 打印模板地址
        /// </summary>
        public string PrintTemplate { get; set; }

        /// <summary>
        /// 源仓库Id集合
        /// </summary>
        public List<long> SrcWareHouseIds { get; set; }

        /// <summary>
        /// 目标仓库Id集合
        /// </summary>
        public List<long> DestWareHouseIds { get; set; }

        /// <summary>
        /// 客户Id集合
        /// </summary>
        public List<long> CustIds { get; set; }

        /// <summary>
        /// 调拨单据Id
        /// </summary>
        public long TransferBillId { get; set; }

        /// <summary>
        /// ERP单据种类
        /// </summary>
        [JsonProperty("VanSaleMoveTypes")]
        public List<StockTransferTypeEnum> Types { get; set; }

        /// <summary>
        /// 是否包含详情
        /// </summary>
        public bool? IncludeDetails { get; set; } = false;

        /// <summary>
        /// 调拨单单据编号
        /// </summary>
        public string TransferBillNo { get; set; }

        /// <summary>
        /// 退货类型
        /// </summary>
        public List<string> ReturnTypes { get; set; }

        /// <summary>
        /// 是否包含调拨单
        /// </summary>
        public bool? HasTransferBill { get; set; }

        /// <summary>
        /// 是否只查询送货库存
        /// </summary>
        public bool? IsSearchDelivery { get; set; }

        /// <summary>
        /// 是否追踪购入
        /// </summary>
        public bool? IsTracking { get; set; }

        /// <summary>
        /// 仓库Id或类型
        /// </summary>
        public string Warehouse { get; set; }
    }

    /// <summary>
    /// Filter for transfer standards, looked up by ids, code or name, status, distributor and
    /// company.
    /// </summary>
    public class StockTransferStandardQueryDto
    {
        /// <summary>
        /// Id集合
        /// </summary>
        public List<long> Ids { get; set; }
        /// <summary>
        /// 编码或名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int? Status { get; set; }
        /// <summary>
        /// 批发商Id
        /// </summary>
        public long? DistributorId { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long? CompanyId { get; set; }
    }


}
