/*
 * Wraps a SalesmanDto for a selectable list row: Name, Code and Remark are read once at
 * construction, and IsSelected is the only value that can change, raising change notification
 * through SetProperty.
 */
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class SelectSalesmanModel: NotificationObject
    {
        private bool _isSelected;

        public SelectSalesmanModel(SalesmanDto salesman)
        {
            Name = salesman.Name;
            Code = salesman.Code;
            Remark = salesman.Remark;
            Salesman = salesman;
        }

        public string Name { get; }
        public string Code { get; }
        public string Remark { get; }
        public SalesmanDto Salesman { get; }
        public bool IsSelected 
        { 
            get => _isSelected;
            set => SetProperty(ref _isSelected, value); 
        }
    }
}
