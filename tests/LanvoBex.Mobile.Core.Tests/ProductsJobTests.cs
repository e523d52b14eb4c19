using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Activities.Filters;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Activities;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Jobs 8 and 9 (stock transfer; activity lists and filters), on the Android stand-in's
    /// platform services as the start uses them.
    /// </summary>
    [Collection("XamarinForms")]
    public class ProductsJobTests
    {
        static ProductsJobTests() => Phone.Prepare();

        /// <summary>
        /// Job 8: a stock transfer needs two different warehouses and products; a copy is saved as a
        /// new transfer, each unit becoming a line with its quantity in minimum units.
        /// </summary>
        [Fact]
        public void Stock_transfer_is_checked_and_saved_line_by_unit()
        {
            var edit = new StockTransferEditViewModel { Id = 5, IsCopy = true };
            Assert.Equal("请选择移出仓库", edit.Validate());

            edit.SourceWarehouse = new WareHouseDto { Id = 1, Name = "车销仓", TypeCode = "6", DistributorId = 3, CompanyId = 2 };
            edit.TargetWarehouse = new WareHouseDto { Id = 1, Name = "车销仓", TypeCode = "6" };
            Assert.Equal("移出仓库和移入仓库不能相同", edit.Validate());

            edit.TargetWarehouse = new WareHouseDto { Id = 8, Name = "主仓", TypeCode = "1" };
            Assert.Equal("还货", edit.TypeName);
            Assert.Equal("请添加移库产品", edit.Validate());

            edit.Products.Add(new StockTransferProductItemModel
            {
                Id = 10,
                MinUnitFactor = 12,
                Units = new List<StockTransferProductUnitModel>
                {
                    new StockTransferProductUnitModel { Id = 1, Name = "箱", Quantity = 2, UnitFactor = 1 },
                    new StockTransferProductUnitModel { Id = 2, Name = "瓶", Quantity = 6, UnitFactor = 12 },
                },
            });
            Assert.Null(edit.Validate());

            var request = edit.CreateRequest();
            Assert.Equal(0, request.Id);
            Assert.Equal((1L, 8L, 3L), (request.SrcWareHouseId, request.DestWareHouseId, request.DistributorId));
            Assert.Equal(new[] { 24, 6 }, request.Details.Select(d => d.MinUnitQty));
        }

        /// <summary>
        /// Job 9: the activity filter keeps one check status at a time and writes the picked
        /// status and store visit into the list's query; a reset clears them again.
        /// </summary>
        [Fact]
        public void Activity_filter_writes_one_status_into_the_query()
        {
            var filter = new ActivityListFilterViewModel { LastQuery = new ActivityListQueryDto() };
            var notExecuted = filter.ActivityStatusItems.Single(s => s.Status == (int)ActivityCheckStatusEnum.NotExecute);
            var reached = filter.ActivityStatusItems.Single(s => s.Status == (int)ActivityCheckStatusEnum.Reached);

            notExecuted.ClickCommand.Execute(null);
            reached.ClickCommand.Execute(null);
            filter.GoToShopSwitchCommand.Execute("False");
            filter.QueryCommand.Execute(null);

            Assert.False(notExecuted.IsSelect);
            Assert.Equal(ActivityCheckStatusEnum.Reached, filter.LastQuery.ActivityCheckStatus);
            Assert.False(filter.LastQuery.IsToStore);

            filter.ResetCommand.Execute(null);
            filter.QueryCommand.Execute(null);
            Assert.Null(filter.LastQuery.ActivityCheckStatus);
            Assert.Null(filter.LastQuery.IsToStore);
        }
    }
}
