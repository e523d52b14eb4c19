/*
 * Builds, in code, the row template for the employee list on the subsidiary customer page.
 * CreateEmployeeItemTemplate wraps CreateEmployeeItemView in a DataTemplate. Each row binds its
 * labels to the item's EmpName, EmpCode and Remark. Its delete label sends the row's item to
 * DeleteEmployeeCommand on the element named "viewModel". Colors and font sizes come from
 * GetResource, which checks the page's resources before the application's.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using FFImageLoading;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.Views.Base;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    public partial class CreateOrUpdateSubsidiaryCustomerPage : ToolbarPage
    {
        private DataTemplate CreateEmployeeItemTemplate()
        {
            // The factory overload means the list calls CreateEmployeeItemView for every row it
            // creates, so no two rows share controls.
            return new DataTemplate(CreateEmployeeItemView);
        }

        private View CreateEmployeeItemView()
        {
            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 8d,
                RowSpacing = 10d,
                Padding = new Thickness(12d, 16d)
            };
            // The Star column takes the remaining width for the text, while the Auto column is
            // only as wide as the delete label.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var nameLabel = new Label
            {
                FontSize = GetResource<double>("TextSizeSubTitle"),
                TextColor = GetResource<Color>("TextColorDrak"),
                FontAttributes = FontAttributes.Bold
            };
            nameLabel.SetBinding(Label.TextProperty, "EmpName");
            // The name label stays in the default row 0 and spans both columns, so a long name can
            // also use the width above the delete label.
            Grid.SetColumnSpan(nameLabel, 2);
            grid.Children.Add(nameLabel);

            var codeSpan = new Span();
            codeSpan.SetBinding(Span.TextProperty, "EmpCode");
            var remarkSpan = new Span();
            remarkSpan.SetBinding(Span.TextProperty, "Remark");
            var formattedText = new FormattedString();
            formattedText.Spans.Add(codeSpan);
            // This separator is fixed text, so it shows even when EmpCode or Remark is empty, for
            // example "A12 | ".
            formattedText.Spans.Add(new Span { Text = " | " });
            formattedText.Spans.Add(remarkSpan);

            var infoLabel = new Label
            {
                FontSize = GetResource<double>("TextSizeNormal"),
                TextColor = GetResource<Color>("TextColorDrak"),
                FormattedText = formattedText
            };
            Grid.SetColumn(infoLabel, 0);
            Grid.SetRow(infoLabel, 1);
            grid.Children.Add(infoLabel);

            var deleteLabel = new Label
            {
                MinimumWidthRequest = 32d,
                MinimumHeightRequest = 14d,
                BackgroundColor = Color.Transparent,
                TextColor = GetResource<Color>("PrimaryColor"),
                FontSize = GetResource<double>("TextSizeSmall"),
                Text = (string)new LocalizationExtension { Text = "Delete" }.ProvideValue(null)
            };
            Grid.SetRow(deleteLabel, 1);
            Grid.SetColumn(deleteLabel, 1);

            var deleteTap = new TapGestureRecognizer();
            // The command is taken from the named element because the row's binding context is the
            // employee item, not the page's view model.
            deleteTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("DeleteEmployeeCommand", source: FindByName("viewModel")));
            // "." binds to the row's own binding context, so the command receives the employee
            // item that was tapped.
            deleteTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            deleteLabel.GestureRecognizers.Add(deleteTap);
            grid.Children.Add(deleteLabel);

            return grid;
        }

        private T GetResource<T>(string key)
        {
            // A page-level entry takes precedence over an application entry with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;
            // The ResourceDictionary indexer throws when the key is missing, and the cast throws
            // if the stored value is not a T.
            return (T)Application.Current.Resources[key];
        }
    }
}
