/*
 * Supplies Android implementations of platform queries and actions for shared code: status bar
 * height, the automatic-time setting, font scale, main-thread dispatch, page orientation, app
 * exit, the dialer, file picking and a transparent watermark PNG. Activity-bound operations act on
 * MainApplication.CurrentActivity at call time. The instance holds a main-looper Handler for
 * DispatchAsync, a cached status bar height, and an LRU cache of chosen files that the constructor
 * sets up under a chooseFile directory; ChooseFile passes this instance to its result callback.
 * WaterMarkerAsync lays out text from the image width and wraps long watermark lines with
 * ConvertFillStrings.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Telephony;
using Android.Util;
using AndroidX.Activity;
using AndroidX.Activity.Result.Contract;
using AndroidX.AppCompat.App;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Web;
using LanvoBex.Mobile.Droid.Contract;
using LanvoBex.Mobile.Droid.Helpers;
using LanvoBex.Mobile.Droid.Toolkit;
using Microsoft.AppCenter.Crashes;
using MvvmCross.Navigation;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using AppPaint = Android.Graphics.Paint;

namespace LanvoBex.Mobile.Droid.Services
{
    public class PlatformService : IPlatformService
    {
        /// <summary>
        /// 0 means not yet measured; see StatusBarHeight.
        /// </summary>
        private int _statusBarHeight = 0;

        /// <summary>
        /// Bound to the main looper, so posted actions run on the UI thread.
        /// </summary>
        private readonly Handler _handler = new Handler(Looper.MainLooper);
        /// <summary>
        /// Stays null when ExternalCacheDir is null, even though the directory itself was created;
        /// code that reads it must allow for that.
        /// </summary>
        internal LRUFileCache _chooseFileCache;

        // 构造函数：初始化选择文件的缓存目录
        public PlatformService()
        {
            // 获取应用外部文件目录（无需申请权限）
            var cacheRootPath = Application.Context.GetExternalFilesDir(null)?.Path;
            if (string.IsNullOrEmpty(cacheRootPath))
            {
                // 退而使用应用缓存目录
                cacheRootPath = Application.Context.CacheDir?.Path;
            }
            if (string.IsNullOrEmpty(cacheRootPath))
            {
                // 兜底方案：使用应用私有目录
                cacheRootPath = "/data/data/$" + Application.Context.PackageName + "/cache";
            }

            // 创建缓存目录：/[应用缓存目录]/chooseFile/
            cacheRootPath = System.IO.Path.Combine(cacheRootPath, "chooseFile/");
            if (!Directory.Exists(cacheRootPath))
            {
                Directory.CreateDirectory(cacheRootPath);
            }

            // 初始化LRU缓存
            if (Application.Context.ExternalCacheDir != null)
            {
                _chooseFileCache = new LRUFileCache(cacheRootPath, 5); // 缓存5个文件
            }
        }

        /// <summary>
        /// 获取状态栏高度（dp）
        /// </summary>
        public int StatusBarHeight
        {
            get
            {
                if (_statusBarHeight <= 0)
                {
                    // Converts pixels to dp by dividing by density and truncating, e.g. 72 px at
                    // density 3 gives 24. A result of 0 is not cached, so it is recomputed on the
                    // next read.
                    _statusBarHeight = (int)(RendererHelper.GetStatusBarHeight(Application.Context) /
                                             Application.Context.Resources.DisplayMetrics.Density);
                }
                return _statusBarHeight;
            }
        }

        public bool IsAutoTime
        {
            get
            {
                // The setting defaults to 0 when absent, so a missing value reads as manual time.
                return Settings.Global.GetInt(Application.Context.ContentResolver, Settings.Global.AutoTime, 0) > 0;
            }
        }

        /// <summary>
        /// 在主线程上异步执行
        /// </summary>
        /// <param name="action"></param>
        public void DispatchAsync(Action action)
        {
            // Posting queues the action even when called from the UI thread, so it runs after the
            // current message rather than inline.
            _handler.Post(action);
        }

        /// <summary>
        /// 获取系统字体缩放比例
        /// </summary>
        public double FontScalingFactor
        {
            get
            {
                // Falls back to 1.0 when resources or configuration are unavailable.
                return (double)(Application.Context.Resources?.Configuration?.FontScale ?? 1.0f);
            }
        }

        /// <summary>
        /// Android平台生成带水印的透明PNG图片
        /// </summary>
        public Task<byte[]> WaterMarkerAsync(int width, int height, string[] waterMarker)
        {
            // 创建支持透明通道的Bitmap
            Bitmap markerImage = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888, true);
            using (Canvas canvas = new Canvas(markerImage))
            {
                // 清空画布，确保背景完全透明
                canvas.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);

                // All sizes scale with the width. At 1080 px: column 72, horizontal gap about
                // 49.1, vertical gap about 30.9, text spacing 12, small font 27, time font about
                // 83.1.
                int w = width;     // 绘制区域宽度 = 图片宽度
                float colWidth = w / 15f; // 单列宽度
                float hGap = w / 22f;     // 水平间距
                float vGap = w / 35f;     // 垂直间距
                float bHeight = colWidth / 6f; // 文本间距
                float fontSize = w / 40f;      // 小字体
                float bigFontSize = w / 13f;   // 大字体（时间）
                float dayFontSize = fontSize;  // 日期字体

                float y = vGap; // 绘制起始Y坐标（顶部留出垂直间距）

                // 创建画笔（白色文字，无背景）
                AppPaint paint = new AppPaint
                {
                    Color = Color.White,
                    TextSize = fontSize
                };
                float right = (colWidth - hGap) * 0.9f;

                // 绘制背景块
                canvas.DrawRect(hGap, y, right, fontSize + bHeight + bigFontSize + dayFontSize + bHeight, paint);

                // 绘制时间
                paint.TextSize = bigFontSize;
                string time = DateTime.Now.ToString("HH:mm");
                // Baselines stack downward from y: the label sits at y + fontSize, the time one
                // spacing plus one big line below it, and the date one spacing plus one small line
                // below that. At 1080 px these come to about 57.9, 152.9 and 191.9.
                canvas.DrawText(time, colWidth, y + fontSize + bHeight + bigFontSize, paint);

                // 绘制公司名称
                paint.TextSize = dayFontSize;
                // Fixed label text, drawn in the small font.
                canvas.DrawText("welsano", colWidth, y + fontSize, paint);

                // 绘制日期
                paint.TextSize = dayFontSize;
                string date = DateTime.Today.ToString("yyyy.MM.dd");
                // The weekday is the abbreviated zh-CN day name, whatever the device culture.
                string day = new CultureInfo("zh-CN").DateTimeFormat.GetAbbreviatedDayName(DateTime.Today.DayOfWeek);
                canvas.DrawText(date + " " + day, colWidth, y + fontSize + bHeight + bigFontSize + bHeight + dayFontSize, paint);

                // 绘制水印背景和文字（全宽）
                if (waterMarker != null && waterMarker.Length > 0)
                {
                    // Watermark lines wrap to the width minus one gap on each side.
                    float contentWidth = width - hGap * 2;
                    List<Tuple<string, bool>> markers = new List<Tuple<string, bool>>();
                    foreach (string str in waterMarker)
                    {
                        if (!string.IsNullOrEmpty(str))
                        {
                            markers.AddRange(ConvertFillStrings(paint, contentWidth, str));
                        }
                    }

                    // paint.TextSize still holds the small date font here, so each line takes that
                    // size plus one spacing.
                    float textHeight = bHeight + paint.TextSize;
                    // The block hugs the image bottom. At 1080 px with 2 lines, the line height is
                    // 39, the block is 2*39 + 24 = 102, and its top is at height - 102.
                    float blockHeight = textHeight * markers.Count + bHeight * 2;
                    float blockTop = height - blockHeight;

                    // 半透明背景
                    AppPaint markerPaint = new AppPaint
                    {
                        Color = new Color(24, 24, 24, 52)
                    };
                    canvas.DrawRect(0, blockTop, width, height, markerPaint);
                    markerPaint.Dispose();

                    // 绘制水印文字
                    float textY = (float)(blockTop + textHeight);
                    foreach (var item in markers)
                    {
                        // Lines flagged true, the first line of each string, are right-aligned to
                        // width - hGap; the rest start at hGap. A short string that needs no
                        // wrapping therefore sits at the right edge.
                        canvas.DrawText(item.Item1, item.Item2 ? (contentWidth - paint.MeasureText(item.Item1) + hGap) : hGap, textY, paint);
                        textY += textHeight;
                    }
                }

                paint.Dispose();
            }

            // 转换为字节数组（Android无需像iOS那样手动设置alpha通道，Bitmap.Config.Argb8888原生支持透明）
            MemoryStream ms = new MemoryStream();
            // PNG keeps the transparent background. All the drawing runs synchronously on the
            // caller's thread, and the returned task is already complete.
            markerImage.Compress(Bitmap.CompressFormat.Png, 100, ms);
            return Task.FromResult(ms.ToArray());
        }

        /// <summary>
        /// 设置或获取当前页面支持的方向
        /// </summary>
        public PageOrientation PageOrientation
        {
            get
            {
                var currentActivity = MainApplication.CurrentActivity;
                if (currentActivity == null)
                    return PageOrientation.Unspecified;

                // 获取当前Activity的方向
                var orientation = currentActivity.RequestedOrientation;

                // 映射ScreenOrientation到自定义方向枚举
                switch (orientation)
                {
                    // Only exact Portrait and Landscape are mapped; sensor, reverse and all other
                    // orientations report Unspecified.
                    case global::Android.Content.PM.ScreenOrientation.Portrait:
                        return PageOrientation.Portrait;
                    case global::Android.Content.PM.ScreenOrientation.Landscape:
                        return PageOrientation.Landscape;
                    default:
                        return PageOrientation.Unspecified;
                }
            }
            // Setting goes through RequestPageOrientation, so any value other than Portrait or
            // Landscape reads back as Unspecified.
            set => RequestPageOrientation(value);
        }

        /// <summary>
        /// 请求修改当前的页面支持的方向
        /// </summary>
        /// <param name="orientation"></param>
        public void RequestPageOrientation(PageOrientation orientation)
        {
            // Does nothing when no activity is current; values other than Portrait and Landscape
            // set the request to Unspecified.
            if (MainApplication.CurrentActivity != null)
            {
                var currentActivity = MainApplication.CurrentActivity;
                // 映射自定义方向枚举到ScreenOrientation
                var screenOrientation = orientation switch 
                {
                    PageOrientation.Portrait => global::Android.Content.PM.ScreenOrientation.Portrait,
                    PageOrientation.Landscape => global::Android.Content.PM.ScreenOrientation.Landscape,
                    _ => global::Android.Content.PM.ScreenOrientation.Unspecified
                };
                currentActivity.RequestedOrientation = screenOrientation;
            }
      
        }

        public bool IsLaunchFinished()
        {
            return true;
        }

        /// <summary>
        /// 退出APP
        /// </summary>
        public void ExitApp()
        {
            // The task is finished and removed from recents before the process is killed.
            MainApplication.CurrentActivity.FinishAndRemoveTask();
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        /// <summary>
        /// 打开拨号盘并预填充号码
        /// </summary>
        public void OpenDialer(string number)
        {
            // A null number becomes empty; this is also the fallback whenever formatting yields
            // null.
            string formattedNumber = number ?? string.Empty;
            // 格式化号码：统一格式化电话号码（建议加上，确保拨号格式正确）
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                // From N, formats with the format-category locale country; a null result keeps the
                // given number.
                formattedNumber = PhoneNumberUtils.FormatNumber(number, Java.Util.Locale.GetDefault(Java.Util.Locale.Category.Format).Country) ?? formattedNumber;
            }
            else if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                // Before N, formatting uses the default locale's country.
                formattedNumber = PhoneNumberUtils.FormatNumber(number, Java.Util.Locale.Default.Country) ?? formattedNumber;
            }
            else
            {
                formattedNumber = PhoneNumberUtils.FormatNumber(number) ?? formattedNumber;
            }

            // 编码处理逗号和分号（绕过安卓内置应用兼容问题）
            if (formattedNumber.Contains(",") || formattedNumber.Contains(";"))
            {
                // The whole string is URL-encoded, so 123,4 becomes 123%2C4, and any spaces added
                // by formatting become +, before it goes into the tel: URI.
                formattedNumber = Java.Net.URLEncoder.Encode(formattedNumber, "UTF-8") ?? formattedNumber;
            }

            // 构建拨号Intent
            var dialerIntent = ResolveDialIntent(formattedNumber);

            // 检查是否有可用的拨号应用
            if (dialerIntent.ResolveActivity(Application.Context.PackageManager) == null)
            {
                // Without a dialer app the call only logs at debug level and returns.
                Log.Debug(nameof(PlatformService), "No activity found to handle dial intent");
                return;
            }

            // 注解1：设置Intent Flags
            // FLAG_ACTIVITY_NEW_TASK：在新任务中启动Activity
            // FLAG_ACTIVITY_CLEAR_TOP：如果Activity已存在，清除其上方所有Activity，然后复用
            var flags = ActivityFlags.NewTask | ActivityFlags.ClearTop;
            dialerIntent.SetFlags(flags);

            // 注解2：使用当前Activity启动拨号界面
            var mainActivity = MainApplication.CurrentActivity;

            // Started from the current activity rather than the application context.
            mainActivity.StartActivity(dialerIntent);
        }

        /// <summary>
        /// 资源包路径（对应assets目录）
        /// </summary>
        public string BundlePath => "file:///android_asset/"; // Android中Bundle文件对应assets目录

        /// <summary>
        /// 选定文件功能
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public void ChooseFile(ChooseFileParam param, Action<ChooseFileResult> callback)
        {
            var componentActivity = MainApplication.CurrentActivity as ComponentActivity;
            // When the current activity is not a ComponentActivity, nothing is launched and the
            // callback is never invoked.
            if (componentActivity != null)
            {
                // The registry takes a launcher while the activity runs (RegisterForActivityResult only before it
                // starts); under one key, each call takes the place of the last. The picker offers the given MIME
                // types, any file when there are none.
                var activityResultLauncher = componentActivity.ActivityResultRegistry.Register(nameof(ChooseFile), new FileChooseContract(), new ChooseFileCallback(this, callback));
                activityResultLauncher.Launch(param?.MimeTypes);
            }
        }

        /// <summary>
        /// 构建拨号意图
        /// </summary>
        private static Intent ResolveDialIntent(string number)
        {
            // 注解：拨号协议标准格式：tel:电话号码
            var telUri = Android.Net.Uri.Parse("tel:" + number);

            // 注解：创建拨号Intent
            // ACTION_DIAL：仅打开拨号盘（推荐，无需权限）
            // ACTION_CALL：直接拨打电话（需要CALL_PHONE权限，用户体验好但有风险）
            var intent = new Intent(Intent.ActionDial, telUri);

            return intent;
        }

        /// <summary>
        /// 转换为填充字符串
        /// </summary>
        private static Tuple<string, bool>[] ConvertFillStrings(AppPaint paint, float contentWidth, string origional)
        {
            // 空值直接返回空数组
            if (origional == null)
            {
                return new Tuple<string, bool>[0];
            }

            // Greedy per-character wrap: characters are added until the measured text exceeds
            // contentWidth, then the last one moves to the next line. If three characters fit,
            // ABCDEFG yields ABC (true), DEF (false) and G (false).
            List<Tuple<string, bool>> resultList = new List<Tuple<string, bool>>();
            StringBuilder lineBuilder = new StringBuilder();
            string nextStr = origional;

            // 逐字符拆分，实现填满行宽的断行效果
            for (int i = 0; i < nextStr.Length; i++)
            {
                lineBuilder.Append(nextStr.Substring(i, 1));
                // 当前行文本宽度超过内容宽度时，断行
                if (paint.MeasureText(lineBuilder.ToString()) > contentWidth && lineBuilder.Length > 1)
                {
                    // 移除多余的最后一个字符
                    lineBuilder.Remove(lineBuilder.Length - 1, 1);
                    // 第一行标记为前置填充（true），后续行为末尾填充（false）
                    resultList.Add(new Tuple<string, bool>(lineBuilder.ToString(), resultList.Count == 0));
                    // 剩余字符串重新拼接
                    nextStr = nextStr.Substring(lineBuilder.Length);
                    lineBuilder.Clear();
                    // Setting i to -1 lets the loop increment restart at index 0 of the remaining
                    // text. The Length > 1 check keeps at least one character per line, so a
                    // single over-wide character still makes progress.
                    i = -1;
                }
            }

            // 最后一行剩余内容
            if (lineBuilder.Length > 0)
            {
                // The leftover tail becomes the last line; it is flagged true only when no break
                // happened.
                resultList.Add(new Tuple<string, bool>(lineBuilder.ToString(), resultList.Count == 0));
            }

            return resultList.ToArray();
        }
    }
}
