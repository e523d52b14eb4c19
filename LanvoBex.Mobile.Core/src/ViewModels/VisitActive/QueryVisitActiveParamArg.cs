/*
 * Immutable pair of search keyword and filter, created by the tab host for each query and stored
 * by every list for its page requests.
 */
using LanvoBex.Mobile.Data.Models.VisitActive;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    /// <summary>
    /// 拜访动销查询参数
    /// </summary>
    public class QueryVisitActiveParamArg
    {
        public QueryVisitActiveParamArg(string searchKeyword, VisitActiveFilterParam visitActiveFilterParam)
        {
            SearchKeyword = searchKeyword;
            FilterParam = visitActiveFilterParam;
        }

        public string SearchKeyword { get; }
        public VisitActiveFilterParam FilterParam { get; }
    }
}
