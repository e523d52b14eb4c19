/*
 * Models product categories for JSON exchange. The base class maps Id, Code and Name to the
 * ProdCategoryId, ProdCategoryCode and ProdCategoryName keys through Newtonsoft.Json attributes,
 * while the other properties bind by their own names. ChildCategoryDto adds a ParentId link and
 * FirstLevelCategoryDto adds a ChildCategories list, giving a two-level hierarchy in which both
 * subclasses inherit the key mappings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductCategoryDto
    {
        [JsonProperty("ProdCategoryId")]
        public long Id { get; set; }
        [JsonProperty("ProdCategoryCode")]
        public string Code { get; set; }
        [JsonProperty("ProdCategoryName")]
        public string Name { get; set; }
        public long CompanyId { get; set; }
        public string CompanyName { get; set; }
        public bool IsWelnoto { get; set; }
        public string IsWelnotoName { get; set; }
        public string Remark { get; set; }
        public bool IsValid { get; set; }
        public string IsValidName { get; set; }
        public long CreateUserId { get; set; }
        public DateTime CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        public DateTime ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public int Count { get; set; }
        public int SedoCount { get; set; }
        public List<long> ProductIds { get; set; }
    }

    public class ChildCategoryDto : ProductCategoryDto
    {
        public long ParentId { get; set; }
    }

    public class FirstLevelCategoryDto : ProductCategoryDto
    {
        public List<ChildCategoryDto> ChildCategories { get; set; }
    }
}
