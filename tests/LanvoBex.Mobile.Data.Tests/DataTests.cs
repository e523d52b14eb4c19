using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xunit;

namespace LanvoBex.Mobile.Data.Tests
{
    /// <summary>
    /// Rules of the data part (LanvoBex.Mobile.Data) that order, print, photo-check and customer
    /// screens rest on.
    /// </summary>
    public class DataTests
    {
        [Theory]
        [InlineData(1L, 2, 2, 24)]     // base unit
        [InlineData(3L, 24, 2, 24)]    // minimum unit
        [InlineData(2L, 2, 0.5, 6)]    // auxiliary unit
        [InlineData(9L, 5, 0, 0)]      // a unit the product does not have
        public void CalculateQuantity_ConvertsByUnit(long unitId, decimal quantity, decimal baseQty, decimal minQty)
        {
            var product = new ProductDto { BaseUnitId = 1, AuxUnitId = 2, MinUnitId = 3, MinFactor = 12, AuxFactor = 4 };

            var result = product.CalculateQuantity(quantity, unitId);

            Assert.Equal((baseQty, minQty), (result.Item1, result.Item2));
        }

        [Theory]
        [InlineData(OrderItemType.Gift, "赠品")]
        [InlineData((OrderItemType)987654, null)]
        public void GetDescription_ReadsTheDescriptionAttribute(OrderItemType value, string expected)
        {
            Assert.Equal(expected, value.GetDescription());
        }

        [Fact]
        public void CreatePrintBill_MakesOneBillPerBillId_WithLineTypes()
        {
            var rows = new List<PrintSedoProductDto>
            {
                new PrintSedoProductDto { BillId = 1, CustName = "甲", ItemType = "Gift", Quantity = 2m, TotalAmount = 10.5m, BillDate = new DateTime(2024, 3, 1), SourceSysType = "" },
                new PrintSedoProductDto { BillId = 2, CustName = "乙", ItemType = "unknown", Quantity = 1m, SourceSysType = "16384" },
                new PrintSedoProductDto { BillId = 1, CustName = "甲", ItemType = null, Quantity = 3m },
            };

            var bills = rows.CreatePrintBill().ToList();

            Assert.Equal(new[] { "甲", "乙" }, bills.Select(b => b.CustomerName));
            Assert.Equal(new[] { OrderItemType.Gift, OrderItemType.Bill }, bills[0].Products.Select(p => p.OrderItemType));
            Assert.Equal(("10.5", "2024-03-01", 32L), (bills[0].TotalMoeny, bills[0].BillDate, bills[0].SourceSysTypeId));
            Assert.Equal((OrderItemType.Bill, 16384L), (bills[1].Products.Single().OrderItemType, bills[1].SourceSysTypeId));
        }

        [Fact]
        public void AiResult_CountsDistinctProducts_AndListsThemPerLayer()
        {
            var result = new ActivityCheckAiResultPhotoDto
            {
                ProductList = new List<ActivityCheckAiResultProductDto>
                {
                    new ActivityCheckAiResultProductDto { Layer = 1, ProductCode = "A", ProductName = "油", LayerNum = 3 },
                    new ActivityCheckAiResultProductDto { Layer = 2, ProductCode = "A", ProductName = "油", LayerNum = 2 },
                    new ActivityCheckAiResultProductDto { Layer = 1, ProductCode = "A", ProductName = "油", LayerNum = 9 },
                    new ActivityCheckAiResultProductDto { Layer = 1, ProductCode = "B", ProductName = "米", LayerNum = 1 },
                    new ActivityCheckAiResultProductDto { Layer = 1, ProductCode = "", ProductName = "无码", LayerNum = 4 },
                }
            };

            Assert.Equal(2, result.ProductCount);
            Assert.Equal(new[] { (1, "A", 3), (2, "A", 2), (1, "B", 1) },
                result.Products.Select(p => (p.Layer, p.ProductCode, p.LayerNum)));
        }

        [Fact]
        public void RegionDetail_TakesProvinceAndCityFromThePath()
        {
            var county = new RegionDto { Id = 110101, Name = "东城区", FullName = "北京/北京市/东城区", FullPath = "11/1101/110101" };

            var detail = new RegionDetailResultDto(county);

            Assert.Equal((11L, "北京", 1101L, "北京市", 110101L, "东城区"),
                (detail.ProvinceId, detail.ProvinceName, detail.CityId, detail.CityName, detail.CountyId, detail.CountyName));
        }

        [Fact]
        public void TimeLine_AddItems_SkipsEntriesAlreadyListed()
        {
            var time = new DateTime(2024, 5, 6, 9, 0, 0);
            var timeLine = new TimeLineRetDto();
            timeLine.AddItems(new[] { new TimeLineItemDto { ActionTime = time, ActionName = "拜访", EmployeeId = 1 } });

            timeLine.AddItems(new[]
            {
                new TimeLineItemDto { ActionTime = time, ActionName = "拜访", EmployeeId = 1 },
                new TimeLineItemDto { ActionTime = time, ActionName = "下单", EmployeeId = 1, BillNumber = "S1" },
            });

            Assert.Equal(new[] { "拜访", "下单" }, timeLine.Items.Select(i => i.ActionName));
        }
    }
}
