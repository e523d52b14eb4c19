/*
 * Form contract with one step to back-fill items and one to generate them.
 */
namespace LanvoBex.Mobile.Core.Controls
{
    public interface IFillinConsumptionData
    {
        void BackFillItem();

        void GenerateItem();
    }
}
