/*
 * Describes a receiving QR code record for a branch and exposes it through IPhoto. Assigning
 * CollectionCodePath stores the value into PhotoKey, and PhotoUrl reads back
 * FullCollectionCodePath.
 */
using System;
using LanvoBex.Mobile.Data.Models.Local;

namespace LanvoBex.Mobile.Data.Models.Receive
{
    public class ReceivedQRCodeDto : IPhoto
    {
        public long CompanyId { get; set; }
        public long DistributorContractId { get; set; }
        public long DistributorId { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// This property is write-only, so code that reads it must use PhotoKey instead; for
        /// example, setting it to a path leaves PhotoKey equal to that path.
        /// </summary>
        public string CollectionCodePath { set => PhotoKey = value; }
        public string FullCollectionCodePath { get; set; }
        public string Remark { get; set; }
        public string IsValidName { get; set; }
        public bool IsValid { get; set; }
        public long CreateUserId { get; set; }
        public DateTime? CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        public DateTime? ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public long Id { get; set; }

        public string PhotoKey { get; set; }

        public string PhotoUrl => FullCollectionCodePath;
    }
}
