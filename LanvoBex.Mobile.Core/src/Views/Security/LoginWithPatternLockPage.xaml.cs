/*
 * Code-behind for a pattern-lock login page that forwards the drawn points and the pattern's
 * completion to view model commands, and opens further login options for the gesture type.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.LocalAuthentication.PatternLock;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Point = LanvoBex.Mobile.Core.LocalAuthentication.PatternLock.Point;

namespace LanvoBex.Mobile.Core.Views.Security
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginWithPatternLockPage : BaseFastLoginPage
    {
        public LoginWithPatternLockPage()
        {
            InitializeComponent();
        }

        private void OnDrawingChanged(object sender, EventArg<List<Point>> e)
        {
            // The points drawn so far are passed as the command parameter each time the drawing
            // changes.
            ViewModel.PatternDrawingCommand.Execute(e.Data);
        }

        private void OnDrawingCompleted(object sender, EventArgs e)
        {
            // The command is given no parameter, so the points reach the view model only through
            // the drawing-changed handler.
            ViewModel.PatternCompleteCommand.Execute(null);
        }

        private void MoreLoginOptionsClicked(object sender, EventArgs e)
        {
            OpenMoreOptionsAsync(ViewModel.LocalAuth.SupportLoginTypes(FastLoginType.Gesture));
        }
    }
}
