/*
 * Parameters for one stock operation on a single bill. The bill is identified by Id or BillNo, the
 * kind of operation comes from BillTypeSubId, and bool switches turn extra checks on or off.
 */
using LanvoBex.Mobile.Data.Enums;
using System;

namespace LanvoBex.Mobile.Data.Request.MoveStock
{
    public class StockOperatioQuery
    {
        public  long Id { get; set; }

     
        public  BillTypeSubEnum BillTypeSubId { get; set; }

        /// <summary>
        /// 签收日期
        /// </summary>
        public DateTime? AccountDate { get; set; }
        /// <summary>
        /// 核销备注
        /// </summary>
        public string WriteOffRemark { get; set; }


        public string BillNo { get; set; }

      
        public string CompanyCode { get; set; }

     
        public bool IsToBAuto { get; set; }

       

        /// <summary>
        /// This switch defaults to true, so the whole-board check stays on unless a caller sets it
        /// to false. The other bool switches in this class default to false.
        /// </summary>
        public bool IsNeedCheckWholeboard { get; set; } = true;

        /// <summary>
        /// 是否检查是否有物流商|物流编码
        /// </summary>
        public bool IsNeedCheckOmsPushing { get; set; }

       

        // 是否mall订单
        public bool IsMallOrder { get; set; }

         
    }

  


}
