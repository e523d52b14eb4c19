/*
 * Sets up a gesture password in two rounds. The first drawing must join at least four points and
 * is kept; the second must match it before it is saved through FastLoginModel. DrawingCommand
 * updates IsVerifyError on each drawing according to the round. DrawingCompleteCommand acts on
 * that flag: it moves on to confirmation, restarts from the first round on any error, or saves the
 * pattern and calls SetupSucceed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.LocalAuthentication.PatternLock;
using Xamarin.Forms;
using Point = LanvoBex.Mobile.Core.LocalAuthentication.PatternLock.Point;

namespace LanvoBex.Mobile.Core.ViewModels.Security
{
    public class SetupPatternLockViewModel : PatternLockViewModel
    {
        private const string SettingPassword = "请设置手势密码";

        /// <summary>
        /// True while the first round is in progress; Reset sets it back to true.
        /// </summary>
        private bool _isFirstSetting = true;
        private List<Point> _settingPoints = new List<Point>();
        private FastLoginModel _loginModel = new FastLoginModel();

        public SetupPatternLockViewModel()
        {
            Text(SettingPassword);
        }

        /// <summary>
        /// Invoked after the pattern is saved, but the returned task is not awaited.
        /// </summary>
        public Func<Task> SetupSucceed;

        public ICommand DrawingCommand => new Command<List<Point>>(point =>
        {
            if (_isFirstSetting)
            {
                FirstSetting(point);
                return;
            }

            VerifySetting(point);
        });

        public ICommand DrawingCompleteCommand => new Command(() =>
        {
            //首次绘制完成
            if (_isFirstSetting)
            {
                if (IsVerifyError || !IsSettingLegal)
                {
                    ErrorText("请至少连接4个点", SettingPassword);
                    Reset();
                    return;
                }
                Text("请再次绘制手势密码");
                _isFirstSetting = false;
                // Calls ResetAction so the drawn pattern can be cleared before the confirmation
                // round.
                InvokeReset();
            }
            else
            {
                if (IsVerifyError)
                {
                    ErrorText("两次密码设置不一致", SettingPassword);
                    Reset();
                    return;
                }

                _loginModel.LocalAuthentication.SaveGesturePassword(_settingPoints);
                SetupSucceed?.Invoke();
            }
        });

        /// <summary>
        /// Four points is the minimum, so a three-point drawing fails this check.
        /// </summary>
        private bool IsSettingLegal => _settingPoints != null && _settingPoints.Count >= 4;

        /// <summary>
        /// A match needs equal counts, and every stored point must appear among the new ones by row
        /// and column. Order is not compared, so the same points drawn in reverse order still
        /// match.
        /// </summary>
        private bool CompareWithSettingPoints(List<Point> points)
        {
            return _settingPoints != null && points != null && _settingPoints.Count == points.Count &&
                   _settingPoints.All(point => points.Any(c => c.Column == point.Column && c.Row == point.Row));
        }

        private void Reset()
        {
            _isFirstSetting = true;
            _settingPoints.Clear();
            IsVerifyError = false;
        }

        private void FirstSetting(List<Point> points)
        {
            // Each first-round drawing update replaces the kept points rather than adding to them.
            _settingPoints.Clear();
            _settingPoints.AddRange(points);
            IsVerifyError = !IsSettingLegal;
        }

        private void VerifySetting(List<Point> points)
        {
            IsVerifyError = !CompareWithSettingPoints(points);
        }
    }
}
