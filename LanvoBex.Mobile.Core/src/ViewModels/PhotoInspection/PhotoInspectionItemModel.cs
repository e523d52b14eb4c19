using System.Windows.Input;

namespace LanvoBex.Mobile.Core.ViewModels.PhotoInspection
{
    /// <summary>
    /// 照片检核-单据列表视图模型
    /// </summary>
    public class PhotoInspectionItemModel:NotificationObject
    {
        /// <summary>
        /// 单据头Id
        /// </summary>
        public long TableBillID { get; set; }
        /// <summary>
        /// 所属活动:大区生效节奏表
        /// </summary>
        public long BillTypeId { get; set; }
        /// <summary>
        /// 渠道类型
        /// </summary>
        public long ShopType { get; set; }
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustCode { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }
        /// <summary>
        /// 产品 线
        /// </summary>
        public string ProdLineName { get; set; }
        /// <summary>
        /// 产品线主导ID
        /// </summary>
        public long BrandId { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string BrandName { get; set; }
        /// <summary>
        /// 品种Id
        /// </summary>
        public long BreedId { get; set; }
        /// <summary>
        ///品种
        /// </summary>
        public string BreedName { get; set; }
        /// <summary>
        /// 活动
        /// </summary>
        public string ActivityName { get; set; }
        /// <summary>
        /// 大区生效节奏表编号
        /// </summary>
        public string BGAactapplyNo { get; set; }
        /// <summary>
        /// 加载按钮
        /// </summary>
        public ICommand TapCommand { get; set; }
    }
}
