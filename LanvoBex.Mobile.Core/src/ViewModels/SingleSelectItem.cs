/*
 * Extends the non-generic single-select item with a typed business object, so a single-choice
 * popup menu entry returns both its display text and its data.
 */
using System;

namespace LanvoBex.Mobile.Core.ViewModels
{
    /// <summary>
    /// 让只能单选的popmenu返回更多信息
    /// </summary>
    /// <typeparam name="T">Type of BusinessObject</typeparam>
    public class SingleSelectItem<T> : SingleSelectItem
    {
        public SingleSelectItem()
        {
        }

        public SingleSelectItem(string content, T item)
        {
            Content = content;
            Item = item;
        }

        public T Item { get; set; }
    }
}
