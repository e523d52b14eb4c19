using System;

namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// All is the bit union 1 | 2 | 4 = 7; WithOutBound = 5 is equal to Bind | Unset, so a bit test
    /// cannot tell them apart.
    /// </summary>
    [Flags]
    public enum SedoProductBindType
    {
        /// <summary>
        /// 无绑定
        /// </summary>
        NoBind = 0,

        /// <summary>
        /// 必须绑定
        /// </summary>
        Bind = 1,

        /// <summary>
        /// 合同绑定
        /// </summary>
        Bound = 2,

        /// <summary>
        /// 未设置
        /// </summary>
        Unset = 4,

        //合同绑定+不参加合同
        WithOutBound=5,
        /// <summary>
        /// 全选
        /// </summary>
        All= Unset|Bind|Bound,
        // Names the Core code uses.
        Common = NoBind,
        Add = 8,
        Price = 16,
        Relate = 32,
        Specify = 64,
        Single = 128,
        Target = 256,
        WithPackUnit = 512,
        WithProduct = 1024,
        // A product line without a bind rule (before one is queried, or none): a plain cart line.
        OrderAndIssue = NoBind,
        PickToorder = NoBind,
        BatchOrSequence = 8192,
        Barcode = 16384,
        NoShare = NoBind,
        ReturnProduct = 32768,
        // Names the bill screens use.
        None = NoBind,
        // Names the sale and purchase screens use.
        Included = NoBind,
        StockApply = NoBind,
        NotBound = NoBind,
        Standard = NoBind,
        Fitting = Bound,
        PostBound = Bound,
        Bundle = Bind,
        OperationBound = 65536,
        // Name the web product list uses.
        BindRule = Bind,
    }
}
