namespace LanvoBex.Mobile.Stores
{
    /// <summary>
    /// 应用架构
    /// </summary>
    public interface IAppScaffold
    {
        /// <summary>
        /// 计算两个坐标的直线距离
        /// </summary>
        /// <param name="sourceLat"></param>
        /// <param name="sourceLng"></param>
        /// <param name="destLat"></param>
        /// <param name="destLng"></param>
        /// <returns></returns>
        double CalculateDistance(double sourceLat, double sourceLng, double destLat, double destLng);

        /// <summary>
        /// The current user's identity and company context.
        /// </summary>
        long EmpId { get; }

        string EmpName { get; }

        string UserName { get; }

        long UserId { get; }

        /// <summary>
        /// This appears to match BelongTypeEnum values, given the name, but it is an int here and
        /// nothing converts it.
        /// </summary>
        int BelongType { get; }

        long CompanyId { get; }

        bool IsAdmin { get; }
    }

}
