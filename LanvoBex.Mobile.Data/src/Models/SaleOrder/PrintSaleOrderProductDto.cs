using LanvoBex.Mobile.Data.Models.Sedo;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{

    /// <summary>
    /// 用于销售单打印
    /// </summary>
    public class PrintSaleOrderProductDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }


        /// <summary>
        /// 单据Id
        /// </summary>
        public long BillId { get; set; }


        /// <summary>
        /// 行序号
        /// </summary>
        public int SNo { get; set; }


        /// <summary>
        /// 物料类型
        /// </summary>
        public string ItemType { get; set; }


        /// <summary>
        /// 仓库Id
        /// </summary>
        public long? WareHouseId { get; set; }
                      

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProdId { get; set; }


        /// <summary>
        /// 商品编码
        /// </summary>
        public string ProdCode { get; set; }


        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProdName { get; set; }


        /// <summary>
        /// 商品小类Id
        /// </summary>
        public long? ProdLineId { get; set; }
        
        
        /// <summary>
        /// 商品小类名称
        /// </summary>
        public string ProdLineName { get; set; }


        /// <summary>
        /// 订货单位Id
        /// </summary>
        public long? UnitId { get; set; }

       
        /// <summary>
        /// 订货单位名称
        /// </summary>
        public string UnitName { get; set; }


        /// <summary>
        /// 订货最小单位Id
        /// </summary>
        public int MinUnitId { get; set; }


        /// <summary>
        /// 订货最小单位名称
        /// </summary>
        public string MinUnitName { get; set; }


        /// <summary>
        /// 订货基本单位Id
        /// </summary>
        public long? BaseUnitId { get; set; }


        /// <summary>
        /// 订货基本单位名称
        /// </summary>
        public string BaseUnitName { get; set; }


        /// <summary>
        /// 订货基本单位数量（商品表）
        /// </summary>
        public decimal? BaseUnitQty { get; set; }


        /// <summary>
        /// 订货基本单位数量（最小单位）
        /// </summary>
        public decimal? MinUnitQty { get; set; }


        /// <summary>
        /// 毛重（kg） 对于毛重NULL = 0
        /// </summary>
        public decimal? Weight { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string ProdSpecName { get; set; }


        /// <summary>
        /// 单位商品基础单位转换因子（近似值）
        /// </summary>
        public decimal? WgtFactor { get; set; }


        /// <summary>
        /// 基础单位转换重量单位的因子
        /// </summary>
        public string UnitFactorName { get; set; }


        /// <summary>
        /// 标识：0否，1是
        /// </summary>
        public bool? IsWelnoto { get; set; }


        /// <summary>
        /// 计量因子 0：计件，1：计重
        /// </summary>
        public bool? IsWeight { get; set; }


        /// <summary>
        /// 税率Id
        /// </summary>
        public long? TaxRateId { get; set; }


        /// <summary>
        /// 税率(单据)
        /// </summary>
        public decimal? TaxRate { get; set; }


        /// <summary>
        /// 订货数量（基本）
        /// </summary>
        public decimal? Quantity { get; set; }


        /// <summary>
        /// 在途数量（基本）
        /// </summary>
        public decimal? OnWayQty { get; set; }


        /// <summary>
        /// 商品物理库存数量
        /// </summary>
        public decimal? StockQty { get; set; }


        /// <summary>
        /// S标准,Q批发,P零售
        /// </summary>
        public string PriceType { get; set; }


        /// <summary>
        /// 含税单价(基本)  Quantity>0 ? 含税金额/Quantity : 0
        /// </summary>
        public decimal? Price { get; set; }


        /// <summary>
        /// 含税单价(修改之前单价) 此字段用于控制销售单据价格调整可以回复
        /// </summary>
        public decimal? LastPrice { get; set; }


        /// <summary>
        /// 折扣率 = 金额/(数量/100)
        /// </summary>
        public decimal? DiscountRate { get; set; }


        /// <summary>
        /// 折扣额 因查询字段联动，减数据量，加此字段
        /// </summary>
        public decimal? DiscountAmount { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 商品单位管理信息
        /// </summary>
        public List<Unit> Units { get; set; }

        /// <summary>
        /// 现有量
        /// </summary>
        public decimal? RealityQty { get; set; }

        /// <summary>
        /// 可用量
        /// </summary>
        public decimal? UsableQty { get; set; }

        /// <summary>
        /// 商品成本
        /// </summary>
        public decimal? ProdCost { get; set; }

        /// <summary>
        /// 商品最小库存量
        /// </summary>
        public decimal? DiffMinUnitQty { get; set; }

        /// <summary>
        /// 物料类型
        /// </summary>
        public string ItemTypeName { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WareHouseName { get; set; }

        /// <summary>
        /// 不含税单价
        /// </summary>
        public decimal? NoTaxPrice { get; set; }

        /// <summary>
        /// 增值金额
        /// </summary>
        public decimal? GiveAmount { get; set; }

        /// <summary>
        /// 未税金额
        /// </summary>
        public decimal? NoTaxAmount { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount { get; set; }

        /// <summary>
        /// 成交单价
        /// </summary>
        public decimal? PayableAmount { get; set; }

        /// <summary>
        /// 商品Sap编码
        /// </summary>
        public string ProdSapCode { get; set; }

        /// <summary>
        /// 商品简称
        /// </summary>
        public string ProdSimpleName { get; set; }

        /// <summary>
        /// 商品品牌名称
        /// </summary>
        public string ProdBrandName { get; set; }

        /// <summary>
        /// 最小规格条码
        /// </summary>
        public string MinBarCode { get; set; }


        /// <summary>
        /// 商品条码
        /// </summary>
        public string BarCode { get; set; }


        /// <summary>
        /// 商品单位类型 1=箱，2=袋，3=瓶/支
        /// </summary>
        public int? UnitType { get; set; }


        /// <summary>
        /// 计量因子中文显示 0=计件，1=计重
        /// </summary>
        public string IsWeightDesc { get; set; }


        //以下是主订单信息

        /// <summary>
        /// 订单Id
        /// </summary>
        public long? SaleOrderBillId { get; set; }


        /// <summary>
        /// 订单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public long? CompanyId { get; set; }
        /// <summary>
        /// 公司编号
        /// </summary>
        public string CompanyCode { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 经销商拜访合同主键
        /// </summary>
        public long? DistributorContractId { get; set; }
        /// <summary>
        /// 经销商ID
        /// </summary>
        public long? DistributorId { get; set; }
        /// <summary>
        /// 经销商名称
        /// </summary>
        public string DistributorName { get; set; }

        /// <summary>
        /// 配送机构ID
        /// </summary>
        public long? BranchId { get; set; }
        /// <summary>
        /// 配送机构联系电话
        /// </summary>
        public string BranchTelephone { get; set; }

        /// <summary>
        /// 配送机构
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 订单状态 录入（ENTRY）|审核（CHECK）|取消（CANCEL）|关闭（CLOSE）|作废（OBSOLETE）；字段维护在订单状态逻辑类型里
        /// </summary>
        public string BillStatus { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string BillStatusName { get; set; }

        /// <summary>
        /// 销售单据类型ID
        /// </summary>
        public long? BillTypeSubId { get; set; }

        /// <summary>
        /// 销售单据类型名称
        /// </summary>
        public string BillTypeSubName { get; set; }

        /// <summary>
        /// 配送日期
        /// </summary>
        public DateTime BillDate { get; set; }

        /// <summary>
        /// 商品对应客户业务线ID 获取门店对应的业务线ID
        /// </summary>
        public long? BussLineId { get; set; }
        /// <summary>
        /// 商品对应客户业务线code 获取门店对应的业务线code
        /// </summary>
        public string BussLineCode { get; set; }

        /// <summary>
        /// 送货门店渠道类型Code 获取门店对应的渠道类型
        /// </summary>
        public long? CustChannelTypeId { get; set; }
        /// <summary>
        /// 送货门店渠道类型名称 获取门店对应的渠道类型
        /// </summary>
        public string CustChannelTypeName { get; set; }
        /// <summary>
        /// 送货门店ID 业务往来单位，往来门店信息
        /// </summary>
        public long? CustId { get; set; }
        /// <summary>
        /// 送货门店
        /// </summary>
        public string CustCode { get; set; }
        /// <summary>
        /// 送货门店
        /// </summary>
        public string CustName { get; set; }
        /// <summary>
        /// 送货门店是否专卖
        /// </summary>
        public bool CustIsWelnoto { get; set; }
        /// <summary>
        /// 送货门店类型ID
        /// </summary>
        public long? CustTypeId { get; set; }
        /// <summary>
        /// 送货门店类型
        /// </summary>
        public string CustTypeName { get; set; }
        /// <summary>
        /// 销售订单类型
        /// </summary>
        public string SaleType { get; set; }
        /// <summary>
        /// 销售订单类型名称
        /// </summary>
        public string SaleTypeName { get; set; }
        /// <summary>
        /// 收款客户ID
        /// </summary>
        public long? SettleCustId { get; set; }
        /// <summary>
        /// 收款客户名称
        /// </summary>
        public string SettleCustName { get; set; }
        /// <summary>
        /// 业务员
        /// </summary>
        public long? EmpId { get; set; }
        /// <summary>
        /// 业务员
        /// </summary>
        public string EmpName { get; set; }


        /// <summary>
        /// 业务员联系电话
        /// </summary>
        public string EmpMobilePhone { get; set; }


        /// <summary>
        /// 地址Id
        /// </summary>
        public long? AddressId { get; set; }


        /// <summary>
        /// 送货地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 发货方地址 使用门店地址
        /// </summary>
        public string BranchAddress { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string Contactor { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string TelePhone { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 配送类型
        /// </summary>
        public string DeliveryType { get; set; }
        /// <summary>
        /// 配送类型
        /// </summary>
        public string DeliveryTypeName { get; set; }
        /// <summary>
        /// 业务参考单号
        /// </summary>
        public string RefBillNo { get; set; }
        /// <summary>
        /// 订单来源系统
        /// </summary>
        public string SourceSysType { get; set; }
        /// <summary>
        /// 订单来源系统
        /// </summary>
        public string SourceSysTypeName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string OrderRemark { get; set; }
        /// <summary>
        /// 单据重量(Kg)
        /// </summary>
        public decimal? TotalWeight { get; set; }
        /// <summary>
        /// 订货数量
        /// </summary>
        public decimal? TotalQty { get; set; }
        /// <summary>
        /// 订货基本单位数量
        /// </summary>
        public decimal? TotalBaseUnitQty { get; set; }
        /// <summary>
        /// 订货最小单位数量
        /// </summary>
        public decimal? TotalMinUnitQty { get; set; }
        /// <summary>
        /// 订货金额
        /// </summary>
        public decimal? TotalAmount { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal? TotalDiscountAmount { get; set; }

        /// <summary>
        /// 增值金额
        /// </summary>
        public decimal? TotalGiveAmount { get; set; }

        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal? OrderPayableAmount { get; set; }

        /// <summary>
        /// 创建人Id
        /// </summary>
        public long? CreateUserId { get; set; }
        /// <summary>
        /// 创建人电话
        /// </summary>
        public string CreateUserPhoneNumber { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改人Id
        /// </summary>
        public long? ModifyUserId { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string ModifyUserName { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// 最后打印人Id
        /// </summary>
        public long? LastPrintUserId { get; set; }
        /// <summary>
        /// 最后打印人
        /// </summary>
        public string LastPrintUserName { get; set; }
        /// <summary>
        /// 最后打印时间
        /// </summary>
        public DateTime LastPrintTime { get; set; }
        /// <summary>
        /// 审核人Id
        /// </summary>
        public long? AuditUserId { get; set; }

        /// <summary>
        /// 审核人 需要确认是否是检查人
        /// </summary>
        public string AuditUserName { get; set; }
        /// <summary>
        /// 审核时间 检查时间
        /// </summary>
        public DateTime? AuditTime { get; set; }
    }

}
