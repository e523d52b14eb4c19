using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LanvoBex.Mobile.Core.Controls.Pdf;
using LanvoBex.Mobile.Droid.Renderers;
using Xunit;
using Environment = System.Environment;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// Job 1, the agreement at sign-in: the agreement page's viewer is shown by the renderer the
    /// app exports for it, which downloads the agreement from the server stand-in and reports it
    /// loaded (what starts the page's five-second count before the box can be ticked).
    /// </summary>
    [Collection("Device")]
    public sealed class AgreementTests
    {
        [Fact]
        public void AgreementIsDownloadedAndReportedLoaded()
        {
            var url = StartTests.StartServer();
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", Path.Combine(Path.GetTempPath(), "lanvobex-agreement-" + Guid.NewGuid().ToString("N")));
            var viewer = new PDFViewer();
            var progress = new List<int>();
            LoadResultArgs loaded = null;
            using var done = new ManualResetEventSlim();
            viewer.LoadProgressChanged += (sender, percent) => progress.Add(percent);
            viewer.PdfLoaded += (sender, result) =>
            {
                loaded = result;
                done.Set();
            };

            object renderer = null;
            MainLooper.Run(() =>
            {
                Xamarin.Forms.Forms.Init(new MainActivity(), null);
                renderer = Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(viewer, null);
                viewer.PdfUri = new Uri(url + "/files/agreements/privacy-policy.pdf");
            });

            Assert.IsType<PdfViewerRenderer>(renderer);
            Assert.True(done.Wait(15000));
            Assert.Equal(LoadResultStatus.Success, loaded.Status);
            Assert.Contains(100, progress);
        }
    }
}
