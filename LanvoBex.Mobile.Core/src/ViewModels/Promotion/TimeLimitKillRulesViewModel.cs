/*
 * Wraps one time slot's rule record and builds its description from the record's price set names,
 * with missing names replaced by empty strings and a ", " separator passed to Splice.
 */
using LanvoBex.Mobile.Data.Models.Promotion;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class TimeLimitKillRulesViewModel : ViewModelBase
    {
        public TimesAndRulesItemDto RuleDto { get; set; }

        private string _ruleDesc;
        public string RuleDesc
        {
            get => _ruleDesc;
            set => SetProperty(ref _ruleDesc, value);
        }

        public TimeLimitKillRulesViewModel(TimesAndRulesItemDto ruleDto)
        {
            RuleDto = ruleDto;
            RuleDesc = (RuleDto.PriceSets.Select(t => t.PriceSetName ?? "")).Splice(", ");
        }
    }
}
