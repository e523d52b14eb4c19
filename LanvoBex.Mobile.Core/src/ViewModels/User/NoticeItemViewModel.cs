/*
 * Holds one notice row for the list. The list fills the plain properties once. IsNew raises change
 * notifications so a row can stop showing as new after it has been opened. The tap command passes
 * the row itself to a callback that the owning list supplies.
 */
namespace LanvoBex.Mobile.Core.ViewModels.User
{
    using Extensions;
    using System;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using Xamarin.CommunityToolkit.ObjectModel;

    public class NoticeItemViewModel:NotificationObject
    {
        private bool _isNew;

        private Func<NoticeItemViewModel, Task> TappedCallback { get; }

        public long Id { get; set; }
        public string Title { get; set; }

        public string Summary { get; set; }

        public DateTime Date { get; set; }

        public string UserName { get; set; }

        public NoticeItemViewModel(Func<NoticeItemViewModel, Task> tappedCallback)
        {
            TappedCallback = tappedCallback;
        }

        public bool IsNew
        {
            get => _isNew;
            set => this.SetProperty(ref _isNew, value);
        }

        public ICommand TappedCommand
        {
            get
            {
                // Each read builds a new command around the same callback, so the row's owner
                // decides what a tap does.
                return new AsyncCommand<NoticeItemViewModel>(TappedCallback);
            }
        }
    }
}
