/*
 * Builds a bill list item template that also supplies a load-more footer. The footer's status is
 * bound two-way to LoadMoreStatus, and its LoadMoreHandler event runs the bound LoadMoreCommand.
 */
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoListItemTemplate : BaseBillListTemplate
    {
        public SedoListItemTemplate()
        {
            InitializeComponent();
            LoadMoreTemplate = CreateLoadMoreTemplate();
        }

        private static DataTemplate CreateLoadMoreTemplate()
        {
            // The factory runs for each created cell, so each footer gets its own view and
            // behavior.
            return new DataTemplate(() =>
            {
                var loadMoreView = new LoadMoreView();
                // TwoWay lets the view write status changes back to the bound LoadMoreStatus.
                loadMoreView.SetBinding(LoadMoreView.LoadMoreStatusProperty, new Binding("LoadMoreStatus", BindingMode.TwoWay));

                var loadMoreBehavior = new EventToCommandBehavior();
                loadMoreBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("LoadMoreCommand"));
                // The event is found by this name on the attached view, so it must match an event
                // LoadMoreView declares.
                loadMoreBehavior.EventName = "LoadMoreHandler";
                loadMoreView.Behaviors.Add(loadMoreBehavior);

                return new ViewCell { View = loadMoreView };
            });
        }
    }
}
