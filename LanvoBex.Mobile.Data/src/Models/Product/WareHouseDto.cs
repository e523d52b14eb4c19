/*
 * Describes one warehouse with its type, contact, area, address, distributor and company links,
 * validity and audit fields. It is a plain container with no logic.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class WareHouseDto  
    {       
        public Int64 Id { get; set; }
        public String Name { get; set; }
        public String Code { get; set; }       
        public String TypeCode { get; set; }       
        public String TypeName { get; set; }    
        public String Contact { get; set; }
        public String Phone { get; set; }     
        public Decimal? Area { get; set; }     
        public String Address { get; set; }
        public String Remark { get; set; }
        public Int64 DistributorId { get; set; }        
        public String DistributorName { get; set; }      
        public Int64? DistributorContractId { get; set; }      
        public Int64? CompanyId { get; set; }
        /// <summary>
        /// IsValid is nullable and IsValidName is a separate string, so the name does not follow
        /// the flag.
        /// </summary>
        public Boolean? IsValid { get; set; }        
        public String IsValidName { get; set; }
        public Int64 CreateUserId { get; set; }   
        /// <summary>
        /// The audit times are non-nullable and read as DateTime.MinValue when never set.
        /// </summary>
        public DateTime CreateTime { get; set; }
        public Int64 ModifyUserId { get; set; }
        public DateTime ModifyTime { get; set; }        
        public string CreateUserName { get; set; }
        public String ModifyUserName { get; set; }
    }
}
