/*
 * Reads and saves the HighSeas activity record of one customer through the customer service.
 * Loading stores the fetched record's id in ActiveId. Saving then updates that record if the id is
 * nonzero, or creates a new one otherwise. The form data is copied into a
 * HighSeasVisitActiveParam, which, unlike the DalviTor terminal variant, carries no SigninKey.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    public class HighSeasCustomerActiveSupplier : ViewModelBase, IActiveSupplier
    {
        public HighSeasCustomerActiveSupplier(long customerId)
        {
            _customerService = GetService<ICustomerService>();
            _customerId = customerId;
        }

        private ICustomerService _customerService;
        private readonly long _customerId;

        public async Task<object> CreateOrUpdateActiveAsync(ITerminalActiveInformation information)
        {
            var commitDto = ConvertCommitParam(information);
            if (NeedUpdate == false)
            {
                return await _customerService.CreateHighSeasVisitActiveAsync(commitDto);
            }
            else
            {
                // NeedUpdate guarantees ActiveId has a value here, so reading Value cannot throw.
                return await _customerService.UpdateHighSeasVisitActiveAsync(ActiveId.Value, commitDto);
            }
        }

        private HighSeasVisitActiveParam ConvertCommitParam(ITerminalActiveInformation information)
        {
            return new HighSeasVisitActiveParam
            {
                CustId = _customerId,
                IsWirteSaleData = information.IsWirteSaleData,
                Oil = information.Oil,
                Rice = information.Rice,
                DailyChemicals = information.DailyChemicals,
                Sauce = information.Sauce,
                Cost = information.Cost,
                ActiveTypeConfigId = information.ActiveTypeConfigId,
                MobileVisitPhotos = information.ActivePhotos,
                ActivityDescribe = information.ActiveContent,
            };
        }

        public async Task<ITerminalActiveInformation> LoadActiveInformationFromRemoteAsync()
        {
            // The request names the Active kind of visit by the integer value of
            // CustomerVisitType.Active, next to the customer id.
            var result = await _customerService.GetHighSeasVisitActiveDetailAsync(_customerId, (int)CustomerVisitType.Active);
            // A null result clears ActiveId, so the following save creates rather than updates.
            ActiveId = result?.Id;
            return result;
        }

        public long? ActiveId { get; set; }

        /// <summary>
        /// True only for a non-null, nonzero id; an id of 0 is treated the same as no id.
        /// </summary>
        public bool NeedUpdate => ActiveId.HasValue ? ActiveId != 0 : false;
    }
}
