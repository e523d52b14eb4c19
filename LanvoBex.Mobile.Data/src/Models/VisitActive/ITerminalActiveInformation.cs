using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Customer.Visit;

namespace LanvoBex.Mobile.Data.Models.VisitActive
{
    /// <summary>
    /// The numbers are nullable doubles, so a missing value is null and not zero.
    /// </summary>
    public interface ITerminalActiveInformation
    {
        /// <summary>
        /// 是否写入销售
        /// </summary>
        bool IsWirteSaleData { get;}
        /// <summary>
        /// 食用油
        /// </summary>
        double? Oil { get; }


        /// <summary>
        /// 大米
        /// </summary>
        double? Rice { get;}

        /// <summary>
        /// 日化
        /// </summary>
        double? DailyChemicals { get;}

        /// <summary>
        /// 酱油/调味油
        /// </summary>
         double? Sauce { get; }

        /// <summary>
        ///折合成本
        /// </summary>
        double? Cost { get;}

        /// <summary>
        /// 活动配置id
        /// </summary>
        long? ActiveTypeConfigId { get; }

        /// <summary>
        /// 任务列表
        /// </summary>
        List<VisitOrActivePhoto>  ActivePhotos { get; }

        /// <summary>
        /// 拜访记录
        /// </summary>
        string ActiveContent { get; }

        /// <summary>
        /// SigninKey has no comment.
        /// </summary>
        string SigninKey { get; }
    }
}
