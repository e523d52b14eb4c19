using System;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// What the standard (CustomerDetailViewModel) and consumer-goods (CpCustomerDetailViewModel)
    /// customer detail screens share: the customer they show, its type, the services they ask,
    /// and the badge counts of the questionnaires and coupons on their function grid.
    /// </summary>
    public abstract class CustomerDetailViewModelBase : ViewModelBase
    {
        private readonly Lazy<ICustomerService> _customerService = new Lazy<ICustomerService>(() => DependencyService.Resolve<ICustomerService>());
        private readonly Lazy<IVisitService> _visitService = new Lazy<IVisitService>(() => DependencyService.Resolve<IVisitService>());
        private readonly Lazy<ISaleStandardService> _saleStandardService = new Lazy<ISaleStandardService>(() => DependencyService.Resolve<ISaleStandardService>());
        private readonly Lazy<ILocalDataService> _localDataService = new Lazy<ILocalDataService>(() => DependencyService.Resolve<ILocalDataService>());
        private readonly Lazy<IBaseDataService> _baseDataService = new Lazy<IBaseDataService>(() => DependencyService.Resolve<IBaseDataService>());
        private readonly Lazy<ISfaService> _sfaService = new Lazy<ISfaService>(() => DependencyService.Resolve<ISfaService>());
        private readonly Lazy<IPromotionService> _promotionService = new Lazy<IPromotionService>(() => DependencyService.Resolve<IPromotionService>());
        private readonly Lazy<IAMapService> _mapService = new Lazy<IAMapService>(() => DependencyService.Get<IAMapService>());

        private BusinessCustomerType _businessCustomerType;

        public abstract long CustomerId { get; }

        public abstract long StandardCustomerId { get; }

        public abstract string Name { get; set; }

        public BusinessCustomerType BusinessCustomerType
        {
            get => _businessCustomerType;
            set => SetProperty(ref _businessCustomerType, value);
        }

        protected ICustomerService CustomerService => _customerService.Value;

        protected IVisitService VisitService => _visitService.Value;

        protected ISaleStandardService SaleStandardService => _saleStandardService.Value;

        protected ILocalDataService LocalDataService => _localDataService.Value;

        protected ISfaService SfaService => _sfaService.Value;

        protected IBaseDataService BaseDataService => _baseDataService.Value;

        protected IAMapService MapService => _mapService.Value;

        /// <summary>How many sales standards the customer has to fill in.</summary>
        protected abstract Task<int> RequestSaleStandardCount();

        /// <summary>
        /// Asks how many questionnaires of the customer are still unread and hands the count on;
        /// a failed request hands on 0, so the caller's loading flag is always cleared.
        /// </summary>
        protected async void RequestInfoCollectionCount(Action<int> callback)
        {
            var count = 0;
            try
            {
                count = await SfaService.GetQuestionnaireNotReadAsync(new QuestionnaireQueryCondition
                {
                    CustId = CustomerId,
                    StandardCustId = StandardCustomerId
                });
            }
            catch (Exception ex)
            {
                ex.Track();
            }
            callback?.Invoke(count);
        }

        /// <summary>
        /// Asks how many coupons (normal and shared) the customer can be given and hands the total
        /// on; a failed request hands on 0.
        /// </summary>
        protected async void GetCouponCountAsync(Action<int> callback)
        {
            var count = 0;
            try
            {
                var counts = await _promotionService.Value.GetCouponCountAsync(new[] { CouponIssueType.Normal, CouponIssueType.Share }, CustomerId);
                count = counts?.Values.Sum() ?? 0;
            }
            catch (Exception ex)
            {
                ex.Track();
            }
            callback?.Invoke(count);
        }
    }
}
