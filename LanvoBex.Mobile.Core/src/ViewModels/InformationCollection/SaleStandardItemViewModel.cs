/*
 * Wraps one sale standard entry for a list. It holds an id, a name, an optional last check time
 * and an IsLast flag that raises change notification. Tapping goes through TappedCommand, which
 * hands the id and name to whatever async delegate was placed in TappedAction.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class SaleStandardItemViewModel : NotificationObject
    {
        public SaleStandardItemViewModel()
        {
        }

        public SaleStandardItemViewModel(long id, string name)
        {
            Id = id;
            Name = name;
        }

        public SaleStandardItemViewModel(SaleStandardListDto dto) : this(dto.Id, dto.Name)
        {
            // LastWriteDate is get-only, so this constructor is the only place it gets a value;
            // the other two constructors leave it null.
            LastWriteDate = dto.LastCheckTime; 
        }

        public long Id { get; set; }
        public string Name { get; set; }

        public DateTime? LastWriteDate { get; }
        public string MMPKey { get; set; }
        public string MMPKeySNO { get; set; }
        
        /// <summary>
        /// Null and DateTime.MinValue both count as having no date.
        /// </summary>
        public bool HasLastWriteDate => LastWriteDate != null && LastWriteDate != DateTime.MinValue;


        private bool _isLast;

        public bool IsLast
        {
            get => _isLast;
            set
            {
                SetProperty(ref _isLast, value);
            }
        }

        public ICommand TapCommand { get; set; }
        public Func<long, string, Task> TappedAction { get; set; }
        /// <summary>
        /// A new AsyncCommand is built on every read, and when TappedAction is unset the tap does
        /// nothing.
        /// </summary>
        public ICommand TappedCommand => new AsyncCommand(async () =>
        {
            if (TappedAction != null)
            {
                await TappedAction(Id, Name);
            }
            
        });
    }
}
