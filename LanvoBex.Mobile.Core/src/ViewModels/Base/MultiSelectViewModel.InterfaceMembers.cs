/*
 * One part of a partial interface, declaring a read-only mode flag and title plus settable search
 * and placeholder text.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Base
{
    public partial interface MultiSelectViewModel
    {
        bool IsMultiSelectModel { get; }

        string SearchText { get; set; }

        string PlaceHolder { get; set; }

        string Title { get; }
    }
}
