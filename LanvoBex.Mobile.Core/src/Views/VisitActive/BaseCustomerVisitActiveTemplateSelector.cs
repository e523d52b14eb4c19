/*
 * Picks the Xamarin.Forms DataTemplate for each row of a visit activity list from the row's
 * ItemType. The template properties are set, typically in XAML, before the list binds its items.
 * OnSelectTemplate then maps each shown enum value to exactly one property and throws for anything
 * it cannot map.
 */
using LanvoBex.Mobile.Core.Models.VisitActive;
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    public class BaseCustomerVisitActiveTemplateSelector : DataTemplateSelector
    {
        public BaseCustomerVisitActiveTemplateSelector()
        {
        }

        /// <summary>
        /// Each template property is returned as-is, so one left unassigned makes the selector
        /// return null for its item type.
        /// </summary>
        public DataTemplate ClientCustomerHeaderTemplate { get; set; }

        public DataTemplate KaCustomerHeaderTemplate { get; set; }

        public DataTemplate CustPoolHeaderTemplate { get; set; }

        public DataTemplate VisitHeaderTemplate { get; set; }

        public DataTemplate SubsidiaryCustomerHeaderTemplate { get; set; }

        public DataTemplate ActiveHeaderTemplate { get; set; }

        public DataTemplate SummaryTemplate { get; set; }

        public DataTemplate ReplyTemplate { get; set; }

        public DataTemplate DividerTemplate { get; set; }


        /// <summary>
        /// Xamarin.Forms calls this per bound item; only the item's ItemType decides the result,
        /// the container is ignored.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is IVisitActiveItem visitActiveItem)
            {
                switch (visitActiveItem.ItemType)
                {

                    case VisitActiveItemType.ClientCustomerHeader:
                        {
                            return ClientCustomerHeaderTemplate;
                        }
                    case VisitActiveItemType.SubsidiaryCustomerHeader:
                        {
                            return SubsidiaryCustomerHeaderTemplate;
                        }
                    case VisitActiveItemType.KaCustomerHeader:
                        {
                            return KaCustomerHeaderTemplate;
                        }
                    case VisitActiveItemType.VisitHeaderItem:
                        {
                            return VisitHeaderTemplate;
                        }
                    case VisitActiveItemType.ActiveHeaderItem:
                        {
                            return ActiveHeaderTemplate;
                        }
                    case VisitActiveItemType.SummaryItem:
                        {
                            return SummaryTemplate;
                        }
                    case VisitActiveItemType.ReplyItem:
                        {
                            return ReplyTemplate;
                        }
                    case VisitActiveItemType.DividerItem:
                        {
                            return DividerTemplate;
                        }
                    // The CustPool value has no Header suffix, yet it maps to
                    // CustPoolHeaderTemplate.
                    case VisitActiveItemType.CustPool:
                        {
                            return CustPoolHeaderTemplate;
                        }
                }
            }

            // Reached for a null item, an item not implementing IVisitActiveItem, or any ItemType
            // value without a case above; the exception then surfaces while the list renders.
            throw new NotImplementedException();
        }
    }
}
