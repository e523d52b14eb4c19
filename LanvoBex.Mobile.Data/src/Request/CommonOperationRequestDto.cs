using System;
namespace LanvoBex.Mobile.Data.Request
{
    /// <summary>
    /// 公共操作请求
    /// </summary>
    public class CommonOperationRequestDto
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// (单据类型)当前操作的大类型
        /// </summary>
        public Mobile.Data.Enums.BillTypeSubEnum BillTypeSubId { get; set; }

        /// <summary>
        /// 是否需要校验签到
        /// </summary>
        public bool IsNeedCheckWholeBoard { get; set; } = true;

        /// <summary>
        /// Parameterless constructor for serializers and object initializers. IsNeedCheckWholeBoard
        /// still starts as true.
        /// </summary>
        public CommonOperationRequestDto() { }
        
        /// <summary>
        /// accountDate defaults to null. Fields not passed keep their defaults, and
        /// IsNeedCheckWholeBoard stays true because its initializer runs before this body.
        /// </summary>
        public CommonOperationRequestDto(long id, string billNo, Mobile.Data.Enums.BillTypeSubEnum billTypeSubId, DateTime? accountDate = default)
            : this()
        {
            Id = id;
            BillTypeSubId = billTypeSubId;
            BillNo = billNo;
            AccountDate = accountDate;
        }

        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime? AccountDate { get; set; }

        /// <summary>
        /// 作废原因
        /// </summary>
        public string WriteOffRemark { get; set; }

        /// <summary>
        /// 单据编码
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 公司编码
        /// </summary>
        public string CompanyCode { get; set; }

        /// <summary>
        /// 是否猫酷自动转单
        /// </summary>
        public bool IsToBAuto { get; set; }

        /// <summary>
        /// 是否需要校验OMS推送
        /// </summary>
        public bool IsNeedCheckOmsPushing { get; set; }

        /// <summary>
        /// 是否猫酷mall商城订单
        /// </summary>
        public bool IsMallOrder { get; set; }
    }
}
