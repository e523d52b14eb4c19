/*
 * Backs a popup that lists titles and reports the chosen one's index through a callback before
 * closing, with -1 for cancel.
 */
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Helpers;
namespace LanvoBex.Mobile.Core.ViewModels
{
    public class SelectNaviViewModel: ViewModelBase
    {
        public SelectNaviViewModel(IList<string> mapTitles, Action<int> seletIndexCallback)
        {
            MapList = mapTitles;
            SelectIndexCallback = seletIndexCallback;
        }

        public Action<int> SelectIndexCallback { get; set; }
        public IList<string> MapList { get; set; }
        public ICommand SelectCommand => new Command((selectText) =>
        {
            // IndexOf returns the first match, so duplicate titles report the first index, and
            // text not in the list reports -1 just like cancel.
            var index = MapList.IndexOf(selectText as string);
            SelectIndexCallback?.Invoke(index);
            PopMe();
        });
        public ICommand CancelCommand => new Command(() => { SelectIndexCallback?.Invoke(-1); PopMe(); });
        public async void PopMe()
        {
            await NavigationHelper.PopPopupAsync(true);
        }
    }
}
