/*
 * Lists the distributor branches linked to one subsidiary customer for single selection, marking
 * the entry whose BranchId equals the preselected id. Refersh fetches the list from the customer
 * service, caches the DTOs in distributorBranchs and maps each one to a SingleSelectItem.
 * GetSelectItem indexes that cache directly, so it depends on Refersh having finished and on
 * positions matching the mapped order.
 */
using System. Collections. Generic;
using LanvoBex. Mobile. Core. Controls;
using LanvoBex. Mobile. Core. Helpers;
using System. Linq;
using LanvoBex. Mobile. Core. Localizations;
using LanvoBex. Mobile. Core. Views.Customer. Subsidiary;
using LanvoBex. Mobile. Data. Enums;
using LanvoBex. Mobile. Data. Models;
using LanvoBex. Mobile. Data. Models. Customer;
using LanvoBex. Mobile. Data. Models. Customer. Distributor;
using LanvoBex. Mobile. Data. Request. Customer;
using LanvoBex. Mobile. Data. Request. Query;
using LanvoBex. Mobile. Service. Implements. Local;
using LanvoBex. Mobile. Service. Implements. Remote;
using LanvoBex. Mobile. Service. Interfaces;
using Microsoft. AppCenter. Analytics;
using MvvmCross. Commands;
using MvvmCross. ViewModels;
using System. Threading;
using System. Threading. Tasks;
using System. Runtime. CompilerServices;
using Xamarin. Forms;

namespace LanvoBex. Mobile. Core. ViewModels. Customer
{
public class SelectSubsidiaryCustomerDistributorBranchViewModel :BaseSingleSlectViewModel <SubsidiaryCustomerDistributorResultDto >
    {
/// <summary>
/// Cache filled by Refersh; it is null before the first load or when the service returns null.
/// </summary>
List <SubsidiaryCustomerDistributorResultDto > distributorBranchs ;

        ICustomerService _customerService ;

        private   long _subsidiaryCustomerId ;

        /// <summary>
        /// Defaults to 0; compared with each BranchId to set IsSelected.
        /// </summary>
        private   long _selectId ;
        
        public string SelectTitle  { get ; set ; }

        public SelectSubsidiaryCustomerDistributorBranchViewModel (long subsidiaryCustomerId , long selectId =0)
        {
            _subsidiaryCustomerId =subsidiaryCustomerId ;

            _selectId =selectId ;

            _customerService =new CustomerService () ;
        }
         public  override SubsidiaryCustomerDistributorResultDto GetSelectItem (int position )
        {
            return distributorBranchs [position ];
        }

        public  override  async Task < IEnumerable < SingleSelectItem >> Refersh ()
        {
            // task.Result rethrows a failed fetch wrapped in an AggregateException, which then
            // surfaces through the await.
            return await _customerService.GetCustomerDistributorListWithIdAsync (_subsidiaryCustomerId )
.ContinueWith < IEnumerable < SingleSelectItem >> (
                (task )=>{

                distributorBranchs =task .Result ;

                // Yields null when the list is null; Select is lazy, so IsSelected uses the value
                // of _selectId at the moment the items are enumerated.
                return distributorBranchs?.Select (r => new SingleSelectItem()
                {
                    Content = r.BranchName ,
                    IsSelected = r.BranchId ==_selectId 
                }) ;
                }
) ;
        }
         
    }
    
}
