/*
 * Wholesale market search request: IsMdgMarket is fixed to true and NameOrCode is an optional
 * fuzzy search.
 */
namespace LanvoBex.Mobile.Data.Request.Customer.Fb;

public class WholesaleMarketReqDto
    {
        /// <summary>
        /// 市场类型编码为MDG
        /// </summary>
        public bool IsMdgMarket => true;

        /// <summary>
        /// 模糊查询，支持客户编码、客户名称、拼音字头
        /// </summary>
        public string? NameOrCode { get; set; }
    }
