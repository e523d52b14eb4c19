using LanvoBex.Mobile.Data.Models.CarShip;
using LanvoBex.Mobile.Data.Models.DistributorDriversModel;
using LanvoBex.Mobile.Data.Models.DistributorDriversModel.Request;
using LanvoBex.Mobile.Stores.Core.Request;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 车船信息
    /// </summary>
    [Table("car_ship")]
    public class CarShipEntity: BaseEntity<long>
    {
        /// <summary>
        /// 车船名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 公司id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 合同ID
        /// </summary>
        public long DistributorContractId { get; set; }
    }
}
