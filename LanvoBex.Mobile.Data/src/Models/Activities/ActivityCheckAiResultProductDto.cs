namespace LanvoBex.Mobile.Data.Models.Activities
{
    /// <summary>
    /// 大排面识别出的商品，一个商品一行
    /// </summary>
    public class ActivityCheckAiResultProductDto
    {
        /// <summary>
        /// 货架层
        /// </summary>
        public int Layer { get; set; }

        /// <summary>
        /// 该层瓶面数
        /// </summary>
        public int LayerNum { get; set; }

        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public string ProductPhotoUrl { get; set; }

        /// <summary>
        /// 产品组
        /// </summary>
        public string ItemGroupName { get; set; }

        /// <summary>
        /// 产品组是否通过，1 通过
        /// </summary>
        public int ItemGroupPassStatus { get; set; }

        public string ItemGroupNoPassReason { get; set; }

        /// <summary>
        /// 识别框坐标
        /// </summary>
        public int X1 { get; set; }

        public int Y1 { get; set; }

        public int X2 { get; set; }

        public int Y2 { get; set; }
    }
}
