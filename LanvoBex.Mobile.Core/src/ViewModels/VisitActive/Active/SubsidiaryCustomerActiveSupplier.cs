/*
 * Loads and saves the visit activity of a subsidiary customer, always with the SubsidiaryCustomer
 * visit type. LoadActiveInformationFromRemoteAsync stores the loaded record's Id in ActiveId.
 * CreateOrUpdateActiveAsync uses that Id to choose between creating and updating, so loading
 * should come first. Without a prior load, a new activity is created each time.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Customer.Visit;
using LanvoBex.Mobile.Service.Interfaces;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    public class SubsidiaryCustomerActiveSupplier : ViewModelBase, IActiveSupplier
    {
        private ICustomerService _customerService;
        private long _customerId;

        public SubsidiaryCustomerActiveSupplier(long customerId)
        {
            _customerService = GetService<ICustomerService>();
            _customerId = customerId;
        }

        /// <summary>
        /// For example, after a load that returns Id 57, this calls the update with 57; with
        /// ActiveId null or 0 it creates.
        /// </summary>
        public async Task<object> CreateOrUpdateActiveAsync(ITerminalActiveInformation information)
        {
            var param = ConvertCommitParam(information);
            if (!NeedUpdate)
            {
                return await _customerService.CreateSubsidiaryCustomerVisitActiveAsync(param);
            }
            else
            {
                return await _customerService.UpdateSubsidiaryCustomerVisitActiveAsync(ActiveId.Value, param);
            }
        }

        /// <summary>
        /// Copies the activity fields one to one, with the visit type fixed and the customer id
        /// from the constructor.
        /// </summary>
        private SubsidiaryCustomerVisitActiveParam ConvertCommitParam(ITerminalActiveInformation information)
        {
            return new SubsidiaryCustomerVisitActiveParam()
            {
                VisitType = CustomerVisitType.SubsidiaryCustomer,
                CustId = _customerId,
                IsWirteSaleData = information.IsWirteSaleData,  
                Oil = information.Oil,    
                Rice = information.Rice,
                DailyChemicals = information.DailyChemicals ,
                Sauce = information.Sauce,                 
                Cost = information.Cost,                  
                ActiveTypeConfigId = information.ActiveTypeConfigId,    
                MobileVisitPhotos = information.ActivePhotos,   
                ActivityDescribe = information.ActiveContent 
            };
        }

        public async Task<ITerminalActiveInformation> LoadActiveInformationFromRemoteAsync()
        {
            // A null result sets ActiveId to null, which makes the next save a create.
            var result = await _customerService.GetSubsidiaryVisitActiveDetailAsync(_customerId, (int)CustomerVisitType.SubsidiaryCustomer);
            this.ActiveId = result?.Id;
            return result;
        }

        public long? ActiveId { get; set; }

        public bool NeedUpdate
        {
            get
            {
                // Treats an Id of 0 the same as no Id, so a record with Id 0 is created again
                // rather than updated.
                return this.ActiveId.HasValue && (ActiveId.Value != 0);
            }
        }
    }
}
