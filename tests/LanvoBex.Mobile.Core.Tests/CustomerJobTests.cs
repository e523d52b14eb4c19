using System.Linq;
using System.Reflection;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Job 5, adding or editing a consumer-goods customer: the edit screen (Cp.EditViewModel)
    /// saves only a customer that CustomerBaseInfoViewModelValidator passes and shows the first
    /// rule it fails; a customer page names itself once for the page-open tracker.
    /// </summary>
    public class CustomerJobTests
    {
        [Theory]
        [InlineData("张三超市", "13800138000", "", "", null)]
        [InlineData("", "13800138000", "", "", "客户名称不能为空")]
        [InlineData("张三超市#1", "13800138000", "", "", "客户名称只能包含中文，英文，数字，*，英文下的-，_，(，)，中文下的（）")]
        [InlineData("张三超市", "12345", "", "", "联系方式格式不正确")]
        [InlineData("张三超市", "13800138000", "17681", "", "客户代码不能为空")]
        public void A_new_customer_is_checked_before_it_is_saved(string name, string telephone, string channelCode, string code, string firstError)
        {
            var customer = new CustomerBaseInfoViewModel
            {
                Name = name,
                Code = code,
                BranchId = 1,
                RegionId = 1,
                Address = "人民路1号",
                Contactor = "张三",
                Telephone = telephone,
                CustChannelTypeCode = channelCode,
                CustomerSystemId = 1,
                CustTypeId = 1
            };

            var result = new CustomerBaseInfoViewModelValidator().Validate(customer);

            Assert.Equal(firstError, result.Errors.FirstOrDefault()?.ErrorMessage);
        }

        /// <summary>NavigationHelper tracks a pushed page by its one EventTrack name (Open-…, then Push…),
        /// which it reads with GetCustomAttribute, so no page may carry the name more than once.</summary>
        [Fact]
        public void A_customer_page_has_one_tracking_name()
        {
            Assert.Equal("FbCustomerDetailPage", typeof(LanvoBex.Mobile.Core.Views.CustomerDetailPage).GetCustomAttribute<EventTrackAttribute>()?.Name);
            Assert.DoesNotContain(typeof(EventTrackAttribute).Assembly.GetTypes(), type => type.GetCustomAttributes<EventTrackAttribute>().Count() > 1);
        }
    }
}
