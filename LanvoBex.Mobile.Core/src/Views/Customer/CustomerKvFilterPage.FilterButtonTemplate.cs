/*
 * Builds in code the item template for the filter popup's buttons. Each item becomes a rounded
 * Button placed in a Grid cell by its Row and Column and labelled by its Text. A tap runs the view
 * model's FilterButtonClickCommand with the item itself as the parameter. Data triggers on the
 * item's IsSelect switch the background and text colors between the normal and selected resources.
 * Resource values are looked up on the page first, then on the application.
 */
using System.Collections;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace LanvoBex.Mobile.Core.Views.Customer;


public partial class CustomerKvFilterPage : LayoutPopupPage
{
#pragma warning disable CS1591

    private static readonly BindableProperty FilterItemsProperty = BindableProperty.Create(nameof(FilterItems), typeof(ICollection), typeof(CustomerKvFilterPage), propertyChanged: OnFilterItemsChanged);

#pragma warning restore CS1591

    #region IGrouping 이슈 대응 - 필터 정보 목록: FilterItems
#pragma warning disable CS1591

    /// <summary>
    /// Reads and writes go through FilterItemsProperty, so XAML bindings and direct assignment
    /// share one stored value.
    /// </summary>
    public ICollection FilterItems
    {
        get { return (ICollection)GetValue(FilterItemsProperty); }
        set { SetValue(FilterItemsProperty, value); }
    }

#pragma warning restore CS1591

    private static void OnFilterItemsChanged(BindableObject bindable, object oldValue, object newValue)
    {
    }

    #endregion

    private DataTemplate CreateFilterButtonTemplate()
    {
        return new DataTemplate(() =>
        {
            var button = new Button
            {
                BackgroundColor = (Color)GetResourceValue("NormalBgColor"),
                FontSize = (double)GetResourceValue("TextSizeNormal"),
                TextColor = (Color)GetResourceValue("TextColor666Gray"),
                CornerRadius = 4,
                HeightRequest = 32d,
                Padding = new Thickness(0d, 0d)
            };

            // Row and Column come from each item, so the template only positions buttons when the
            // items are hosted in a Grid.
            button.SetBinding(Grid.RowProperty, "Row");
            button.SetBinding(Grid.ColumnProperty, "Column");
            Grid.SetColumnSpan(button, 1);
            button.SetBinding(Button.CommandProperty, new Binding("FilterButtonClickCommand", source: viewModel));
            // The "." path binds the item itself, so the command knows which filter was tapped.
            button.SetBinding(Button.CommandParameterProperty, ".");
            button.SetBinding(Button.TextProperty, "Text");

            // The triggers come in pairs, one for IsSelect "False" and one for "True", for each of
            // the two properties that change.
            button.Triggers.Add(CreateSelectTrigger("False", VisualElement.BackgroundColorProperty, GetResourceValue("NormalBgColor")));
            button.Triggers.Add(CreateSelectTrigger("True", VisualElement.BackgroundColorProperty, GetResourceValue("ButtonSelectBgColor")));
            button.Triggers.Add(CreateSelectTrigger("False", Button.TextColorProperty, GetResourceValue("TextColor666Gray")));
            button.Triggers.Add(CreateSelectTrigger("True", Button.TextColorProperty, GetResourceValue("PrimaryColor")));

            return button;
        });
    }

    /// <summary>
    /// Builds one trigger per state and property, comparing the item's IsSelect with the given
    /// string.
    /// </summary>
    private static DataTrigger CreateSelectTrigger(string isSelect, BindableProperty property, object value)
    {
        var trigger = new DataTrigger(typeof(Button))
        {
            Binding = new Binding("IsSelect"),
            Value = isSelect
        };
        trigger.Setters.Add(new Setter { Property = property, Value = value });
        return trigger;
    }

    private object GetResourceValue(string key)
    {
        // Page resources may be null. When they are null or lack the key, the application
        // dictionary's indexer is used, and it throws if the key is missing there too.
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        return Application.Current.Resources[key];
    }
}
