/*
 * Represents one toggleable option with a label and an image for each of its two states.
 * ClickCommand flips IsSelect and then calls UpdateSelectStates. That raises SelectedHandler with
 * this item as sender and null event args, so listeners such as GoldShopViewModel see the new
 * state.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels.Common;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    /// <summary>
    /// 多选Item
    /// </summary>
    public class MultiSelectItemViewModel : ViewModelBase
    {
        #region property 

        /// <summary>
        /// 文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 未选中背景
        /// </summary>
        public string NormalImage { get; set; }
        /// <summary>
        /// 选中背景
        /// </summary>
        public string SelectedImage { get; set; }

        public event EventHandler SelectedHandler;

        private bool _isSelect;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelect
        {
            get => _isSelect;
            set => SetProperty(ref _isSelect, value);
        }
        #endregion
        #region command

        public ICommand ClickCommand
        {
            get
            {
                return new Command(() =>
                { 
                    IsSelect = !IsSelect;

                    UpdateSelectStates();
                });
            }
        }

        #endregion
        /// <summary>
        /// Virtual, so a subclass can change what happens after a click. The base only raises
        /// SelectedHandler, and does nothing when there are no subscribers.
        /// </summary>
        public virtual void UpdateSelectStates()
        {
            SelectedHandler?.Invoke(this, null);
        }

        public MultiSelectItemViewModel(string text, string nomarlImage = "", string selectedImage = "")
        {
            Text = text;
            // Empty or null image names fall back to the defaults multi_nomal and multi_selected.
            NormalImage = string.IsNullOrEmpty(nomarlImage) ? "multi_nomal" : nomarlImage;
            SelectedImage = string.IsNullOrEmpty(selectedImage) ? "multi_selected" : selectedImage;
        }
    }
}
