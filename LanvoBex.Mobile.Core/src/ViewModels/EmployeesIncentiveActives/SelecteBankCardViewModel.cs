/*
 * Two paged single-select lists for bank details: one searches head banks by name, the other
 * searches the branches of a given bank. Both ask IBaseDataService for pages of 20, with Refersh
 * resetting to page 1 and LoadMore moving to the next page. Both treat a full page as a sign that
 * more may follow. Each result is wrapped as a SingleSelectItem, marked selected when its code
 * equals SelectCode. The branch list also keeps the raw results in Banks so a list position can be
 * turned back into a BankDto.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.EmployeesIncentiveActives
{
    public class SelecteBankCardViewModel : BaseSingleSlectViewModel<BankDto>
    {

        private IBaseDataService _baseService;

        /// <summary>
        /// SelectCode is set before OnRefresh so the first load can already mark the preselected
        /// bank.
        /// </summary>
        public SelecteBankCardViewModel(string selectCode = null)
        {
            SelectCode = selectCode;
            this.ShowSearchBar = true;
            this.SearchPlaceHolder = "请输入开户行名称";

            _baseService = GetService<IBaseDataService>();

            OnRefresh();

        }

        public string SelectTitle => "选择开户行";



        private List<BaseLookUpDto> BranchCards { get; set; }


        private long AlreadySelect { get; }

        public string SelectCode { get; set; }


        public ObservableRangeCollection<BankDto> _banks { get; set; } = new ObservableRangeCollection<BankDto>();

        /// <summary>
        /// Page index for SearchBankAsync, starting at 1; search and refresh set it back to 1 and
        /// each LoadMore adds one.
        /// </summary>
        public int pageNumber = 1;

        public override bool RefreshEnable => true;

        /// <summary>
        /// Builds a new Command on each read; it restarts paging at page 1 and reloads through the
        /// base refresh.
        /// </summary>
        public override ICommand SearchCommand => new Command(async () =>
        {
            pageNumber = 1;
            OnRefresh();
        });

        /// <summary>
        /// Created once and cached in _selectCommand. Arguments that are not
        /// SingleSelectItem&lt;BankDto&gt; are ignored; otherwise any other selected row is
        /// cleared, the chosen BankDto goes to SelectCallback, and the page closes.
        /// </summary>
        public override ICommand ItemClickCommand => _selectCommand ?? (_selectCommand = new Command(args =>
        {
            if (!(args is SingleSelectItem<BankDto> item))
            {
                return;
            }

            //取消其它的选中
            var selectedItem = Items.FirstOrDefault(x => x.IsSelected && x.Id != item.Id);
            if (selectedItem != null)
            {
                selectedItem.IsSelected = false;
            }

            SelectCallback?.Invoke(item.Item);
            this.PopMe();

        }));
        private ICommand _selectCommand;
        public override BankDto GetSelectItem(int position)
        {
   

            return _banks.ElementAt(position);
        }

        public override async Task<IEnumerable<SingleSelectItem>> Refersh()
        {
           

                LoadMoreEnable = false;
                pageNumber = 1;
                // The continuation reads task.Result, so a failed search surfaces as an
                // AggregateException. A page of 20 keeps load-more open (IDLE); 7 results mean the
                // list is complete (END).
                var list = await _baseService.SearchBankAsync(SearchText, 20, pageNumber).ContinueWith(task =>
                {
                    LoadMoreEnable = task.Result.Count >= 20;
                    LoadMoreStatus = task.Result.Count >= 20 ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
                    return task.Result;
                });


                // Select is lazy, so IsSelected is worked out against SelectCode when the base
                // enumerates the items. string.Equals is ordinal; a null SelectCode matches only
                // items whose Code is null.
                return list?.Select(item =>
                {
                    var cardBank = new SingleSelectItem<BankDto>(item.Name,item)
                    {
                        Content = item.Name,
                        IsSelected = string.Equals(SelectCode, item.Code),
                    };


                    return cardBank;
                });
            

            

        }

        public override async Task<IEnumerable<SingleSelectItem>> LoadMore()
        {

           
                // Advances before the request: after the first load at page 1, the next call asks
                // for page 2, i.e. results 21 to 40.
                pageNumber++;

                var list = await _baseService.SearchBankAsync(SearchText, 20, pageNumber).ContinueWith(task =>
                {
                    LoadMoreEnable = task.Result.Count >= 20;
                    LoadMoreStatus = task.Result.Count >= 20 ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
                    return task.Result;
                });
                return list?.Select(item =>
                {
                    var cardBank = new SingleSelectItem<BankDto>(item.Name,item)
                    {
                        Id = item.Id,
                        IsSelected = string.Equals(SelectCode, item.Code),
                    };


                    return cardBank;
                });

            
          
        }
    }



    public class SelecteSubBankCardViewModel : BaseSingleSlectViewModel<BankDto>
    {

        private IBaseDataService _baseService;

        /// <summary>
        /// BankName limits SearchBranchBankAsync to branches of that bank; it is set before
        /// OnRefresh so the first search already uses it.
        /// </summary>
        public SelecteSubBankCardViewModel(string bankName, string selectCode = null)
        {
            SelectCode = selectCode;
            this.ShowSearchBar = true;
            this.BankName = bankName;
            this.SearchPlaceHolder = "请输入开户支行名称";

            _baseService = GetService<IBaseDataService>();

            OnRefresh();

        }

        public string SelectTitle => "选择开户行";



        private List<BaseLookUpDto> BranchCards { get; set; }


        private long AlreadySelect { get; }

        public string SelectCode { get; set; }

        public string BankName { get; set; }

        /// <summary>
        /// Invoked directly after each refresh has loaded, not after LoadMore.
        /// </summary>
        public Action reqSuccessAction { get; set; }


        public ObservableRangeCollection<BankDto> Banks { get; set; } = new ObservableRangeCollection<BankDto>();

        public int pageNumber = 1;

        public override bool RefreshEnable => true;

        public override ICommand SearchCommand => new Command(async () =>
        {
            pageNumber = 1;
            OnRefresh();
        });


        public override BankDto GetSelectItem(int position)
        {
            // Banks holds the results in the order in which the items are built, so the row
            // position indexes it directly.
            return Banks.ElementAt(position);
        }

        public override async Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            LoadMoreEnable = false;
            // The continuation clears Banks and refills it with the new first page before the
            // paging flags are set, so positions line up with the freshly built items.
            return  await Task.Run(async () =>
              {
                  pageNumber = 1;
                  var list = await _baseService.SearchBranchBankAsync(this.BankName, SearchText, 20,pageNumber).ContinueWith(task =>
                  {
                      this.Banks.Clear();
                      this.Banks.AddRange(task.Result);
                      LoadMoreEnable = task.Result.Count >= 20;
                      LoadMoreStatus = task.Result.Count >= 20 ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
                      return task.Result;
                  });
                  reqSuccessAction.Invoke();

                  return list?.Select(item =>
                  {
                      // Plain SingleSelectItem showing the branch name; selection compares
                      // SelectCode with TmsCode, not Code.
                      var cardBank = new SingleSelectItem()
                      {
                          Content = item.Branch,
                          IsSelected = string.Equals(SelectCode, item.TmsCode),
                      };


                      return cardBank;
                  });
              });

           
        }



        public override async Task<IEnumerable<SingleSelectItem>> LoadMore()
        {

           return await Task.Run(async () =>
            {
                pageNumber++;
                // Appends instead of clearing: with 20 results from page 1 at positions 0 to 19,
                // page 2's results land at 20 onward, matching the appended rows.
                var list = await _baseService.SearchBranchBankAsync(this.BankName, SearchText, 20, pageNumber).ContinueWith(task =>
                {
                    this.Banks.AddRange(task.Result);
                    LoadMoreEnable = task.Result.Count >= 20;
                    LoadMoreStatus = task.Result.Count >= 20 ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
                    return task.Result;
                });
                return list?.Select(item =>
                {
                    var cardBank = new SingleSelectItem()
                    {
                        Content = item.Branch,
                        IsSelected = string.Equals(SelectCode, item.TmsCode),
                    };


                    return cardBank;
                });
            });
        }


    }
}
