/*
 * Writes the chosen biometric type into the local-authentication settings through a write-only
 * property. Nothing can be read back here.
 */
using LanvoBex.Mobile.Core.LocalAuthentication;

namespace LanvoBex.Mobile.Core.ViewModels.Security
{
    public class SetupBiometricViewModel : ViewModelBase
    {
        public BiometricType BiometricSet
        {
            set => _loginModel.LocalAuthentication.IsSetBiometricLogin = value;
        }

        private FastLoginModel _loginModel = new FastLoginModel();
    }
}
