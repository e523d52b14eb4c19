using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.KeyAccount.Consumption
{
    /// <summary>
    /// This is one consumption survey row. A null Price or MConsumption means nothing was entered,
    /// which is distinct from 0. The photo list may be null.
    /// </summary>
    public class ConsumptionInfoDto
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerCode { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 分类ID
        /// </summary>
        public long CategoryId { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public long BrandId { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName { get; set; }
        /// <summary>
        /// 产品ID
        /// </summary>
        public long KCProductId { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string KCProductName { get; set; }
        /// <summary>
        /// 规格ID
        /// </summary>
        public long SpecificationId { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string SpecificationName { get; set; }
        /// <summary>
        /// 另类品牌类型名称
        /// </summary>
        public string BrandTypeName { get; set; }
        /// <summary>
        /// 是否另类品牌
        /// </summary>
        public bool IsCompetitive { get; set; }
        /// <summary>
        /// 是否其他分类
        /// </summary>
        public bool IsOther { get; set; }
        /// <summary>
        /// 价格(元/规格)
        /// </summary>
        public double? Price { get; set; }
        /// <summary>
        /// M均耗量
        /// </summary>
        public double? MConsumption { get; set; }
        /// <summary>
        /// 调研人团队
        /// </summary>
        public string PreparedBy { get; set; }
        /// <summary>
        /// 调研时间
        /// </summary>
        public DateTime? PreparedDate { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 创建人ID
        /// </summary>
        public long CreateUserId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// 修改人ID
        /// </summary>
        public long ModifyUserId { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }
        /// <summary>
        /// 创建人名称
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改人名称
        /// </summary>
        public string ModifyUserName { get; set; }
        /// <summary>
        /// ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 消耗量调研图片分页列表dto集合
        /// </summary>
        public List<ConsumptionPhoto> KaCompetitiveSurveyPhotoListDtos { get; set; }
    }

    /// <summary>
    /// This photo type is shared with ConsumptionParam, so photos loaded with a row can be sent
    /// back as they are.
    /// </summary>
    public class ConsumptionPhoto
    {
        /// <summary>
        /// 调研Id
        /// </summary>
        public long SurveyId { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string PhotoPath { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// This is carried as a string and never interpreted here.
        /// </summary>
        public string RowVersion { get; set; }
        /// <summary>
        /// 图片路径错误重发时保存缓存地址
        /// </summary>
        public string PhotoPathUrl { get; set; }
        /// <summary>
        /// This is the photo's own id, separate from SurveyId.
        /// </summary>
        public long Id { get; set; }
    }
}
