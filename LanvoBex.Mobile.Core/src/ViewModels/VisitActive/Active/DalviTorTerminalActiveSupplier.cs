/*
 * Reads and saves the activity record of one customer through the customer service.
 * LoadActiveInformationFromRemoteAsync fetches the record and keeps its id in ActiveId.
 * CreateOrUpdateActiveAsync copies the form data into a CKACustomerActiveParam, which includes the
 * SigninKey. It creates a new record while no nonzero id is known, and otherwise updates the
 * record with that id, so loading first is what turns a later save into an update.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    public class DalviTorTerminalActiveSupplier : ViewModelBase, IActiveSupplier
    {
        public DalviTorTerminalActiveSupplier(long customerId)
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
                return await _customerService.CreateDalviTorTerminalActiveAsync(commitDto);
            }
            else
            {
                // ActiveId.Value cannot fail here, since NeedUpdate is true only when ActiveId has
                // a value.
                return await _customerService.UpdateDalviTorTerminalActiveAsync(ActiveId.Value, commitDto);
            }
        }

        private CKACustomerActiveParam ConvertCommitParam(ITerminalActiveInformation information)
        {
            return new CKACustomerActiveParam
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
                SigninKey = information.SigninKey,
            };
        }

        public async Task<ITerminalActiveInformation> LoadActiveInformationFromRemoteAsync()
        {
            var result = await _customerService.GetDalviTorTerminalActiveAsync(_customerId);
            // A null result clears ActiveId, so the next save creates a record instead of updating
            // one.
            ActiveId = result?.Id;
            return result;
        }

        public long? ActiveId { get; set; }

        /// <summary>
        /// Null and zero both mean no saved record: an id of 42 gives true, while 0 or null gives
        /// false.
        /// </summary>
        public bool NeedUpdate => ActiveId.HasValue ? ActiveId != 0 : false;
    }
}
