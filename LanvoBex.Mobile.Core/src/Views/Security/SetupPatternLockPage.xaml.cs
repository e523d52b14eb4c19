/*
 * Lets the user draw an unlock pattern and passes each drawing event to SetupPatternLockViewModel,
 * which decides whether to reset the control or finish. The view model calls back through the
 * ResetAction and SetupSucceed delegates. These delegates are attached in OnCreate and cleared in
 * OnDestroy, and the control's event handlers are hooked and unhooked at the same points. The
 * control's error state, preview text and preview colour come from the view model through
 * bindings.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Security;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.LocalAuthentication.PatternLock;

namespace LanvoBex.Mobile.Core.Views.Security
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupPatternLockPage : ToolbarPage
    {
        SetupPatternLockViewModel _vm;

        System.Action _setupSucceed;

        public SetupPatternLockPage(System.Action setupSucceed)
        {
            _setupSucceed = setupSucceed;
            // The view model is both the binding context and kept in _vm, so the event handlers
            // can run its commands directly.
            BindingContext = _vm = new SetupPatternLockViewModel();

            InitializeComponent();

            // Using nameof ties these paths to the view model's properties, so a rename fails to
            // compile instead of leaving a binding that silently never updates.
            PatternLockView.SetBinding(PatternLockView.IsErrorProperty, nameof(SetupPatternLockViewModel.IsVerifyError));
            PatternLockView.SetBinding(PatternLockView.PreviewTextProperty, nameof(SetupPatternLockViewModel.PreviewText));
            PatternLockView.SetBinding(PatternLockView.PreviewTextColorProperty, nameof(SetupPatternLockViewModel.PreviewTextColor));
        }

        async Task SetupSucceed()
        {
            await UserDialogs.Instance.AlertAsync("手势密码设置成功！");
            _setupSucceed?.Invoke();
            await NavigationHelper.PopPageAsync(true);
        }

        void ResetAction()
        {
            PatternLockView.Reset();
        }

        protected override void OnCreate()
        {
            base.OnCreate();

            // These delegates hold references to this page, so OnDestroy nulls them to stop the
            // view model from calling into a destroyed page.
            _vm.ResetAction = ResetAction;
            _vm.SetupSucceed = SetupSucceed;

            PatternLockView.DrawingChanged += OnDrawingChanged;
            PatternLockView.DrawingCompleted += OnDrawingCompleted;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _vm.ResetAction = null;
            _vm.SetupSucceed = null;

            PatternLockView.DrawingChanged -= OnDrawingChanged;
            PatternLockView.DrawingCompleted -= OnDrawingCompleted;
        }

        void OnDrawingCompleted(object sender, System.EventArgs e)
        {
            // Completion passes no parameter, and only DrawingChanged delivers point data.
            _vm.DrawingCompleteCommand.Execute(null);
        }

        void OnDrawingChanged(object sender, Xamarin.Forms.Internals.EventArg<System.Collections.Generic.List<LanvoBex.Mobile.Core.LocalAuthentication.PatternLock.Point>> e)
        {
            // The drawn point list from the event is forwarded as the command parameter.
            _vm.DrawingCommand.Execute(e.Data);
        }
    }
}
