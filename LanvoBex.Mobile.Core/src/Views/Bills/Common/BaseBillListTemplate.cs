/*
 * Picks a row template for a list: items whose view model reports the load-more view type get
 * LoadMoreTemplate, and all other items get DetailTemplate.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
	public class BaseBillListTemplate : DataTemplateSelector
	{
		public DataTemplate DetailTemplate { get; set; }

		public DataTemplate LoadMoreTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			if (item is IItemViewModel itemModel)
			{
				if (itemModel.ItemViewType == ItemViewType.ItemLoadMore)
				{
					return LoadMoreTemplate;
				}

				return DetailTemplate;
			}
			// Items that are not IItemViewModel, including null, also get the detail row.
			return DetailTemplate;
		}
	}
}
