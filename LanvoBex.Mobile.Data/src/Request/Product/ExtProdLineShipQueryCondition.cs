using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Product
{
    public class ExtProdLineShipQueryCondition
    {
        /// <summary>
        /// 扩展货品线
        /// </summary>
        public List<long> ExtProdLineIds { get; set; }

        /// <summary>
        /// 货品线
        /// </summary>
        public List<long> ProdLineIds { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsValid { get; set; } = true;

    }

 }
