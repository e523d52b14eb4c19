/*
 * Backs the edit page for a competitor product. OnCreateItemsSource adds the fill-in rows and then
 * the base-info rows, and records the resulting row count. Oninitialized fetches the product
 * detail by the list entry's id, copies the display names from the list entry onto it, and
 * back-fills every input row from it. GengrateCommitProduct hands the loaded DTO to the base
 * commit flow. CommitCompetionProductAsync then picks an update or create call, and a subsidiary
 * or ordinary customer endpoint, depending on whether a product was loaded and on
 * BusinessCustomerType.
 */
using LanvoBex. Mobile. Core. Controls; 
using LanvoBex. Mobile. Core. Helpers; 
using System; 
using System. Collections. Generic; 
using System. Collections. Specialized; 
using System. Linq; 
using System. Text; 
using System. Threading. Tasks; 
using LanvoBex. Mobile. Core. Localizations; 
using LanvoBex. Mobile. Core. Views. Customer; 
using LanvoBex. Mobile. Data. Enums; 
using LanvoBex. Mobile. Data. Models. Customer; 
using LanvoBex. Mobile. Data. Request. Customer; 
using LanvoBex. Mobile. Service. Interfaces; 
using MvvmCross. ViewModels; 

namespace LanvoBex. Mobile. Core. ViewModels. Customer
{
/// <summary>
/// Edits an existing competitor product: loads its detail, fills the input rows from it, and
/// commits as an update; if loading fails, the page is left.
/// </summary>
public class UpdateCompetionProductViewModel :BaseCompetionInfoViewModel
    {
/// <summary>
/// Set to the row count once the fill-in and base-info rows have been added.
/// </summary>
int insertRiceCategoryIndex ;

        bool isAddRiceItem ;

        private CompetionListItemDto _competionListItem ;

        private CompetionProductDto _updateProduct ;
        /// <summary>
        /// businessCustomerType defaults to Customer; Subsidiary switches both the update and
        /// create calls to the subsidiary endpoints.
        /// </summary>
        public UpdateCompetionProductViewModel (CompetionListItemDto competionListItem ,string customerName, long customerId, BusinessCustomerType businessCustomerType =BusinessCustomerType.Customer ) :base (customerName, customerId, businessCustomerType )
        {
            _competionListItem =competionListItem ;
        }

        public override string Title => "竞品填写";
        protected override void OnCreateItemsSource ()
        {
            // Fill-in rows come first, then base-info rows, so the recorded index points just past
            // both groups.
            ItemsSource.AddRange(fillInComptionItems , NotifyCollectionChangedAction .Add );

            ItemsSource.AddRange(baseInfoItems , NotifyCollectionChangedAction .Add );

            insertRiceCategoryIndex =ItemsSource .Count ;
        }

        protected override async void Oninitialized ()
        {
            IsLoading =true ;

            try
            {
                // If this throws, _updateProduct stays null and the page is left below, so no
                // commit can create a new product in place of the one being edited.
                _updateProduct =await  _customerService.QueryCompetionProuctDetailAsync (_competionListItem .Id );

                // The names come from the list entry that opened the page, overwriting the
                // detail's values, and are set before the back-fill so the rows show them.
                _updateProduct.Name = _competionListItem.Name;

                _updateProduct.CompetitiveProductlineName = _competionListItem.CompetitiveProductLineName;

                _updateProduct.CompetitiveFactoryName = _competionListItem.CompetitiveFactoryName;

                _updateProduct.CompetitiveBrandName = _competionListItem.CompetitiveBrandName;

                _updateProduct.CompetitiveSpecName = _competionListItem.CompetitiveSpecName;

                _updateProduct.CompetitiveRiceCategoryName = _competionListItem.CompetitiveRiceCategoryName;

                // Each row in _allInputItems reads its own values from the loaded product.
                foreach (var itemSouce in _allInputItems )
                {
                    itemSouce .BackFillCompetionProduct (_updateProduct );
                }
            }
            catch (Exception ex)
            {
                DialogService.Toast (GetMessageForHttpException(ex) );
                // The page is popped after the toast; IsLoading is still reset below because the
                // catch does not return.
                await NavigationHelper.PopPageAsync ();
            }

            IsLoading = false ;
        }

        protected override CompetionProductDto GengrateCommitProduct ()
        {
            // Falls back to an empty DTO when the detail has not loaded.
            return  _updateProduct ??new CompetionProductDto();
        }

        protected override async Task<CompetionProductDto> CommitCompetionProductAsync (CompetionProductDto competionProductDto )
        {
            // Example: a loaded product for a Subsidiary customer goes to
            // UpdateSubsidiaryCompetionProductAsync with the loaded product's Id.
            if (_updateProduct !=null)
            {
                if (BusinessCustomerType ==BusinessCustomerType.Subsidiary )
                {
                    return await _customerService.UpdateSubsidiaryCompetionProductAsync (_updateProduct.Id ,competionProductDto );
                }

                return await _customerService.UpdateCompetionProductAsync (_updateProduct.Id ,competionProductDto );
            }

            // Reached only when no product was loaded, so the DTO is created as a new product.
            if (BusinessCustomerType ==BusinessCustomerType.Subsidiary )
            {
                return await  _customerService.CreateSubsidiaryCompetionProductAsync (competionProductDto );
            }

            return await  _customerService.CreateCompetionProductAsync (competionProductDto );
        }
    }
    
    
    
}
