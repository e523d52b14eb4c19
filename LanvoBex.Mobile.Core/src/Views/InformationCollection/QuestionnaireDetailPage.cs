/*
 * Builds the web address of one questionnaire's detail page and loads it into the page's web view,
 * with a view model keyed by the record id. The record id goes to the base constructor under
 * "RecordId", the key GenerateViewModel reads back, and is also kept in a field. The URL builder
 * reads that field to choose the remote or local base address and to fill the query JSON, so the
 * field must be set before the URL is built.
 */
using LanvoBex.Mobile.Core.ViewModels.InformationCollection;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.Forms;
using System.Text.Encodings.Web;
using Newtonsoft.Json;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Controls.HyBrid;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.Views.InformationCollection
{
    public class QuestionnaireDetailPage : WebContentPage
    {
        private readonly long _recordId;
        public QuestionnaireDetailPage(long id, int launchType, long? custId,long stdCustId, string title, AddressInfo addressInfo=null,long recordId=0):base(parameters:new Dictionary<string, object>{["RecordId"]=recordId},title:title, showLoadingPageFirst:true)
        {
            // This must be assigned before SetWebViewSource runs, because that method reads
            // _recordId; left unset it would still be 0 and pick the local URL.
            _recordId = recordId;
            LoadUrlAndCookies(SetWebViewSource(id, launchType, custId,stdCustId,addressInfo), showLoadingPageFirst: true);
        }


        protected override WebContentViewModel GenerateViewModel(Dictionary<string, object> parameters = null)
        {
            parameters = parameters ?? new Dictionary<string, object>();
            // The fallback is boxed as a long (0L), so the unboxing cast to long also works when
            // "RecordId" is absent.
            return new QuestionnaireDetailViewModel((long)EnumerableExtensions.TryGetValue<string, object>(parameters, "RecordId", (object)0L))
            {
                PageTitle = Title
            };
        }

        private UrlWebViewSource SetWebViewSource(long id, int launchType, long? custId,long? stdCustId,AddressInfo addressInfo=null)
        {
            // The four values are serialized to JSON and sent as one URL-encoded "query"
            // parameter. RecordId is sent as a string, and custId may be null.
            var query = new Dictionary<string, object> { { "LaunchType", launchType }, { "CustId", custId }, { "StdCustId", stdCustId },{"RecordId",string.Format("{0}",_recordId)} };
            // A positive record id such as 42 selects the remote detail URL, while 0 or a negative
            // value selects the local one.
            var baseUrl = _recordId > 0 ? ApiConstants.RemoteQuestionnaireDetailUrl : ApiConstants.LocalQuestionnaireDetailUrl;
            var detailUrl = string.Format("{0}?Id={1}&query={2}", baseUrl, id, UrlEncoder.Default.Encode(JsonConvert.SerializeObject(query)));
            if (!string.IsNullOrWhiteSpace(PreferenceService.Token))
            {
                detailUrl += "&token=Bearer%20" + UrlEncoder.Default.Encode(PreferenceService.Token);
            }

            if (addressInfo != null)
            {
                // Only the address is URL-encoded; longitude and latitude use their plain ToString
                // text.
                detailUrl += $"&Longitude={addressInfo.Longitude.ToString()}&Latitude={addressInfo.Latitude.ToString()}&Address={UrlEncoder.Default.Encode(addressInfo.Address)}";
            }
            
            return new ExtUrlWebViewSource
            {
                Url = detailUrl
            };
        }
    }
}
