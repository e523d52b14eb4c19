/*
 * Shows a bottom-sheet popup listing fast-login alternatives and, when one is tapped, replaces the
 * app's main page with the matching login page. The labels and the actions are built from the same
 * option list in the same order, so the sheet's tapped index picks the action for the option shown
 * at that position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Security
{
    public abstract class BaseFastLoginPage:BasePage
    {
        protected Task OpenMoreOptionsAsync(List<FastLoginType> options)
        {
            // A null or empty list shows no popup and completes at once.
            if (options == null || !options.Any()) return Task.CompletedTask;
            List<string> texts = options.Select(OptionText).ToList();
            
            var taskFuncList = OptionTaskList(options);
            return NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(null, texts, (i) =>
            {
                // The index comes from the bottom sheet's callback and matches the position in
                // texts.
                taskFuncList[i].Invoke();
            }));
        }

        private List<Func<Task>> OptionTaskList(List<FastLoginType> options)
        {
            return options.Select(option =>
            {
                return new Func<Task>(async () =>
                {
                    // Swaps the application's root page instead of pushing onto the navigation
                    // stack.
                    App.SetupMainPage(ChoosePage(option));
                });
            }).ToList();
        }

        private Page ChoosePage(FastLoginType type)
        {
            switch (type)
            {
                case FastLoginType.Normal:
                    // The stored input password is cleared before the password login page opens.
                    PreferenceService.ClearInputPassword();
                    return new LoginPage(false);
                case FastLoginType.Gesture:
                    return new LoginWithPatternLockPage();
                // Every biometric type, and any other unlisted value, opens the biometric login
                // page.
                default:
                    return new LoginWithBiometricPage();
            }
        }

        private string OptionText(FastLoginType type)
        {
            switch (type)
            {
                case FastLoginType.Normal:
                    return "密码登录";
                case FastLoginType.BiometricFace:
                    return "面部识别登录" ;
                case FastLoginType.Gesture:
                    return "手势密码登录";
                case FastLoginType.BiometricUnity:
                    return "生物识别登录";
                case FastLoginType.BiometricTouch:
                    return "指纹验证登录";
                // Unlisted types get a null label.
                default:
                    return null;
            }
        }
    }
}
