using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    /// <summary>
    /// Picks the template of a row of the add key account form by its AddKvItemType.
    /// </summary>
    public class AddKvCustomerTemplate : DataTemplateSelector
    {
        public DataTemplate TitleTemplate { get; set; }
        public DataTemplate InputEntryTemplate { get; set; }
        public DataTemplate InputEditorTemplate { get; set; }
        public DataTemplate VerticalEditorTemplate { get; set; }
        public DataTemplate SelectItemTemplate { get; set; }
        public DataTemplate DoubleOptionsTemplate { get; set; }
        public DataTemplate TribleOptionsTemplate { get; set; }
        public DataTemplate FlowSelectionTemplate { get; set; }
        public DataTemplate AddPrimaryContactorTemplate { get; set; }
        public DataTemplate DividerTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch ((item as IAddKvItem)?.ItemType)
            {
                case AddKvItemType.Title: return TitleTemplate;
                case AddKvItemType.InputEntry: return InputEntryTemplate;
                case AddKvItemType.InputEditor: return InputEditorTemplate;
                case AddKvItemType.InputVerticalEditor: return VerticalEditorTemplate;
                case AddKvItemType.SelectItem: return SelectItemTemplate;
                case AddKvItemType.DoubleOptions: return DoubleOptionsTemplate;
                case AddKvItemType.TribeOptions: return TribleOptionsTemplate;
                case AddKvItemType.FlowSelection: return FlowSelectionTemplate;
                case AddKvItemType.AddPrimaryContactor: return AddPrimaryContactorTemplate;
                default: return DividerTemplate;
            }
        }
    }
}
