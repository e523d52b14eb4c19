/*
 * Request to save a bill, holding delivery type, address, contact and the AiOrderSaveProdDto items
 * in Details.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Request
{
    public class AiOrderSaveBillReqDto
    {
        /// <summary>
        /// Each code is sent beside its display name.
        /// </summary>
        public string DeliveryType { get; set; }
        public string DeliveryTypeName { get; set; }
        public string AddressCode { get; set; }
        public string AddressName { get; set; }
        public long ContactId { get; set; }
        public string Contactor { get; set; }
        public string ContactTel { get; set; }
        public List<AiOrderSaveProdDto> Details { get; set; }
    }
}
