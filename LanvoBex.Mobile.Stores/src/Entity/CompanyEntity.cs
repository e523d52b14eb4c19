/*
 * Maps the company table through the SQLite Table attribute, adding a name, a code and an
 * IsComposite flag to the members the generic base entity supplies.
 */
using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 公司表
    /// </summary>
    [Table("company")]
    public class CompanyEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 公司名称
        /// </summary>
        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// 公司代码
        /// </summary>
        public String Code
        {
            get;
            set;
        }

        public bool IsComposite { get; set; }
    }
}
