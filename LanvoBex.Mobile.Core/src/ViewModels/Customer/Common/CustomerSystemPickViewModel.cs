/*
 * Searches customer systems for a picker and rebuilds the list on every search. Initialize and
 * SearchCommand both run SearchAsync. It builds a query from the business line, branch, source
 * system type and customer type, plus the optional keyword, code and e-commerce filters that
 * callers set.
 */
using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    /// <summary>
    /// 客户体系Viewmodel
    /// </summary>
    public class CustomerSystemPickViewModel : DataPickBaseViewModel<CustomerSystemPickItemModel>
    {
        private readonly IBaseDataService _service;
        private string _keyword;

        public CustomerSystemPickViewModel()
        {
            _service = GetService<IBaseDataService>();
        }

        public string Code { get; set; }

        public bool? IsECommerce { get; set; }

        public long BussLineId { get; set; }

        public long BranchId { get; set; }

        public string SourceSysType { get; set; }

        public long CustTypeId { get; set; }

        /// <summary>
        /// Changing Keyword does not start a search; a search runs only when SearchCommand
        /// executes.
        /// </summary>
        public string Keyword
        {
            get => _keyword;
            set => SetProperty(ref _keyword, value);
        }

        public ICommand SearchCommand => new Command(async () =>
        {
            await SearchAsync();
        });

        public override async void Initialize()
        {
            await SearchAsync();
        }

        private async System.Threading.Tasks.Task SearchAsync()
        {
            // The list is cleared before the request, so a failed search leaves it empty.
            Items.Clear();
            await RequestAsync(async () =>
            {
                // An empty SourceSysType is sent as null, so an empty string and null filter the
                // same way.
                var queryDto = new CustomerSystemQueryDto
                {
                    BussLineId = BussLineId,
                    BranchId = BranchId,
                    SourceSysType = string.IsNullOrEmpty(SourceSysType) ? null : SourceSysType,
                    CustTypeId = CustTypeId
                };
                // A blank or whitespace keyword is left out of the query.
                if (!string.IsNullOrWhiteSpace(Keyword))
                {
                    queryDto.NameOrCode = Keyword;
                }

                // Code takes precedence: when a code is given, IsECommerce is not sent even if it
                // has a value.
                if (!string.IsNullOrEmpty(Code))
                {
                    queryDto.Code = Code;
                }
                else if(IsECommerce.HasValue)
                {
                    queryDto.IsECommerce = IsECommerce.Value;
                }

                var items = await _service.LookupCustomerSystemAsync(queryDto);

                foreach (var item in items)
                {
                    var model = new CustomerSystemPickItemModel(item)
                    {
                        Selected = SelectedId == item.Id
                    };
                    Items.Add(model);
                }
            });
        }
    }
}
