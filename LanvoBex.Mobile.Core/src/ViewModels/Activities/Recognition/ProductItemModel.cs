/*
 * Plain data for one recognized product, with its box given as percentages of the photo size, and
 * a selectable shelf entry keyed by an int.
 */
using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Activities.Recognition
{
    public class ProductItemModel : NotificationObject
    {
        public string PhotoUrl { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Unit { get; set; }
        public int Quantity { get; set; }
        public string Alert { get; set; }

        /// <summary>
        /// 陈列规则
        /// </summary>
        public int ItemGroupPassStatus { get; set; }  

        /// <summary>
        /// 画框的左上角相对于照片宽的位置比例, as percentage.
        /// </summary>
        public int X1 { get; set; }
        /// <summary>
        /// 画框的左上角相对于照片高的位置比例, as percentage.
        /// </summary>
        public int Y1 { get; set; }
        /// <summary>
        /// 画框的右下角相对于照片宽的位置比例, as percentage.
        /// </summary>
        public int X2 { get; set; }
        /// <summary>
        /// 画框的右下角相对于照片高的位置比例, as percentage.
        /// </summary>
        public int Y2 { get; set; }

        /// <summary>
        /// 是否显示最后一条线
        /// </summary>
        public bool IsLast { get; set; }
    }

    public class ShelfItemModel : SelectableItemModel<int>
    {
        /// <summary>
        /// Passes the value, initial selection and callback to SelectableItemModel unchanged.
        /// </summary>
        public ShelfItemModel(int data, bool isSelected = false, Action<bool, int> selectCallback = null) : base(data, isSelected, selectCallback)
        {
        }

        /// <summary>
        /// The finalizer drops SelectCallback from the base selectable item.
        /// </summary>
        ~ShelfItemModel()
        {
            this.SelectCallback = null;
        }
    }
}
