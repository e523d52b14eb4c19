/*
 * Chooses the Xamarin.Forms data template for each list item by mapping the item's ItemType to one
 * of seven template properties assigned by whoever creates the selector. Items that do not
 * implement ITemplateCompetionProductItem are rejected with NotSupportedException rather than
 * given a fallback template.
 */
using System;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public class CPFillDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template stays null until assigned, and OnSelectTemplate returns it unchanged.
        /// </summary>
        public DataTemplate InputEntryTemplate { get; set; }
        public DataTemplate SelectorTemplate { get; set; }
        public DataTemplate HeaderItemTemplate { get; set; }
        public DataTemplate AddPhotoTemplate { get; set; }
        public DataTemplate FillinDescriptionTemplate { get; set; }
        public DataTemplate DividerTemplate { get; set; }
        public DataTemplate InputEditorTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch (item)
            {
                // Only items implementing this interface are handled; any other object, including
                // null, goes to the outer default and throws.
                case ITemplateCompetionProductItem templateCompetion:
                    {
                        switch (templateCompetion.ItemType)
                        {
                            case CompetionProductItemType.HeaderItem:
                                return HeaderItemTemplate;
                            case CompetionProductItemType.InputEntryItem:
                                return InputEntryTemplate;
                            case CompetionProductItemType.FillDescriptionItem:
                                return FillinDescriptionTemplate;
                            case CompetionProductItemType.SelectorItem:
                                return SelectorTemplate;
                            case CompetionProductItemType.AddPhotoItem:
                                return AddPhotoTemplate;
                            case CompetionProductItemType.InputEditorItem:
                                return InputEditorTemplate;
                            // Any ItemType not matched above gets DividerTemplate, so a newly
                            // added enum member renders as a divider until it gets its own case.
                            default:
                                return DividerTemplate;
                        }
                    }
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
