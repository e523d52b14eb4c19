/*
 * Customer record shown for review. It combines ids and names for business line, channel, type,
 * company and branch with address, contact, coordinates, photo path, and store and chain flags.
 */
namespace LanvoBex.Mobile.Data.Models.Customer.Review
{
    public class CustomerReviewDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public long BussLineId { get; set; }

        public string BussLineName { get; set; }

        public long CustChannelTypeId { get; set; }

        public string CustTypeId { get; set; }

        public long CustSmallTypeId { get; set; }

        public long CompBranchId { get; set; }

        public long DistributorId { get; set; }

        public long CompanyId { get; set; }

        public string CompanyName { get; set; }

        public string CompBranchName { get; set; }

        public string CustTypeName { get; set; }

        public string PriceSetName { get; set; }

        public string CustChannelTypeName { get; set; }

        public string CustAddr { get; set; }

        public string ContactTel { get; set; }

        public string CustContactor { get; set; }

        /// <summary>
        /// The coordinates are decimal here while Distance is a nullable double, so computing a
        /// distance from them needs a conversion.
        /// </summary>
        public decimal Longitude { get; set; }

        public decimal Latitude { get; set; }
        public double? Distance { get; set; }

        public string FullPhotoPath { get; set; }

        public string Remark { get; set; }

        public bool IsImageStore { get; set; }

        /// <summary>
        /// IsImageStoreName and IsChainName carry display text beside the boolean flags, and
        /// nothing here keeps the text and the flags in step.
        /// </summary>
        public string IsImageStoreName { get; set; }

        public bool IsChain { get; set; }

        public string IsChainName { get; set; }

        public long? ChainId { get; set; }

        public string ChainName { get; set; }

        public string SimpleName { get; set; }

        public bool IsShop { get; set; }

        public bool? IsRelFcCust { get; set; }
    }
}
