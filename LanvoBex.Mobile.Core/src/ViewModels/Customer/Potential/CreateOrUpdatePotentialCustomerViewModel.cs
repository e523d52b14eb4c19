/*
 * Drives the page that creates or edits a potential customer from a fixed list of rows.
 * OnPageCreateCommand builds the rows and awaits each row's InitAsync. In edit mode it then loads
 * the customer and has each fill-in row back-fill itself. On commit, the fill-in rows are checked
 * in order, each writes its part into one PotentialCustomerDto, and that DTO goes to IKaService.
 * ItemsSource holds every row for display, while _allFillinItems holds only the rows that validate
 * and submit.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using ICommand = System.Windows.Input.ICommand;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public class CreateOrUpdatePotentialCustomerViewModel : ViewModelBase
    {
        private bool _isLoadRunning;

        /// <summary>
        /// The subset of ItemsSource that implements IPotentialCustomerItem, replaced each time
        /// InitAllItems runs.
        /// </summary>
        private List<IPotentialCustomerItem> _allFillinItems = new List<IPotentialCustomerItem>();
        /// <summary>
        /// Zero unless OnPageCreateCommand received a long parameter. It is both the edit flag for
        /// the photo row and the CustId sent on submit.
        /// </summary>
        private long _updateCustomerId;
        private PotentialCustomerUpdateDto _updateCustomer;
        private IKaService _kaService;
        private bool _commitButtonEnable;

        public ObservableRangeCollection<ICOUPotItem> ItemsSource { get; } = new ObservableRangeCollection<ICOUPotItem>();

        public CreateOrUpdatePotentialCustomerViewModel()
        {
            this._kaService = GetService<IKaService>();
        }

        public bool IsLoadRunning
        {
            get => _isLoadRunning;
            set => SetProperty(ref _isLoadRunning, value);
        }

        public bool CommitButtonEnable
        {
            get => _commitButtonEnable;
            set => SetProperty(ref _commitButtonEnable, value);
        }

        public ICommand OnPageCreateCommand
        {
            get
            {
                return new Command(async param =>
                {
                    // Off the main thread, the command re-queues itself on the UI thread with the
                    // same parameter and exits. The getter returns a new Command on each read, so
                    // the re-queued call runs a fresh instance.
                    if (!MainThread.IsMainThread)
                    {
                        Device.BeginInvokeOnMainThread(() => OnPageCreateCommand.Execute(param));
                        return;
                    }

                    CommitButtonEnable = true;

                    // Only a long parameter selects edit mode. Any other value, or null, leaves
                    // _updateCustomerId unchanged, which is zero on a fresh view model.
                    if (param is long editCustomerId)
                    {
                        _updateCustomerId = editCustomerId;
                    }

                    InitAllItemsAsync();

                    IsLoadRunning = true;

                    // Back-filling starts only after every row's init task has finished or failed.
                    await InvokeFillItemInitTasksAsync();
                    
                    if (param is long updateCustomerId)
                    {
                        _updateCustomerId = updateCustomerId;
                        try
                        {
                            // If loading fails, the error is shown as a toast and no row is
                            // back-filled; IsLoadRunning is still cleared below.
                            _updateCustomer = await GetUpdateCustomerAsync(updateCustomerId);
                            IsLoadRunning = false;
                            _allFillinItems.ForEach(item =>
                            {
                                item.BackFillContent(_updateCustomer);
                            });
                        }
                        catch (Exception e)
                        {
                            DialogService.Toast(GetMessageForHttpException(e));
                        }
                    }

                    IsLoadRunning = false;
                });
            }
        }


        public Action CreateOrUpdateCompleted { get; set; }

        /// <summary>
        /// Starts every row's InitAsync at once, skipping rows that return null, and waits for all
        /// of them on a thread-pool thread so the UI thread stays free. Task.WaitAll throws once
        /// all tasks end if any of them failed; that exception is swallowed here, so page setup
        /// goes on.
        /// </summary>
        private async Task InvokeFillItemInitTasksAsync()
        {
            try
            {
                List<Task> taskList = new List<Task>();
                _allFillinItems.ForEach(item =>
                {
                    var task = item.InitAsync();
                    if (task != null)
                    {
                        taskList.Add(task);
                    }
                });
                if (taskList.Any())
                {
                    await Task.Run(() => Task.WaitAll(taskList.ToArray()));
                }
            }
            catch (Exception)
            {
            }
        }

        private async void InitAllItemsAsync()
        {
            ItemsSource.AddRange(InitAllItems(),NotifyCollectionChangedAction.Add);
        }

        /// <summary>
        /// Row order here is the display order. It is also the order in which rows are validated
        /// and write into the DTO.
        /// </summary>
        private List<ICOUPotItem> InitAllItems()
        {
            List<ICOUPotItem> allItems = new List<ICOUPotItem>();
            // Runs after _updateCustomerId is set in OnPageCreateCommand, so the flag reflects
            // whether the form is in edit mode.
            allItems.Add(new AddPhotoItem(_updateCustomerId > 0));
            allItems.Add(new AddPhotoDescriptionItem());
            allItems.Add(new HeaderItem(Resource.BaseInfo));
            allItems.Add(new CustomerName());
            allItems.Add(new DividerItem());
            allItems.Add(new CustomerTypeItem());
            allItems.Add(new DividerItem());
            allItems.Add(new VisitorName());
            allItems.Add(new DividerItem());
            allItems.Add(new VisitorJob());
            allItems.Add(new DividerItem());
            allItems.Add(new IsVisitCurxItem());
            allItems.Add(new DividerItem());
            allItems.Add(new InputVisitItem());
            // Keeps only the rows that implement IPotentialCustomerItem, in order, so HeaderItem,
            // DividerItem and AddPhotoDescriptionItem drop out.
            _allFillinItems = allItems.Where(item => item is IPotentialCustomerItem).Cast<IPotentialCustomerItem>().ToList();
            return allItems;
        }

        private async Task<PotentialCustomerUpdateDto> GetUpdateCustomerAsync(long customerId)
        {
            return await _kaService.GetPotentialCustomerAsync(customerId);
        }

        /// <summary>
        /// If validation fails, shows the first unfilled row's message and returns early with the
        /// button re-enabled. Otherwise it fills one DTO from every fill-in row, sends it, invokes
        /// CreateOrUpdateCompleted and pops the page. Any exception becomes a toast, and in every
        /// case that gets past validation the loading indicator is hidden and the button
        /// re-enabled.
        /// </summary>
        protected override async void OnCommitClick()
        {
            try
            {
                CommitButtonEnable = false;
                IPotentialCustomerItem checkItem = await CheckInputAsync();
                if (checkItem != null)
                {
                    DialogService.Toast(checkItem.CheckEmptyErrorMessage);
                    CommitButtonEnable = true;
                    return;
                }

                DialogService.ShowLoading("正在提交...");
                // CustId is 0 unless the page was opened with a customer id. The same service call
                // handles both create and update.
                PotentialCustomerDto createOrUpdateCustomer = new PotentialCustomerDto() {CustId = _updateCustomerId};
                // Rows write one after another; the photo row awaits its upload here, so the
                // request goes out only after the photos are uploaded.
                foreach (var item in _allFillinItems)
                {
                    await item.CreateCustomer(createOrUpdateCustomer);
                }

                await _kaService.CreatePotentialCustomerAsync(createOrUpdateCustomer);
                CreateOrUpdateCompleted?.Invoke();
                await NavigationHelper.PopPageAsync(true);
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }

            DialogService.HideLoading();
            CommitButtonEnable = true;
        }

        /// <summary>
        /// Runs the check on a thread-pool thread. It returns the first row in list order whose
        /// CheckFilled is false, or null if every row passes.
        /// </summary>
        private async Task<IPotentialCustomerItem> CheckInputAsync()
        {
            return await Task.Run(() =>
            {
                foreach (var item in _allFillinItems)
                {
                    if (!item.CheckFilled())
                    {
                        return item;
                    }
                }

                return null;
            });
        }
    }
}
