using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Template.KeyAccount
{
    /// <summary>
    /// Rows of the terminal activity form: section titles and numeric input rows.
    /// </summary>
    public class FillinTermialActiveTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; }

        public DataTemplate InputItemTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return ((ITerminalActiveItem)item).ItemType == ITerminalItemType.Header ? HeaderTemplate : InputItemTemplate;
        }
    }
}
