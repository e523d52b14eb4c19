namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 创建用户巡访城市
    /// </summary>
    public class UserVisitCityCreateOrUpdateDto
    {

        /// <summary>
        /// 主键Id
        /// </summary>
        public long? Id { get; set; }

        /// <summary>
        /// 公司id 商客
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 用户id
        /// </summary>
        public long UserId { get; set; }


        /// <summary>
        /// 城市Id
        /// </summary>
        public long CityId { get; set; }
    }
}
