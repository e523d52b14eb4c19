/*
 * Builds a system parameter query; the convenience constructor chains to the parameterless one so
 * that KeyNames exists before any keys are appended.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class SysParamQueryCondition
    {
        public SysParamQueryCondition()
        {
            // Only KeyNames is created here; DistributorIds stays null unless the other
            // constructor or a caller sets it.
            KeyNames = new List<string>();
        }
        /// <summary>
        /// 系统参数查询对象
        /// code为系统参数名称（sys_param_key）
        /// </summary>
        public SysParamQueryCondition(long companyId, long distributorId, params string[] keys) : this()
        {
            CompanyId = companyId;
            // A distributorId of 5 gives [5], while 0 or a negative value gives an empty list.
            DistributorIds = distributorId > 0 ? new List<long> { distributorId } : new List<long>();
            // Runs after this(), so KeyNames is already non-null, and passing no keys leaves it
            // empty.
            KeyNames.AddRange(keys);
        }

        /// <summary>
        /// Key列表
        /// 可为空，为空时不进行KeyName过滤
        /// </summary>
        public List<string> KeyNames { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public List<long> DistributorIds { get; set; }
    }
}
