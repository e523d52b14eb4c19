/*
 * Loads employees from the base-data service into a single-selection list and reports the chosen
 * employee through ItemPickedAction. Loading marks the signed-in employee
 * (PreferenceService.EmployeeId) as selected and reports it straight away. SelectedItemCommand
 * later moves the selection when the user taps a row. ListHeight is set from the row count so the
 * view can size the list.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Implements.Remote;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.VisitPlan
{
    public class EmployeeFilterViewModel : ViewModelBase
    {

        public Action<EmployeeFilterItem> ItemPickedAction { get; set; }
        public ObservableRangeCollection<EmployeeFilterItem> ItemsSource { get; } = new ObservableRangeCollection<EmployeeFilterItem>();

        /// <summary>
        /// Starting height, used until a load returns at least one employee.
        /// </summary>
        double _listHeight = 150;

        public double ListHeight
        {
            get => _listHeight;
            set => SetProperty(ref _listHeight, value);
        }
        BaseDataService _baseDataService { get; set; } = new BaseDataService();

        public EmployeeFilterViewModel()
        {
        }

        /// <summary>
        /// This is async void, so callers can't await it. Failures are caught here and shown as a
        /// toast.
        /// </summary>
        public async void LoadDatas()
        {
            try
            {
                // Sends an empty query with the arguments 1 and 100. The list holds only what this
                // single call returns.
                var employees = await _baseDataService.LookupEmployeeAsync(new EmployeeQueryDto(), 1, 100);

                ItemsSource.Clear();
                // With no employees, the signed-in user is reported as the pick but is not added
                // to ItemsSource. The early return also leaves ListHeight unchanged.
                if (employees.Count == 0)
                {
                    var otherItem = new EmployeeFilterItem(PreferenceService.EmployeeId, PreferenceService.EmployeeName, "", PreferenceService.EmployeeId, SelectedItemCommand);
                    otherItem.IsSelected = true;
                    ItemPickedAction?.Invoke(otherItem);
                    return;
                }
                foreach (var item in employees)
                {
                    var itemDto = new EmployeeFilterItem(item.Id, item.Name, item.MobilePhone, item.Id, SelectedItemCommand);
                    ItemsSource.Add(itemDto);
                    // The matching row is reported while the loop is still running, so the handler
                    // sees ItemsSource before it is full.
                    if (item.Id == PreferenceService.EmployeeId)
                    {
                        itemDto.IsSelected = true;
                        ItemPickedAction?.Invoke(itemDto);
                    }
                }
                // Each row takes 40 units, capped at 400. For example, 7 rows give 280, and 12
                // rows give 480, which is capped to 400.
                ListHeight = ItemsSource.Count * 40 > 400 ? 400 : ItemsSource.Count * 40;
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Bottom);
            }

        }



        /// <summary>
        /// Clears every row before selecting the tapped one, so at most one row is selected
        /// afterwards.
        /// </summary>
        public ICommand SelectedItemCommand => new Xamarin.Forms.Command<EmployeeFilterItem>((item) =>
        {
            foreach (var existedItem in ItemsSource)
            {
                existedItem.IsSelected = false;
            }
            item.IsSelected = true;

            ItemPickedAction?.Invoke(item);
        });
    }




}
