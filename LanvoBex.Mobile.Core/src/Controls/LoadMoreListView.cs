using System.Collections;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// ListView that asks for the next page when its last item appears: with LoadMoreEnable on and
    /// the status IDLE it sets LoadMoreStatus to LOADING (bound two-way to the view model, which
    /// loads and sets IDLE, END or FAIL). The footer shows the status; tapping it after a failure
    /// asks again.
    /// </summary>
    public class LoadMoreListView : ListView
    {
        public static readonly BindableProperty LoadMoreEnableProperty =
            BindableProperty.Create(nameof(LoadMoreEnable), typeof(bool), typeof(LoadMoreListView), false,
                propertyChanged: (bindable, oldValue, newValue) => ((LoadMoreListView)bindable).UpdateFooter());

        public static readonly BindableProperty LoadMoreStatusProperty =
            BindableProperty.Create(nameof(LoadMoreStatus), typeof(LoadMoreStatus), typeof(LoadMoreListView), LoadMoreStatus.IDLE, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((LoadMoreListView)bindable).UpdateFooter());

        private readonly Label _footerLabel;

        public LoadMoreListView() : this(ListViewCachingStrategy.RecycleElement)
        {
        }

        public LoadMoreListView(ListViewCachingStrategy strategy) : base(strategy)
        {
            _footerLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(0, 12),
                FontSize = 14,
                TextColor = Color.FromHex("#999999")
            };
            _footerLabel.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(OnFooterTapped) });
            Footer = _footerLabel;
            ItemAppearing += OnItemAppearing;
            UpdateFooter();
        }

        public bool LoadMoreEnable
        {
            get => (bool)GetValue(LoadMoreEnableProperty);
            set => SetValue(LoadMoreEnableProperty, value);
        }

        public LoadMoreStatus LoadMoreStatus
        {
            get => (LoadMoreStatus)GetValue(LoadMoreStatusProperty);
            set => SetValue(LoadMoreStatusProperty, value);
        }

        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            if (!LoadMoreEnable || LoadMoreStatus != LoadMoreStatus.IDLE) return;
            if (ItemsSource is IList list && list.Count > 0 && e.ItemIndex >= list.Count - 1)
            {
                LoadMoreStatus = LoadMoreStatus.LOADING;
            }
        }

        private void OnFooterTapped()
        {
            if (LoadMoreStatus == LoadMoreStatus.FAIL)
            {
                LoadMoreStatus = LoadMoreStatus.RELOADING;
            }
        }

        private void UpdateFooter()
        {
            if (_footerLabel == null) return;
            switch (LoadMoreStatus)
            {
                case LoadMoreStatus.LOADING:
                case LoadMoreStatus.RELOADING:
                    _footerLabel.Text = "加载中...";
                    break;
                case LoadMoreStatus.END:
                    _footerLabel.Text = "没有更多了";
                    break;
                case LoadMoreStatus.FAIL:
                    _footerLabel.Text = "加载失败，点击重试";
                    break;
                default:
                    _footerLabel.Text = string.Empty;
                    break;
            }
            _footerLabel.IsVisible = LoadMoreEnable || LoadMoreStatus != LoadMoreStatus.IDLE;
        }
    }
}
