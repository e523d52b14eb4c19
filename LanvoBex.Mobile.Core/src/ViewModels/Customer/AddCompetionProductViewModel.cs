/*
 * Adds a new competing product for a customer or a subsidiary by filling in the parts the base
 * competing-product form leaves open. It lays the form out as the base-info rows followed by the
 * fill-in rows, and it starts every commit from an empty DTO. When BusinessCustomerType is
 * Subsidiary, the filled DTO goes to the subsidiary create call; otherwise it goes to the customer
 * create call.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class AddCompetionProductViewModel : BaseCompetionInfoViewModel
    {

        public AddCompetionProductViewModel(string customerName,long customerId, BusinessCustomerType businessCustomerType = BusinessCustomerType.Customer) : base(customerName,customerId, businessCustomerType)
        {
        }

        public override string Title => "添加竞品";

        int insertRiceCategoryIndex = 0;
        bool isAddRiceItem = false;


        protected override void OnCreateItemsSource()
        {
            ItemsSource.AddRange(baseInfoItems, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            // Records the row count after the base-info block, which is the index where the
            // fill-in block begins in ItemsSource.
            insertRiceCategoryIndex = ItemsSource.Count;
            ItemsSource.AddRange(fillInComptionItems, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
        }

        protected override CompetionProductDto GengrateCommitProduct()
        {
            return new CompetionProductDto();
        }

        protected override async Task<CompetionProductDto> CommitCompetionProductAsync(CompetionProductDto competionProductDto)
        {
            if (BusinessCustomerType == BusinessCustomerType.Subsidiary)
            {
                return await _customerService.CreateSubsidiaryCompetionProductAsync(competionProductDto);
            }
            return await _customerService.CreateCompetionProductAsync(competionProductDto);
        }
    }
}
