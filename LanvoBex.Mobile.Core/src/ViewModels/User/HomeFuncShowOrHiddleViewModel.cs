/*
 * Holds one function entry with a name, a code, a shown flag and a last-item flag; every property
 * except FunctionCode raises change notifications when set.
 */
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.User {
    public class HomeFuncShowOrHiddleViewModel : NotificationObject {
        private string _functionName;
        public string FunctionName {
            get => _functionName;
            set => SetProperty(ref _functionName, value);
        }

        public string FunctionCode { get; set; }

        private bool _isShow;
        public bool IsShow {
            get => _isShow;
            set => SetProperty(ref _isShow, value);
        }

        private bool _isLast;
        public bool IsLast {
            get => _isLast;
            set => SetProperty(ref _isLast, value);
        }
    }
}
