/*
 * Presents one consumption group as a collapsible section. The collection holds the group's
 * ConsumptionInfoDto rows only while Expand is true and is emptied when collapsed, while
 * Group.KaCompetitiveSurveyListDtos remains the full backing list. Toggling Expand, through
 * ExpandCommand or directly, copies that list in or removes it. IncreaseChildren grows the backing
 * list, so a collapsed section shows the new rows on its next expand.
 */
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class ConsumptionSummaryItemModel : ObservableRangeCollection<ConsumptionInfoDto>, INotifyPropertyChanged
    {
        private bool _expand;

        public ConsumptionSummaryItemModel(ConsumptionGroupInfoDto group)
        {
            // Group must be assigned before Expand. Setting Expand to true (the field starts
            // false) reads Group to fill the collection.
            Group = group;
            Expand = true;
            CategoryName = group.CategoryName;
            CategoryAlias = group.CategoryAlias;
        }

        public ICommand ExpandCommand => new Command(() =>
        {
            Expand = !Expand;
        });

        public bool Expand
        {
            get => _expand;
            set
            {
                if (value != _expand)
                {
                    _expand = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Expand)));
                    if (_expand)
                    {
                        AddRange(Group.KaCompetitiveSurveyListDtos);
                    }
                    else
                    {
                        RemoveRange(Group.KaCompetitiveSurveyListDtos, System.Collections.Specialized.NotifyCollectionChangedAction.Reset);
                    }
                }
            }
        }

        public string CategoryName { get; }

        public string CategoryAlias { get; }

        public ConsumptionGroupInfoDto Group { get; }

        public void IncreaseChildren(IEnumerable<ConsumptionInfoDto> children)
        {
            if (children != null)
            {
                Group.KaCompetitiveSurveyListDtos.AddRange(children);
                if (Expand)
                {
                    AddRange(children);
                }
            }
        }
    }
}
