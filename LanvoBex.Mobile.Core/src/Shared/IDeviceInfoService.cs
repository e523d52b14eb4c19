namespace LanvoBex.Mobile.Core.Shared
{
    /// <summary>
    /// Read-only device identity data, supplied per platform.
    /// </summary>
    public interface IDeviceInfoService
    {
        /// <summary>
        /// Identifier of this device installation.
        /// </summary>
        string DeviceUUId { get; }

        /// <summary>
        /// 硬件厂商
        /// </summary>
        string DeviceBrand { get; }

        /// <summary>
        /// 硬件版本
        /// </summary>
        string DeviceOsVersion { get; }


        /// <summary>
        /// 硬件制造商
        /// </summary>
        string DeviceManufacturer { get; }

        /// <summary>
        /// 硬件型号
        /// </summary>
        string DeviceModel { get; }
    }
}
