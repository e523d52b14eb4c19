/*
 * Carries one consumption category as a plain property bag: its name and alias, sort order, the
 * IsOther and IsDisabled flags, and create and modify audit fields. It has no logic of its own.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.KeyAccount.Consumption
{
    public class ConsumptionCategoryDto
    {
        /// <summary>
        /// IsValid and IsDisabled are separate booleans, each false by default, and nothing in this
        /// class derives one from the other.
        /// </summary>
        public bool IsValid { get; set; }
        //
        // 摘要:
        //     创建人Id
        public long CreateUserId { get; set; }
        //
        // 摘要:
        //     创建时间
        public DateTime? CreateTime { get; set; }
        //
        // 摘要:
        //     修改人Id
        public long ModifyUserId { get; set; }
        //
        // 摘要:
        //     修改时间
        public DateTime? ModifyTime { get; set; }
        public string RowVersion { get; set; }
        //
        // 摘要:
        //     名称
        public string Name { get; set; }
        //
        // 摘要:
        //     别名
        public string Alias { get; set; }
        //
        // 摘要:
        //     排序
        public int Order { get; set; }
        //
        // 摘要:
        //     其它属性
        public bool IsOther { get; set; }
        //
        // 摘要:
        //     启用
        public bool IsDisabled { get; set; }
        //
        // 摘要:
        //     创建人名称
        public string CreateUserName { get; set; }
        //
        // 摘要:
        //     修改人名称
        public string ModifyUserName { get; set; }
        /// <summary>
        /// Id is a non-nullable long, so an instance whose Id was never set reads as 0.
        /// </summary>
        public long Id { get; set; }
    }
}
