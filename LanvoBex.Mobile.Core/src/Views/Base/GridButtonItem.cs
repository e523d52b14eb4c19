namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// One button of a GridButtonLayout: the text it shows and the data it stands for.
    /// </summary>
    public class GridButtonItem<T> : IGridButtonItem
    {
        public GridButtonItem(T originalData, string text, GridButtonItemType itemType = GridButtonItemType.Normal)
        {
            OriginalData = originalData;
            Text = text;
            GetItemType = itemType;
        }

        public T OriginalData { get; }

        public string Text { get; }

        public GridButtonItemType GetItemType { get; }
    }
}
