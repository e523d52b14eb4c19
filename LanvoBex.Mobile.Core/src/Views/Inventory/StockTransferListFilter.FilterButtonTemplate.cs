/*
 * Builds a filter button in code, the way a XAML data template would, and resolves its colours and
 * sizes like StaticResource lookups. LoadDataTemplate styles the button, binds its Command and
 * Text to the item, and adds triggers that recolour it by IsSelected. Each resource lookup goes
 * through FindResource, so parentValues should be set before a button is built.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
	public partial class StockTransferListFilter : ContentView
	{
		private sealed partial class FilterButtonTemplate
		{
			/// <summary>
			/// Resource sources searched in array order. The first match wins, and null leaves only
			/// application resources.
			/// </summary>
			internal object[] parentValues;

			internal StockTransferListFilter root;

			internal object LoadDataTemplate ()
			{
				var button = new Button ();
				// The direct casts throw if a resource holds a value of another type.
				button.BackgroundColor = (Color)FindResource ("NormalBgColor");
				button.FontSize = (double)FindResource ("TextSizeNormal");
				button.TextColor = (Color)FindResource ("TextColor666Gray");
				button.SetBinding (Button.CommandProperty, new Binding ("SelectedCommand"));
				button.SetValue (Button.CornerRadiusProperty, 4);
				button.SetValue (VisualElement.HeightRequestProperty, 32d);
				button.SetValue (Button.PaddingProperty, new Thickness (0, 0));
				button.SetBinding (Button.TextProperty, new Binding ("Text"));

				// Both triggers watch the same IsSelected binding. Only the one whose Value
				// matches applies, so the button switches between normal and selected colours.
				var notSelectedTrigger = new DataTrigger (typeof (Button)) {
					Binding = new Binding ("IsSelected"),
					Value = "False"
				};
				notSelectedTrigger.Setters.Add (new Setter {
					Property = VisualElement.BackgroundColorProperty,
					Value = FindResource ("NormalBgColor")
				});
				notSelectedTrigger.Setters.Add (new Setter {
					Property = Button.TextColorProperty,
					Value = FindResource ("TextColor666Gray")
				});
				button.Triggers.Add (notSelectedTrigger);

				var selectedTrigger = new DataTrigger (typeof (Button)) {
					Binding = new Binding ("IsSelected"),
					Value = "True"
				};
				selectedTrigger.Setters.Add (new Setter {
					Property = VisualElement.BackgroundColorProperty,
					Value = FindResource ("ButtonSelectBgColor")
				});
				selectedTrigger.Setters.Add (new Setter {
					Property = Button.TextColorProperty,
					Value = FindResource ("PrimaryColor")
				});
				button.Triggers.Add (selectedTrigger);
				return button;
			}

			private object FindResource (string key)
			{
				// With parentValues holding a page and then a dictionary, a key defined in both
				// resolves from the page.
				if (parentValues != null) {
					foreach (var parent in parentValues) {
						if (parent is ResourceDictionary dictionary && dictionary.TryGetValue (key, out var dictionaryValue))
							return dictionaryValue;
						if (parent is VisualElement provider && provider.Resources.TryGetValue (key, out var providerValue))
							return providerValue;
					}
				}
				var application = Application.Current;
				if (application != null && application.Resources.TryGetValue (key, out var applicationValue))
					return applicationValue;
				// Thrown when no parent and no application resource has the key.
				throw new KeyNotFoundException ($"StaticResource not found for key {key}");
			}
		}
	}
}
