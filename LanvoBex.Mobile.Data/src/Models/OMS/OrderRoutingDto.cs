/*
 * Carries one routing node of a bill, with its status, description, operator and operation time as
 * text, plus vehicle and driver fields.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.OMS
{
    public class OrderRoutingDto 
    {
        public Int64 Id { get; set; }
        public String TransId { get; set; }        
        public Int64 CompanyId { get; set; }        
        public Int64 BillId { get; set; }        
        public String BillNo { get; set; }        
        public Int32 BillTypeSubId { get; set; }        
        public String Data { get; set; }        
        public String NodeStatus { get; set; }        
        public String NodeDesc { get; set; }        
        public String NodeOperator { get; set; }        
        public String NodeOperationTime { get; set; }

        public DateTime Time {
            get
            {
                // Parsed on every read using the current culture. A null, empty or unparsable
                // NodeOperationTime yields DateTime.MinValue instead of throwing, so an ascending
                // sort by Time puts such entries first.
                return DateTime.TryParse(NodeOperationTime, out var d) ? d : DateTime.MinValue;
            }
        }

        public string OcId { get; set; }
        public string RouteNo { get; set; }
        public string VehicleModel { get; set; }
        public string TruckPlate { get; set; }
        public string DriverName { get; set; }
        public string DriverPhone { get; set; }
    }
}
