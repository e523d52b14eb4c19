using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls.AddPhoto;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// What the customer edit screens (Std, Fb) share: the customer being edited, the page title,
    /// the photos and what runs once the customer is saved.
    /// </summary>
    public abstract class EditBaseViewModel : ViewModelBase
    {
        private ID _id;
        private string _title;

        public ID Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public ObservableCollection<ShowPhoto> Images { get; } = new ObservableCollection<ShowPhoto>();

        /// <summary>Runs with the saved customer's id in place of closing the page.</summary>
        public Func<long, Task> CompleteAction { get; set; }

        public abstract bool CanSave { get; }

        public new abstract void Initialize();
    }
}
