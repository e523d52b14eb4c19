/*
 * Holds the domain account and password typed on a binding screen. Its submit command is enabled
 * only when both are non-blank, and executing it only raises SubitButtonClicked for the page to
 * handle.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class BindingDomainLoginViewModel : ViewModelBase
    {
        private const string UserNameKey = "username";
        private string _domainAccount;
        private string _domainPwd;
        private string _account;
        private readonly IAccountService _accountService;

        public string DomainAccount
        {
            get { return _domainAccount; }
            set
            {
                _domainAccount = value;
                // Naming SubitCommand in the change notice makes the view fetch a fresh command
                // whose CanExecute sees the new text.
                RaisePropertyChanged(nameof(DomainAccount), nameof(SubitCommand));
            }
        }

        public string DomainPwd
        {
            get { return _domainPwd; }
            set
            {
                _domainPwd = value;
                RaisePropertyChanged(nameof(DomainPwd), nameof(SubitCommand));
            }
        }

        public string Account
        {
            get { return _account; }
            set { SetProperty(ref _account, value); }
        }

        public event EventHandler SubitButtonClicked;

        public BindingDomainLoginViewModel()
        {
            _accountService = GetService<IAccountService>();
        }

        /// <summary>
        /// Each read builds a new GenericCommand. For example, an account of "  " with any password
        /// leaves it disabled.
        /// </summary>
        public ICommand SubitCommand
        {
            get
            {
                return new GenericCommand
                {
                    CanExecuteCallback = o => !string.IsNullOrWhiteSpace(DomainAccount) && !string.IsNullOrWhiteSpace(DomainPwd),
                    ExecuteCallback = o => SubitButtonClicked?.Invoke(this, EventArgs.Empty)
                };
            }
        }
    }
}
