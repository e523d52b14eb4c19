using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    /// <summary>
    /// The device's location fixes: the lines LocationClient wrote to today's log file, newest first.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationLogPage : ContentPage
    {
        public LocationLogPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var file = Path.Combine(FileSystem.AppDataDirectory, "logs", DateTime.Today.ToString("yyyy-MM-dd") + ".log");
            var lines = await Task.Run(() =>
            {
                if (!File.Exists(file))
                {
                    return new List<string>();
                }

                using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd().Split('\n')
                        .Where(line => line.Contains(nameof(LanvoBex.Mobile.Core.ALocation.LocationClient)))
                        .Select(line => line.Trim())
                        .Reverse()
                        .ToList();
                }
            });
            LogList.ItemsSource = lines;
            EmptyLabel.IsVisible = lines.Count == 0;
        }

        private async void OnBackClicked(object sender, EventArgs e)
        {
            await NavigationHelper.PopPageAsync();
        }
    }
}
