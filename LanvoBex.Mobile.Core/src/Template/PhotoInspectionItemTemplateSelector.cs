using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Template
{
    /// <summary>
    /// Item template of the photo inspection lists: every bill card uses DefaultTemplate.
    /// </summary>
    public class PhotoInspectionItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return DefaultTemplate;
        }
    }
}
