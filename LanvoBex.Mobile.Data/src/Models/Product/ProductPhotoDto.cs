/*
 * Describes one product photo. Every id is nullable, and PhotoTypeId starts at 1 unless it is set,
 * including to null.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductPhotoDto
    {
        public Int64? Id { get; set; }      
        public Int64? ProdId { get; set; }        
        public String PhotoPath { get; set; }

        public String PhotoPathUrl { get; set; }

        public Int64? PhotoTypeId { get; set; } = 1;     
        public String Remark { get; set; }
    }
}
