/*
 * Supplies a load-more footer for this list template, built on demand: each footer cell holds a
 * LoadMoreView that shows the bound LoadMoreStatus and forwards its LoadMoreHandler event to the
 * bound LoadMoreCommand.
 */
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    public partial class VirtualOrderListItemTemplate : global::LanvoBex.Mobile.Core.Views.Bills.Common.BaseBillListTemplate
    {
        public VirtualOrderListItemTemplate()
        {
            InitializeComponent();
            // The DataTemplate calls LoadDataTemplate each time it creates content, so every
            // footer gets its own view and behavior.
            LoadMoreTemplate = new DataTemplate(new LoadMoreFooterTemplate { root = this }.LoadDataTemplate);
        }

        private sealed class LoadMoreFooterTemplate
        {
            internal object[] parentValues;
            internal VirtualOrderListItemTemplate root;

            internal object LoadDataTemplate()
            {
                var loadMoreView = new LoadMoreView();
                // OneWay: status changes flow from the binding context to the view, never back.
                loadMoreView.SetBinding(LoadMoreView.LoadMoreStatusProperty, new Binding("LoadMoreStatus", BindingMode.OneWay));

                // EventName is looked up by name when the behavior attaches, so it must match an
                // event on LoadMoreView.
                var loadMoreBehavior = new EventToCommandBehavior
                {
                    EventName = "LoadMoreHandler"
                };
                loadMoreBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("LoadMoreCommand"));
                loadMoreView.Behaviors.Add(loadMoreBehavior);

                return new ViewCell
                {
                    View = loadMoreView
                };
            }
        }
    }
}
