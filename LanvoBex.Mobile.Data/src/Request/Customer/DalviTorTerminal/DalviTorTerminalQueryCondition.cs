/*
 * Query filter for N-type terminals: IsValid is fixed to true, while CodeOrName and
 * IsNCustRelationship are optional.
 */
namespace LanvoBex.Mobile.Data.Request.Customer.DalviTorTerminal;

public class DalviTorTerminalQueryCondition
    {
        public string? CodeOrName { get; set; }

        public bool IsValid => true;

        /// <summary>
        /// 是否查询N类终端与客户关系
        /// </summary>
        public bool? IsNCustRelationship { get; set; }
    }
