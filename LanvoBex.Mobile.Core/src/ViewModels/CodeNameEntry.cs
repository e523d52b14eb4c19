/*
 * A code and name pair; each setter raises a change notification so bound views update.
 */
namespace LanvoBex.Mobile.Core.ViewModels
{
    public class CodeNameEntry : NotificationObject
    {
        private string _code;
        private string _name;

        public string Code
        {
            get { return _code; }
            set { SetProperty(ref _code, value); }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
    }
}
