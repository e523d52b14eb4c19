/*
 * Reads and saves the activity record of one KA customer through the KA service instead of the
 * customer service. Loading asks for the Active kind of record and keeps its id in ActiveId.
 * Saving then updates that id when it is nonzero and adds a new record otherwise. Each save builds
 * a fresh ActionInfoDto in which the photos travel as ImageUrls and the text as Content.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    public class KACustomerActiveSupplier : ViewModelBase, IActiveSupplier
    {
        public KACustomerActiveSupplier(long customerId)
        {
            _kaService = GetService<IKaService>();
            _customerId = customerId;
        }

        public async Task<object> CreateOrUpdateActiveAsync(ITerminalActiveInformation parent)
        {
            if(NeedUpdate)
            {
                // The update call takes the id after the payload, the reverse of the other
                // suppliers' argument order. ActiveId.Value is safe here because NeedUpdate
                // implies a value.
                return await _kaService.UpdateVisitOrActionInfoAsync(ConvertCommitParam(parent), ActiveId.Value);
            }
            else
            {
                return await _kaService.AddVisitOrActionInfoAsync(ConvertCommitParam(parent));
            }
        }

        ActionInfoDto ConvertCommitParam(ITerminalActiveInformation information)
        {
            return new ActionInfoDto()
            {
                CustomerId = _customerId,
                IsWirteSaleData = information.IsWirteSaleData,
                Oil = information.Oil,
                Rice = information.Rice,
                DailyChemicals = information.DailyChemicals,
                Sauce = information.Sauce,
                Cost = information.Cost,
                ActiveTypeConfigId = information.ActiveTypeConfigId,
                ImageUrls = information.ActivePhotos,
                Content = information.ActiveContent,
            };
        }

        public async Task<ITerminalActiveInformation> LoadActiveInformationFromRemoteAsync()
        {
            var result = await _kaService.GetVisitOrActionAsync(_customerId, CustomerVisitType.Active);
            // A missing record leaves ActiveId null, so the next save adds a record.
            ActiveId = result?.Id;
            return result;
        }

        public long? ActiveId { get; set; }

        public bool NeedUpdate => ActiveId.HasValue ? ActiveId != 0 : false;

        private IKaService _kaService;
        private readonly long _customerId;
    }
}
