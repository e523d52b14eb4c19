using LanvoBex.Mobile.Component.Behaviors;
using Xamarin.Forms;
using Xunit;

namespace ComponentTests
{
    public class BehaviorTests
    {
        /// <summary>
        /// Quantity and price entries keep at most DecimalLength decimals and refuse anything that
        /// is not a plain number.
        /// </summary>
        [Theory]
        [InlineData(2, "3.14159", "3.14")]
        [InlineData(2, "12", "12")]
        [InlineData(0, "12.5", "12")]
        [InlineData(2, "1-2", "")]
        public void Decimal_length_limit_trims_or_clears_the_entry(int decimalLength, string typed, string expected)
        {
            var entry = new Entry();
            entry.Behaviors.Add(new NumberDecimalLengthLimitBehavior { DecimalLength = decimalLength });

            entry.Text = typed;

            Assert.Equal(expected, entry.Text);
        }
    }
}
