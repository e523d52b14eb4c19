/*
 * Adds an IBaseDataService extension that empties BaseDataService's static distributor cache.
 */
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
	/// <summary>
	/// 客户端网络服务
	/// </summary>
	public static class BaseDataServiceExtension
	{
		/// <summary>
		/// 清除分销商的缓存信息
		/// </summary>
		public static void ClearDistributorCache(this IBaseDataService service)
		{
			// The cache is static, so this clears it for every BaseDataService instance.
			BaseDataService._cachedDistributors.Clear();
		}
	}
}
