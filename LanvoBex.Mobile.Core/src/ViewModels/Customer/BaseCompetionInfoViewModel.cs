/*
 * Shared base for the competing-product form: it builds the form's rows, links rows that depend on
 * one another, and turns the filled rows into a CompetionProductDto on commit. PageAddedCommand
 * drives setup. InitItems fills the two row lists and registers the category, factory and
 * consume-unit rows and this view model with the product line, then links factory to brand and
 * brand to spec. It then lets the subclass place rows into ItemsSource. Only after that are the
 * input rows collected from ItemsSource and their initial loads awaited, so OnCreateItemsSource
 * must fill ItemsSource. OnCommitClick later walks that same input list.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public abstract class BaseCompetionInfoViewModel : ViewModelBase, IProductLineTemplate
    {
        /// <summary>
        /// Input rows in ItemsSource order. InitAllInputItems sets this list, and OnCommitClick
        /// uses it both to validate and to write the DTO.
        /// </summary>
        protected List<IFillinCompetionProductItem> _allInputItems;
        private long _customerId;
        protected ICustomerService _customerService;

        public virtual string Title { get; }

        bool _isLoading;
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public BusinessCustomerType BusinessCustomerType { get; }

        protected List<ITemplateCompetionProductItem> baseInfoItems = new List<ITemplateCompetionProductItem>(); //基本信息
        protected List<ITemplateCompetionProductItem> fillInComptionItems = new List<ITemplateCompetionProductItem>(); //填写竞品条目

        /// <summary>
        /// Holds the category row and its divider. The same instances are added to baseInfoItems,
        /// and element 0 is also registered with the product line, so reordering this list changes
        /// which object is registered.
        /// </summary>
        protected List<ITemplateCompetionProductItem> riceCategroy = new List<ITemplateCompetionProductItem>
        {
            new CompetionProductCategroy(),
            new DividerItem()
        };

        public ObservableRangeCollection<ITemplateCompetionProductItem> ItemsSource { get; } = new ObservableRangeCollection<ITemplateCompetionProductItem>();

        private string _customerName;
        public BaseCompetionInfoViewModel(string customerName, long customerId, BusinessCustomerType businessCustomerType = BusinessCustomerType.Customer)
        {
            _customerId = customerId;
            _customerService = GetService<ICustomerService>();
            _customerName = customerName;
            this.BusinessCustomerType = businessCustomerType;
        }

        /// <summary>
        /// Each execution runs InitItems, which appends to the row lists without clearing them.
        /// </summary>
        public ICommand PageAddedCommand => new Command(() =>
        {
            InitItems();
        });


        protected abstract void OnCreateItemsSource();

        private async void InitItems()
        {
            baseInfoItems.Add(new HeaderItem("基本信息"));
            baseInfoItems.Add(new DividerItem());
            baseInfoItems.Add(new CompetionProductName());
            baseInfoItems.Add(new DividerItem());
            var productLine = new CompetionProductLine();
            baseInfoItems.Add(productLine);
            baseInfoItems.Add(new DividerItem());
            baseInfoItems.AddRange(riceCategroy);

            var factory = new CompetionProductFactory();
            baseInfoItems.Add(factory);
            baseInfoItems.Add(new DividerItem());
            var brandItem = new CompetionProductBrand();
            baseInfoItems.Add(brandItem);
            baseInfoItems.Add(new DividerItem());
            var specItem = new CompetionProductSpec();

            baseInfoItems.Add(specItem);
            baseInfoItems.Add(new DividerItem());

            fillInComptionItems.Add(new HeaderItem("竞品填写"));
            fillInComptionItems.Add(new DividerItem());
            fillInComptionItems.Add(new HighestPrice());
            fillInComptionItems.Add(new DividerItem());
            fillInComptionItems.Add(new DayConsume());
            fillInComptionItems.Add(new DividerItem());
            var consumeUnitItem = new ConsumeUnitItem();
            fillInComptionItems.Add(consumeUnitItem);
            fillInComptionItems.Add(new DividerItem());

            fillInComptionItems.Add(new RemarkItem());
            fillInComptionItems.Add(new DividerItem());

            fillInComptionItems.Add(new AddPhotoDescriptionItem());

            fillInComptionItems.Add(new AddPhotoItem(_customerName));

            // Registers the dependents of the product line, factory and brand rows. These are the
            // same objects placed in the row lists, not copies.
            productLine.AddProductLineTemplate(this);
            productLine.AddProductLineTemplate(riceCategroy[0] as IProductLineTemplate);
            productLine.AddProductLineTemplate(factory);
            productLine.AddProductLineTemplate(consumeUnitItem);
            factory.AddFactroyTemplate(brandItem);
            brandItem.AddProductBrandTemplate(specItem);
            // Must run before InitAllInputItems, because that method reads ItemsSource to find the
            // input rows.
            OnCreateItemsSource();

            await InitAllInputItems();
            Oninitialized();
        }

        private async Task InitAllInputItems()
        {
            // Only rows implementing IFillinCompetionProductItem take part in validation and
            // commit, and they keep their ItemsSource order.
            _allInputItems = ItemsSource.Where(item => item is IFillinCompetionProductItem).Cast<IFillinCompetionProductItem>().ToList();

            List<Task> tasks = new List<Task>();
            foreach (var i in _allInputItems)
            {
                if (i is ITemplateTaskItem templateTaskItem)
                {
                    tasks.Add(templateTaskItem.InitTask());
                }
            }


            try
            {
                // WaitAll blocks, so it runs on a pool thread. If any init task fails, WaitAll
                // throws an AggregateException once all tasks have finished. That exception goes
                // to GetMessageForHttpException, the returned message is discarded, and
                // Oninitialized still runs afterwards.
                await Task.Run(() => Task.WaitAll(tasks.ToArray()));
            }
            catch (Exception e)
            {
                GetMessageForHttpException(e);
            }
        }

        /// <summary>
        /// Hook called after the rows' init tasks have finished or failed; it is empty here.
        /// </summary>
        protected virtual void Oninitialized()
        {

        }

        protected abstract CompetionProductDto GengrateCommitProduct();


        /// <summary>
        /// Rows are validated and written in display order; the first one failing CheckFilled stops
        /// the commit with its message.
        /// </summary>
        protected override async void OnCommitClick()
        {

            // The subclass supplies the starting DTO. CustId is set afterwards, so whatever the
            // subclass put there is overwritten with this view model's customer id.
            var product = GengrateCommitProduct();
            product.CustId = _customerId;
            DialogService.ShowLoading(null);
            try
            {
                foreach (var item in _allInputItems)
                {
                    if (item.CheckFilled())
                    {
                        // Each valid row writes its own fields into the shared DTO before the next
                        // row is checked. A later failure therefore leaves a partly filled DTO,
                        // which is then dropped when the method returns.
                        await item.GenerateCommit(product);
                        continue;
                    }
                    DialogService.HideLoading();
                    DialogService.Toast(item.MustInputMessage, ToastPosition.Bottom);
                    return;
                }
        
                // The callback receives the DTO returned by the create call, not the local one.
                // The page is popped only after the create call succeeds.
                CommitCallback?.Invoke(await CommitCompetionProductAsync(product));
                await NavigationHelper.PopPageAsync();
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e), ToastPosition.Bottom);
            }
            // Reached after success or after a caught exception. The early return for a missing
            // field hides the loading indicator itself.
            DialogService.HideLoading();
        }

        protected abstract Task<CompetionProductDto> CommitCompetionProductAsync(CompetionProductDto competionProductDto);

        public Action<CompetionProductDto> CommitCallback { get; set; }

        /// <summary>
        /// Does nothing by default; subclasses can override it to react to a chosen product line.
        /// </summary>
        public virtual void OnProductLineSelected(CompetionProductLineDto productLine)
        {

        }
    }
}
