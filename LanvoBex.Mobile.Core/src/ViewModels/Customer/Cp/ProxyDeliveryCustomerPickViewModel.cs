/*
 * Fills a picker with proxy-delivery customers. On the first Initialize call, it looks up the
 * first 30 valid customers and marks the one whose Id equals SelectedId. Later calls reuse the
 * loaded Items and only re-mark the selection. The item model just forwards its constructors to
 * DataPickItemModel.
 */
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class ProxyDeliveryCustomerPickViewModel : DataPickBaseViewModel<ProxyDeliveryCustomerPickItemModel>
    {
        private readonly IBaseDataService _service;
        public ProxyDeliveryCustomerPickViewModel()
        {
            _service = GetService<IBaseDataService>();
        }

        /// <summary>
        /// This is async void, so callers cannot await the lookup. Items fill in when it completes.
        /// </summary>
        public override async void Initialize()
        {
            // Once items exist, only the selection is resynced, so a changed SelectedId needs no
            // new lookup.
            if (Items.Any())
            {
                foreach (var item in Items)
                    item.Selected = item.Id == SelectedId;
            }
            else
            {
                var condition = new ProxyDeliveryCustomerQueryDto()
                {
                    IsValid = true
                };
                try
                {
                    // Only page 1 with 30 rows is requested, so valid customers beyond the 30th
                    // never appear in the picker.
                    var list = await _service.LookupProxyDeliveryCustomerAsync(condition, 1, 30);
                    foreach (var item in list)
                    {
                        Items.Add(new ProxyDeliveryCustomerPickItemModel(item) { Selected = item.Id == SelectedId });
                    }
                }
                catch (System.Exception)
                {
                    // The lookup failed; the list stays empty so a later call can try again.
                }
            }
        }
    }

    /// <summary>
    /// Picker row for a proxy-delivery customer. It can be built from id, name, code and validity,
    /// or from a lookup DTO.
    /// </summary>
    public class ProxyDeliveryCustomerPickItemModel : DataPickItemModel
    {
        public ProxyDeliveryCustomerPickItemModel()
        {
        }

        public ProxyDeliveryCustomerPickItemModel(long id, string name, string code, bool isValid) : base(id, name, code, isValid)
        {
        }

        public ProxyDeliveryCustomerPickItemModel(Data.Models.BaseLookUpDto lookupDto) : base(lookupDto)
        {
        }
    }
}
