using System.Windows.Input;

namespace LanvoBex.Mobile.Core.ViewModels.VisitPlan
{
    /// <summary>
    /// One employee in the visit plan's employee filter: its row shows "name | phone" and a tap runs ItemCommand with the item.
    /// </summary>
    public class EmployeeFilterItem : NotificationObject
    {
        private bool _isSelected;

        public EmployeeFilterItem(long id, string text, string phoneNumber, long value, ICommand itemCommand)
        {
            Id = id;
            Text = text;
            PhoneNumber = phoneNumber;
            Value = value;
            ItemCommand = itemCommand;
        }

        public long Id { get; }

        public string Text { get; }

        public string PhoneNumber { get; }

        public long Value { get; }

        public ICommand ItemCommand { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
