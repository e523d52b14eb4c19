/*
 * Collects the filters for a Sedo order query: customer, bill dates, text searches, status, source
 * system, bill subtype, verification status, business line and price-approval lists. Clone copies
 * twelve of these filters into a new instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.PersonOrder
{
    public class SedoOrderQueryCondition
    {
        public long? CustId { get; set; }

        public DateTime? DoBillDateFrom { get; set; }

        /// <summary>
        /// Nullable, so null leaves the remaining-quantity filter unset on the object.
        /// </summary>
        public bool? HasRemainQty { get; set; }

        public DateTime? DoBillDateTo { get; set; }

        public string CustCodeOrName { get; set; }

        public string ProductNameOrCode{ get; set; }

        public string BillNO { get; set; }
        
        // 创建人
        public string CreateUserName { get; set; }

        public string WarehouseNameOrCode { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public List<long> StatusIds { get; set; }

        public List<long> SourceSysTypeIds { get; set; }

        /// <summary>
        /// 单据子类型集合
        /// </summary>
        public List<long> BillTypeSubIds { get; set; }

        /// <summary>
        /// 核算状态
        /// </summary>
        public List<long> VerificationStatusIds { get; set; }

        public List<long> CustIds { get; set; }

        /// <summary>
        /// Written and read under the name BussLineIds, not BusinessLineIds.
        /// </summary>
        [JsonProperty("BussLineIds")]  //兼容原来的key
        public List<long> BusinessLineIds { get; set; }
        
        /// <summary>
        /// 折扣申请状态  分月结 季度结 
        /// </summary>
        public int? PriceApprovalStatus { get; set; }
        
        /// <summary>
        /// 折扣申请状态  分月结 季度结  多选           
        /// 前端传参的 代码与dll不一致：3 ,4  api prod里面是：4, 5
        /// </summary>
        public List<int> PriceApprovalStatusIds { get; set; }
        
        /// <summary>
        /// 审批人id
        /// </summary>
        public List<long> PriceApprovalUserIds { get; set; }

        /// <summary>
        /// Shallow copy of the assigned members: lists are shared, so adding to clone.StatusIds
        /// also changes this object's list. HasRemainQty, ProductNameOrCode, WarehouseNameOrCode,
        /// PriceApprovalStatus, PriceApprovalStatusIds and PriceApprovalUserIds are not assigned,
        /// so the clone holds null for them.
        /// </summary>
        public SedoOrderQueryCondition Clone()
        {
            return new SedoOrderQueryCondition()
            {
                CustId = CustId,
                DoBillDateFrom = DoBillDateFrom,
                DoBillDateTo = DoBillDateTo,
                CustCodeOrName = CustCodeOrName,
                BillNO = BillNO,
                CreateUserName = CreateUserName,
                StatusIds = StatusIds,
                SourceSysTypeIds = SourceSysTypeIds,
                BillTypeSubIds = BillTypeSubIds,
                CustIds = CustIds,
                BusinessLineIds = BusinessLineIds,
                VerificationStatusIds = VerificationStatusIds,
            };
        }
    }
}
