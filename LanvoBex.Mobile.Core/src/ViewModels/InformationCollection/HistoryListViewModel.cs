/*
 * Holds the history screen's header fields, its two tabs (sale standards and questionnaires) and
 * the selected filter. Initialize builds both tab view models from the same Argument instance, and
 * each tab starts its first load as it is created. Argument and HasSaleStandard must therefore be
 * set before Initialize runs.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class HistoryListViewModel : ViewModelBase
    {
        private string _customerName;
        private string _customerCode;
        /// <summary>
        /// Selected filter value; SwitchFilterStatusCommand sets it, and Initialize forces it to 1
        /// when there is no sale standard.
        /// </summary>
        private int _status;
        private HistoryListSaleStandardTabViewModel _saleStandardTabViewModel;
        private HistoryListQuestionnaireTabViewModel _questionnaireTabViewModel;
        private bool _hasSaleStandard;

        public int Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public long CustomerId { get; set; }

        public InformationCollectionTransportArgs Argument { get; set; }

        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        public string CustomerCode
        {
            get => _customerCode;
            set => SetProperty(ref _customerCode, value);
        }

        public HistoryListSaleStandardTabViewModel SaleStandardTabViewModel
        {
            get => _saleStandardTabViewModel;
            set => SetProperty(ref _saleStandardTabViewModel, value);
        }


        public HistoryListQuestionnaireTabViewModel QuestionnaireTabViewModel
        {
            get => _questionnaireTabViewModel;
            set => SetProperty(ref _questionnaireTabViewModel, value);
        }

        public bool HasSaleStandard
        {
            get => _hasSaleStandard;
            set => SetProperty(ref _hasSaleStandard, value);
        }

        public override async Task Initialize()
        {
            SaleStandardTabViewModel = new HistoryListSaleStandardTabViewModel(Argument);
            QuestionnaireTabViewModel = new HistoryListQuestionnaireTabViewModel(Argument);
            // HasSaleStandard is read only here, so setting it after Initialize does not change
            // Status.
            if (!HasSaleStandard)
            {
                Status = 1;
            }
        }

        public ICommand SwitchFilterStatusCommand => new Command(args =>
        {
            // A string parameter goes through int.Parse, which throws FormatException for text
            // such as "a"; "1" and 1 both give Status 1, and any other parameter, including null,
            // leaves Status unchanged.
            Status = args switch
            {
                string str => int.Parse(str),
                int i => i,
                _ => Status
            };
        });
    }
}
