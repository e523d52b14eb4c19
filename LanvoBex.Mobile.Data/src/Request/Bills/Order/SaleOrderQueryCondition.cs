/*
 * Gathers the filters for a sale order query: ids, bill numbers, customer, employee, warehouse and
 * status lists, several date ranges and the business line. Nullable members stay null when unset,
 * while the value-typed ones, IsPrev and DateFrom, always carry a value. Clone builds a new
 * instance and assigns every property from this one, so a caller can change scalar filters on the
 * copy without touching the original.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.Bills.Order
{
    public class SaleOrderQueryCondition
    {
        public long? Id { get; set; }

        /// <summary>
        /// Nullable, so null, unlike false, leaves the remaining-quantity filter unset on the
        /// object.
        /// </summary>
        public bool? HasRemainQty { get; set; }

        /// <summary>
        /// A plain bool, so it is false unless a caller sets it.
        /// </summary>
        public bool IsPrev { get; set; }
        
        public List<long> Ids { get; set; }

        public long? DistributorId { get; set; }

        public List<long> BillTypeSubIds { get; set; }

        public long? CompanyId { get; set; }

        public DateTime? YearMonthDate { get; set; }

        public List<long> CompBranchIds { get; set; }

        public string BillNo { get; set; }

        public string CreateUserName { get; set; }

        public string CustCodeOrName { get; set; }

        public DateTime? DoBillDateFrom { get; set; }

        public DateTime? DoBillDateTo { get; set; }

        /// <summary>
        /// ICBillDateFrom and ICBillDateTo form a date range separate from DoBillDate, and either
        /// end may be null.
        /// </summary>
        public DateTime? ICBillDateFrom { get; set; }

        public DateTime? ICBillDateTo { get; set; }

        public List<long> EmpIds { get; set; }

        public List<long> CustChannelTypeIds { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public List<long> StatusIds { get; set; }

        public List<long> CustTypeIds { get; set; }

        public List<long> CustSmallTypeIds { get; set; }

        public List<long> SourceSysTypeIds { get; set; }

        public List<long> BillerIds { get; set; }

        public List<long> CheckerIds { get; set; }

        public DateTime? CheckDateFrom { get; set; }

        public DateTime? CheckDateTo { get; set; }

        public List<long> WareHouseIds { get; set; }

        public string RefBillNo { get; set; }

        public string Remark { get; set; }

        public string PrintTemplate { get; set; }

        public long? MaxId { get; set; }
        
        public long? MinId { get; set; }

        public bool? IsPrint { get; set; }

        /// <summary>
        /// ModifyTimeFrom and ModifyTimeEnd form one range, and either end may be null.
        /// </summary>
        public DateTime? ModifyTimeFrom { get; set; }
        public DateTime? ModifyTimeEnd { get; set; }

        //客户ID 收款核销使用
        public long? CustId { get; set; }

        /// <summary>
        /// 送货司机主鍵
        /// </summary>
        public List<long> DriverIds { get; set; }

        public DateTime? IntegralGenerateDate { get; set; }

        /// <summary>
        /// 查询单号搜索
        /// </summary>
        public List<string> BillNos { get; set; }

        public List<long> CreateUserIds { get; set; }

        // MIS - 员工
        public long? EmployeeId { get; set; }

        /// <summary>
        /// Not nullable: when unset it holds DateTime.MinValue, which Newtonsoft writes as
        /// 0001-01-01T00:00:00, whereas DateTo stays null.
        /// </summary>
        public DateTime DateFrom { get; set; }
        public DateTime? DateTo { get; set; }

        public List<long> CustIds { get; set; }

        /// <summary>
        /// A single nullable BusinessLineEnum value, kept apart from the raw long list in
        /// BusinessLineIds; Clone copies both.
        /// </summary>
        public BusinessLineEnum? BussLineId { get; set; }

        /// <summary>
        /// The JSON name stays BussLineIds whatever the C# property is called, both when writing
        /// and when reading.
        /// </summary>
        [JsonProperty("BussLineIds")]  //兼容原来的key
        public List<long> BusinessLineIds { get; set; }

        /// <summary>
        /// Shallow copy: lists are shared by reference, so clone.Ids.Add(5) also shows up in the
        /// original's Ids, while scalars and dates are copied by value. A property added to the
        /// class is missing from the clone until it is also assigned here.
        /// </summary>
        public SaleOrderQueryCondition Clone()
        {
            // HasRemainQty and BussLineId are copied into the clone along with the other
            // filters.
            return new SaleOrderQueryCondition()
            {
                Id = Id ,
                HasRemainQty = HasRemainQty,
                IsPrev = IsPrev,
                Ids = Ids,
                DistributorId = DistributorId ,
                BillTypeSubIds = BillTypeSubIds,
                CompanyId = CompanyId ,
                YearMonthDate = YearMonthDate ,
                CompBranchIds = CompBranchIds ,
                BillNo = BillNo ,
                CreateUserName = CreateUserName,
                CustCodeOrName = CustCodeOrName,
                DoBillDateFrom = DoBillDateFrom ,
                DoBillDateTo = DoBillDateTo ,
                ICBillDateFrom = ICBillDateFrom ,
                ICBillDateTo = ICBillDateTo ,
                EmpIds = EmpIds,
                CustChannelTypeIds = CustChannelTypeIds ,
                StatusIds = StatusIds,
                CustTypeIds = CustTypeIds ,
                CustSmallTypeIds = CustSmallTypeIds ,
                SourceSysTypeIds = SourceSysTypeIds ,
                BillerIds = BillerIds ,
                CheckerIds = CheckerIds ,
                CheckDateFrom = CheckDateFrom ,
                CheckDateTo = CheckDateTo ,
                WareHouseIds = WareHouseIds ,
                RefBillNo = RefBillNo ,
                Remark = Remark ,
                PrintTemplate = PrintTemplate ,
                MaxId = MaxId ,
                MinId = MinId ,
                IsPrint = IsPrint ,
                ModifyTimeFrom = ModifyTimeFrom ,
                ModifyTimeEnd = ModifyTimeEnd ,
                CustId = CustId ,
                DriverIds = DriverIds ,
                IntegralGenerateDate = IntegralGenerateDate ,
                BillNos = BillNos ,
                CreateUserIds = CreateUserIds,
                EmployeeId = EmployeeId ,
                DateFrom = DateFrom ,
                DateTo = DateTo ,
                CustIds = CustIds ,
                BussLineId = BussLineId,
                BusinessLineIds = BusinessLineIds
            };
        }
    }
}
