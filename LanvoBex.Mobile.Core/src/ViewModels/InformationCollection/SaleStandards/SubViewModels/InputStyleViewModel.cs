/*
 * Holds one input style row for a product line: a name, a sub name, an optional count and a unit.
 * Name, Count and UnitName raise change notification through SetProperty; ProdLineId and SubName
 * are plain properties.
 */
namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
   public class InputStyleViewModel:NotificationObject
    {
        public long ProdLineId { get; set; }

        public string Name
        {
            get =>_name;
            set => SetProperty(ref _name,value);
        }
        public string SubName { get; set; }

        public int? Count
        {
            get => _count;
            set => SetProperty(ref _count, value);
        }

        public string UnitName
        {
            get => _unitName;
            set => SetProperty(ref _unitName, value);
        }

        private string _name;
        private string _unitName;
        private int? _count;

    }
}
