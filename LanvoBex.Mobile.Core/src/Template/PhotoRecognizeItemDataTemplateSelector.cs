/*
 * Picks the item template for a recognition result by its Type, using ChartTemplate for "chart" in
 * any letter case.
 */
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Template
{
    using Core.ViewModels.Activities.Recognition;
    using System.Globalization;

    public class PhotoRecognizeItemDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TextTemplate { get; set; }
        public DataTemplate ChartTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is not RecognizeItemModel model)
                throw new InvalidOperationException("item is not RecognizeItemModel");

            // Items that are not RecognizeItemModel throw above; any type other than "chart" falls
            // back to the text template.
            return model.Type.ToLower(CultureInfo.CurrentCulture) switch
            {
                "text" => TextTemplate,
                "chart" => ChartTemplate,
                _ => TextTemplate
            };
        }
    }
}
