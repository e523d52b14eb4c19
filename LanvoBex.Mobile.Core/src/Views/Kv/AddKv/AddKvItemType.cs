/*
 * Row kinds for an add-Kv form, numbered zero to nine from Title through Divider.
 */
namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    public enum AddKvItemType
    {
        Title = 0,
        InputEntry = 1,
        InputEditor = 2,
        InputVerticalEditor = 3,
        SelectItem = 4,
        DoubleOptions = 5,
        TribeOptions = 6,
        FlowSelection = 7,
        AddPrimaryContactor = 8,
        Divider = 9,
    }
}
