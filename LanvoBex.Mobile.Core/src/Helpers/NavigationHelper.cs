/*
 * Wraps Xamarin.Forms page navigation, modal pages, Rg.Plugins.Popup popups and alert dialogs in
 * static helpers that pick which navigation stack to use. Every push path (page, modal, popup)
 * first claims one shared flag, _navigationSeed, with Interlocked.Exchange. A push that finds the
 * flag already set returns at once without doing anything, and the owner clears the flag in a
 * finally block. The target is the app's NaviPage when it is set and forceMain is false, otherwise
 * Application.Current.MainPage; in landscape, a landscape control whose detail is a NavigationPage
 * receives the page instead. The pop helpers and the toolkit popup helpers never touch the flag,
 * and the confirm and alert helpers turn popup callbacks into awaitable results.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Logging;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
	/// <summary>
	/// Holds no state except the navigation flag, so a second push started while one is still
	/// running is dropped silently rather than queued.
	/// </summary>
	public static class NavigationHelper
	{
		/// <summary>
		/// Shared dialog service, used here only for the error toast after a failed page push.
		/// </summary>
		private static readonly IUserDialogs _dialogs = UserDialogs.Instance;

		// 不使用锁尝试解决页面闪烁问题
		static int _navigationSeed = 0;

		/// <summary>
		/// Removes count pages from MainPage's stack, counting index from the top, so index 0 is
		/// the visible page. Example: for stack A,B,C,D, Remove(1, 2) works on the reversed list
		/// D,C,B,A, removes C and B, and leaves A,D.
		/// </summary>
		public static void Remove(int index, int count = 1)
		{
			// A count of zero or below is rejected with a plain Exception before the stack is
			// read.
			if (count < 1)
			{
				throw new Exception();
			}

			var NavStack = Application.Current.MainPage.Navigation;
			// A reversed copy, so list positions run from the top of the stack downward and do not
			// shift while pages are removed later.
			var pageArray = NavStack.NavigationStack.Reverse().ToList();
			var newPageArray = new List<Page>();

			// Every target is collected and bounds-checked before anything is removed, so a bad
			// position throws and leaves the stack unchanged.
			for (var i = 0; i < count; i++)
			{
				var newIndex = index + i;
				// Checked against the live count: with four pages the valid positions are 0 to 3,
				// so index 2 with count 3 reaches position 4 and throws.
				if (NavStack.NavigationStack.Count <= newIndex)
				{
					throw new IndexOutOfRangeException();
				}

				var pageToRemove = pageArray[newIndex];

				if (pageToRemove != null)
					newPageArray.Add(pageToRemove);
			}

			// Runs only after every requested position has passed the check above.
			foreach (var newPage in newPageArray)
			{
				NavStack.RemovePage(newPage);
			}
		}

		#region 页面Push

		/// <summary>
		/// 模块阿屎
		/// </summary>
		/// <param name="pageFactory">模块阿屎页面工厂</param>
		/// <param name="animated">动画1效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="forceMain">是否强制进入主导航栏</param>
		/// <param name="pushedAction">推送成功后的回调</param>
		/// <param name="sourceMethod"></param>
		/// <param name="sourceFile"></param>
		/// <returns></returns>
		public static async void PushPage<TPage>(Func<TPage> pageFactory, bool animated = true, bool popLast = false, ILandscapeControl landscapeControl = null, bool forceMain = false, Action pushedAction = null, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : Page
			=> await InternalPushPageAsync(pageFactory, animated, popLast, landscapeControl, forceMain, pushedAction, sourceMethod, sourceFile);

		/// <summary>
		/// 模块阿屎
		/// </summary>
		/// <param name="pageFactory">模块阿屎页面工厂</param>
		/// <param name="animated">动画1效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="forceMain">是否强制进入主导航栏</param>
		/// <param name="pushedAction">推送成功后的回调</param>
		/// <param name="sourceMethod"></param>
		/// <param name="sourceFile"></param>
		/// <returns></returns>
		public static async void PushPage<TPage>(Func<Task<TPage>> pageFactory, bool animated = true, bool popLast = false, ILandscapeControl landscapeControl = null, bool forceMain = false, Action pushedAction = null, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : Page
			=> await InternalPushPageAsync(() => AsyncHelper.RunSync(pageFactory), animated, popLast, landscapeControl, forceMain, pushedAction, sourceMethod, sourceFile);

		/// <summary>
		/// DataBind模式用这个
		/// 符合MVVM架构模式的方式，用 DataContext 静默绑定Model，效率稍低
		/// </summary>
		/// <param name="page"></param>
		/// <param name="animated">动画效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="forceMain">是否强制进入主导航栏</param>
		/// <param name="pushedAction">推送成功后的回调</param>
		/// <param name="sourceMethod"></param>
		/// <param name="sourceFile"></param>
		/// <returns></returns>
		public static async void PushPage<TPage>(TPage page, bool animated = true, bool popLast = false, ILandscapeControl landscapeControl = null, bool forceMain = false, Action pushedAction = null, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : Page
			=> await InternalPushPageAsync(() => page, animated, popLast, landscapeControl, forceMain, pushedAction, sourceMethod, sourceFile);

		/// <summary>
		/// 模块阿屎
		/// </summary>
		/// <param name="pageFactory">模块阿屎页面工厂</param>
		/// <param name="animated">动画效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="forceMain">是否强制进入主导航栏</param>
		/// <param name="pushedAction">推送成功后的回调</param>
		/// <param name="sourceMethod"></param>
		/// <param name="sourceFile"></param>
		/// <returns></returns>
		public static async Task PushPageAsync<TPage>(Func<TPage> pageFactory, bool animated = true, bool popLast = false, ILandscapeControl landscapeControl = null, bool forceMain = false, Action pushedAction = null, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : Page
			=> await InternalPushPageAsync(pageFactory, animated, popLast, landscapeControl, forceMain, pushedAction, sourceMethod, sourceFile);

		/// <summary>
		/// 模块阿屎
		/// </summary>
		/// <param name="pageFactory">模块阿屎页面工厂</param>
		/// <param name="animated">动画效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="forceMain">是否强制进入主导航栏</param>
		/// <param name="pushedAction">推送成功后的回调</param>
		/// <param name="sourceMethod"></param>
		/// <param name="sourceFile"></param>
		/// <returns></returns>
		public static async Task PushPageAsync<TPage>(Func<Task<TPage>> pageFactory, bool animated = true, bool popLast = false, ILandscapeControl landscapeControl = null, bool forceMain = false, Action pushedAction = null, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : Page
			=> await InternalPushPageAsync(() => AsyncHelper.RunSync(pageFactory), animated, popLast, landscapeControl, forceMain, pushedAction, sourceMethod, sourceFile);

		/// <summary>
		/// DataBind模式用这个
		/// 符合MVVM架构模式的方式，用 DataContext 静默绑定Model，效率稍低
		/// </summary>
		/// <param name="page"></param>
		/// <param name="animated">动画效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="forceMain">是否强制进入主导航栏</param>
		/// <param name="pushedAction">推送成功后的回调</param>
		/// <param name="sourceMethod"></param>
		/// <param name="sourceFile"></param>
		/// <returns></returns>
		public static async Task PushPageAsync<TPage>(TPage page, bool animated = true, bool popLast = false, ILandscapeControl landscapeControl = null, bool forceMain = false, Action pushedAction = null, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : Page
			=> await InternalPushPageAsync(() => page, animated, popLast, landscapeControl, forceMain, pushedAction, sourceMethod, sourceFile);

		/// <summary>
		/// 跳转页面
		/// </summary>
		/// <param name="pageFactory">页面工厂函式</param>
		/// <param name="popLast">跳转之前先把最后一页pop了</param>
		/// <param name="animated">动画效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="forceMain">是否强制进入主导航栏</param>
		/// <param name="pushedAction">推送成功后的回调</param>
		/// <param name="sourceMethod"></param>
		/// <param name="sourceFile"></param>
		/// <returns></returns>
		private static async Task InternalPushPageAsync<TPage>(Func<TPage> pageFactory, bool animated = true, bool popLast = false, ILandscapeControl landscapeControl = null, bool forceMain = false, Action pushedAction = null, string sourceMethod = null, string sourceFile = null) where TPage : Page
		{
			// 页面处于转场动画的时候，屏蔽后续的navigation操作，防止页面闪烁
			if (Interlocked.Exchange(ref _navigationSeed, 1) > 0) return;

			// Declared outside the try so the code after the finally can tell whether the factory
			// produced a page, even when a later step threw.
			TPage page = null;

			try
			{
				// A factory that throws leaves page null, so control goes through the catch and
				// then to the warning below instead of to tracking.
				page = pageFactory();
				// 从7.3.2升级到8.4.0后 NavigationBarIsVisible 无效了，用下面这句来代替
				NavigationPage.SetHasNavigationBar(page, false);

				// The landscape path needs both a landscape control and a NavigationPage detail;
				// any other detail falls through to the normal stack below.
				if (DeviceHelper.isLandscape() && landscapeControl != null)
				{
					if (landscapeControl.LandScapePageDetail is NavigationPage detailPage)
					{
						// Any open popups are closed first, so none stays over the new detail
						// page.
						if (PopupNavigation.Instance.PopupStack.Count > 0)
						{
							await PopupNavigation.Instance.PopAllAsync();
						}

						// The detail is cut back to its root without animation, so the new page
						// always becomes the second page there.
						if (detailPage.Navigation.NavigationStack.Count > 1)
						{
							await detailPage.Navigation.PopToRootAsync(false);
						}
						// This is the only place in this method where the animated argument is
						// used.
						await detailPage.Navigation.PushAsync(page, animated);

						pushedAction?.Invoke();

						// Returning inside the try still runs the finally that clears the flag,
						// but it skips TrackPage, so landscape detail pushes send no Push event.
						return;
					}
				}

				// Resolves NaviPage or MainPage according to forceMain.
				var navigation = GetNavigation(forceMain);

				/// 此种情况是先push一个页面，再pop掉前一页面，这样可以不用返回之前的页面
				if (popLast)
				{
					// Push-then-drop: for stack A,B and new page C, inserting C before B gives
					// A,C,B, and the pop removes B to leave A,C with C on top. The stack must hold
					// at least one page.
					var lastPage = navigation.NavigationStack[navigation.NavigationStack.Count - 1];
					navigation.InsertPageBefore(page, lastPage);
					await navigation.PopAsync();
				}
				else
				{
					// Pushed without animation, whatever the animated argument says.
					await navigation.PushAsync(page, false);
				}

				// Runs only after the push completed and still inside the try, so an exception
				// from the callback is tracked and toasted like a navigation failure.
				pushedAction?.Invoke();
			}
			catch (Exception ex)
			{
				// Crash context: the requested page type, the caller member and file filled in by
				// the caller-info attributes, and the current network access.
				var prop = new Dictionary<string, string>
				{
					{ "PageName", typeof(TPage).FullName },
					{ "SourceMethod", sourceMethod },
					{ "SourceFile", sourceFile },
					{ "NetworkAccess", Connectivity.NetworkAccess.ToString() }
				};
				ex.Track(prop);
				// The user sees only a generic localized toast; the details go to tracking.
				_dialogs.Toast(Resource.Common_Message_ApplicationError, ToastPosition.Bottom);
			}
			finally
			{
				// Runs on every exit from the try, including the landscape return and failures, so
				// a failed push does not leave later navigation blocked.
				Interlocked.Exchange(ref _navigationSeed, 0);
			}

			// Reached after success and after failures that happened once the page existed; only a
			// null or throwing factory ends here with a warning.
			if (page == null)
			{
				Logger.Warn("初始化页面失败{PageType}", typeof(TPage));
				return;
			}

			// Tracking runs after the flag is released, so it does not delay other pushes.
			TrackPage(page, "Page", sourceFile);
		}

		/// <summary>
		/// forceMain picks MainPage, otherwise the App's NaviPage when set, else MainPage.
		/// Application.Current is cast to App, so the running application must be that type.
		/// </summary>
		public static INavigation GetNavigation(bool forceMain)
		{
			var timer = Stopwatch.StartNew();

			INavigation navigation;
			if (forceMain)
			{
				// 跳转到主导航栏
				navigation = Application.Current.MainPage.Navigation;
			}
			else if (((App)Application.Current).NaviPage is not null)
			{
				// 跳转到自身导航栏
				navigation = ((App)Application.Current).NaviPage.Navigation;
			}
			else
			{
				// 跳转到默认导航栏
				navigation = Application.Current.MainPage.Navigation;
			}

			timer.Stop();

			return navigation;
		}

		/// <summary>
		/// 从当前的navigationstack,依次pop到流程起始首页(menuPage)，并清除stack
		/// </summary>
		public static Task PopToRootAsync()
		{
			// Goes through the NaviPage property, which falls back to MainPage when no NaviPage is
			// set.
			return NaviPage.Navigation.PopToRootAsync();
		}

		/// <summary>
		/// Removes pages downward from position fromStack below the top and stops above the root.
		/// Example: for stack R,A,B,C with fromStack 1 the depth is 4 - 1 - 1 = 2, so B and then A
		/// are removed, and R,C remain with the top page kept.
		/// </summary>
		public static void RemovePageToRoot(int deepth = int.MaxValue, int fromStack = 0)
		{
			var naviPage = NaviPage;
			var stackDeepth = naviPage.Navigation.NavigationStack.Count - fromStack - 1;
			// deepth can only lower the limit; zero, a negative value, or a value at or above the
			// computed depth keeps the full depth.
			if (deepth > 0 && deepth < stackDeepth)
				stackDeepth = deepth;

			// The index is read again on each pass because every removal shifts the pages above it
			// down by one. The loop also stops at the navigation page itself or at MainPage, and
			// the stack must hold more than fromStack pages for the first read to be in range.
			for (var lastPage = naviPage.Navigation.NavigationStack[naviPage.Navigation.NavigationStack.Count - 1 - fromStack]; stackDeepth > 0 && lastPage is not null && lastPage != naviPage && lastPage != Application.Current.MainPage; lastPage = naviPage.Navigation.NavigationStack[naviPage.Navigation.NavigationStack.Count - 1 - fromStack], stackDeepth--)
			{
				naviPage.Navigation.RemovePage(lastPage);
			}
		}

		/// <summary>
		/// Takes every page of type TPage off the navigation stack (a page closed some other way
		/// leaves no copy behind); the root page stays.
		/// </summary>
		public static Task CloseCustomView<TPage>() where TPage : Page
		{
			var navigation = NaviPage.Navigation;
			// ToList takes a snapshot, so pages can be removed while the loop walks it.
			foreach (var page in navigation.NavigationStack.OfType<TPage>().ToList())
			{
				// Compared against the current first page, which stays in place even when it is a
				// TPage.
				if (page != navigation.NavigationStack.FirstOrDefault())
				{
					navigation.RemovePage(page);
				}
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// Removes the page just under the visible one, so going back skips it; the stack needs at
		/// least two pages.
		/// </summary>
		public static void RemovePenultPage()
		{
			var naviPage = NaviPage;
			// Count - 2 is the second page from the top: in A,B,C that is B.
			var lastPage = naviPage.Navigation.NavigationStack[naviPage.Navigation.NavigationStack.Count - 2];
			naviPage.Navigation.RemovePage(lastPage);
		}

		#endregion

		#region 模态显示页面

		/// <summary>
		/// 显示模态页面
		/// </summary>
		/// <param name="pageFactory"></param>
		/// <param name="animated">动画效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="forceMain">是否强制进入主导航栏</param>
		/// <param name="sourceMethod"></param>
		/// <param name="sourceFile"></param>
		public static async Task PushModalAsync<TPage>(Func<TPage> pageFactory, bool animated = true, ILandscapeControl landscapeControl = null, bool forceMain = false, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : Page
		{
			// A null page from the factory is logged and skipped. Any failure, including one
			// thrown by the factory, is tracked and shown as a toast with the text from
			// GetPromptMessage.
			try
			{
				var page = pageFactory();
				if (page == null)
				{
					Logger.Warn("初始化页面失败{PageType}", typeof(TPage));
					return;
				}

				await InternalPushModalAsync(page, animated, landscapeControl, forceMain, sourceMethod, sourceFile);
			}
			catch (Exception ex)
			{
				ex.Track();

				_dialogs.Toast(ex.GetPromptMessage());
			}
		}

		public static async Task PushModalAsync(Page page, bool animated = true, ILandscapeControl landscapeControl = null, bool forceMain = false, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null)
		{
			// This overload tracks failures with the page's type name and shows no toast.
			try
			{
				await InternalPushModalAsync(page, animated, landscapeControl, forceMain, sourceMethod, sourceFile);
			}
			catch (Exception ex)
			{
				var prop = new Dictionary<string, string>()
					{ { "page", page.GetType().Name } };
				ex.Track(prop);
			}
		}

		/// <summary>
		/// Uses the same flag as page and popup pushes and has no catch of its own, so exceptions
		/// reach the public callers after the finally has cleared the flag.
		/// </summary>
		private static async Task InternalPushModalAsync(Page page, bool animated = true, ILandscapeControl landscapeControl = null, bool forceMain = false, string sourceMethod = null, string sourceFile = null)
		{
			if (Interlocked.Exchange(ref _navigationSeed, 1) > 0) return;

			try
			{
				Logger.Info("当前页：{Page}", page);

				NavigationPage.SetHasNavigationBar(page, false);

				// In landscape the detail is popped to its root without animation and the modal is
				// shown from that detail; unlike a page push, open popups stay in place.
				if (DeviceHelper.isLandscape() && landscapeControl != null)
				{
					if (landscapeControl.LandScapePageDetail is NavigationPage detailPage)
					{
						if (detailPage.Navigation.NavigationStack.Count > 1)
						{
							await detailPage.Navigation.PopToRootAsync(false);
						}
						await detailPage.Navigation.PushModalAsync(page, animated);

						return;
					}
				}

				// The same stack choice as GetNavigation, written inline.
				var naviPage = forceMain ? Application.Current.MainPage : (Application.Current as App).NaviPage ?? Application.Current.MainPage;
				await naviPage.Navigation.PushModalAsync(page, animated);
			}
			finally
			{
				Interlocked.Exchange(ref _navigationSeed, 0);
			}
		}

		/// <summary>
		/// Fallback target for the helpers that take no forceMain argument.
		/// </summary>
		private static Page NaviPage => (Application.Current as App).NaviPage ?? Application.Current.MainPage;

		/// <summary>
		/// 弹出当前页面
		/// </summary>
		public static async void PopPage(bool animated = true, ILandDetailPageControl landDetailPageControl = null, bool forceMain = false, bool popToRoot = false, Func<Page, Task> afterAction = null)
			=> await PopPageAsync(animated, landDetailPageControl, forceMain, popToRoot, afterAction);

		/// <summary>
		/// 弹出当前页面
		/// </summary>
		public static async Task PopPageAsync(bool animated = true, ILandDetailPageControl landDetailPageControl = null, bool forceMain = false, bool popToRoot = false, Func<Page, Task> afterAction = null)
		{
			// Pops only when the chosen stack is not empty. The pop helpers do not claim the
			// navigation flag, so they can run while a push holds it.
			try
			{
				var naviPage = forceMain ? Application.Current.MainPage : (Application.Current as App).NaviPage ?? Application.Current.MainPage;
				if (naviPage.Navigation.NavigationStack.Count > 0)
				{
					if (popToRoot)
					{
						// popToRoot skips afterAction and the disposal that follows.
						await naviPage.Navigation.PopToRootAsync(animated);
					}
					else
					{
						var page = await naviPage.Navigation.PopAsync(animated);

						if (afterAction is not null)
						{
							// afterAction receives the popped page and runs before the page is
							// disposed.
							await afterAction.Invoke(page);
						}

						(page as IDisposable)?.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, including one thrown by afterAction, is tracked and swallowed.
				ex.Track();
			}
		}

		/// <summary>
		/// 弹出当前模态话页面
		/// </summary>
		public static async Task PopModalAsync(bool animated = true, ILandDetailPageControl landDetailPageControl = null, bool forceMain = false, Func<Page, Task> afterAction = null)
		{
			try
			{
				var naviPage = forceMain ? Application.Current.MainPage : (Application.Current as App).NaviPage ?? Application.Current.MainPage;
				// Nothing happens when the modal stack of the chosen page is empty.
				if (naviPage.Navigation.ModalStack.Count > 0)
				{
					var page = await naviPage.Navigation.PopModalAsync(animated);

					// afterAction runs before disposal, as in PopPageAsync.
					if (afterAction is not null)
					{
						await afterAction.Invoke(page);
					}

					(page as IDisposable)?.Dispose();
				}
			}
			catch (Exception ex)
			{
				ex.Track();
			}
		}

		/// <summary>
		/// 弹出当前页面
		/// </summary>
		public static async void PopModal(bool animated = true, ILandDetailPageControl landDetailPageControl = null, bool forceMain = false, Func<Page, Task> afterAction = null)
			=> await PopModalAsync(animated, landDetailPageControl, forceMain, afterAction);

		#endregion

		#region 弹出popup页面

		/// <summary>
		/// 弹出popup页面
		/// </summary>
		/// <param name="pageFactory"></param>
		/// <param name="animated">动画效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="fullScreen">全屏显示（不受横向影响）</param>
		/// <param name="afterAction">窗口显示后执行的操作</param>
		public static async void PushPopup<TPage>(Func<TPage> pageFactory, bool animated = true, ILandscapeControl landscapeControl = null, bool fullScreen = false, Func<TPage, Task> afterAction = null, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : PopupPage =>
			await InternalPushPopupAsync(() => Task.FromResult(pageFactory()), animated, landscapeControl, fullScreen, afterAction, sourceMethod, sourceFile);

		/// <summary>
		/// 弹出popup页面
		/// </summary>
		/// <param name="page"></param>
		/// <param name="animated">动画效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="fullScreen">全屏显示（不受横向影响）</param>
		/// <param name="afterAction">窗口显示后执行的操作</param>
		public static async void PushPopup<TPage>(TPage page, bool animated = true, ILandscapeControl landscapeControl = null, bool fullScreen = false, Func<TPage, Task> afterAction = null, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : PopupPage =>
			await InternalPushPopupAsync(() => Task.FromResult(page), animated, landscapeControl, fullScreen, afterAction, sourceMethod, sourceFile);

		/// <summary>
		/// 弹出popup页面
		/// </summary>
		/// <param name="page"></param>
		/// <param name="animated">动画效果</param>
		/// <param name="landscapeControl">是否是横向布局</param>
		/// <param name="fullScreen">全屏显示（不受横向影响）</param>
		/// <param name="afterAction">窗口显示后执行的操作</param>
		/// <param name="enableBackgroudClick">false: a tap beside the popup does not close it</param>
		public static async Task PushPopupAsync<TPage>(TPage page, bool animated = true, ILandscapeControl landscapeControl = null, bool fullScreen = false, Func<TPage, Task> afterAction = null, bool enableBackgroudClick = true, [System.Runtime.CompilerServices.CallerMemberName] string sourceMethod = null, [System.Runtime.CompilerServices.CallerFilePath] string sourceFile = null) where TPage : PopupPage
		{
			// This code only ever switches background closing off; passing true keeps whatever the
			// page already has.
			if (!enableBackgroudClick) page.CloseWhenBackgroundIsClicked = false;
			await InternalPushPopupAsync(() => Task.FromResult(page), animated, landscapeControl, fullScreen, afterAction, sourceMethod, sourceFile);
		}

		/// <summary>
		/// Claims the flag, builds the page, picks an anchor element, pushes, then runs
		/// afterAction. The flag stays held until afterAction finishes, so a slow afterAction
		/// blocks every other push until it returns.
		/// </summary>
		private static async Task InternalPushPopupAsync<TPage>(Func<Task<TPage>> pageFactory, bool animated = true, ILandscapeControl landscapeControl = null, bool fullScreen = false, Func<TPage, Task> afterAction = null, string sourceMethod = null, string sourceFile = null) where TPage : PopupPage
		{
			// A push that finds the flag set returns without building the page or running
			// afterAction; the confirm and alert helpers detect this because their afterAction
			// never runs.
			if (Interlocked.Exchange(ref _navigationSeed, 1) > 0) return;

			TPage page;
			try
			{
				page = await pageFactory();
				Logger.Info("当前页：{Page}", page);

				// Stays null for full-screen popups, in portrait, and when MainPage is not a
				// NavigationPage whose root is a LandscapeMainPage.
				VisualElement prevPageTarget = null;
				if (!fullScreen && DeviceHelper.isLandscape())
				{
					// 判断MainPage 是否为 NavigationPage
					if (Application.Current.MainPage is NavigationPage naviPage)
					{
						// 判断 Detail 是否为 LandscapeMainPage
						if (naviPage.RootPage is Views.Main.LandscapeMainPage mainPage)
						{
							// With a landscape control the Master element is passed, otherwise the
							// Detail element.
							if (landscapeControl != null)
							{
								prevPageTarget = mainPage.Master;
							}
							else
							{
								prevPageTarget = mainPage.Detail;
							}
						}
					}
				}
				// Three-argument push that receives the chosen element, or null.
				await PopupNavigation.Instance.PushAsync(page, prevPageTarget, animated);

				if (afterAction is not null)
				{
					// Runs only when the push itself did not throw.
					await afterAction.Invoke(page);
				}
			}
			catch (Exception ex)
			{
				// Failures are tracked and swallowed, so a caller can only see that afterAction
				// never ran.
				ex.Track();
			}
			finally
			{
				Interlocked.Exchange(ref _navigationSeed, 0);
			}
		}

		/// <summary>
		/// 弹出当前Popup
		/// </summary>
		public static async void PopPopup(bool animated = true)
		{
			await PopPopupAsync(animated);
		}

		/// <summary>
		/// 弹出当前Popup
		/// </summary>
		public static async Task PopPopupAsync(bool animated = true)
		{
			// A missing or empty popup stack returns before the try, so popping with nothing open
			// does nothing.
			if (PopupNavigation.Instance.PopupStack == null || PopupNavigation.Instance.PopupStack.Count <= 0) return;
			try
			{
				await PopupNavigation.Instance.PopAsync(animated);
			}
			catch (Exception ex)
			{
				ex.Track();
			}
		}

		/// <summary>
		/// 指定的popup是栈顶的，弹出它，否则什么都不做
		/// </summary>
		/// <param name="page">指定的popup</param>
		public static Task PopPopupAsync(this PopupPage page, bool animated = true)
		{
			// Pops only when this page is the topmost popup (stack[^1] is the last one pushed), so
			// a reference to a popup that is already closed or covered does nothing.
			var stack = PopupNavigation.Instance.PopupStack;
			if (!(stack.Count > 0 && stack[^1] == page)) return Task.CompletedTask;

			return PopPopupAsync(animated);
		}

		/// <summary>
		/// Forwards with the default background-click setting, no afterAction, no landscape control
		/// and no full-screen choice.
		/// </summary>
		public static Task PushPopupAsync(this PopupPage page, bool animated = true)
			=> PushPopupAsync<PopupPage>(page, animated);

		#endregion

		#region 显示窗口

		/// <summary>
		/// Toolkit popups go straight to MainPage's navigation and do not use the flag that the
		/// other pushes claim.
		/// </summary>
		public static async Task ShowPopAsync(Xamarin.CommunityToolkit.UI.Views.Popup popup)
		{
			await Application.Current.MainPage.Navigation.ShowPopupAsync(popup);
		}

		/// <summary>
		/// Returns the result the toolkit popup is dismissed with.
		/// </summary>
		public static async Task<TResult> ShowPopAsync<TResult>(Xamarin.CommunityToolkit.UI.Views.Popup<TResult> popup)
		{
			return await Application.Current.MainPage.Navigation.ShowPopupAsync(popup);
		}

		/// <summary>
		/// 显示确认窗口
		/// </summary>
		/// <param name="title">标题</param>
		/// <param name="message">消息</param>
		/// <param name="closeOutside">锁定弹出页面以外区域</param>
		/// <returns>true：确定 false：取消</returns>
		public static async Task<bool> ShowConfirmAsync(string title, string message, bool closeOutside = true)
		{
			// The task finishes when the dialog calls back. A dialog dismissed without either
			// callback leaves the await pending.
			var task = new TaskCompletionSource<bool>();
			// Set only by afterAction, which runs only once the popup has actually been pushed.
			var shown = false;

			// Goes through the popup gate. If another navigation is running or the push fails,
			// the dialog is never shown and the result is false.
			await PushPopupAsync(new AlertMessagePage(title, message, closeOutside)
			{
				CommitCallback = () => { task.TrySetResult(true); },
				CancelCallback = () => { task.TrySetResult(false); }
			}, afterAction: _ => { shown = true; return Task.CompletedTask; });

			// Example: while another push holds the flag, the push returns at once, shown stays
			// false, and the method returns false without showing anything.
			if (!shown)
			{
				task.TrySetResult(false);
			}

			// The first TrySetResult wins; a later button callback or the fallback above then does
			// nothing and does not throw.
			return await task.Task;
		}

		/// <summary>
		/// 显示确认窗口，标题、消息、按钮文字取自 options
		/// </summary>
		/// <returns>true：确定 false：取消</returns>
		public static async Task<bool> ShowConfirmAsync(AlertMessagePageOptions options)
		{
			// Same flow as the other overload, except that the button captions come from options.
			var task = new TaskCompletionSource<bool>();
			var shown = false;
			var page = new AlertMessagePage(options.Title, options.Message, options.CloseOutside)
			{
				CommitCallback = () => { task.TrySetResult(true); },
				CancelCallback = () => { task.TrySetResult(false); }
			};
			// Captions are replaced only by non-empty strings, so otherwise the page keeps its own
			// labels.
			if (!string.IsNullOrEmpty(options.CommitButtonText)) page.CommitButtonText = options.CommitButtonText;
			if (!string.IsNullOrEmpty(options.CancelButtonText)) page.CancelButtonText = options.CancelButtonText;

			await PushPopupAsync(page, afterAction: _ => { shown = true; return Task.CompletedTask; });

			if (!shown)
			{
				task.TrySetResult(false);
			}

			return await task.Task;
		}

		/// <summary>
		/// 显示提示窗口（只有确定按钮），用户关闭后返回
		/// </summary>
		/// <param name="title">标题</param>
		/// <param name="message">消息</param>
		/// <param name="closeOutside">锁定弹出页面以外区域</param>
		public static async Task ShowAlertAsync(string title, string message, bool closeOutside = true)
		{
			// Same pattern as ShowConfirmAsync with the cancel button hidden; both callbacks only
			// complete the task, and the value is discarded.
			var task = new TaskCompletionSource<bool>();
			var shown = false;

			await PushPopupAsync(new AlertMessagePage(title, message, closeOutside)
			{
				ShowCancelButton = false,
				CommitCallback = () => { task.TrySetResult(true); },
				CancelCallback = () => { task.TrySetResult(false); }
			}, afterAction: _ => { shown = true; return Task.CompletedTask; });

			if (!shown)
			{
				task.TrySetResult(false);
			}

			// Returns once either callback fires, or at once when the dialog was never shown.
			await task.Task;
		}

		#endregion

		#region Track

		/// <summary>
		/// Sends an Open-&lt;name&gt; event when the type argument carries EventTrackAttribute,
		/// then a Push&lt;type&gt; event. typeof(TPage) is the generic argument, so a call made
		/// with Page as the type checks Page and not the runtime type.
		/// </summary>
		private static void TrackPage<TPage>(TPage page, string type, string sourceFile) where TPage : Page
		{
			if (page is null)
			{
				return;
			}

			// Everything is inside a catch-all, so a tracking failure cannot affect a push that
			// has already happened.
			try
			{
				var pageType = typeof(TPage);
				if (pageType.GetCustomAttribute<EventTrackAttribute>() is EventTrackAttribute eventTrack)
				{
					EventTrack.New("Open-" + eventTrack.Name)
						.WithDeviceInfo()
						.WithUserInfo()
						.WithNetworkAccess()
						.Track();
				}

				var pageSource = string.Empty;
				if (!string.IsNullOrWhiteSpace(sourceFile))
				{
					sourceFile = sourceFile.Replace("\\", "/");
					// Keeps the text after the first "src" and its separator. Example:
					// C:\app\src\Views\Home.cs becomes C:/app/src/Views/Home.cs, "src" sits at 7,
					// and the text from 11 is Views/Home.cs. Without "src", IndexOf gives -1 and
					// the cut starts at position 3.
					var index = sourceFile.IndexOf("src", StringComparison.OrdinalIgnoreCase) + 4;
					pageSource = sourceFile[index..];
				}

				// PageTitle falls back to the type's short name when the page has no title.
				EventTrack.New("Push" + type)
					.WithDeviceInfo()
					.WithUserInfo()
					.WithNetworkAccess()
					.Property("PageName", pageType.FullName)
					.Property("PageTitle", page.Title ?? pageType.Name)
					.Property("PageSource", pageSource)
					.Track();
			}
			catch { }
		}

		/// <summary>
		/// Same trimming as in TrackPage, but slashes are normalized after the cut. Example:
		/// /x/src/Views/A.cs has "src" at 3, so the text from 7 is Views/A.cs; blank input returns
		/// an empty string.
		/// </summary>
		private static string GetSourceFile(string sourceFile)
		{
			if (string.IsNullOrWhiteSpace(sourceFile))
			{
				return string.Empty;
			}

			var index = sourceFile.IndexOf("src", StringComparison.OrdinalIgnoreCase) + 4;
			return sourceFile[index..].Replace("\\", "/");
		}

		#endregion
	}
}
