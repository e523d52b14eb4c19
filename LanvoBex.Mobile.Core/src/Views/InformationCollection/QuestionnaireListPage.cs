/*
 * Opens the questionnaire list web page under a fixed title. Its URL is built from the launch
 * type, an optional customer id, the stored login token and an optional location. The URL is built
 * once in the constructor, and the view model receives only the page title.
 */
using LanvoBex.Mobile.Core.ViewModels.InformationCollection;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models;


namespace LanvoBex.Mobile.Core.Views.InformationCollection
{
    public class QuestionnaireListPage: WebContentPage
    {
        public QuestionnaireListPage(int launchType, long? custId=null,AddressInfo addressInfo=null):base(title : "信息采集", showLoadingPageFirst: true)
        {
            LoadUrlAndCookies(SetWebViewSource(launchType, custId,addressInfo), showLoadingPageFirst: true);
        }


        /// <summary>
        /// The parameters are ignored; the list view model is given just the title.
        /// </summary>
        protected override WebContentViewModel GenerateViewModel(Dictionary<string, object> parameters = null)
        {
            return new QuestionnaireListViewModel
            {
                PageTitle = Title
            };
        }

        private UrlWebViewSource SetWebViewSource(int launchType, long? custId, AddressInfo addressInfo = null)
        {
            var url = ApiConstants.QuestionnaireListUrl + "?LaunchType=" + launchType;
            if (custId.HasValue)
            {
                // Ids above 2000000000 are sent as StandardCustId and all others as CustId. For
                // example, 2000000001 gives "&StandardCustId=2000000001" and 1500 gives
                // "&CustId=1500".
                url += ((custId > 2000000000) ? "&StandardCustId=" : "&CustId=") + custId;
            }

            if (!string.IsNullOrWhiteSpace(PreferenceService.Token))
            {
                // Unlike the detail page, the token below is appended without URL
                // encoding.
                url += "&token=Bearer%20" + PreferenceService.Token;
            }

            if (addressInfo != null)
            {
                // A null address becomes an empty string before escaping, so "Address=" is still
                // sent, with no value.
                url += $"&Longitude={addressInfo.Longitude.ToString()}&Latitude={addressInfo.Latitude.ToString()}&Address={System.Uri.EscapeDataString(addressInfo.Address ?? string.Empty)}";
            }
            return
            new UrlWebViewSource
            {
                Url = url
            };
        }

    }
}
