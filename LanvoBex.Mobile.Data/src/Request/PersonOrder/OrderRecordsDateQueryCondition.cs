/*
 * Queries order records for one customer and DoerstoreId, with the date bounds passed as strings.
 */
namespace LanvoBex.Mobile.Data.Request.PersonOrder
{
    public  class OrderRecordsDateQueryCondition
    {
        public long  CustID { get; set; }
        public string DoBillDateFrom { get; set; }
        public string DoBillDateTo  { get; set; }

        public long DoerstoreId { get; set; }
    }
}
