using System;
using System.Globalization;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Converter;
using LanvoBex.Mobile.Core.Converters;
using LanvoBex.Mobile.Core.Helpers;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// The rules of Core's foundation that the customer, visit and order screens show to the user.
    /// </summary>
    public class HelperTests
    {
        /// <summary>
        /// Distance to a customer in the customer list and on the map (through DistanceConverter).
        /// </summary>
        [Theory]
        [InlineData(null, "未知距离")]
        [InlineData(-1, "未知距离")]
        [InlineData(5, "5m")]
        [InlineData(1234, "1.2km")]
        [InlineData(2000000, "1000+km")]
        [InlineData(5.0, "<10m")]
        [InlineData(350.4, "350m")]
        [InlineData(1500.0, "1.5km")]
        public void Distance_text_of_a_customer(object metres, string expected)
        {
            Assert.Equal(expected, new DistanceConverter().Convert(metres, typeof(string), null, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Visit and delivery durations in hours and minutes.
        /// </summary>
        [Theory]
        [InlineData(90, "1小时30分钟")]
        [InlineData(45, "45分钟")]
        [InlineData(120, "2小时")]
        [InlineData(0, "0分钟")]
        [InlineData(60, "1小时")]
        [InlineData(1470, "24小时30分钟")]
        public void Duration_text(int minutes, string expected)
        {
            Assert.Equal(expected, DateTimeHelper.GetDuration(TimeSpan.FromMinutes(minutes)));
        }

        [Fact]
        public void No_duration_gives_no_text()
        {
            Assert.Equal(string.Empty, DateTimeHelper.GetDuration(null));
        }

        /// <summary>
        /// Phone numbers, ID cards and customer names typed into the customer forms.
        /// </summary>
        [Theory]
        [InlineData("13800000001", false, true)]
        [InlineData("025-83001234", false, false)]
        [InlineData("025-83001234", true, true)]
        [InlineData("", false, true)]
        public void Phone_number_check(string number, bool includeFixedLine, bool expected)
        {
            Assert.Equal(expected, RegexHelper.CheckPhoneNumber(number, includeFixedLine));
        }

        [Theory]
        [InlineData("+8613800000001", true)]
        [InlineData("1380000000", false)]
        public void Mobile_number_check(string number, bool expected)
        {
            Assert.Equal(expected, number.CheckMobileCn());
        }

        [Theory]
        [InlineData("11010519491231002X", true)]
        [InlineData("1101051949123100", false)]
        [InlineData(null, false)]
        public void Identity_card_check(string number, bool expected)
        {
            Assert.Equal(expected, RegexHelper.CheckIdentityCard(number));
        }

        [Theory]
        [InlineData("示例超市(新街口店)", true)]
        [InlineData("示例超市#1", false)]
        [InlineData("", false)]
        public void Customer_name_check(string name, bool expected)
        {
            Assert.Equal(expected, name.CheckCustomerName());
        }

        /// <summary>
        /// The unit conversion line of a product (base, auxiliary and smallest unit).
        /// </summary>
        [Theory]
        [InlineData("箱", 6, "盒", 24, "瓶", "1 箱 = 6 盒 = 24 瓶")]
        [InlineData("箱", null, null, 24, "瓶", "1 箱 = 24 瓶")]
        public void Product_unit_conversion_text(string baseUnit, int? auxFactor, string auxUnit, int minFactor, string minUnit, string expected)
        {
            Assert.Equal(expected, ProductUnitHelper.GetUnitFactor(baseUnit, auxFactor, auxUnit, minFactor, minUnit));
        }

        /// <summary>
        /// Similarity of two names (1 = same): 1 minus the edit distance over the longer length.
        /// </summary>
        [Fact]
        public void Name_similarity()
        {
            Assert.Equal(0.571m, Math.Round(LevenshteinHelper.Calculate("kitten", "sitting"), 3));
        }

        /// <summary>
        /// An order amount in a list shows only when neither hiding flag is set.
        /// </summary>
        [Theory]
        [InlineData(false, false, true)]
        [InlineData(true, false, false)]
        public void Amount_shows_only_when_not_hidden(bool hiddenByPermission, bool hiddenByUser, bool expected)
        {
            var visible = new AmountVisibilityConverter().Convert(new object[] { hiddenByPermission, hiddenByUser }, typeof(bool), null, CultureInfo.InvariantCulture);
            Assert.Equal(expected, visible);
        }

        /// <summary>
        /// A bill's delivery contact, kept as "name-phone", reads back as the name and phone typed.
        /// </summary>
        [Theory]
        [InlineData("王 经理", "13900000001")]
        [InlineData("J.Wang", "025-83001234")]
        public void Delivery_contact_reads_back_as_typed(string name, string phone)
        {
            Assert.Equal((name, phone), DeliveryContactHelper.Split(DeliveryContactHelper.Combine(name, phone)));
        }

        /// <summary>
        /// A retried task that fails on every attempt tells the caller, after the last attempt.
        /// </summary>
        [Fact]
        public async Task Retry_that_fails_every_attempt_throws()
        {
            var attempts = 0;
            await Assert.ThrowsAsync<InvalidOperationException>(() => RetryHelper.RetryAsync(() => { attempts++; return Task.FromException(new InvalidOperationException()); }, 2));
            Assert.Equal(2, attempts);
        }
    }
}
