using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// One log file, local or uploaded (source), read when the page shows.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogsDetailPage : ContentPage
    {
        public LogsDetailPage(string name, string path, string source)
        {
            InitializeComponent();
            NameLabel.Text = name;
            viewModel.Path = path;
            viewModel.Source = source;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (string.IsNullOrEmpty(viewModel.Content))
            {
                await viewModel.InitializeAsync();
            }
        }
    }
}
