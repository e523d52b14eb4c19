using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Views;
using AndroidX.Fragment.App;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Controls.Camera;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Xunit;
using Environment = System.Environment;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// What a user does on the phone's own views: the camera page (job 18, the photos of a visit
    /// or an attendance popup) shows the device camera in its window, and the photo confirmed
    /// there, or none when the camera is closed, goes back to the one that asked; a tap on a row
    /// of the native consumer-goods customer list (job 5) runs the list's item command with
    /// that row's customer; an editor's renderer (the visit popups' notes, job 6) lets go of its
    /// editor when the view is detached.
    /// </summary>
    [Collection("Device")]
    public sealed class DeviceActionTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PhotoConfirmedInTheCameraGoesBackToTheOneThatAsked(bool shoot)
        {
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", Path.Combine(Path.GetTempPath(), "lanvobex-camera-" + Guid.NewGuid().ToString("N")));
            var reports = new System.Collections.Generic.List<MediaFile>();
            MainLooper.Run(() =>
            {
                Xamarin.Forms.Forms.Init(new MainActivity(), null);
                // The page as MediaPicker opens it; its camera view gets the renderer the app exports for it.
                var page = new CameraPage { Options = new StoreCameraMediaOptions { CompressionQuality = 50 }, Watermarks = new[] { "打卡", "王明" } };
                page.CameraResultHandler += (sender, e) => reports.Add(e.MediaFile);
                Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext((CameraView)page.Content, new FragmentActivity());
            });

            var camera = WaitFor(() => Dialog.Showing.LastOrDefault(d => d.FindViewById(Resource.Id.captureButton) != null));
            if (shoot)
            {
                MainLooper.Run(() => Assert.True(camera.FindViewById(Resource.Id.captureButton).PerformClick()));
                var shutter = WaitFor(() => AlertDialog.Showing.LastOrDefault(d => d.Title == "[camera]"));
                MainLooper.Run(shutter.ClickPositive);
                // The photo is shown for confirmation once it is written (its progress bar then goes).
                WaitFor(() => camera.FindViewById(Resource.Id.progress_bar) is { Visibility: ViewStates.Gone } shown ? shown : null);
                MainLooper.Run(() => Assert.True(camera.FindViewById(Resource.Id.buttonCofirm).PerformClick()));
            }
            else
            {
                MainLooper.Run(camera.OnBackPressed);
            }

            WaitFor(() => reports.Count > 0 ? reports : null);
            Assert.Single(reports);
            Assert.Equal(shoot, reports[0] != null && File.Exists(reports[0].Path));
            Assert.DoesNotContain(camera, Dialog.Showing);
        }

        [Fact]
        public void TapOnAConsumerGoodsRowRunsTheItemCommandWithItsCustomer()
        {
            object clicked = null;
            Android.Views.View list = null;
            var customers = new ObservableCollection<CpCustomerItemModel>
            {
                new CpCustomerItemModel(null) { Name = "惠民超市中山路店", Code = "C50003" },
                new CpCustomerItemModel(null) { Name = "邻家便利店", Code = "C50004" }
            };
            MainLooper.Run(() =>
            {
                // The list as the consumer-goods fragment inflates it, bound to a list's items and item command.
                var context = Android.App.Application.Context;
                var binding = new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)));
                list = binding.BindingInflate(Resource.Layout.fragment_cp_customer_list, null, false).FindViewById<Control.LoadMoreRecyclerView>(Resource.Id.customerRecyclerview);
                ((Control.LoadMoreRecyclerView)list).ItemTemplateId = Resource.Layout.customer_cp_item;
                binding.DataContext = new { ItemsSource = customers, ItemClickCommand = new Command<object>(item => clicked = item) };
            });

            var row = WaitFor(() => ((ViewGroup)list).ChildCount >= 2 ? ((ViewGroup)list).GetChildAt(1) : null);
            MainLooper.Run(() => Assert.True(row.PerformClick()));
            Assert.Same(customers[1], clicked);
        }

        [Fact]
        public void EditorTakenOffItsRendererLeavesTheRendererWhole()
        {
            MainLooper.Run(() =>
            {
                // The note editors of the visit popups: the renderer is given the editor, then lets go of it as
                // the view is detached.
                var renderer = new Renderers.BorderlessEditorRenderer(Android.App.Application.Context);
                renderer.SetElement(new LanvoBex.Mobile.Core.Controls.BorderlessEditor { MaxLines = 3, Text = "备注" });
                renderer.SetElement(null);
                Assert.Null(renderer.Element);
            });
        }

        /// <summary>Waits (checking on the main thread) until the value is there.</summary>
        private static T WaitFor<T>(Func<T> value) where T : class
        {
            for (var i = 0; i < 100; i++)
            {
                T found = null;
                MainLooper.Run(() => found = value());
                if (found != null) return found;
                Thread.Sleep(100);
            }
            throw new TimeoutException("not there in time");
        }
    }
}
