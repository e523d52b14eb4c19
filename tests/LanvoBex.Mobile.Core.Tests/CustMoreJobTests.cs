using System.Threading.Tasks;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 5, key accounts: the consumption form of a KA customer (终端分析 → 消费品填写) checks
    /// each row before it saves; the price row takes only a number and saves the number it parsed.
    /// </summary>
    public class CustMoreJobTests
    {
        [Theory]
        [InlineData("12.5", true, 12.5)]
        [InlineData("十二", false, 0)]
        [InlineData("", false, 0)]
        public async Task Consumption_price_must_be_a_number_and_saves_as_parsed(string input, bool valid, double saved)
        {
            var price = new PriceItem { Content = input };

            Assert.Equal(valid, price.CheckFilled());
            Assert.Equal("请输入正确的价格", price.MustInputMessage);

            var param = new ConsumptionParam();
            await price.CreateOrUpdateConsumption(param);
            Assert.Equal(saved, param.Price);
        }

        /// <summary>A KA customer's sales volume form (FillinHotelSalesVolumePage): a volume typed with cents
        /// shows and saves as typed.</summary>
        [Fact]
        public void Hotel_volume_keeps_the_typed_cents()
        {
            var restaurant = new LanvoBex.Mobile.Core.ViewModels.KeyAccount.Hotel.RestruantItem(null) { TotalSaleVolumeText = "1.15", ProductSaleVolumeText = "0.29" };
            var other = new LanvoBex.Mobile.Core.ViewModels.KeyAccount.Hotel.OtherItem(null) { SaleVolumeText = "1.15" };

            Assert.Equal(("1.15", 1.15, "0.29", 0.29, "1.15"),
                (restaurant.TotalSaleVolumeText, restaurant.TotalSaleVolume, restaurant.ProductSaleVolumeText, restaurant.ProductSaleVolume, other.SaleVolumeText));
        }
    }
}
