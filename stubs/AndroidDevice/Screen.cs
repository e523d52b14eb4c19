// Stand-in for the Android device's screen (the renderers' part): shows the Xamarin.Forms pages on top as text and
// turns commands into touches. The pages on top get Appearing/Disappearing as they come and go and are laid out
// to the screen's size; every visible element is printed with a number; "tap N", "type N text", "enter N" (the
// keyboard's enter/search key in a field) and "back" act on those numbers. A formatted label's spans that take a tap
// of their own (links) and the actions a swipe on a SwipeView reveals ("swipe left: ...") get numbers of their own.
// Open dialogs, the app's own dialog windows (a dialog fragment's, such as the camera's) and popups sit on top of the
// page and take the input while they are open.
// A web view shows its address: this screen runs no web pages, so the scripts the app runs in one are printed
// ("[web] ..."), and what a page would call on the app's script bridge (a web view with a NativeEventHandler, as
// the app's hybrid web view has) is typed into it: "type N native:Method?param", optionally " => callback".
// An element gets the renderer the app exports for it, if any; a native view that renderer shows is read as an
// accessibility service reads it: its texts, views that describe themselves and views that take clicks (a native list's
// rows; "tap N" clicks one, "type N text" sets a described view's text, e.g. the points of a pattern lock).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.App;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Application = Xamarin.Forms.Application;

namespace AndroidDevice
{
    internal sealed class Screen
    {
        /// <summary>The app's part of the screen: 360 x 780 dp less the status bar.</summary>
        private static readonly Rectangle AppBounds = new Rectangle(0, 0, 360, 756);

        private readonly Activity _activity;
        private readonly List<Page> _attached = new List<Page>();
        private readonly Dictionary<int, Action> _taps = new Dictionary<int, Action>();
        private readonly Dictionary<int, Action<string>> _inputs = new Dictionary<int, Action<string>>();
        private readonly Dictionary<int, Action> _enters = new Dictionary<int, Action>();
        private readonly Dictionary<ItemsView, Dictionary<object, View>> _itemViews = new Dictionary<ItemsView, Dictionary<object, View>>();
        private readonly Dictionary<ItemsView, int> _thresholdSentAt = new Dictionary<ItemsView, int>();
        /// <summary>The rows (their items) each list showed when it was last on the screen: a row comes into
        /// view, and its list raises ItemAppearing, when it was not among them (a recycling list makes a new
        /// cell for its row at each showing).</summary>
        private readonly Dictionary<ListView, HashSet<object>> _shownRows = new Dictionary<ListView, HashSet<object>>();
        private readonly HashSet<WebView> _webViews = new HashSet<WebView>();
        private StringBuilder _text;
        private int _count;
        private VisualElement _focused;

        public Screen(Activity activity) => _activity = activity;

        // ---- What is on top ----

        private static Page TopPage
        {
            get
            {
                var mainPage = Application.Current?.MainPage;
                if (mainPage == null) return null;
                return mainPage.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            }
        }

        /// <summary>The page that a container shows now.</summary>
        private static Page Inner(Page page)
        {
            switch (page)
            {
                case NavigationPage navigationPage: return navigationPage.CurrentPage;
                case Shell shell: return ShellPage(shell);
                case FlyoutPage flyoutPage: return flyoutPage.IsPresented ? flyoutPage.Flyout : flyoutPage.Detail;
                case MultiPage<Page> multiPage: return multiPage.CurrentPage;
                default: return null;
            }
        }

        private static Page ShellPage(Shell shell)
        {
            var section = shell.CurrentItem?.CurrentItem;
            if (section == null) return null;
            var stack = section.Stack;
            if (stack.Count > 1) return stack[stack.Count - 1];
            var content = section.CurrentItem;
            return content == null ? null : ((IShellContentController)content).GetOrCreateContent();
        }

        /// <summary>The pages from the top page down to the one whose content shows.</summary>
        private static List<Page> Chain(Page top)
        {
            var chain = new List<Page>();
            for (var page = top; page != null && !chain.Contains(page); page = Inner(page))
                chain.Add(page);
            return chain;
        }

        /// <summary>Brings the screen up to date with the pages on top: pages that left get Disappearing, pages that
        /// came get Appearing and are laid out. True when anything changed (the app then has to settle again).</summary>
        public bool Attach()
        {
            var top = TopPage;
            var application = Application.Current;
            if (top != null && top.Parent == null && application != null)
                top.Parent = application;
            var chain = top == null ? new List<Page>() : Chain(top);
            var changed = false;
            foreach (var page in _attached.Where(p => !chain.Contains(p)).Reverse().ToList())
            {
                _attached.Remove(page);
                // A container that still leads to a page on top (a Shell under its own modal page) stays.
                if (!(page is IPageContainer<Page> container && chain.Contains(container.CurrentPage)))
                    page.SendDisappearing();
                changed = true;
            }
            foreach (var page in chain.Where(p => !_attached.Contains(p)).ToList())
            {
                _attached.Add(page);
                page.IsPlatformEnabled = true;
                TextRenderer.Attach(page);
                page.SendAppearing();
                changed = true;
            }
            if (top != null && top.Bounds != AppBounds)
            {
                top.Layout(AppBounds);
                changed = true;
            }
            // A page under a popup or dialog is on the screen all the same: its elements get their renderers (one may
            // open a window of its own, as the camera view does).
            if (chain.Count > 0 && (PopupNavigation.Instance.PopupStack.Count > 0 || PopupExtensions.OpenPopups.Count > 0 || Dialog.Showing.Count > 0 || AlertDialog.Showing.Count > 0))
                AttachTree(chain.Last());
            foreach (var popup in PopupNavigation.Instance.PopupStack)
            {
                popup.IsPlatformEnabled = true;
                if (popup.Bounds != AppBounds)
                {
                    popup.Layout(AppBounds);
                    changed = true;
                }
            }
            return changed;
        }

        private static void AttachTree(Element element)
        {
            if (element is VisualElement visual)
            {
                if (!visual.IsVisible) return;
                visual.IsPlatformEnabled = true;
                TextRenderer.Attach(visual);
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                AttachTree(child);
        }

        // ---- Printing ----

        public string Render()
        {
            _text = new StringBuilder();
            _count = 0;
            _taps.Clear();
            _inputs.Clear();
            _enters.Clear();

            var top = TopPage;
            if (top == null)
            {
                _text.AppendLine("=== (nothing on the screen) ===");
                return _text.ToString();
            }
            var chain = Chain(top);
            var shown = chain.Last();
            var title = chain.Select(p => p.Title).LastOrDefault(t => !string.IsNullOrEmpty(t)) ?? shown.GetType().Name;
            var notes = new List<string>();
            if (CanGoBack(chain)) notes.Add("back: <-");
            if (chain.Any(p => p.IsBusy)) notes.Add("busy");
            _text.AppendLine("=== " + title + " ===" + (notes.Count > 0 ? " (" + string.Join(", ", notes) + ")" : ""));

            var dialog = AlertDialog.Showing.LastOrDefault();
            var window = Dialog.Showing.LastOrDefault();
            var toolkitPopup = PopupExtensions.OpenPopups.LastOrDefault();
            var popupPage = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (dialog != null)
                RenderDialog(dialog);
            else if (window != null)
                RenderWindow(window);
            else if (toolkitPopup != null)
                RenderToolkitPopup(toolkitPopup);
            else if (popupPage != null)
                RenderPopupPage(popupPage);
            else
                RenderPage(chain);
            return _text.ToString();
        }

        private static bool CanGoBack(List<Page> chain)
        {
            if (Application.Current?.MainPage?.Navigation.ModalStack.Count > 0) return true;
            return chain.Any(p => p is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1
                || p is Shell shell && shell.CurrentItem?.CurrentItem?.Stack.Count > 1);
        }

        private int Line(int depth, string kind, string text, Action tap = null, Action<string> input = null, Action enter = null)
        {
            var number = ++_count;
            _text.Append(new string(' ', depth * 2)).Append('[').Append(number).Append("] ").Append(kind);
            if (!string.IsNullOrEmpty(text)) _text.Append(": ").Append(text);
            _text.AppendLine();
            if (tap != null) _taps[number] = tap;
            if (input != null) _inputs[number] = input;
            if (enter != null) _enters[number] = enter;
            return number;
        }

        private void RenderPage(List<Page> chain)
        {
            foreach (var item in chain.SelectMany(p => p.ToolbarItems).Distinct())
            {
                var toolbarItem = item;
                var text = !string.IsNullOrEmpty(toolbarItem.Text) ? toolbarItem.Text : Source(toolbarItem.IconImageSource) ?? "(icon)";
                Line(0, "toolbar", text + Disabled(toolbarItem.IsEnabled), () =>
                {
                    if (toolbarItem.IsEnabled) ((IMenuItemController)toolbarItem).Activate();
                });
            }
            foreach (var page in chain)
                RenderTabs(page);
            var shown = chain.Last();
            if (shown is Shell || shown is MultiPage<Page> || shown is NavigationPage) return;
            foreach (var child in ((IElementController)shown).LogicalChildren)
                Walk(child, 0, null);
        }

        private void RenderTabs(Page page)
        {
            switch (page)
            {
                case TabbedPage tabbedPage:
                    foreach (var child in tabbedPage.Children)
                    {
                        var tab = child;
                        Line(0, "tab", (tab.Title ?? tab.GetType().Name) + (tabbedPage.CurrentPage == tab ? " *" : ""), () => tabbedPage.CurrentPage = tab);
                    }
                    break;
                case FlyoutPage flyoutPage when !flyoutPage.IsPresented:
                    Line(0, "menu", flyoutPage.Flyout?.Title, () => flyoutPage.IsPresented = true);
                    break;
                case Shell shell:
                    var shellPage = ShellPage(shell);
                    var flyoutItems = ((IShellController)shell).GenerateFlyoutGrouping().SelectMany(group => group).ToList();
                    if (shell.FlyoutBehavior == FlyoutBehavior.Flyout && flyoutItems.Count > 0)
                    {
                        if (shell.FlyoutIsPresented)
                        {
                            foreach (var element in flyoutItems)
                            {
                                var flyoutItem = element;
                                var itemTitle = flyoutItem is BaseShellItem shellItem ? shellItem.Title : (flyoutItem as MenuItem)?.Text;
                                Line(0, "menu item", itemTitle + (shell.CurrentItem == flyoutItem ? " *" : ""),
                                    () => ((IShellController)shell).OnFlyoutItemSelected(flyoutItem));
                            }
                        }
                        else
                            Line(0, "menu", null, () => shell.FlyoutIsPresented = true);
                    }
                    var current = shell.CurrentItem;
                    if (current == null) break;
                    var tabBarVisible = shellPage == null || Shell.GetTabBarIsVisible(shellPage);
                    if (tabBarVisible && current.Items.Count(s => s.IsVisible) > 1)
                    {
                        foreach (var section in current.Items.Where(s => s.IsVisible))
                        {
                            var tab = section;
                            Line(0, "tab", tab.Title + (current.CurrentItem == tab ? " *" : ""), () => current.CurrentItem = tab);
                        }
                    }
                    var currentSection = current.CurrentItem;
                    if (currentSection != null && currentSection.Items.Count(c => c.IsVisible) > 1)
                    {
                        foreach (var content in currentSection.Items.Where(c => c.IsVisible))
                        {
                            var tab = content;
                            Line(0, "top tab", tab.Title + (currentSection.CurrentItem == tab ? " *" : ""), () => currentSection.CurrentItem = tab);
                        }
                    }
                    break;
            }
        }

        private void RenderDialog(AlertDialog dialog)
        {
            _text.AppendLine("--- dialog ---");
            if (!string.IsNullOrEmpty(dialog.Title)) Line(1, "title", dialog.Title);
            if (!string.IsNullOrEmpty(dialog.Message)) Line(1, "message", dialog.Message);
            for (var index = 0; index < dialog.Items.Count; index++)
            {
                var chosen = index;
                Line(1, "option", dialog.Items[index], () => dialog.ChooseItem(chosen));
            }
            if (dialog.HasTextField)
                Line(1, "field", Quote(dialog.Text) + Hint(dialog.Hint), null, text =>
                    dialog.Text = dialog.MaxLength >= 0 && text.Length > dialog.MaxLength ? text.Substring(0, dialog.MaxLength) : text);
            if (dialog.PositiveText != null) Line(1, "button", dialog.PositiveText, dialog.ClickPositive);
            if (dialog.NegativeText != null) Line(1, "button", dialog.NegativeText, dialog.ClickNegative);
        }

        /// <summary>A dialog window of the app's own (a dialog fragment's, such as the camera's): a window of its own,
        /// above the activity and the popups in it; its views are read as native views.</summary>
        private void RenderWindow(Dialog window)
        {
            _text.AppendLine("--- window ---");
            RenderNative(window.Window.DecorView, 1);
        }

        private void RenderToolkitPopup(BasePopup popup)
        {
            _text.AppendLine("--- popup ---");
            popup.IsPlatformEnabled = true;
            if (popup.Content != null) Walk(popup.Content, 1, null);
            Line(1, "outside the popup", null, popup.LightDismiss);
        }

        private void RenderPopupPage(PopupPage popup)
        {
            _text.AppendLine("--- popup" + (string.IsNullOrEmpty(popup.Title) ? "" : ": " + popup.Title) + " ---");
            foreach (var child in ((IElementController)popup).LogicalChildren)
                Walk(child, 1, null);
            Line(1, "outside the popup", null, popup.SendBackgroundClicked);
        }

        // ---- The element tree ----

        /// <summary>Prints an element and what it holds. An element without a touch of its own passes a tap on to
        /// the nearest container that has one (inherited).</summary>
        private void Walk(Element element, int depth, Action inherited)
        {
            if (element is VisualElement visual)
            {
                if (!visual.IsVisible) return;
                visual.IsPlatformEnabled = true;
                TextRenderer.Attach(visual);
            }
            var gesture = element is View view ? GestureTap(view) : null;
            var tap = gesture ?? inherited;
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText != null ? label.FormattedText.ToString() : label.Text;
                    if (!string.IsNullOrEmpty(text) || gesture != null)
                        Line(depth, gesture != null ? "label (tap)" : "label", text, tap);
                    RenderSpans(label, depth + 1);
                    return;
                case Entry entry:
                    Line(depth, "entry", Quote(entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text) + Hint(entry.Placeholder) + Disabled(entry.IsEnabled && !entry.IsReadOnly),
                        () => Focus(entry), input => Type(entry, input), () => Enter(entry, entry.SendCompleted));
                    return;
                case Editor editor:
                    Line(depth, "editor", Quote(editor.Text) + Hint(editor.Placeholder) + Disabled(editor.IsEnabled && !editor.IsReadOnly),
                        () => Focus(editor), input => Type(editor, input));
                    return;
                case SearchBar searchBar:
                    Line(depth, "search", Quote(searchBar.Text) + Hint(searchBar.Placeholder) + Disabled(searchBar.IsEnabled && !searchBar.IsReadOnly),
                        () => Focus(searchBar), input => Type(searchBar, input), () => Enter(searchBar, ((ISearchBarController)searchBar).OnSearchButtonPressed));
                    return;
                case Button button:
                    Line(depth, "button", (string.IsNullOrEmpty(button.Text) ? Source(button.ImageSource) ?? "(image)" : button.Text) + Disabled(button.IsEnabled), () =>
                    {
                        if (button.IsEnabled) button.SendClicked();
                    });
                    return;
                case ImageButton imageButton:
                    Line(depth, "image button", Source(imageButton.Source) + Disabled(imageButton.IsEnabled), () =>
                    {
                        if (imageButton.IsEnabled) imageButton.SendClicked();
                    });
                    return;
                case Switch toggle:
                    Line(depth, "switch", (toggle.IsToggled ? "on" : "off") + Disabled(toggle.IsEnabled), () =>
                    {
                        if (toggle.IsEnabled) toggle.IsToggled = !toggle.IsToggled;
                    });
                    return;
                case CheckBox checkBox:
                    Line(depth, "check box", (checkBox.IsChecked ? "[x]" : "[ ]") + Disabled(checkBox.IsEnabled), () =>
                    {
                        if (checkBox.IsEnabled) checkBox.IsChecked = !checkBox.IsChecked;
                    });
                    return;
                case RadioButton radioButton:
                    Line(depth, "radio", (radioButton.IsChecked ? "(o) " : "( ) ") + Texts(radioButton) + Disabled(radioButton.IsEnabled), () =>
                    {
                        if (radioButton.IsEnabled) radioButton.IsChecked = true;
                    });
                    return;
                case Picker picker:
                    Line(depth, "picker", (picker.Title != null ? picker.Title + " = " : "") + Quote(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : null) + Disabled(picker.IsEnabled),
                        () => OpenPicker(picker));
                    return;
                case DatePicker datePicker:
                    Line(depth, "date", datePicker.Date.ToString("yyyy-MM-dd") + Disabled(datePicker.IsEnabled), () => OpenDatePicker(datePicker), input =>
                    {
                        if (datePicker.IsEnabled && DateTime.TryParse(input, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) datePicker.Date = date.Date;
                    });
                    return;
                case TimePicker timePicker:
                    Line(depth, "time", timePicker.Time.ToString(@"hh\:mm") + Disabled(timePicker.IsEnabled), null, input =>
                    {
                        if (timePicker.IsEnabled && TimeSpan.TryParse(input, CultureInfo.InvariantCulture, out var time)) timePicker.Time = time;
                    });
                    return;
                case Stepper stepper:
                    Line(depth, "stepper", stepper.Value.ToString(CultureInfo.InvariantCulture) + Disabled(stepper.IsEnabled), null, input =>
                    {
                        if (stepper.IsEnabled && double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)) stepper.Value = value;
                    });
                    return;
                case Slider slider:
                    Line(depth, "slider", slider.Value.ToString(CultureInfo.InvariantCulture) + Disabled(slider.IsEnabled), null, input =>
                    {
                        if (slider.IsEnabled && double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)) slider.Value = value;
                    });
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning) Line(depth, "loading", null);
                    return;
                case ProgressBar progressBar:
                    Line(depth, "progress", (progressBar.Progress * 100).ToString("0", CultureInfo.InvariantCulture) + "%");
                    return;
                case WebView webView:
                    AttachWebView(webView);
                    Line(depth, "web", webView.Source is UrlWebViewSource url ? url.Url : webView.Source is HtmlWebViewSource ? "(html)" : null,
                        null, input => CallBridge(webView, input));
                    return;
                case Image image:
                    if (gesture != null) Line(depth, "image (tap)", Source(image.Source), tap);
                    return;
                case ListView listView:
                    RenderListView(listView, depth);
                    return;
                case ItemsView itemsView:
                    RenderItemsView(itemsView, depth);
                    return;
            }

            // An element that the app's own renderer shows as a native view.
            if (element is VisualElement rendered && Xamarin.Forms.Platform.Android.Platform.GetRenderer(rendered) is Xamarin.Forms.Platform.Android.INativeElementRenderer { NativeControl: { } control })
                RenderNative(control, depth);

            var children = ((IElementController)element).LogicalChildren;
            if (gesture != null)
            {
                Line(depth, "tap", Texts(element), gesture);
                depth++;
            }
            foreach (var child in children.ToList())
                Walk(child, depth, tap);
            if (element is SwipeView swipeView)
                RenderSwipeItems(swipeView, depth);
        }

        /// <summary>The actions a swipe on the view reveals, each as the swipe that shows it; a tap runs the action.</summary>
        private void RenderSwipeItems(SwipeView swipeView, int depth)
        {
            foreach (var (items, swipe) in new[] { (swipeView.RightItems, "swipe left"), (swipeView.LeftItems, "swipe right"), (swipeView.BottomItems, "swipe up"), (swipeView.TopItems, "swipe down") })
            {
                foreach (var entry in (IEnumerable)items ?? Array.Empty<object>())
                {
                    switch (entry)
                    {
                        case SwipeItem item when item.IsVisible:
                            Line(depth, swipe, (string.IsNullOrEmpty(item.Text) ? Source(item.IconImageSource) ?? "(icon)" : item.Text) + Disabled(item.IsEnabled), () =>
                            {
                                if (item.IsEnabled) item.OnInvoked();
                            });
                            break;
                        case SwipeItemView itemView when itemView.IsVisible:
                            itemView.IsPlatformEnabled = true;
                            Line(depth, swipe, Texts(itemView) + Disabled(itemView.IsEnabled), () =>
                            {
                                if (itemView.IsEnabled) itemView.OnInvoked();
                            });
                            break;
                    }
                }
            }
        }

        /// <summary>The spans of a formatted label that take a tap of their own (links in its text). A tap on one runs
        /// the span's gestures and not the label's, as the tap on the span's text does on Android.</summary>
        private void RenderSpans(Label label, int depth)
        {
            if (label.FormattedText == null) return;
            foreach (var span in label.FormattedText.Spans)
            {
                var recognizers = span.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                if (recognizers.Count == 0 || string.IsNullOrEmpty(span.Text)) continue;
                Line(depth, "span (tap)", span.Text, () =>
                {
                    if (!label.IsEnabled) return;
                    foreach (var recognizer in recognizers)
                        recognizer.SendTapped(label);
                });
            }
        }

        /// <summary>A native view, read as an accessibility service reads it: its texts, and the views that describe
        /// themselves (a tap clicks one; typed text is given to it through the "set text" action).</summary>
        private void RenderNative(Android.Views.View view, int depth)
        {
            if (view.Visibility != Android.Views.ViewStates.Visible) return;
            // A view that handles clicks (a list row, a text used as a button) is one the user can tap.
            Action click = view.Clickable
                ? () =>
                {
                    if (view.Enabled) view.PerformAccessibilityAction(Android.Views.Accessibility.Action.Click, null);
                }
                : null;
            switch (view)
            {
                case Android.Widget.TextView textView:
                    if (!string.IsNullOrEmpty(textView.Text) || click != null) Line(depth, click != null ? "label (tap)" : "label", textView.Text, click);
                    return;
                case Android.Views.ViewGroup group:
                    if (click != null)
                    {
                        Line(depth, "tap", view.ContentDescription ?? NativeTexts(group), click);
                        depth++;
                    }
                    for (var index = 0; index < group.ChildCount; index++)
                        RenderNative(group.GetChildAt(index), depth);
                    return;
            }
            if (string.IsNullOrEmpty(view.ContentDescription) && click == null) return;
            Line(depth, "view", view.ContentDescription ?? Picture(view) ?? "(" + view.GetType().Name + ")", () => view.PerformAccessibilityAction(Android.Views.Accessibility.Action.Click, null), text =>
            {
                var arguments = new Android.OS.Bundle();
                arguments.PutCharSequence(Android.Views.Accessibility.AccessibilityNodeInfo.ActionArgumentSetTextCharsequence, new Java.Lang.String(text));
                if (!view.PerformAccessibilityAction(Android.Views.Accessibility.Action.SetText, arguments))
                    Console.WriteLine("[screen] that view doesn't take that text");
            });
        }

        /// <summary>The name of the picture a view without a description shows (its image, else its background).</summary>
        private static string Picture(Android.Views.View view) =>
            ((view as Android.Widget.ImageView)?.Drawable as Android.Graphics.Drawables.ResourceDrawable)?.Name
            ?? (view.Background as Android.Graphics.Drawables.ResourceDrawable)?.Name;

        /// <summary>The visible texts inside a native view, for the line of a row.</summary>
        private static string NativeTexts(Android.Views.View view)
        {
            var texts = new List<string>();
            void Collect(Android.Views.View v)
            {
                if (v.Visibility != Android.Views.ViewStates.Visible) return;
                if (v is Android.Widget.TextView textView && !string.IsNullOrWhiteSpace(textView.Text)) texts.Add(textView.Text.Trim());
                if (v is Android.Views.ViewGroup group)
                    for (var index = 0; index < group.ChildCount; index++)
                        Collect(group.GetChildAt(index));
            }
            Collect(view);
            var joined = string.Join(" | ", texts).Replace('\n', ' ');
            return joined.Length > 100 ? joined.Substring(0, 97) + "..." : joined;
        }

        private static Action GestureTap(View view)
        {
            var recognizers = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (recognizers.Count == 0) return null;
            return () =>
            {
                if (!view.IsEnabled) return;
                foreach (var recognizer in recognizers)
                    recognizer.SendTapped(view);
            };
        }

        private void RenderListView(ListView listView, int depth)
        {
            var controller = (IListViewController)listView;
            if (controller.HeaderElement != null) Walk(controller.HeaderElement, depth, null);
            var items = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            var before = _shownRows.GetValueOrDefault(listView) ?? new HashSet<object>();
            var shown = _shownRows[listView] = new HashSet<object>();
            void ShowCell(Cell cell, Action rowTapped)
            {
                if (shown.Add(cell.BindingContext ?? cell) && !before.Contains(cell.BindingContext ?? cell))
                    controller.SendCellAppearing(cell);
                RenderCell(listView, cell, depth, rowTapped);
            }
            if (listView.IsGroupingEnabled)
            {
                for (var group = 0; group < items.Count; group++)
                {
                    var groupItems = items.GetGroup(group);
                    if (groupItems.HeaderContent != null) ShowCell(groupItems.HeaderContent, null);
                    for (var index = 0; index < groupItems.Count; index++)
                    {
                        var cell = groupItems[index];
                        var (g, i) = (group, index);
                        ShowCell(cell, () => listView.NotifyRowTapped(g, i, cell));
                    }
                }
            }
            else
            {
                for (var index = 0; index < items.Count; index++)
                {
                    var cell = items[index];
                    var i = index;
                    ShowCell(cell, () => listView.NotifyRowTapped(i, cell));
                }
            }
            if (items.Count == 0) Line(depth, "list", "(empty)");
            if (controller.FooterElement != null) Walk(controller.FooterElement, depth, null);
        }

        private void RenderCell(ListView listView, Cell cell, int depth, Action rowTapped)
        {
            var tap = cell.IsEnabled ? rowTapped : null;
            var selected = listView.SelectedItem != null && Equals(listView.SelectedItem, cell.BindingContext) ? " *" : "";
            switch (cell)
            {
                case ViewCell viewCell:
                    Line(depth, "item", Texts(viewCell.View) + selected, tap);
                    if (viewCell.View != null) Walk(viewCell.View, depth + 1, tap);
                    break;
                case SwitchCell switchCell:
                    Line(depth, "item", switchCell.Text + (switchCell.On ? " [on]" : " [off]"), () =>
                    {
                        if (switchCell.IsEnabled) switchCell.On = !switchCell.On;
                    });
                    break;
                case EntryCell entryCell:
                    Line(depth, "item", entryCell.Label + " " + Quote(entryCell.Text) + Hint(entryCell.Placeholder), tap, input => entryCell.Text = input);
                    break;
                case TextCell textCell:
                    Line(depth, "item", textCell.Text + (string.IsNullOrEmpty(textCell.Detail) ? "" : " - " + textCell.Detail) + selected, tap);
                    break;
                default:
                    Line(depth, "item", cell.BindingContext?.ToString() + selected, tap);
                    break;
            }
        }

        private void RenderItemsView(ItemsView itemsView, int depth)
        {
            var used = new Dictionary<object, View>(ReferenceEqualityComparer.Instance);
            _itemViews.TryGetValue(itemsView, out var cache);
            cache ??= new Dictionary<object, View>(ReferenceEqualityComparer.Instance);

            View ViewFor(object item, DataTemplate template, object key)
            {
                if (!cache.TryGetValue(key, out var view))
                {
                    if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, itemsView);
                    var content = template?.CreateContent();
                    view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
                    view.BindingContext = item;
                    itemsView.AddLogicalChild(view);
                }
                used[key] = view;
                return view;
            }

            void Extra(object value, DataTemplate template, object key)
            {
                if (value == null && template == null) return;
                if (value is View view) Walk(view, depth, null);
                else if (template != null) Walk(ViewFor(value, template, key), depth, null);
                else Line(depth, "label", value.ToString());
            }

            var structured = itemsView as StructuredItemsView;
            if (structured != null) Extra(structured.Header, structured.HeaderTemplate, "header");

            var selectable = itemsView as SelectableItemsView;
            var grouped = itemsView is GroupableItemsView groupable && groupable.IsGrouped;
            var count = 0;
            var index = -1;
            foreach (var entry in (itemsView.ItemsSource ?? Array.Empty<object>()).Cast<object>().ToList())
            {
                // A carousel shows the page at its position alone: as on Android, a page is made (and bound) when it is
                // first shown, and kept.
                if (itemsView is CarouselView carousel && ++index != carousel.Position)
                {
                    if (entry != null && cache.TryGetValue(entry, out var page)) used[entry] = page;
                    continue;
                }
                // As Android's carousel renderer does, the page shown is the carousel's current item.
                if (itemsView is CarouselView shown && !Equals(shown.CurrentItem, entry))
                    shown.SetValueFromRenderer(CarouselView.CurrentItemProperty, entry);
                if (grouped)
                {
                    var groupView = (GroupableItemsView)itemsView;
                    if (groupView.GroupHeaderTemplate != null) Walk(ViewFor(entry, groupView.GroupHeaderTemplate, entry), depth, null);
                    foreach (var item in (entry as IEnumerable ?? Array.Empty<object>()).Cast<object>().ToList())
                    {
                        RenderItem(itemsView, selectable, item, ViewFor(item, itemsView.ItemTemplate, item ?? new object()), depth);
                        count++;
                    }
                }
                else
                {
                    RenderItem(itemsView, selectable, entry, ViewFor(entry, itemsView.ItemTemplate, entry ?? new object()), depth);
                    count++;
                }
            }
            if (count == 0)
                Extra(itemsView.EmptyView ?? (itemsView.EmptyViewTemplate == null ? null : itemsView.BindingContext), itemsView.EmptyViewTemplate, "empty");
            if (structured != null) Extra(structured.Footer, structured.FooterTemplate, "footer");

            foreach (var stale in cache.Where(pair => !used.ContainsKey(pair.Key)).Select(pair => pair.Value))
                itemsView.RemoveLogicalChild(stale);
            _itemViews[itemsView] = used;

            // Every item is on the (text) screen, so the end of the list has been reached.
            if (itemsView.RemainingItemsThreshold >= 0 && count > 0
                && (!_thresholdSentAt.TryGetValue(itemsView, out var sentAt) || sentAt != count))
            {
                _thresholdSentAt[itemsView] = count;
                Device.BeginInvokeOnMainThread(itemsView.SendRemainingItemsThresholdReached);
            }
        }

        private void RenderItem(ItemsView itemsView, SelectableItemsView selectable, object item, View view, int depth)
        {
            Action select = null;
            var selected = false;
            if (selectable != null && selectable.SelectionMode != SelectionMode.None)
            {
                if (selectable.SelectionMode == SelectionMode.Single)
                {
                    selected = Equals(selectable.SelectedItem, item);
                    select = () => selectable.SelectedItem = item;
                }
                else
                {
                    selected = selectable.SelectedItems?.Contains(item) == true;
                    select = () =>
                    {
                        var items = selectable.SelectedItems.ToList();
                        if (!items.Remove(item)) items.Add(item);
                        selectable.SelectedItems = items;
                    };
                }
            }
            if (!view.IsVisible) return;
            Line(depth, "item", Texts(view) + (selected ? " *" : ""), select);
            Walk(view, depth + 1, select);
        }

        /// <summary>The visible texts inside an element, for the line of a container.</summary>
        private static string Texts(Element element)
        {
            var texts = new List<string>();
            void Collect(Element e)
            {
                if (e == null || e is VisualElement v && !v.IsVisible) return;
                switch (e)
                {
                    case Label label:
                        var text = label.FormattedText != null ? label.FormattedText.ToString() : label.Text;
                        if (!string.IsNullOrWhiteSpace(text)) texts.Add(text.Trim());
                        return;
                    case Button button:
                        if (!string.IsNullOrWhiteSpace(button.Text)) texts.Add(button.Text.Trim());
                        return;
                    case InputView input:
                        if (!string.IsNullOrWhiteSpace(input.Text)) texts.Add(input.Text.Trim());
                        return;
                    case ItemsView _:
                    case ListView _:
                        return;
                }
                foreach (var child in ((IElementController)e).LogicalChildren)
                    Collect(child);
            }
            Collect(element);
            var joined = string.Join(" | ", texts).Replace('\n', ' ');
            return joined.Length > 100 ? joined.Substring(0, 97) + "..." : joined;
        }

        private static string Quote(string text) => "\"" + (text ?? "") + "\"";

        private static string Hint(string placeholder) => string.IsNullOrEmpty(placeholder) ? "" : " (" + placeholder + ")";

        private static string Disabled(bool enabled) => enabled ? "" : " (disabled)";

        private static string Source(ImageSource source) => source switch
        {
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri?.ToString(),
            FontImageSource font => font.Glyph,
            StreamImageSource stream => SavedPicture(stream),
            null => null,
            _ => source.GetType().Name
        };

        /// <summary>A picture drawn by the app is shown as a PNG file that the user opens (a text screen can't draw it).</summary>
        private static string SavedPicture(StreamImageSource source)
        {
            using var stream = source.Stream(System.Threading.CancellationToken.None).Result;
            using var memory = new System.IO.MemoryStream();
            stream.CopyTo(memory);
            var bytes = memory.ToArray();
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "androiddevice-pictures");
            System.IO.Directory.CreateDirectory(folder);
            var path = System.IO.Path.Combine(folder, Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(bytes)) + ".png");
            System.IO.File.WriteAllBytes(path, bytes);
            return path;
        }

        // ---- Web views ----

        /// <summary>The scripts the app runs in a web view are printed (no page runs here, so they return nothing).</summary>
        private void AttachWebView(WebView webView)
        {
            if (!_webViews.Add(webView)) return;
            webView.EvaluateJavaScriptRequested += script =>
            {
                PrintScript(script);
                return System.Threading.Tasks.Task.FromResult<string>(null);
            };
            webView.EvalRequested += (sender, args) => PrintScript(args.Script);
        }

        private static void PrintScript(string script)
        {
            script ??= "";
            Console.WriteLine("[web] " + (script.Length > 4000 ? script.Substring(0, 3997) + "..." : script));
        }

        /// <summary>What the page would call on the app's script bridge: "native:Method?param [=> callback]".</summary>
        private static void CallBridge(WebView webView, string input)
        {
            var handlerField = webView.GetType().GetField("NativeEventHandler", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (handlerField == null || !input.StartsWith("native:"))
            {
                Console.WriteLine("[screen] the page takes calls as: native:Method?param [=> callback]");
                return;
            }
            string callback = null;
            var arrow = input.LastIndexOf(" => ", StringComparison.Ordinal);
            if (arrow > 0)
            {
                callback = input.Substring(arrow + 4).Trim();
                input = input.Substring(0, arrow).Trim();
            }
            if (!(handlerField.GetValue(webView) is Delegate handler))
            {
                Console.WriteLine("[web] the page's bridge is not connected");
                return;
            }
            var argType = handler.Method.GetParameters()[1].ParameterType;
            handler.DynamicInvoke(webView, Activator.CreateInstance(argType, input, callback));
        }

        // ---- Input ----

        private void Focus(VisualElement element)
        {
            if (!element.IsEnabled || _focused == element) return;
            _focused?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
            _focused = element;
            element.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
        }

        private void Type(InputView input, string text)
        {
            if (!input.IsEnabled || input.IsReadOnly)
            {
                Console.WriteLine("[screen] that field takes no input");
                return;
            }
            Focus(input);
            if (input.MaxLength >= 0 && text.Length > input.MaxLength) text = text.Substring(0, input.MaxLength);
            input.Text = text;
        }

        /// <summary>The keyboard's action key (enter, search, done) in a field: the field's Completed / search.</summary>
        private void Enter(InputView input, Action send)
        {
            if (!input.IsEnabled) return;
            Focus(input);
            send();
        }

        private static void OpenPicker(Picker picker)
        {
            if (!picker.IsEnabled) return;
            var items = picker.Items.ToList();
            var dialog = new AlertDialog
            {
                Title = picker.Title,
                Items = items,
                ItemChosen = index => picker.SelectedIndex = index,
                NegativeText = "Cancel"
            };
            dialog.Show();
        }

        private static void OpenDatePicker(DatePicker datePicker)
        {
            if (!datePicker.IsEnabled) return;
            var dialog = new AlertDialog { HasTextField = true, Text = datePicker.Date.ToString("yyyy-MM-dd"), Hint = "yyyy-MM-dd", PositiveText = "OK", NegativeText = "Cancel" };
            dialog.PositiveClicked = () =>
            {
                if (DateTime.TryParse(dialog.Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) datePicker.Date = date.Date;
            };
            dialog.Show();
        }

        // ---- Commands ----

        public void Execute(string line)
        {
            var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var command = parts[0].ToLowerInvariant();
            if (command == "back")
            {
                Back();
                return;
            }
            if ((command == "tap" || command == "type" || command == "enter") && parts.Length >= 2 && int.TryParse(parts[1], out var number))
            {
                if (command == "tap")
                {
                    if (_taps.TryGetValue(number, out var tap)) tap();
                    else Console.WriteLine($"[screen] nothing to tap at {number}");
                }
                else if (command == "enter")
                {
                    if (_enters.TryGetValue(number, out var enter)) enter();
                    else Console.WriteLine($"[screen] {number} is no field with a keyboard");
                }
                else
                {
                    if (_inputs.TryGetValue(number, out var input)) input(parts.Length > 2 ? parts[2] : "");
                    else Console.WriteLine($"[screen] {number} takes no text");
                }
                return;
            }
            if (command == "location" && parts.Length >= 2 && parts[1].Split(',') is { Length: 2 } point
                && point.All(p => double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
            {
                // The device moves: its location stand-ins (Geolocation, the map SDK's location client and geofences,
                // the geocoder) answer from these settings at their next fix; without an address the address there is
                // that of the nearest known place.
                System.Environment.SetEnvironmentVariable("LANVOBEX_LOCATION", parts[1]);
                System.Environment.SetEnvironmentVariable("LANVOBEX_ADDRESS", parts.Length > 2 ? parts[2] : null);
                Console.WriteLine("[device] location " + parts[1] + (parts.Length > 2 ? " " + parts[2] : ""));
                return;
            }
            Console.WriteLine("[screen] commands: tap N | type N text | enter N | back | location <lat>,<lng> [address] | quit");
        }

        private void Back()
        {
            var dialog = AlertDialog.Showing.LastOrDefault();
            if (dialog != null)
            {
                dialog.Cancel();
                return;
            }
            var window = Dialog.Showing.LastOrDefault();
            if (window != null)
            {
                window.OnBackPressed();
                return;
            }
            var toolkitPopup = PopupExtensions.OpenPopups.LastOrDefault();
            if (toolkitPopup != null)
            {
                toolkitPopup.LightDismiss();
                return;
            }
            var popupPage = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popupPage != null)
            {
                if (!popupPage.SendBackButtonPressed())
                    _ = PopupNavigation.Instance.RemovePageAsync(popupPage);
                return;
            }
            var top = TopPage;
            var flyout = top == null ? null : Chain(top).OfType<FlyoutPage>().FirstOrDefault(f => f.IsPresented);
            if (flyout != null)
            {
                flyout.IsPresented = false;
                return;
            }
            var shell = top == null ? null : Chain(top).OfType<Shell>().FirstOrDefault(s => s.FlyoutIsPresented);
            if (shell != null)
            {
                shell.FlyoutIsPresented = false;
                return;
            }
            _activity.OnBackPressed();
        }
    }

    /// <summary>The renderer of an element shown on the text screen (the platform's Renderer property).</summary>
    internal sealed class TextRenderer : Xamarin.Forms.Platform.Android.IVisualElementRenderer
    {
        private TextRenderer(VisualElement element) => Element = element;

        public VisualElement Element { get; }

        /// <summary>Gives the element its renderer: the one the app exports for its type, else the text screen's.</summary>
        public static void Attach(VisualElement element)
        {
            if (Xamarin.Forms.Platform.Android.Platform.GetRenderer(element) == null)
                Xamarin.Forms.Platform.Android.Platform.SetRenderer(element, Exported(element) ?? new TextRenderer(element));
        }

        private static Xamarin.Forms.Platform.Android.IVisualElementRenderer Exported(VisualElement element)
        {
            try
            {
                return Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(element, Forms.Context);
            }
            catch (Exception e)
            {
                Console.WriteLine($"[screen] the renderer of {element.GetType().Name} failed: {e.GetBaseException().Message}");
                return null;
            }
        }
    }
}
