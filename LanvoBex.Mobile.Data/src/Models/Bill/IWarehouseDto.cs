namespace LanvoBex.Mobile.Data.Models.Bill
{
    /// <summary>
    /// The id is a long, while its comment calls it a code.
    /// </summary>
    public interface IWarehouseDto
    {
        /// <summary>
        /// 仓库编码
        /// </summary>
        long WareHouseId { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        string WareHouseName { get; set; }
    }
}
