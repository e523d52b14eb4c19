/*
 * Row kinds in the visit and activity list, covering customer headers, summaries, replies,
 * dividers and the pool card.
 */
namespace LanvoBex.Mobile.Core.Models.VisitActive
{
    public enum VisitActiveItemType
    {
        ClientCustomerHeader,
        KaCustomerHeader,
        SubsidiaryCustomerHeader,
        SummaryItem,
        VisitHeaderItem,
        ActiveHeaderItem,
        ReplyItem,
        DividerItem,
        CustPool   // 卡名：客户池
    }
}
