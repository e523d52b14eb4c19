/*
 * A grid control whose bindable LoadMoreStatus drives its state. Both tap handlers set the status
 * to Loading and then raise LoadMoreHandler, so a subscriber can start the load.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Base
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadMoreView : Grid
    {
        /// <summary>
        /// Defaults to one-way binding, so status changes come from the bound source into the view.
        /// </summary>
        public static readonly BindableProperty LoadMoreStatusProperty = BindableProperty.Create("LoadMoreStatus", typeof(LoadMoreStatus), typeof(LoadMoreView), null, BindingMode.OneWay, null, null, null, null, null);

        public LoadMoreStatus LoadMoreStatus
        {
            get => (LoadMoreStatus)GetValue(LoadMoreStatusProperty);
            set => SetValue(LoadMoreStatusProperty, value);
        }

        public event EventHandler<LoadMoreArg> LoadMoreHandler;

        public LoadMoreView()
        {
            InitializeComponent();
        }

        // 触发点击加载更多
        private void LoadMoreOnClicked(object sender, EventArgs e)
        {
            // The status changes before the event fires, so the view is already Loading while
            // subscribers run.
            LoadMoreStatus = LoadMoreStatus.Loading;
            LoadMoreHandler?.Invoke(this, new LoadMoreArg(true));
        }

        private void LoadMoreFailOnTapped(object sender, EventArgs e)
        {
            LoadMoreStatus = LoadMoreStatus.Loading;
            // This failure-tap path passes false and the click path passes true, so one handler
            // can tell the two apart.
            LoadMoreHandler?.Invoke(this, new LoadMoreArg(false));
        }
    }
}
