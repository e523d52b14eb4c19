/*
 * Asks the user to pick a navigation app from a list; IAMapService.SelectNavi takes an
 * implementation, and the token allows the pick to be cancelled.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Services
{
    public interface INaviSelector
    {
        /// <summary>
        /// 返回选中的导航应用 对应于naviList从0开始的下标
        /// </summary>
        /// <param name="naviList">可以进行导航的应用列表</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> SelectNavi(IList<string> naviList,CancellationToken cancellationToken = default(CancellationToken));
    }
}
