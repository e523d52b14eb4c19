/*
 * Row kinds of a CompetionProduct form, numbered zero to six, plus a contract for items that
 * report their kind.
 */
namespace LanvoBex.Mobile.Core.Views.Customer
{
    public enum CompetionProductItemType
    {
        HeaderItem = 0,

        InputEntryItem = 1,

        AddPhotoItem = 2,

        SelectorItem = 3,

        InputEditorItem = 4,

        FillDescriptionItem = 5,

        DividerItem = 6,
    }

    public interface ITemplateCompetionProductItem
    {
        CompetionProductItemType ItemType { get; }
    }
}
