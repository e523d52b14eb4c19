/*
 * Adds an unmapped StatusText to SaleStandardEntity. It turns the integer Status column into a
 * Chinese label by comparing it with SaleStandardStatusEnum values.
 */
using SQLite;
using System;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.SaleStandards;

namespace LanvoBex.Mobile.Stores.Entity
{
    public partial class SaleStandardEntity:BaseEntity<long>
    {

        /// <summary>
        /// 状态文本
        /// </summary>
        [Ignore]
        public string StatusText
        {
            get
            {
                switch (Status)
                {
                    case (int)SaleStandardStatusEnum.Create:
                        return "新建";
                    case (int)SaleStandardStatusEnum.Audit:
                        return "审核";
                    case (int)SaleStandardStatusEnum.Invalid:
                        return "作废";
                    default:
                        // Any Status that matches none of the three enum members yields an empty
                        // string, not an exception.
                        return string.Empty;
                }
            }
        }
    }
}
