using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// Title bar: a back button, the title and a custom view on the right.
    /// </summary>
    public class BaseToolbar : Grid
    {
        public static readonly BindableProperty ToolBarTitleProperty =
            BindableProperty.Create(nameof(ToolBarTitle), typeof(string), typeof(BaseToolbar), null,
                propertyChanged: (bindable, oldValue, newValue) => ((BaseToolbar)bindable)._titleLabel.Text = (string)newValue);

        public static readonly BindableProperty BackCommandProperty =
            BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(BaseToolbar), null);

        public static readonly BindableProperty CustomerViewProperty =
            BindableProperty.Create(nameof(CustomerView), typeof(View), typeof(BaseToolbar), null,
                propertyChanged: (bindable, oldValue, newValue) => ((BaseToolbar)bindable).UpdateCustomerView((View)oldValue, (View)newValue));

        private readonly Label _titleLabel;

        public BaseToolbar()
        {
            HeightRequest = 48;
            ColumnSpacing = 0;
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var backButton = new Button
            {
                Text = "返回",
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.Center,
                Command = new Command(OnBack)
            };
            _titleLabel = new Label
            {
                FontSize = 18,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Children.Add(backButton, 0, 0);
            Children.Add(_titleLabel, 1, 0);
        }

        public string ToolBarTitle
        {
            get => (string)GetValue(ToolBarTitleProperty);
            set => SetValue(ToolBarTitleProperty, value);
        }

        public ICommand BackCommand
        {
            get => (ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        public View CustomerView
        {
            get => (View)GetValue(CustomerViewProperty);
            set => SetValue(CustomerViewProperty, value);
        }

        private void UpdateCustomerView(View oldView, View newView)
        {
            if (oldView != null) Children.Remove(oldView);
            if (newView != null) Children.Add(newView, 2, 0);
        }

        private async void OnBack()
        {
            if (BackCommand != null)
            {
                if (BackCommand.CanExecute(null)) BackCommand.Execute(null);
                return;
            }
            await NavigationHelper.PopPageAsync();
        }
    }
}
