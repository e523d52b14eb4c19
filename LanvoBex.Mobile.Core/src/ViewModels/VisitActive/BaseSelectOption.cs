/*
 * Selectable filter options: BaseSelectOption pairs a label with a typed value and a
 * change-notified IsSelected flag. The subclasses fix the label and value for each choice in three
 * groups: crux type, reply type and visit type. Single selection within a group comes from the
 * owner calling OnOptionClick on every other member after one is selected; an option never
 * deselects its siblings itself. The crux and reply labels are literal strings, while the
 * visit-type labels come from Resource.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.VisitActive;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    public class BaseSelectOption<T> : NotificationObject
    {
        private bool _isSelected;

        public BaseSelectOption(string text, T type)
        {
            Text = text;
            Type = type;
        }

        public T Type { get; }

        public string Text { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// Deselects this option only when another option, already marked selected, is passed;
        /// passing this option changes nothing. clickOption must not be null, because its
        /// IsSelected is read. Calling this on every sibling after selecting one leaves only that
        /// one selected.
        /// </summary>
        public virtual void OnOptionClick(BaseSelectOption<T> clickOption)
        {
            if (clickOption != this && clickOption.IsSelected)
            {
                IsSelected = false;
            }
        }
    }

    /// <summary>
    /// Base for the crux-type group; VisitActiveFilterListViewModel holds one All, one IsCrux and
    /// one NoCrux instance of it.
    /// </summary>
    public class CruxTypeSelectOption : BaseSelectOption<VisitCruxType>
    {
        public CruxTypeSelectOption(string text, VisitCruxType type)
            : base(text, type)
        {
        }
    }

    public class AllCruxSelectOption : CruxTypeSelectOption
    {
        public AllCruxSelectOption()
            : base("全部", VisitCruxType.All)
        {
        }
    }

    public class IsCruxSelectOption : CruxTypeSelectOption
    {
        public IsCruxSelectOption()
            : base("关键人", VisitCruxType.IsCrux)
        {
        }
    }

    public class NoCruxSelectOption : CruxTypeSelectOption
    {
        public NoCruxSelectOption()
            : base("非关键人", VisitCruxType.NoCrux)
        {
        }
    }

    public class ReplyTypeSelectOption : BaseSelectOption<VisitActiveReplyType>
    {
        public ReplyTypeSelectOption(string text, VisitActiveReplyType type)
            : base(text, type)
        {
        }
    }

    public class AllReplyTyepSelectOption : ReplyTypeSelectOption
    {
        public AllReplyTyepSelectOption()
            : base("全部", VisitActiveReplyType.All)
        {
        }
    }

    public class HasReplySelectOption : ReplyTypeSelectOption
    {
        public HasReplySelectOption()
            : base("有回复", VisitActiveReplyType.HasReply)
        {
        }
    }

    public class NoReplySelectOption : ReplyTypeSelectOption
    {
        public NoReplySelectOption()
            : base("无回复", VisitActiveReplyType.NoReply)
        {
        }
    }

    public class VisitTypeSelectOption : BaseSelectOption<VisitType>
    {
        public VisitTypeSelectOption(string text, VisitType type)
            : base(text, type)
        {
        }
    }

    public class AllVisitTypeSelectOption : VisitTypeSelectOption
    {
        public AllVisitTypeSelectOption()
            : base(Resource.All, VisitType.All)
        {
        }
    }

    public class VisitOnlySelectOption : VisitTypeSelectOption
    {
        public VisitOnlySelectOption()
            : base(Resource.VisitOnlyText, VisitType.Visit)
        {
        }
    }

    public class ActiveOnlySelectOption : VisitTypeSelectOption
    {
        public ActiveOnlySelectOption()
            : base(Resource.ActiveOnlyText, VisitType.Active)
        {
        }
    }
}
