/*
 * Carries the header of one warehouse transfer bill in JSON. It holds company, distributor and
 * contract ids; source and destination warehouses; paying customer and address; bill type and
 * status; and print, total, audit, posting and delivery fields, with line items in Details. Two
 * properties are bound to JSON names that differ from their C# names through Newtonsoft.Json
 * attributes, so renaming them in code leaves the wire format unchanged. IsPrintName is the only
 * computed member.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Inventory
{
    /// <summary>
    /// 仓库调拨- 单据信息 Dto
    /// </summary>
    public class StockTransferInfoDto
    {
        public long Id { get; set; }

        public string BillNo { get; set; }

        public long CompanyId { get; set; }

        public string CompanyCode { get; set; }

        /// <summary>
        /// Distributor and contract ids are non-nullable longs, so a value absent from the payload
        /// deserializes to 0 rather than null.
        /// </summary>
        public long DistributorId { get; set; }

        public string DistributorName { get; set; }

        public long DistributorContractId { get; set; }

        /// <summary>
        /// DoBillDate is non-nullable, so when the payload omits it, it keeps default(DateTime),
        /// which is DateTime.MinValue, instead of becoming null.
        /// </summary>
        public DateTime DoBillDate { get; set; }

        /// <summary>
        /// PostingDate reads and writes the JSON key "ICBillDate". A payload that carries
        /// "PostingDate" instead, or omits the key, leaves it null.
        /// </summary>
        [JsonProperty("ICBillDate")]
        public DateTime? PostingDate { get; set; }

        //单据类型ID 
        public long BillTypeId { get; set; }

        /// <summary>
        /// The source and destination warehouses are each described by an Id, a name and a type
        /// code, and the two groups mirror each other field for field.
        /// </summary>
        public long SrcWareHouseId { get; set; }

        public string SrcWareHouseName { get; set; }

        public string SrcWareHouseTypeCode { get; set; }

        public long DestWareHouseId { get; set; }

        public string DestWareHouseName { get; set; }

        public string DestWareHouseTypeCode { get; set; }

        //付款客户ID
        public long CustId { get; set; }

        //付款客户名称
        public string CustName { get; set; }

        //收货客户地址ID
        public long? CustAddressId { get; set; }

        //收货客户地址
        public string CustAddress { get; set; }

        //单据类型子类ID
        public BillTypeSubEnum BillTypeSubId { get; set; }

        //单据类型子类名称
        public string BillTypeSubName { get; set; }

        //移库类别ID
        public long MoveTypeSubId { get; set; }

        //移库类别名称
        public string MoveTypeSubName { get; set; }

        //引用原单号
        public string RefBillNo { get; set; }

        //冲单单据ID
        public long ReverseBillId { get; set; }

        //冲单单号
        public string ReverseBillNo { get; set; }

        //单据状态
        public BillStatusEnum BillStatus { get; set; }

        //转账单ID
        public long TransferBillId { get; set; }

        //转账单号
        public string TransferBillNo { get; set; }

        //单据状态名称
        public string BillStatusName { get; set; }

        //备注
        public string Remark { get; set; }

        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// Maps IsPrint to "是" when true and "否" when false, so a bill whose payload omits IsPrint
        /// displays "否".
        /// </summary>
        public string IsPrintName { get => IsPrint ? "是" : "否"; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public int PrintCount { get; set; }

        //总重量
        public decimal TotalWeight { get; set; }

        //总基本数量
        public decimal TotalBaseUnitQty { get; set; }

        //总最小数量
        public decimal TotalMinUnitQty { get; set; }

        //总金额
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 是否全部抢单
        /// </summary>
        public int IsTotalRob { get; set; }

        //最后打印人ID
        public long LastPrintUserId { get; set; }

        //最后打印人姓名
        public string LastPrintUserName { get; set; }

        //最后打印时间
        public DateTime? LastPrintTime { get; set; }

        /// <summary>
        /// 退货类型
        /// </summary>
        public string ReturnType { get; set; }

        /// <summary>
        /// 退货类型名称
        /// </summary>
        public string ReturnTypeName { get; set; }

        //创建时间
        public DateTime CreateTime { get; set; }
        //创建人ID
        public long CreateUserId { get; set; }
        //创建人名字
        public string CreateUserName { get; set; }
        //修改时间
        public DateTime ModifyTime { get; set; }
        //修改人ID
        public long ModifyUserId { get; set; }
        //修改人名字
        public string ModifyUserName { get; set; }


        /// <summary>
        /// Details binds to the JSON key "ICStockDetls" and stays null when the payload lacks that
        /// key. It is virtual, so a subclass can override it.
        /// </summary>
        [JsonProperty("ICStockDetls")]
        public virtual List<StockTransferDetailDto> Details { get; set; }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public long CheckUserId { get; set; }
        /// <summary>
        /// 审核人名称
        /// </summary>
        public string CheckUserName { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime? CheckDate { get; set; }
        /// <summary>
        /// 过账人ID
        /// </summary>
        public long PostingUserId { get; set; }
        /// <summary>
        /// 过账人名称
        /// </summary>
        public string PostingUserName { get; set; }

        /// <summary>
        /// 配送状态
        /// </summary>
        public int DeliveryStatus { get; set; }

        /// <summary>
        /// 配送类型
        /// </summary>
        public string DeliveryType { get; set; }

        /// <summary>
        /// 配送类型名称
        /// </summary>
        public string DeliveryTypeName { get; set; }
    }
}
