/*
 * A row in the questionnaire lists holding the questionnaire id, title, answer record id and last
 * write date. A tap is handed to whatever TappedAction the owning list assigns.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using LanvoBex.Mobile.Data.Models.Sfa;

using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection
{
    public class QuestionnaireItemViewModel : NotificationObject
    {
        private bool _isLast;

        public QuestionnaireItemViewModel()
        {
        }

        public QuestionnaireItemViewModel(long id, string name)
        {
            Id = id;
            Name = name;
        }

        public QuestionnaireItemViewModel(QuestionnaireViewDto dto) : this(dto.Id, dto.Title)
        {
            LastWriteDate = dto.LastWriteDate;
            RecordId = dto.RecordId;
        }

        public long Id { get; set; }

        public string Name { get; set; }
        public long RecordId { get; set; }
        public DateTime? LastWriteDate { get; }

        /// <summary>
        /// A DateTime.MinValue date counts as missing, the same as null.
        /// </summary>
        public bool HasLastWriteDate => LastWriteDate != null && LastWriteDate != DateTime.MinValue;

        public bool IsLast
        {
            get => _isLast;
            set => SetProperty(ref _isLast, value);
        }

        public Func<long,string, Task> TappedAction { get; set; }

        /// <summary>
        /// Without a TappedAction the tap does nothing; with one, it receives Id and Name as they
        /// are at tap time.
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
