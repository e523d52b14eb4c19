/*
 * Single-select list of delivery types, loaded from the base-data service, with the entry whose
 * code matches SelectCode marked as selected. Refersh reuses the cached list when it has entries
 * and fetches only when it does not. GetSelectItem maps a tapped row back to the cached DTO at the
 * same position.
 */
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Delivery
{
    public class PickDeliveryTypesViewModel : BaseSingleSlectViewModel<DeliveryTypeDto>
    {
        private IEnumerable<DeliveryTypeDto> _deliveryTypes;
        private IBaseDataService _service;
        public PickDeliveryTypesViewModel(string selectCode = null)
        {

            SelectCode = selectCode;
            _service = GetService<IBaseDataService>();
            OnRefresh();
        }

        public Action DeliveryTypesFetched { get; set; }
        public string SelectCode { get; set; }

        private IEnumerable<DeliveryTypeDto> DeliveryTypes
        {
            get => _deliveryTypes;
            set
            {
                _deliveryTypes = value;
                // DeliveryTypesFetched fires only for a non-empty result. It runs on the thread
                // that ran the fetch continuation inside Task.Run, which is not necessarily the UI
                // thread.
                if (value != null && value.Any())
                {
                    DeliveryTypesFetched?.Invoke();
                }
            }
        }

        public string SelectTitle => "选择交货方式";

        public override DeliveryTypeDto GetSelectItem(int position)
        {
            // position indexes the rows from Refersh, which map DeliveryTypes in order, so the two
            // sequences line up.
            return DeliveryTypes.ElementAt(position);
        }

        public override async Task<IEnumerable<SingleSelectItem>> Refersh()
        {
            return await Task.Run(async () =>
            {

                var types = (DeliveryTypes == null || !DeliveryTypes.Any()) ? await _service.GetDeliveryTypesAsync().ContinueWith(task =>
              {
                  DeliveryTypes = task.Result;
                  return DeliveryTypes;
              }
            ) : DeliveryTypes;

                return types?.Select(item => new SingleSelectItem
                {
                    Content = item.Name,
                    IsSelected = string.Equals(SelectCode, item.Code)
                });
            });
        }
    }
}
