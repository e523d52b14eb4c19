using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Potential {
	internal class CreateOrUpdatePotTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AddPhotoDescTemplate { get; set; }
		public DataTemplate AddPhotoTemplate { get; set; }
		public DataTemplate HeaderTemplate { get; set; }
		public DataTemplate InputEntryTemplate { get; set; }
		public DataTemplate InputEditorTemplate { get; set; }
		public DataTemplate DividerTemplate { get; set; }
		public DataTemplate SelectTempate { get; set; }
		public DataTemplate DoubleCheckOptionTemplate { get; set; }
		public DataTemplate InputVisitTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			var viewModel = (item) as CreateOrUpdatePotentialCustomerItemViewModel;
			if (viewModel != null)
			{
				switch (viewModel.ItemType)
				{
					case CreateOrUpdatePotentialCustomerItemType.PhotoDesc:
						return AddPhotoDescTemplate;
					case CreateOrUpdatePotentialCustomerItemType.PhotoView:
						return AddPhotoTemplate;
					case CreateOrUpdatePotentialCustomerItemType.Label:
						return HeaderTemplate;
					case CreateOrUpdatePotentialCustomerItemType.InputEntry:
						return InputEntryTemplate;
					case CreateOrUpdatePotentialCustomerItemType.InputEditor:
						return InputEditorTemplate;
					case CreateOrUpdatePotentialCustomerItemType.Divider:
						return DividerTemplate;
					case CreateOrUpdatePotentialCustomerItemType.Select:
						return SelectTempate;
					case CreateOrUpdatePotentialCustomerItemType.DoubleCheckOption:
						return DoubleCheckOptionTemplate;
					case CreateOrUpdatePotentialCustomerItemType.Visit:
						return InputVisitTemplate;
				}
			}
			// Items that are not row view models, or have an unlisted ItemType, get no template.
			return null;
		}
	}

}
