/*
 * Represents one breed row whose topic type is a nullable number that starts at 1 and is set
 * through a select command. The detail flag is not stored here but read live from the shared host
 * each time. A command argument picks the new value only if it is 1 to 4, given as an int or as a
 * string. Any other argument keeps the current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class BreedItemViewModel : NotificationObject
    {
        private readonly FillSalesStandardMainViewModel _host;

        public BreedItemViewModel(FillSalesStandardMainViewModel host, string breedName, long id, long prodLineId)
        {
            BreedName = breedName;
            Id = id;
            this._host = host;
            ProdLineId = prodLineId;
        }

        public bool IsShowDetail => this._host.IsShowDetail;
        public long Id { get; }
        public long ProdLineId { get; }
        public string BreedName { get; }

        private int? _BreedTopicType = 1;
        public int? BreedTopicType
        {
            get => _BreedTopicType;
            set => SetProperty(ref _BreedTopicType, value);
        }

        private ICommand _selectCommand;
        /// <summary>
        /// Created lazily on first read and then reused, so bindings always get the same command
        /// instance.
        /// </summary>
        public ICommand SelectCommand => _selectCommand ?? (_selectCommand = new Command(SelectBreedTopicType));

        private void SelectBreedTopicType(object args)
        {
            int? n = (int?)null;
            switch (args)
            {
                // Example: an int 3 or a string "3" both set the type to 3, while 5, "x" or null
                // fall to default and leave the value unchanged.
                case int m when new List<int> { 1, 2, 3, 4 }.Contains(m):
                    n = ((int)args);
                    break;
                case string m when new List<string> { "1", "2", "3", "4" }.Contains(m):
                    n = (Convert.ToInt32(args));
                    break;
                default:
                    n = BreedTopicType;
                    break;
            }

            BreedTopicType = n;
        }
    }
}
