/*
 * Represents one questionnaire list entry whose tap forwards its Id and Name to an async action
 * supplied by the caller.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class WenjuanxingItemViewModel : NotificationObject
    {

        public WenjuanxingItemViewModel()
        {

        }

        public WenjuanxingItemViewModel(long id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// From a DTO, the title becomes Name and the DTO Id fills both Id and RecordId.
        /// </summary>
        public WenjuanxingItemViewModel(WenjuanxingQuestionnaireResDto dto)
            : this(dto.Id, dto.Title)
        {
            RecordId = dto.Id;
            Description = dto.Description;
        }

        public long Id { get; set; }
        public string Name { get; set; }
        public long RecordId { get; set; }
        public string Description { get; set; }

        private bool _isLast = false;
        public bool IsLast
        {
            get => _isLast;
            set => SetProperty(ref _isLast, value);
        }

        public Func<long, string, Task> TappedAction { get; set; }
        /// <summary>
        /// Built fresh on each read, and with no TappedAction set a tap does nothing. The action is
        /// read at tap time, so setting it after binding still takes effect.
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
