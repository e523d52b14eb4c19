/*
 * Carries the image-recognition result of one activity check: check-level pass statuses and
 * reasons in ActivityCheckAiResultDto, and one ActivityCheckAiResultPhotoDto per photo in
 * PhotoList. Each photo keeps its raw ProductList, one row per detected product, and two views
 * over it that are computed on first read and then cached. ProductCount is the number of distinct
 * code-and-name pairs, and Products has one merged row per layer, code and name. Neither cache is
 * ever reset, so ProductList must be complete before either is read; assigning a new list later
 * leaves both stale.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.Activities
{
    /// <summary>
    /// 图片识别详情数据
    /// </summary>
    public class ActivityCheckAiResultDto
    {
        public long CheckId { get; set; }
        public long ChannelTypeId { get; set; }
        public long RootInvestTypeId { get; set; }

        /// <summary>
        /// 是否执行了 AI 识别
        /// 目前有两种情况不会执行
        /// 1. 对应的客户不需要执行识别
        /// 2. 对应的客户名称为 Common
        /// 
        /// 1 _执行，2 _不执行
        /// </summary>
        public int AiExecStatus { get; set; }
        /// <summary>
        /// 状态描述
        /// </summary>
        public string AiExecStatusDesc { get; set; }

        /// <summary>
        /// Values of AiExecStatus: recognition ran (1), was not run for this customer (2), failed
        /// (3); anything else is unknown.
        /// </summary>
        public static class AiResultExecStatus
        {
            /// <summary>
            /// An int defaults to 0, so an AiExecStatus that was never set or is missing from the
            /// JSON reads as AiExecStatusUnknown.
            /// </summary>
            public const int AiExecStatusUnknown = 0;
            public const int AiExecStatusApprove = 1;
            public const int AiExecStatusNone = 2;
            public const int AiExecStatusFailure = 3;
        }

        /// <summary>
        /// 是否显示匹配结果
        /// </summary>
        public bool IsShowMatchResult { get; set; }

        /// <summary>
        /// 是否显示横幅识别结果
        /// </summary>
        public bool IsShowBannerResult { get; set; }
        /// <summary>
        /// 陈列类型Id
        /// </summary>
        public long ShowTypeId { get; set; }
        /// <summary>
        /// 陈列类型
        /// </summary>
        public string ShowTypeName { get; set; }

        /// <summary>
        /// 是否通过
        /// </summary>
        public int ShowTypePassStatus { get; set; }

        /// <summary>
        /// 不通过原因
        /// </summary>
        public string ShowTypeNoPassReason { get; set; }

        /// <summary>
        /// 陈列面积
        /// </summary>
        public decimal ShowArea { get; set; }

        /// <summary>
        /// Carried separately from PileShowAreaPercent; nothing in this class derives one from the
        /// other.
        /// </summary>
        public decimal PileShowArea { get; set; }
        /// <summary>
        /// 堆头陈列面积占比
        /// </summary>
        public decimal PileShowAreaPercent { get; set; }

        /// <summary>
        /// 是否通过
        /// </summary>
        public int PileShowPassStatus { get; set; }

        /// <summary>
        /// 不通过原因
        /// </summary>
        public string PileShowNoPassReason { get; set; }

        /// <summary>
        /// 是否通过
        /// </summary>
        public int ShowLayoutPassStatus { get; set; }
        /// <summary>
        /// 不通过原因
        /// </summary>
        public string ShowLayoutNoPassReason { get; set; }

        /// <summary>
        /// 集合明细
        /// </summary>
        public string ItemGroupName { get; set; }
        /// <summary>
        /// 是否通过
        /// </summary>
        public int ItemGroupPassStatus { get; set; }
        /// <summary>
        /// 不通过原因
        /// </summary>
        public string ItemGroupNoPassReason { get; set; }
        /// <summary>
        /// 检查人
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 检查人账号
        /// </summary>
        public string UserAccount { get; set; }
        /// <summary>
        /// 陈列时间
        /// </summary>
        public DateTime CheckTime { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 店铺编码
        /// </summary>
        public string ShopCode { get; set; }

        /// <summary>
        /// 标准店铺编码
        /// </summary>
        public string StandardShopCode { get; set; }
        /// <summary>
        /// 店铺地址
        /// </summary>
        public string ShopAddress { get; set; }

        /// <summary>
        /// 大排面照片
        /// </summary>
        public List<ActivityCheckAiResultPhotoDto> PhotoList { get; set; }
    }

    /// <summary>
    /// A class of the same name is also declared in LanvoBex.Mobile.Data.ImageAi. Code inside that
    /// namespace resolves the name to its own type first, even though it imports this namespace.
    /// </summary>
    public class ActivityCheckAiResultPhotoDto
    {
        /// <summary>
        /// Cache for ProductCount; null means not computed yet, and after the first read it holds
        /// the count, including 0.
        /// </summary>
        private int? _productCount;

        /// <summary>
        /// Photo-level verdict fields, set independently; nothing here copies them from the
        /// check-level fields of the same names.
        /// </summary>
        public string ShowTypeName { get; set; }
        public int ShowTypePassStatus { get; set; }
        public string ShowTypeNoPassReason { get; set; }

        /// <summary>
        /// 不通过原因
        /// </summary>
        public string PileShowNoPassReason { get; set; }
        public string ShowLayoutNoPassReason { get; set; }
        public string ItemGroupNoPassReason { get; set; }
        /// <summary>
        /// Typed decimal here, while the ImageAi photo class of the same name types Area as string.
        /// </summary>
        public decimal Area { get; set; }

        public int ImageLayout { get; set; }
        public string PhotoKey { get; set; }
        public string PhotoUrl { get; set; }
        /// <summary>
        /// Stored independently of PhotoKey and PhotoUrl; nothing here derives one pair from the
        /// other.
        /// </summary>
        public string MarkedPhotoKey { get; set; }
        public string MarkedPhotoUrl { get; set; }
        /// <summary>
        /// 允许附件过期
        /// </summary>
        public bool IsRemakePhoto { get; set; } = false;

        /// <summary>
        /// 对应附件过期状态
        /// </summary>
        public int RemakePhotoStatus { get; set; }

        /// <summary>
        /// 允许附件相似/图片错误
        /// </summary>
        public bool IsSimilarPhoto { get; set; }

        /// <summary>
        /// 对应附件相似/图片错误状态
        /// </summary>
        public int SimilarPhotoStatus { get; set; }

        /// <summary>
        /// 允许附件相同
        /// </summary>
        public bool IsSamePhoto { get; set; }

        /// <summary>
        /// 对应附件相同状态
        /// </summary>
        public int SamePhotoStatus { get => IsSamePhoto ? 1 : 0; }
        /// <summary>
        /// 相似附件
        /// </summary>
        public List<string> SimilarPhotoList { get; set; }
        /// <summary>
        /// 相同附件
        /// </summary>
        public List<string> SamePhotoList { get; set; }
        /// <summary>
        /// 过期附件
        /// </summary>
        public List<string> RemakePhotoList { get; set; }

        /// <summary>
        /// 大排面商品 一个商品一行
        /// </summary>
        public List<ActivityCheckAiResultProductDto> ProductList { get; set; }

        /// <summary>
        /// 分类数量
        /// </summary>
        public int ProductCount { get
            {
                // Computed on the first read only. Newtonsoft serializes public get-only
                // properties, so serializing this object also computes and caches the count.
                if (_productCount == null)
                {
                    // Drops rows with a blank ProductName or ProductCode, then groups by code and
                    // name, ignoring Layer. Example: (A,"Cola",layer 1), (A,"Cola",layer 2),
                    // (B,"Tea") and (C,"") give 2. A null ProductList yields 0 through ??.
                    _productCount = ProductList?.Where(t => !string.IsNullOrWhiteSpace(t.ProductName) && !string.IsNullOrWhiteSpace(t.ProductCode))
                        .GroupBy(g => new { g.ProductCode, g.ProductName }).Count() ?? 0;
                }
                return _productCount.Value;
            }
        }

        /// <summary>
        /// Cache for Products, filled on the first read and then returned unchanged.
        /// </summary>
        private List<ActivityCheckAiResultProductDto> _products = null;
        /// <summary>
        /// Kept out of JSON, so only the raw ProductList is written and read, and Products is
        /// derived from it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<ActivityCheckAiResultProductDto> Products { get
            {
                if (_products == null)
                {
                    // A null or empty ProductList takes the else branch, so Products is never
                    // null.
                    if (this.ProductList?.Any() == true)
                    {
                        // Groups non-blank rows by layer, code and name. The other fields come
                        // from the first row of each group, so differing item-group values or
                        // photo urls within a group are lost. Example: (layer 1, A, Cola) twice
                        // and (layer 2, A, Cola) once give two rows, while ProductCount for the
                        // same input is 1.
                        _products = this.ProductList.Where(t => !string.IsNullOrWhiteSpace(t.ProductName) && !string.IsNullOrWhiteSpace(t.ProductCode))
                            .GroupBy(g => new { g.Layer, g.ProductCode, g.ProductName })
                            .Select(s => new ActivityCheckAiResultProductDto
                            {
                                Layer = s.Key.Layer,
                                ProductCode = s.Key.ProductCode,
                                ProductName = s.Key.ProductName,
                                ItemGroupName = s.FirstOrDefault()?.ItemGroupName ?? string.Empty,
                                ItemGroupPassStatus = s.FirstOrDefault()?.ItemGroupPassStatus ?? 0,
                                ItemGroupNoPassReason = s.FirstOrDefault()?.ItemGroupNoPassReason ?? string.Empty,
                                ProductPhotoUrl = s.FirstOrDefault()?.ProductPhotoUrl ?? string.Empty,
                                LayerNum = s.FirstOrDefault()?.LayerNum ?? 0,
                            }).ToList();
                    }
                    else
                    {
                        _products = new List<ActivityCheckAiResultProductDto>();
                    }
                }
                // The same cached instance is returned on every read, so items a caller adds or
                // removes stay in later reads.
                return _products;
            }
        }
    }
}
