/*
 * Loads the PDF address of one agreement type through the privacy service and exposes it as PdfUri
 * for the page to show. If the agreement is missing or loading fails for any reason, the user sees
 * an alert and the page is popped.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Data.Models.Privacy;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class TermViewModel : ViewModelBase
    {
        private readonly IPrivacyService _service = DependencyService.Resolve<IPrivacyService>();

        private Uri _pdfUri;
        public Uri PdfUri
        {
            get => _pdfUri;
            set => SetProperty(ref _pdfUri, value);
        }

        /// <summary>
        /// The command parameter picks which agreement is loaded.
        /// </summary>
        internal ICommand LoadCommand
        {
            get
            {
                return new AsyncCommand<AgreementType>(LoadAsync);
            }
        }

        private async Task LoadAsync(AgreementType type)
        {
            try
            {
                var detail = await _service.GetTermAsync(type);
                if (detail == null)
                {
                    // A missing agreement is raised as an exception so that it goes through the
                    // same alert and pop path as other failures.
                    throw new LanvoBex.Mobile.CaltaRo1Exception("协议不存在");
                }

                // The path must be an absolute URI. A relative or malformed value throws here and
                // is handled by the catch below.
                PdfUri = new Uri(detail.AgreementIdentityPathUrl, UriKind.Absolute);
            }
            catch (Exception e)
            {
                await DialogService.AlertAsync(e.GetPromptMessage());
                await NavigationHelper.PopPageAsync();
            }
        }
    }
}
