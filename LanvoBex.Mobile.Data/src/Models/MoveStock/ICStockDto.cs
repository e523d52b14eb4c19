/*
 * Describes one stock bill header with source and destination warehouse ids, names and type codes,
 * customer and address, bill and move types, print history, totals, audit users and the list of
 * ICStockDetlDto lines. Values are carried as given, and the only computed member is IsPrintName,
 * which follows IsPrint. Totals such as TotalAmount and TotalWeight are separate fields, so they
 * are not recalculated when ICStockDetls changes and must be set by whoever fills the object.
 */
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.MoveStock
{
    public  class ICStockDto 
    {
        public Int64 Id { get; set; }
     
        public String BillNo { get; set; }
               
        public Int64 CompanyId { get; set; }        
        public String CompanyCode { get; set; }        
        public Int64 DistributorId { get; set; }        
        public String DistributorName { get; set; }
                
        public Int64 DistributorContractId { get; set; }      
        /// <summary>
        /// DoBillDate is non-nullable and reads as DateTime.MinValue when never set, while
        /// ICBillDate stays null until a value is supplied.
        /// </summary>
        public DateTime DoBillDate { get; set; }
        public DateTime? ICBillDate { get; set; }
        
        public Int64 BillTypeId { get; set; } 
       
        public Int64 SrcWareHouseId { get; set; }
        public String SrcWareHouseName { get; set; }
        
        public Int64 DestWareHouseId { get; set; }        
        public String DestWareHouseName { get; set; }        
        public String SrcWarehouseTypeCode { get; set; }        
        public String DestWarehouseTypeCode { get; set; }         
        public Int64 CustId { get; set; }        
        public String CustName { get; set; }

        
        public Int64? CustAddressId { get; set; }        
        public String CustAddress { get; set; }
      
        /// <summary>
        /// Typed as BillTypeSubEnum, whereas MoveTypeSubId below is a raw Int64 with its name
        /// carried alongside.
        /// </summary>
        public BillTypeSubEnum BillTypeSubId { get; set; }
        public String BillTypeSubName { get; set; }

        
        public Int64 MoveTypeSubId { get; set; }        
        public String MoveTypeSubName { get; set; }       
        public String RefBillNo { get; set; }        
        public Int64 ReverseBillId { get; set; }        
        public String ReverseBillNo { get; set; }
       
        public String BillStatus { get; set; }

        
        public Int64 TransferBillID { get; set; }        
        public String TransferBillNo { get; set; }
        
        public String BillStatusName { get; set; }        
        public String Remark { get; set; }
        
        public bool IsPrint { get; set; }

        /// <summary>
        /// Recomputed on each read: a true IsPrint gives the first of the two fixed strings and
        /// false gives the second. With no setter it cannot be assigned and cannot drift from
        /// IsPrint.
        /// </summary>
        public string IsPrintName { get => IsPrint ? "是" : "否"; }       
        public Int32 PrintCount { get; set; }        
        public Decimal TotalWeight { get; set; }        
        public Decimal TotalBaseUnitQty { get; set; }        
        public Decimal TotalMinUnitQty { get; set; }        
        public Decimal TotalAmount { get; set; }        
        public Int32 IsTotalRob { get; set; }
        public Int64 LastPrintUserId { get; set; }        
        public String LastPrintUserName { get; set; }        
        public DateTime? LastPrintTime { get; set; }
        public String ReturnType { get; set; }       
        public String ReturnTypeName { get; set; }        
        public DateTime CreateTime { get; set; }
        public Int64 CreateUserId { get; set; }        
        public String CreateUserName { get; set; }        
        public DateTime ModifyTime { get; set; }
        public Int64 ModifyUserId { get; set; }        
        public String ModifyUserName { get; set; }
        /// <summary>
        /// Virtual, so a derived type may override it. It is null until assigned, so code walking
        /// the lines needs a null check.
        /// </summary>
        public virtual List<ICStockDetlDto> ICStockDetls { get; set; }

        public Int64 CheckUserId { get; set; }

        public string CheckUserName { get; set; }
        public DateTime? CheckDate { get; set; }

        public Int64 PostingUserId { get; set; }

        public string PostingUserName { get; set; }


        public int DeliveryStatus { get; set; }

        public string DeliveryType { get; set; }

        public string DeliveryTypeName { get; set; }
    }
}
