/*
 * Paging parameters that Refit sends under the aliases pagesize, pagenum and sort. They default to
 * page 1 with 10 items and an empty sort. The generic subclass adds a condition object sent as
 * condition.
 */
using Refit;

namespace LanvoBex.Mobile.Data.Request.Query
{
    public class QueryPageParams
    {
        public const int MaxPageSize = 999;

        [AliasAs("pagesize")]
        public int PageSize { get; set; } = 10;

        [AliasAs("pagenum")]
        public int PageNum { get; set; } = 1; 
        [AliasAs("sort")]
        public string Sort { get; set; } = "";

        public QueryPageParams()
        {

        }

        public QueryPageParams(int pageNum, int pageSize,string sort="") {
            this.PageNum = pageNum;
            this.PageSize = pageSize; 
            this.Sort = sort;

        }

        /// <summary>
        /// Each read of Max returns a new instance. SingleonePage below is one shared static
        /// instance holding the same values, page 1 and size 999.
        /// </summary>
        public static QueryPageParams Max { get => new QueryPageParams(1, MaxPageSize, ""); }

        public static readonly QueryPageParams SingleonePage = new QueryPageParams(1, 999, "");
    }

    public class QueryPageParams<T> : QueryPageParams
    {
        [AliasAs("condition")]
        public T Condition { get => this.condition; set => this.condition = value; }
        private T condition = default;

        public QueryPageParams() : base()
        {

        } 
    }



}
