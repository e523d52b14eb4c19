using System.Linq;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// A food-business (FB) sales order opened from a customer's detail page: the order's web
    /// page, for the signed-in user's tenant (the token's "tenantid" claim).
    /// </summary>
    public class FbSedoDetailPage : ContentPage
    {
        public FbSedoDetailPage(long sedoId)
        {
            Title = "订单详情";
            var tenantId = TokenHelper.Resolve(PreferenceService.Token).FirstOrDefault(c => c.Type == "tenantid")?.Value;
            Content = new WebView { Source = ApiConstants.GetFbSedoDetailUrl(sedoId, tenantId) };
        }
    }
}
