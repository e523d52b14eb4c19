using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// 移动端订单查询显示
    /// </summary>
    public class SaleOrderMobileRetDto
    {
        /// <summary>
        /// 期送货日期
        /// </summary>
        public DateTime DoBillDate { get; set; }

        /// <summary>
        /// 本日申请总金额
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 本日申请总品类数量
        /// </summary>
        public int TotalProdCategoryQty { get; set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public long Id { get; set; }


        /// <summary>
        /// 销售单据编号
        /// </summary>
        public string BillNo { get; set; }


        /// <summary>
        /// 送货门店Id FK往来单位
        /// </summary>
        public long CustId { get; set; }


        /// <summary>
        /// 送货门店
        /// </summary>
        public string CustName { get; set; }


        /// <summary>
        /// 订单状态 录入（ENTRY）|审核（CHECK）|取消（CANCEL）|关闭（CLOSE）|作废（OBSOLETE）；字段维护在订单状态逻辑类型里
        /// </summary>
        public int StatusId { get; set; }


        /// <summary>
        /// 订单状态名称
        /// </summary>
        public string StatusName { get; set; }

      
        /// <summary>
        /// 销售单据类别Id
        /// </summary>
        public long BillTypeSubId { get; set; }

        /// <summary>
        /// 销售单据类别名称
        /// </summary>
        public string BillTypeSubName { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleTypeId { get; set; }


        /// <summary>
        /// 销售类型名称
        /// </summary>
        public string SaleTypeName { get; set; }

        /// <summary>
        /// 送货地址
        /// </summary>
        public string DeliverAddr { get; set; }


        /// <summary>
        /// 创建人Id
        /// </summary>
        public long CreateUserId { get; set; }


        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }


        /// <summary>
        /// cu_del_mst FK客户联系人表
        /// </summary>
        public string DelId { get; set; }
        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string DeliverName { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 要求配送时间
        /// </summary>
        public DateTime ICBillDate { get; set; }

        /// <summary>
        /// 费用折扣
        /// </summary>
        public decimal CostDiscountAmount { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 阿尔法返回是否小店网单
        /// </summary>
        public bool IsSubsidiaryCust { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 订单单据来源
        /// </summary>
        public long? SourceSysTypeId { get; set; }

        /// <summary>
        /// 订单信息扩展
        /// </summary>
        public SaleOrderExtDto SaleOrderExt { get; set; }

        /// <summary>
        /// 订单详情信息
        /// </summary>
        public List<SaleOrderMobileDetlRetDto> SaleOrderMobileDetlDtos { get; set; }

        /// <summary>
        /// 订单日志信息
        /// </summary>
        public List<SaleOrderMobileLogRetDto> SaleOrderMobileLogDtos { get; set; }
    }
}
