using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    /// <summary>
    /// One display-standard check upload; Id and ErrorMsg are JsonIgnore, so they stay on the
    /// device and are never sent.
    /// </summary>
    public class SaleStandardCommitDto
    {
        /// <summary>
        /// sfa系统生成的Id：如果修改陈列建议 传入Id
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        [JsonIgnore]
        public string ErrorMsg { get; set; }
        /// <summary>
        /// 签到Key
        /// </summary>
        public string SigninKey { get; set; }

        /// <summary>
        /// 标准Id
        /// </summary>
        public long StandardId { get; set; }

        /// <summary>
        /// 陈列标准编码
        /// </summary>
        public string SaleStandardCode { get; set; }

        /// <summary>
        /// 标准客户Id
        /// </summary>
        public long StandardCustomerId { get; set; }

        /// <summary>
        /// 门店Id
        /// </summary>
        public long TerminalCustomerId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// MMPKey：标识陈列标准Id（陈列检查唯一）
        /// 图片归档和过去回显
        /// </summary>
        public string MMPKey { get; set; }

        /// <summary>
        /// 图片归档和过去回显
        /// </summary>
        public string MMPKeySNO { get; set; }

        /// <summary>
        /// 检查时间
        /// </summary>
        public DateTime CheckTime { get; set; }

        /// <summary>
        /// 固定问题答案
        /// </summary>
        public FixedQuestionCommitDto FixedQuestionAnswer { get; set; }
        /// <summary>
        /// 其他问题项目服务提交模型
        /// </summary>
        public SaleStandardOtherFixedCommitDto OtherFixedAnswer { get; set; }

        /// <summary>
        /// 指定产品线固定题目服务提交模型(List<CL,FR,等>)
        /// </summary>
        public List<SaleStandardProdlineFixedCommitDto> ProdLineFixedAnswers { get; set; }

        /// <summary>
        /// 是否联网
        /// </summary>
        public string NetworkAccess { get; set; }

        /// <summary>
        /// 陈列面
        /// </summary>
        public List<SaleStandardExhibitionCommitDto> Exhibitions { get; set; } = new List<SaleStandardExhibitionCommitDto>();

        /// <summary>
        /// 陈列内容
        /// </summary>
        public List<SaleStandardMerchandisingCommitDto> Merchandisings { get; set; } = new List<SaleStandardMerchandisingCommitDto>();

        /// <summary>
        /// Sku 陈列面
        /// </summary>
        public List<SaleStandardSaleskuCommitDto> Saleskus { get; set; } = new List<SaleStandardSaleskuCommitDto>();

        /// <summary>
        /// 货架
        /// </summary>
        public List<DetailShelfCommitDto> Shelfs { get; set; } = new List<DetailShelfCommitDto>();

        /// <summary>
        /// SKU
        /// </summary>
        public List<SaleStandardSkuDetailCommitDto> SkuDetails { get; set; } = new List<SaleStandardSkuDetailCommitDto>();

        /// <summary>
        /// 品牌偏好
        /// </summary>
        public List<SaleStandardBreedsCommitDto> Breeds { get; set; } = new List<SaleStandardBreedsCommitDto>();
    }

    /// <summary>
    /// Shared product hierarchy keys for every committed detail, copied from the standard
    /// definition.
    /// </summary>
    public class SaleStandardBaseCommitDto
    {
        public long Id { get; set; }

        public long ProdLineId { get; set; }

        public long ManagementBrandId { get; set; }

        public long ProdBreedId { get; set; }

        public long ProdCategoryId { get; set; }

        public long ProdBrandId { get; set; }

        public long ProdSpecId { get; set; }

        public long ProdBaseSpecId { get; set; }

        public long ProdId { get; set; }

        /// <summary>
        /// Copies every key from the definition row, including Id; SaleStandardId is not copied.
        /// </summary>
        public void SetBaseFields(SaleStandardDetailBaseDto dto)
        {
            this.Id = dto.Id;
            this.ProdLineId = dto.ProdLineId;
            this.ManagementBrandId = dto.ManagementBrandId;
            this.ProdBreedId = dto.ProdBreedId;
            this.ProdCategoryId = dto.ProdCategoryId;
            this.ProdBrandId = dto.ProdBrandId;
            this.ProdSpecId = dto.ProdSpecId;
            this.ProdBaseSpecId = dto.ProdBaseSpecId;
            this.ProdId = dto.ProdId;
        }
    }

    /// <summary>
    /// 陈列内容-陈列服务提交模型
    /// </summary>
    public class SaleStandardMerchandisingCommitDto : SaleStandardBaseCommitDto
    {
        /// <summary>
        /// 填写的陈列数量:standard为非精准型（=5），exact为精准型（>=0
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 陈列队标签选中项（多选情况）：1、伸位；2、色带；3、导向；4、手写；5、视频；7、新标签，8、K位；0、其他
        /// </summary>
        public List<string> SelectedTags { get; set; }

        /// <summary>
        /// Photo archive keys; PhotoItems pairs each URL with its key.
        /// </summary>
        public List<string> PhotoUrls { get; set; }

        public List<SaleStandardPhotoDto> PhotoItems { get; set; }
    }

    /// <summary>
    /// 陈列面-陈列服务提交模型
    /// </summary>
    public class SaleStandardExhibitionCommitDto : SaleStandardBaseCommitDto
    {


        /// <summary>
        /// 填写的公司陈列面总值:standard为非精准型（0~100的小数8位数点），exact为精准型（0>=0的小数8位数点）
        /// </summary>
        public decimal? OurCompanyCount { get; set; }

        /// <summary>
        /// 填写的 公司及竞品的总值:standard为非精准型（=100），exact为精准型（>0）
        /// </summary>
        public decimal? Total { get; set; }

        /// <summary>
        /// 归档Key
        /// </summary>
        public List<string> PhotoUrls { get; set; }
    }

    /// <summary>
    /// Sku 陈列面 -陈列服务提交模型 
    /// </summary>
    public class SaleStandardSaleskuCommitDto : SaleStandardBaseCommitDto
    {
        /// <summary>
        /// 填写的公司陈列面总值:standard为非精准型（0~100的小数8位数点），exact为精准型（0>=0的小数8位数点）
        /// </summary>
        public int? OurCompanyCount { get; set; }
    }

    /// <summary>
    /// 货架 - 陈列
    /// </summary>
    public class DetailShelfCommitDto : SaleStandardBaseCommitDto
    {
        /// <summary>
        /// 填写的公司的货架：standard为非精准型（0~100的小数8位数点），exact为精准型（0>=0的小数8位数点）
        /// </summary>
        public decimal? OurCompanyRate { get; set; }
        ///<summary>
        /// 填写的公司的货架
        ///</summary>
        [JsonProperty("OurShelfQty")]
        public decimal? ShelfCountOfWelnoto { get; set; }

        /// <summary>
        /// 填写的公司及竞品的总量：standard为非精准型（=100），exact为精准型（>0）
        /// </summary>
        [JsonProperty("AllShelfQty")]
        public decimal? ShelfCountOfMarket { get; set; }

        /// <summary>
        /// 填写的专属品牌货架：standard为非精准型（0~100的小数8位数点），exact为精准型（0>=0的小数8位数点）
        /// </summary>
        public decimal? OlivoilaRate { get; set; }

        /// <summary>
        /// 归档Key 标准检查 提交的陈列
        /// </summary>
        public List<string> PhotoUrls { get; set; }

        /// <summary>
        /// 归档Key 专属检查 提交的陈列
        /// </summary>
        public List<string> OlivoilaPhotoUrls { get; set; }

        /// <summary>
        /// Shelf total for the line, kept apart from the market count, which is sent as
        /// AllShelfQty.
        /// </summary>
        public decimal? Total { get; set; }

    }

    /// <summary>
    /// SKU - 陈列
    /// </summary>
    public class SaleStandardSkuDetailCommitDto : SaleStandardBaseCommitDto
    {
        /// <summary>
        /// 是否铺货：0，否；1，是；
        /// </summary>
        public bool IsDistribution { get; set; }
        /// <summary>
        /// 是否压货：0，否；1，是；
        /// </summary>
        public bool? IsPriceDisruption { get; set; }
        /// <summary>
        /// 是否重点品：0，否；1，是；
        /// </summary>
        public bool IsKeySKU { get; set; }
        /// <summary>
        /// 实际售价为-1,见 促销售价
        /// </summary>
        public decimal? PromotionPrice { get; set; }

        /// <summary>
        /// Photo archive keys for this SKU; PhotoItems carries URL and key pairs.
        /// </summary>
        public List<string> PhotoUrls { get; set; }

        public List<SaleStandardPhotoDto> PhotoItems { get; set; }

        /// <summary>
        /// （实际售价不为-1的格式为“包装数量个/包装规格/售价”）
        /// </summary>
        public decimal PromotePrice { get; set; }
    }

    /// <summary>
    /// 品牌偏好 - 陈列格式
    /// </summary>
    public class SaleStandardBreedsCommitDto : SaleStandardBaseCommitDto
    {
        /// <summary>
        /// Hides the base Id and ProdLineId; SetBaseFields writes the base members, not these, so
        /// the two can differ.
        /// </summary>
        public long Id { get; set; }

        public long ProdLineId { get; set; }

        /// <summary>
        /// 客户品牌配置：1，是；0，否；
        /// </summary>
        public bool? IsBreedCheck { get; set; }

        /// <summary>
        /// 题目类型：0，否；1，压货填写；2，前三上货填写；3，采购金额达标填写；4，活动产品
        /// </summary>
        public int? BreedTopicType { get; set; }
    }

    /// <summary>
    /// 固定问题 提交的陈列详情
    /// </summary>
    public class FixedQuestionCommitDto
    {

        /// <summary>
        /// 您有没有测量过堆头长度和面积？
        /// 堆头长度与面积对应关系：0:堆头长度≤2米；1:堆头长度1.5～2.5米/面积≤1.8平方米；2:堆头长度≥2.5米/面积1.8～2.7平方米；3:堆头长度＞2.5米/面积＞2.7平方米；4:其他
        /// </summary>
        public List<string> StackExhibitionLocation { get; set; }

        /// <summary>
        /// 您如何区分公司各品牌？ 0:有专属堆头；1:有专属货架；2:有专属展示架；3:当前陈列较好；4:活动产品都陈列在一起，没集中专属陈列
        /// </summary>
        public List<string> ExhibitionBrands { get; set; }

        /// <summary>
        /// 您如何把店内的活动信息和产品陈列在一起？ 0:活动产品摆放到货架；1:活动产品摆放到堆头；2:活动产品摆放在专用赠品区；3:货架边贴活动POP；4:门店不会把活动产品摆放在一起
        /// </summary>
        public List<string> Merchandising { get; set; }

        /// <summary>
        /// 是否有餐饮专用油类海报
        /// </summary>
        public decimal? OilPosterRate { get; set; }

        /// <summary>
        /// 是否有餐饮专用油类海报的图片
        /// </summary>
        public List<string> OilPosterPhotoUrls { get; set; }

        /// <summary>
        /// 是否有餐饮专用米类海报
        /// </summary>
        public decimal? RicePosterRate { get; set; }

        /// <summary>
        /// 是否有餐饮专用米类海报的图片
        /// </summary>
        public List<string> RicePosterPhotoUrls { get; set; }

        /// <summary>
        /// Per-product-line counts for the fixed questions.
        /// </summary>
        public List<FixedQuestionForProductLine> FixedQuestionForProductLines { get; set; }
    }

    /// <summary>
    /// Fixed answers for one product line; the nullable flags keep "not answered" apart from false.
    /// </summary>
    public class SaleStandardProdlineFixedCommitDto
    {
        public long Id { get; set; }

        public long ProdLineId { get; set; }

        /// <summary>
        /// 是否有公司产品
        /// </summary>
        public bool? IsMyCompanyProd { get; set; }

        /// <summary>
        /// 是否有竞品
        /// </summary>
        public bool? IsCompetitor { get; set; }

        /// <summary>
        /// 当月是否有公司新品上市货架？
        /// </summary>
        public bool? MonthIsHaveNewProd { get; set; }

        /// <summary>
        /// 当月是否有公司新品上市货架？的名称
        /// </summary>
        public string MonthIsHaveNewProdName { get; set; }

        /// <summary>
        /// 当月是否有公司定制产品上市货架（仅限厨房油？
        /// </summary>
        public bool? MonthIsHaveCustomizedProd { get; set; }

        /// <summary>
        /// 当月是否有公司定制产品上市货架（仅限厨房油？的名称
        /// </summary>
        public string MonthIsHaveCustomizedProdName { get; set; }
    }

    /// <summary>
    /// Other fixed-question answers; the nullable fields keep "not answered" apart from false and
    /// zero.
    /// </summary>
    public class SaleStandardOtherFixedCommitDto
    {
        public long Id { get; set; }

        /// <summary>
        /// 您是否了解高库存情况
        /// </summary>
        public bool? IsHighStockCheck { get; set; }

        /// <summary>
        /// 高库存产品名称
        /// </summary>
        public string HighStockCheckProdName { get; set; }

        /// <summary>
        /// 高库存数量
        /// </summary>
        public decimal? HighStockCheckStock { get; set; }

        /// <summary>
        /// 高库存提醒日期
        /// </summary>
        public DateTime? HighStockCheckDate { get; set; }

        /// <summary>              
        ///是否了解临期产品情况
        /// </summary>
        public bool? IsAgeGoodsCheck { get; set; }

        /// <summary>
        /// 临期产品名称
        /// </summary>
        public string AgeGoodsCheckProdName { get; set; }

        /// <summary>
        /// 临期产品数量
        /// </summary>
        public decimal? AgeGoodsCheckStock { get; set; }

        /// <summary>
        /// 临期产品提醒日期
        /// </summary>
        public DateTime? AgeGoodsCheckDate { get; set; }

        /// <summary>
        /// 终端客户是否有添加我司二维码或者其他友好商户载体
        /// </summary>
        public bool? IsFriendlyMerchantWay { get; set; }

        /// <summary>
        /// 建议原因
        /// </summary>
        public string SuggestReason { get; set; }

        /// <summary>
        /// 建议图片
        /// </summary>
        public List<string> PhotoUrls { get; set; }

        /// <summary>
        /// URL and key pairs for the suggestion photos.
        /// </summary>
        public List<SaleStandardPhotoDto> PhotoItems { get; set; }
    }

    /// <summary>
    /// Product-line entry for the fixed questions, keyed by Id.
    /// </summary>
    public class FixedQuestionForProductLine
    {
        public long Id { get; set; }

        /// <summary>
        /// 临期产品款数
        /// </summary>
        public int? TwoThirdsOfExpirationDateProductCount { get; set; }
    }

    /// <summary>
    /// Photo URL with its archive key.
    /// </summary>
    public class SaleStandardPhotoDto
    {
        public string PhotoUrl { get; set; }

        public string PhotoKey { get; set; }
    }
}
