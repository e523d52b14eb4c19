/*
 * Request for a Sedo customer credit check; CustId and DistributorId are nullable, while both bill
 * type ids are non-nullable longs.
 */
namespace LanvoBex.Mobile.Data.Models
{
    public class SedoCustCreditCheckRequestDto
    {
        public long Id { get; set; }
        public string BillNo { get; set; }
        public long? CustId { get; set; }
        public long? DistributorId { get; set; }
        public long BillTypeSubId { get; set; }
        public long BillTypeId { get; set; }
    }
}
