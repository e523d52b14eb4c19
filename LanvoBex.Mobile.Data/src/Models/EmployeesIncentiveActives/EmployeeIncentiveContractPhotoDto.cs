namespace LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives
{
    /// <summary>
    /// 合同照片
    /// </summary>
    public class EmployeeIncentiveContractPhotoDto
    {
        /// <summary>
        /// 照片类型 正:F  反:R
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 照片key
        /// </summary>
        public string PhotoKey { get; set; }

        /// <summary>
        /// 照片路径
        /// </summary>
        public string PhotoUrl { get; set; }

        /// <summary>
        /// 是否是远程路径
        /// </summary>
        public bool IsRemotePath { get; set; } = false;
    }
}
