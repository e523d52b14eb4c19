/*
 * One cooperation product type record with code, name, sort order, channel data and audit fields.
 */
namespace LanvoBex.Mobile.Data.Models.KeyAccount
{
    public class CooperationProductTypeDto
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsOther { get; set; }
        public string ProdType { get; set; }
        public string ProdChannelType { get; set; }
        /// <summary>
        /// ProdChannelTypeName and SalesVolume are typed as object, so no type is checked at
        /// compile time and callers must cast or convert them before use.
        /// </summary>
        public object ProdChannelTypeName { get; set; }
        public int Sort { get; set; }
        public string Remark { get; set; }
        public object SalesVolume { get; set; }
        public bool IsValid { get; set; }
        public long CreateUserId { get; set; }
        /// <summary>
        /// CreateTime and ModifyTime are strings, so no date parsing happens when they are
        /// assigned.
        /// </summary>
        public string CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        public string ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public long Id { get; set; }
    }
}
