/*
 * Holds the source and title of a generic web page and raises change notifications through
 * SetProperty, so a bound view picks up a new page or heading.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Base
{
    /// <summary>
    /// 通用网页
    /// </summary>
    public class CommonWebViewModel : ViewModelBase
    {
        public CommonWebViewModel()
        {
        }

        private WebViewSource _source;
        public WebViewSource Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }
    }
}
