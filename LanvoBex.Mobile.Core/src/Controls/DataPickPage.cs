/*
 * Provides popup pages for picking an item, and a container that caches one such page per name. A
 * page reports a pick through SelectCallback or, when that is unset, the Selected event; clearing
 * works the same way through ClearCallback or the Cleared event. The container's GetOrAdd methods
 * check an optional condition, create and wire up a page only the first time a name is seen, and
 * then run a configuration action on every call. ShowAsync also pushes that page as a popup. When
 * a page appears, it copies its SelectedId into its view model and initializes it.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Controls
{
	public abstract class DataPickPage : PopupPage
	{
		public abstract DataPickBaseViewModel Viewmodel { get; }

		public event EventHandler<DataPickResult> Selected;
		public event EventHandler Cleared;

		public long SelectedId { get; set; }

		public Action<DataPickResult> SelectCallback { get; set; }

		public Action ClearCallback { get; set; }

		/// <summary>
		/// When SelectCallback is set, it takes precedence and the Selected subscribers are not
		/// raised at all.
		/// </summary>
		protected virtual void OnSelected(DataPickResult result)
		{
			if (SelectCallback != null)
			{
				SelectCallback(result);
				return;
			}

			Selected?.Invoke(this, result);
		}

		protected virtual void OnCleared()
		{
			if (ClearCallback != null)
			{
				ClearCallback();
				return;
			}
			Cleared?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// The view model setup starts without being awaited. After a 200 ms delay, SelectedId
			// is copied first, so it is in place when Initialize runs.
			if (Viewmodel != null)
				MainThread.InvokeOnMainThreadAsync(async () =>
				{
					await Task.Delay(200);

					Viewmodel.SelectedId = SelectedId;

					// 初始化Items数据
					Viewmodel.Initialize();
				});

		}
	}

	public abstract class DataPickPage<TItem> : DataPickPage where TItem : DataPickItemModel
	{
		// 处理回调方法
		protected abstract void HandleSelectCallback(TItem item);
	}

	public class DataPickResult
	{
		public DataPickResult()
		{
		}

		public DataPickResult(long id, string name,string code)
			: this()
		{
			Id = id;
			Name = name;
		    Code = code;
		}

		public DataPickResult(long id, string name, string code, Dictionary<string, object> extends)
			: this(id, name, code)
		{
			Extends = extends;
		}

		public long Id { get; set; }

		public string Name { get; set; }

		public string Code { get; set; }


		public Dictionary<string, object> Extends { get; set; }


		/// <summary>
		/// Returns default(T) when Extends is null or lacks the key. A found value is cast
		/// directly, so a stored value of another type makes the cast throw.
		/// </summary>
		public T Get<T>(string name)
		{
			if (Extends == null)
				return default(T);

			if (Extends.TryGetValue(name, out var value))
				return (T)value;

			return default(T);
		}

		/// <summary>
		/// Creates Extends on first use; an existing key is overwritten rather than rejected.
		/// </summary>
		public void Set<T>(string name, T value)
		{
			if (Extends == null)
				Extends = new Dictionary<string, object>();

			Extends[name] = value;
		}
	}

	public class DataPickPageContainer
	{
		private readonly Dictionary<string, DataPickPage> _pickPages = new Dictionary<string, DataPickPage>();

		/// <summary>
		/// Nothing is pushed when the condition fails, since GetOrAddAsync then returns null.
		/// </summary>
		public async Task ShowAsync<TPage>(string name, Func<Task<bool>> condition, Action<TPage> action, Func<DataPickResult, Task> selectedCallback, Action clearedCallback = null)
			where TPage : DataPickPage, new()
		{
			var page = await GetOrAddAsync(name, condition, action, selectedCallback, clearedCallback);
			if (page != null)
			{
				await NavigationHelper.PushPopupAsync(page);
			}
		}

		/// <summary>
		/// A null condition counts as passing. A new page is cached under the name only when the
		/// name is absent. A cached page keeps the callbacks wired at its creation, so
		/// selectedCallback and clearedCallback from later calls are not used, while action runs on
		/// every call.
		/// </summary>
		public async Task<DataPickPage> GetOrAddAsync<TPage>(string name, Func<Task<bool>> condition, Action<TPage> action, Func<DataPickResult, Task> selectedCallback, Action clearedCallback = null)
			where TPage : DataPickPage, new()
		{
			// 如果不符合显示条件
			if (condition != null)
			{
				if (!await condition())
					return null;
			}

			if (!_pickPages.TryGetValue(name, out var dataPickPage))
			{
				dataPickPage = new TPage();

				// 处理选中回调
				dataPickPage.SelectCallback = async args =>
				{
					// Pops the popup before handing the result on, so selectedCallback runs after
					// the picker has closed.
					await NavigationHelper.PopPopupAsync();
					await selectedCallback(args);
				};

				// 处理取消
				dataPickPage.Cleared += async (_, _) =>
				{
					// Clearing is wired through the Cleared event rather than ClearCallback, and
					// the event fires only while ClearCallback stays null.
					await NavigationHelper.PopPopupAsync();
					clearedCallback?.Invoke();
				};

				_pickPages.Add(name, dataPickPage);
			}

			action?.Invoke(dataPickPage as TPage);

			return dataPickPage;
		}

		/// <summary>
		/// Works like the other overload, except that the page comes from factory instead of new
		/// TPage().
		/// </summary>
		public async Task<DataPickPage> GetOrAddAsync<TPage>(string name, Func<TPage> factory, Func<Task<bool>> condition, Action<TPage> action, Func<DataPickResult, Task> selectedCallback, Action clearedCallback = null)
			where TPage : DataPickPage
		{
			// 如果不符合显示条件
			if (condition != null)
			{
				if (!await condition())
					return null;
			}

			if (!_pickPages.TryGetValue(name, out var dataPickPage))
			{
				dataPickPage = factory();

				// 处理选中回调
				dataPickPage.SelectCallback = async args =>
				{
					await NavigationHelper.PopPopupAsync();
					await selectedCallback(args);
				};

				// 处理取消
				dataPickPage.Cleared += async (_, _) =>
				{
					await NavigationHelper.PopPopupAsync();
					clearedCallback?.Invoke();
				};

				_pickPages.Add(name, dataPickPage);
			}

			// If the page cached under this name is not a TPage, the cast yields null and action
			// receives null.
			action?.Invoke(dataPickPage as TPage);

			return dataPickPage;
		}

		/// <summary>
		/// Synchronous counterpart of GetOrAddAsync, using a plain boolean check instead of an
		/// awaited condition.
		/// </summary>
		public DataPickPage GetOrAdd<TPage>(string name, Func<bool> beforeCheck, Action<TPage> action, Func<DataPickResult, Task> selectedCallback, Action clearedCallback = null)
			where TPage : DataPickPage, new()
		{
			// 如果不符合显示条件
			if (beforeCheck != null)
			{
				if (!beforeCheck())
					return null;
			}

			if (!_pickPages.TryGetValue(name, out var dataPickPage))
			{
				dataPickPage = new TPage();

				// 处理选中回调
				dataPickPage.SelectCallback = async args =>
				{
					await NavigationHelper.PopPopupAsync();
					await selectedCallback(args);
				};

				// 处理取消
				dataPickPage.Cleared += async (_, _) =>
				{
					await NavigationHelper.PopPopupAsync();
					clearedCallback?.Invoke();
				};

				_pickPages.Add(name, dataPickPage);
			}

			action?.Invoke(dataPickPage as TPage);

			return dataPickPage;
		}

		public DataPickPage GetOrAdd<TPage>(string name, Func<TPage> factory, Func<bool> beforeCheck, Action<TPage> action, Func<DataPickResult, Task> selectedCallback, Action clearedCallback = null)
			where TPage : DataPickPage
		{
			// 如果不符合显示条件
			if (beforeCheck != null)
			{
				if (!beforeCheck())
					return null;
			}

			if (!_pickPages.TryGetValue(name, out var dataPickPage))
			{
				dataPickPage = factory();

				// 处理选中回调
				dataPickPage.SelectCallback = async args =>
				{
					await NavigationHelper.PopPopupAsync();
					await selectedCallback(args);
				};

				// 处理取消
				dataPickPage.Cleared += async (_, _) =>
				{
					await NavigationHelper.PopPopupAsync();
					clearedCallback?.Invoke();
				};

				_pickPages.Add(name, dataPickPage);
			}

			action?.Invoke(dataPickPage as TPage);

			return dataPickPage;
		}

		/// <summary>
		/// Removing an unknown name does nothing. After a removal, the next GetOrAdd call for that
		/// name builds and wires a new page.
		/// </summary>
		public void TryRemove(string name)
		{
			if (_pickPages.ContainsKey(name))
				_pickPages.Remove(name);
		}
	}
}
