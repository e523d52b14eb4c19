using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Activities;

namespace LanvoBex.Mobile.Data.ImageAi
{
    /// <summary>
    /// AI recognition result for a check. PhotoList uses this namespace's
    /// ActivityCheckAiResultPhotoDto, not the Activities one.
    /// </summary>
    [JsonObject]
    public class AiResultsDto
    {
        /// <summary>
        /// 检查Id
        /// </summary>
        public long CheckId { get; set; }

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
        /// 堆头陈列面积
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
        /// 店铺地址
        /// </summary>
        public string ShopAddress { get; set; }

        /// <summary>
        /// 大排面照片
        /// </summary>
        public List<ActivityCheckAiResultPhotoDto> PhotoList { get; set; }

    }

    /// <summary>
    /// Separate type from the Activities class of the same name. Here Area is a string, not a
    /// decimal, and there are no product aggregates, so the two cannot be swapped.
    /// </summary>
    public class ActivityCheckAiResultPhotoDto
    {
        /// <summary>
        /// Display type name recognized for this photo.
        /// </summary>
        public string ShowTypeName { get; set; }
        /// <summary>
        /// Area arrives as text and is not parsed here.
        /// </summary>
        public string Area { get; set; }
        /// <summary>
        /// Raw photo key and URL.
        /// </summary>
        public string PhotoKey { get; set; }
        public string PhotoUrl { get; set; }
        /// <summary>
        /// Marked copy of the photo.
        /// </summary>
        public string MarkedPhotoKey { get; set; }
        public string MarkedPhotoUrl { get; set; }
        /// <summary>
        /// 允许附件过期
        /// </summary>
        public bool IsRemakePhoto { get; set; } = false;

        /// <summary>
        /// 允许附件相似/图片错误
        /// </summary>
        public bool IsSimilarPhoto { get; set; }

        /// <summary>
        /// 允许附件相同
        /// </summary>
        public bool IsSamePhoto { get; set; }

        /// <summary>
        /// 相似附件
        /// </summary>
        public List<string> SimilarPhotoList { get; set; }
        /// <summary>
        /// 相同附件
        /// </summary>
        public List<string> SamePhotoList { get; set; }

        /// <summary>
        /// 大排面商品 一个商品一行
        /// </summary>
        public List<ActivityCheckAiResultProductDto> ProductList { get; set; }
    }
}
