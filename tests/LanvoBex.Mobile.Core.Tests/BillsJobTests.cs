using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 7, order lists: the order list's filter panel turns the chosen states into the list
    /// query, and voiding an order changes its row to the voided state.
    /// </summary>
    public class BillsJobTests
    {
        [Fact]
        public void Order_list_filter_queries_the_chosen_states_only()
        {
            var filter = new OrderFilterViewModel(null);
            // As the order list does when it opens the filter panel.
            filter.SetWithLastQuery();
            var audited = filter.OrderStateParam.Single(option => option.Text == "审核");

            audited.ClickCommand.Execute(null);
            filter.QueryCommand.Execute(null);
            Assert.Equal(new List<long> { (long)BillStatusEnum.Audited }, filter.LastQuery.StatusIds);

            audited.ClickCommand.Execute(null);
            filter.QueryCommand.Execute(null);
            Assert.Empty(filter.LastQuery.StatusIds);
        }

        [Fact]
        public void Destroying_an_order_turns_its_row_to_voided()
        {
            var order = new SaleOrderItemViewModel(new SaleOrderMobileRetDto { Id = 5, StatusId = (int)BillStatusEnum.Created, StatusName = "新建" });
            Assert.True(order.IsCancelEnabled);

            order.OnDestroyBeging();
            Assert.True(order.DestroyOrderRunning);
            order.ChangeOrderStatusToDestroy("作废订单");

            Assert.Equal((int)BillStatusEnum.Deleted, order.StatusId);
            Assert.Equal("作废订单", order.StatusName);
            Assert.False(order.IsCancelEnabled);
            Assert.False(order.DestroyOrderRunning);
        }
    }
}
