/*
 * Extends the check answers with the list of photos submitted alongside them.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class SubmitMisControlCustomerCheckDto: MisControlCheckDto
    {
        public List<MisControlCustomerPhotoDto> AmapCustomerPhotos { get; set; }
    }
}
