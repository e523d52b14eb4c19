namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 查询用户城市
    /// </summary>
    public class UserVisitCityQueryRetDto
    {

        /// <summary>
        /// 用户城市Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 公司Id 商客
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 城市Id
        /// </summary>
        public long CityId { get; set; }

        /// <summary>
        /// 城市名称
        /// </summary>
        public string CityName { get; set; }
    }
}
