using LanvoBex.Mobile.Data.Models.Kv;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment
{
    /// <summary>
    /// This is a condiment customer. It adds two contact slots and channel fields to the shared
    /// key-account base.
    /// </summary>
    public class KaCondimentDto : KeyAccountCustomerBase
    {
        /// <summary>
        /// 联系人1
        /// </summary>
        public string ContactName1 { get; set; }
        /// <summary>
        /// 联系人2
        /// </summary>
        public string ContactName2 { get; set; }
        /// <summary>
        /// 联系人1职位
        /// </summary>
        public string ContactRole1 { get; set; }
        /// <summary>
        /// 联系人1职位
        /// </summary>
        public string ContactRoleName1 { get; set; }
        /// <summary>
        /// 联系人2职位
        /// </summary>
        public string ContactRole2 { get; set; }
        /// <summary>
        /// 联系人2职位
        /// </summary>
        public string ContactRoleName2 { get; set; }
        /// <summary>
        /// 联系人1手机
        /// </summary>
	    public string ContactTel1 { get; set; }
        /// <summary>
        /// 联系人2手机
        /// </summary>
        public string ContactTel2 { get; set; }
        /// <summary>
        /// 对应经销商名称
        /// </summary>
        public string SupplierName { get; set; }
        /// <summary>
        /// 月均拜访次数
        /// </summary>
        public int? MonthVisits { get; set; }
        /// <summary>
        /// 客户渠道
        /// </summary>
        public string CustChannel { get; set; }
        /// <summary>
        /// 客户渠道
        /// </summary>
        public string CustChannelName { get; set; }
        /// <summary>
        /// 对应合作伙伴名称
        /// </summary>
        public string CooperationCustName { get; set; }
    }


    /// <summary>
    /// This is an editable row for store sales entry. Only IcstockVolumeStr, SalesVolumeStr and
    /// SupplierName raise change notifications, so changes to other properties do not refresh bound
    /// views.
    /// </summary>
    public class SalesStoreListDto : INotifyPropertyChanged
    {

        /// <summary>
        /// These are the backing fields for the three notifying properties.
        /// </summary>
        private string _icstockVolumeStr, _salesVolumeStr, _supplierName;


        /// <summary>
        /// These are never read from or written to JSON. The numeric volumes stay null until code
        /// sets them, and SalesStoreSaveDto uses non-nullable doubles for the same data.
        /// </summary>
        [JsonIgnore]
        public double? IcstockVolume { get; set; }
        [JsonIgnore]
        public double? SalesVolume { get; set; }

        /// <summary>
        /// This is the text shown in an input field. This class never parses it into IcstockVolume,
        /// so the caller must keep the two in step.
        /// </summary>
        [JsonIgnore]
        public string IcstockVolumeStr
        {
            get => _icstockVolumeStr;
            set
            {
                _icstockVolumeStr = value;
                // The string must match the property name exactly, or bound views will not
                // refresh.
                RaisePropertyChanged("IcstockVolumeStr");
            }

        }
        /// <summary>
        /// This is the text shown for the sales volume. This class never syncs it with SalesVolume.
        /// </summary>
        [JsonIgnore]
        public string SalesVolumeStr
        {
            get => _salesVolumeStr;
            set
            {
                _salesVolumeStr = value;
                // The notification fires on every set, even when the value is unchanged.
                RaisePropertyChanged("SalesVolumeStr");
            }

        }

        /// <summary>
        /// Unlike the two volume strings, this is serialized and also notifies views.
        /// </summary>
        public string SupplierName
        {
            get => _supplierName;
            set
            {
                _supplierName = value;
                RaisePropertyChanged("SupplierName");
            }
        }

        /// <summary>
        /// The properties from here on are plain auto-properties without notification.
        /// </summary>
        public string Remark { get; set; }

        public long Id { get; set; }
        /// <summary>
        /// 公司Id  
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 公司名称 
        /// </summary>
		public string CompanyName { get; set; }

        /// <summary>
        /// 产品ID 
        /// </summary>
		public long ProdId { get; set; }

        /// <summary>
        /// 产品编码 
        /// </summary>
		public string Code { get; set; }

        /// <summary>
        /// 产品名称    
        /// </summary>
		public string Name { get; set; }

        /// <summary>
        /// SAP编码 
        /// </summary>
		public string SapCode { get; set; }

        /// <summary>
        /// 产品简称 
        /// </summary>
		public string SimpleName { get; set; }

        /// <summary>
        /// 事业处名称 
        /// </summary>
		public string BussLineName { get; set; }

        /// <summary>
        /// 产品线名称 
        /// </summary>
		public string ProductLineName { get; set; }


        /// <summary>
        /// 产品品牌名称 
        /// </summary>
		public string ProductBrandName { get; set; }

        /// <summary>
        /// 产品品类名称 
        /// </summary>
		public string ProductBreedName { get; set; }

        /// <summary>
        /// 产品规格名称 
        /// </summary>
		public string ProductSpecName { get; set; }
        /// <summary>
        /// 产品类别名称   
        /// </summary>
		public string ProdCategoryName { get; set; }

        /// <summary>
        ///  创建人ID 
        /// </summary>
		public long CreateUserId { get; set; }

        /// <summary>
        /// 创建人名称 
        /// </summary>
		public string CreateUserName { get; set; }

        /// <summary>
        ///  创建时间 
        /// </summary>
		public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 修改人ID 
        /// </summary>
		public long ModifyUserId { get; set; }

        /// <summary>
        /// 修改人名称 
        /// </summary>
		public string ModifyUserName { get; set; }

        /// <summary>
        /// 修改时间 
        /// </summary>
		public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
		public bool IsValid { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
		public string IsValidName { get; set; }
        /// <summary>
        /// Subscribers receive only the three property names listed above.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        void RaisePropertyChanged(string propertyName)
        {
            // This does nothing when there are no subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }



    /// <summary>
    /// This is the save payload for one product. The volumes are non-nullable doubles, so a blank
    /// or null volume in SalesStoreListDto must become a number before one of these can be built.
    /// </summary>
    public class SalesStoreSaveDto
    {
        /// <summary>
        ///  商品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 出库数
        /// </summary>
        public double IcstockVolume { get; set; }

        /// <summary>
        /// 零售数
        /// </summary>
        public double SalesVolume { get; set; }

        /// <summary>
        /// 经销商
        /// </summary>
        public string SupplierName { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

    }

    //库存销量详情
    public class SalesStoreVolumeAndPhotosDto
    {
        /// <summary>
        /// These are the sales rows to save for a store.
        /// </summary>
        public List<SalesStoreSaveDto> KACustSales { get; set; }
        /// <summary>
        /// These are the photos saved with those rows. Each photo carries its own ProdId and
        /// CustId.
        /// </summary>
        public List<SalesStorePhoto> Photos { get; set; }
    }

    /// <summary>
    /// PhotoPath holds the stored path, and PhotoPathUrl holds a local cached path kept for
    /// resending.
    /// </summary>
    public class SalesStorePhoto
    {
        /// <summary>
        /// Brief 记录的唯一标识
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime DoDate { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 员工ID
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string PhotoPath { get; set; }

        /// <summary>
        /// 图片路径错误重发时保存缓存地址
        /// </summary>
        public string PhotoPathUrl { get; set; }
    }
}
