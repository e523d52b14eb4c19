/*
 * Picks a Xamarin.Forms DataTemplate for each bound item by looking up the item's ItemType key in
 * a dictionary that derived selectors fill through the two registration methods. Templates must be
 * registered before items are shown.
 */
using LanvoBex.Mobile.Core.Models.AddCustomer;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.AddCustomer
{
    public class BaseTemplateSelector<TType> : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var baseView = item as IAddItem<TType>;
            if (baseView != null)
            {
                // An ItemType with no registered template makes the dictionary indexer throw
                // KeyNotFoundException.
                return PhotoTemplateCollection[baseView.ItemType];
            }
            // Null items and items not implementing IAddItem<TType> both reach this throw.
            throw new ArgumentException("Unsupported item type.", nameof(item));
        }

        protected Dictionary<TType, DataTemplate> PhotoTemplateCollection = new Dictionary<TType, DataTemplate>();

        protected void RegistTemplate(TType itemType, Type viewType)
        {
            var photoTemplate = new DataTemplate(viewType);
            // A repeated key is ignored, so the first registered template wins.
            if (!PhotoTemplateCollection.ContainsKey(itemType))
            {
                PhotoTemplateCollection[itemType] = photoTemplate;
            }
        }

        protected void RegistTemplate(TType itemType, DataTemplate dataTemplate)
        {
            if (!PhotoTemplateCollection.ContainsKey(itemType))
            {
                PhotoTemplateCollection[itemType] = dataTemplate;
            }
        }
    }
}
