using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    /// <summary>
    /// 可选择的模型 数据
    /// </summary>
    /// <typeparam name="TData">数据类型</typeparam>
    public class SelectableItemModel<TData>: NotificationObject
    {
        /// <summary>
        /// Parameterless constructor, so the item can also be created and filled through its
        /// properties.
        /// </summary>
        public SelectableItemModel()
        {

        }
        /// <summary>
        /// SelectionMode is not set here and defaults to its first enum value. Set it to Multiple
        /// separately to get toggling.
        /// </summary>
        public SelectableItemModel(TData data, bool isSelected = false, Action<bool,TData> selectCallback = null)
        {
            Data = data;
            IsSelected = isSelected;
            SelectCallback = selectCallback;
        }
        /// <summary>
        /// 数据
        /// </summary>
        public TData Data { get; set; }

        /// <summary>True for the last item of its list, e.g. so that no divider is drawn under it.</summary>
        public bool IsLastItem { get; set; }

        /// <summary>False for items that may be shown but not selected.</summary>
        public bool IsValid { get; set; } = true;

        /// <summary>Asked before the item is selected; false refuses the selection.</summary>
        public Func<TData, Task<bool>> SelectableCheck { get; set; }

        /// <summary>Runs when SelectableCheck refuses the selection.</summary>
        public Func<TData, Task> FallbackAction { get; set; }
        /// <summary>
        /// 选择模式
        /// </summary>
        public SelectionMode SelectionMode { get; set; }
        private bool _isSelected;
        /// <summary>
        /// 是包选择
        /// </summary>
        public bool IsSelected 
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
        
        /// <summary>
        /// A new Command is built on each read of this property.
        /// </summary>
        public ICommand SelectCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (SelectableCheck != null && !await SelectableCheck(Data))
                    {
                        if (FallbackAction != null) await FallbackAction(Data);
                        return;
                    }

                    // Multiple mode toggles the item. Other modes only ever set it to true, so
                    // tapping again never clears a single choice.
                    if(SelectionMode == SelectionMode.Multiple)
                    {
                        IsSelected = !IsSelected;
                    }
                    else
                    {
                        IsSelected = true;
                    }

                    // The callback runs after IsSelected has changed, so it receives the new
                    // state.
                    SelectCallback?.Invoke(IsSelected, this.Data);
                });
            }
        }
        /// <summary>
        /// 选择回调
        /// </summary>
        public Action<bool, TData> SelectCallback { get; set; }

        /// <summary>
        /// Clears the callback reference during finalization.
        /// </summary>
        ~SelectableItemModel()
        {
            SelectCallback = null;
        }
    }
}
