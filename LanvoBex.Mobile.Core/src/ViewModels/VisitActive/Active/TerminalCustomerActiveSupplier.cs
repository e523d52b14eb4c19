/*
 * Loads and saves a terminal customer's activity through the customer service. Loading stores the
 * record's Id in ActiveId, which NeedUpdate turns into a create-or-update flag.
 * CreateOrUpdateActiveAsync uses neither of them and always calls the create endpoint. The commit
 * parameters carry the sign-in key but no visit type.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    public class TerminalCustomerActiveSupplier : ViewModelBase, IActiveSupplier
    {
        private ICustomerService _customerService;
        private long _customerId;

        public TerminalCustomerActiveSupplier(long customerId)
        {
            _customerService = GetService<ICustomerService>();
            _customerId = customerId;
        }

        /// <summary>
        /// Always posts to CreateClientActiveAsync, whatever ActiveId holds.
        /// </summary>
        public async Task<object> CreateOrUpdateActiveAsync(ITerminalActiveInformation information)
        {
          
            var param = ConvertCommitParam(information);
            return await _customerService.CreateClientActiveAsync(param);
        }

        /// <summary>
        /// Copies the activity fields one to one, adds the customer id from the constructor, and
        /// passes the sign-in key through.
        /// </summary>
        private CKACustomerActiveParam ConvertCommitParam(ITerminalActiveInformation information)
        {
            return new CKACustomerActiveParam()
            {
               
                CustId = _customerId,
                IsWirteSaleData = information.IsWirteSaleData,  
                Oil = information.Oil,    
                Rice = information.Rice,
               DailyChemicals=information.DailyChemicals ,
               Sauce=information.Sauce,                 
               Cost=information.Cost,                   
               ActiveTypeConfigId=information.ActiveTypeConfigId,      
               MobileVisitPhotos=information.ActivePhotos,   
               ActivityDescribe = information.ActiveContent,   
                SigninKey = information.SigninKey
            };
        }

        public async Task<ITerminalActiveInformation> LoadActiveInformationFromRemoteAsync()
        {
           // A null result leaves ActiveId null.
           var result = await _customerService.GetCKAActiveAsync(_customerId);
           this.ActiveId = result?.Id;
            return result;
        }

        public long? ActiveId { get;set; }

        public bool NeedUpdate
        {
            get
            {
                // True only for a non-null, non-zero Id.
                return this.ActiveId.HasValue && (ActiveId.Value != 0);
            }
        }
    }
}
