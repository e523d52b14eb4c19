using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Template.KeyAccount
{
    /// <summary>
    /// Rows of the terminal activity form: section titles, numeric input rows and the dividers
    /// between the sections (a plain divider line unless the page sets one).
    /// </summary>
    public class FillinTermialActiveTemplateSelector : DataTemplateSelector
    {
        public DataTemplate HeaderTemplate { get; set; }

        public DataTemplate InputItemTemplate { get; set; }

        public DataTemplate DividerTemplate { get; set; } = new DataTemplate(typeof(DividerLayout));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var type = ((ITerminalActiveItem)item).ItemType;
            return type == ITerminalItemType.Header ? HeaderTemplate : type == ITerminalItemType.Divider ? DividerTemplate : InputItemTemplate;
        }
    }
}
