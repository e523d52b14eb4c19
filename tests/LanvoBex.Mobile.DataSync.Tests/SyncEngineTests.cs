using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Lite;
using Xunit;

namespace DataSyncTests
{
    /// <summary>A manager that records its run and can fail.</summary>
    internal class StepManager : SyncManager
    {
        private readonly List<string> _log;
        private readonly string _name;
        private readonly bool _fail;
        private readonly Func<Task> _work;

        public StepManager(List<string> log, string name, bool fail = false, Func<Task> work = null)
        {
            _log = log;
            _name = name;
            _fail = fail;
            _work = work;
        }

        public override event EventHandler<ProgressEventArgs> SyncProgressChanged;
        public override event EventHandler SyncCompleted;

        public override async Task ExecuteAsync(CancellationToken cancellationToken = default)
        {
            _log.Add(_name);
            if (_work != null) await _work();
            if (_fail) throw new InvalidOperationException(_name + " failed");
            SyncProgressChanged?.Invoke(this, new ProgressEventArgs(1));
            SyncCompleted?.Invoke(this, EventArgs.Empty);
        }
    }

    internal class StepProcessor : Processor
    {
        private readonly List<string> _log;
        private readonly string _name;
        private readonly bool _result;

        public StepProcessor(List<string> log, string name, bool result = true)
        {
            _log = log;
            _name = name;
            _result = result;
        }

        public Task<bool> Process(SyncTransaction transaction, CancellationToken cancellationToken)
        {
            _log.Add(_name);
            return Task.FromResult(_result);
        }
    }

    /// <summary>Base data package served at a URL, downloaded into DownloadPath and unpacked.</summary>
    internal class ZipDownManager : SyncDownZipManager
    {
        private readonly string _root;
        private readonly string _url;
        private int _failuresLeft;
        public readonly List<string> Processed = new List<string>();
        public int CompletedCount;
        public string DeletedUrl;

        public ZipDownManager(string root, string url, int failures)
        {
            _root = root;
            _url = url;
            _failuresLeft = failures;
        }

        public override string DownloadPath => Path.Combine(_root, "down");
        protected override string UnzipPath => Path.Combine(_root, "unzip");

        protected override Task<Tuple<string, DateTime?, bool, object>> GetDownloadUrlAsync(CancellationToken cancellationToken = default)
            => Task.FromResult(Tuple.Create(_url, (DateTime?)null, true, (object)null));

        protected override string GenerateFileName(string url) => "base";

        protected override Task DeleteRemoteFileAsync(string url, bool isFull, CancellationToken cancellationToken = default)
        {
            DeletedUrl = url;
            return Task.CompletedTask;
        }

        protected override Task OnProcessArchiveAsync(string[] files, string[] directories, DateTime? pullTime, bool isFull,
            object queryParamater, CancellationToken cancellationToken)
        {
            if (_failuresLeft-- > 0) throw new FormatException("bad row");
            Processed.AddRange(files.Select(Path.GetFileName));
            return Task.CompletedTask;
        }

        protected override Task OnCompleted(bool isFull)
        {
            CompletedCount++;
            return Task.CompletedTask;
        }
    }

    internal class CachedManager : SyncManager
    {
        public override event EventHandler<ProgressEventArgs> SyncProgressChanged;
        public override event EventHandler SyncCompleted;
        public override Task ExecuteAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;
    }

    public class SyncEngineTests
    {
        [Fact]
        public async Task Transaction_runs_before_processors_then_managers_then_post_processors()
        {
            var log = new List<string>();
            var progress = new List<float>();
            var completed = false;

            await SyncLite.Instance.Load()
                .ZipManager(new StepManager(log, "customers"))
                .BeforeProcessor(new StepProcessor(log, "check"))
                .PostProcessor(new StepProcessor(log, "notify"))
                .ProgressListen(progress.Add)
                .CompletedListen(() => completed = true)
                .LoadAsync();

            Assert.Equal(new[] { "check", "customers", "notify" }, log);
            Assert.Equal(1f, progress.Last());
            Assert.True(completed);
        }

        [Theory]
        [InlineData("refused")]
        [InlineData("reported")]
        [InlineData("thrown")]
        public async Task Transaction_stops_or_reports_when_a_step_fails(string mode)
        {
            var log = new List<string>();
            SyncException reported = null;
            var transaction = SyncLite.Instance.Load()
                .ZipManager(new StepManager(log, "upload", fail: mode != "refused"))
                .BeforeProcessor(new StepProcessor(log, "check", result: mode != "refused"))
                .PostProcessor(new StepProcessor(log, "notify"));
            if (mode == "reported") transaction.DoOnError(e => reported = e);

            if (mode == "thrown")
            {
                await Assert.ThrowsAsync<InvalidOperationException>(() => transaction.LoadAsync());
            }
            else
            {
                await transaction.LoadAsync();
            }

            Assert.DoesNotContain("notify", log);
            Assert.Equal(mode == "refused" ? new[] { "check" } : new[] { "check", "upload" }, log);
            if (mode == "reported")
            {
                Assert.IsType<InvalidOperationException>(reported.InnerException);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task Multi_manager_stops_at_first_failure_unless_errors_are_delayed(bool delayError)
        {
            var log = new List<string>();
            var multi = new MultiSyncManager.Builder()
                .AddSyncManager(new StepManager(log, "orders", fail: true))
                .AddSyncManager(new StepManager(log, "visits"))
                .DelayError(delayError)
                .Build();

            if (delayError)
            {
                var error = await Assert.ThrowsAsync<AggregateException>(() => multi.ExecuteAsync());
                Assert.Single(error.InnerExceptions);
                Assert.Equal(new[] { "orders", "visits" }, log);
            }
            else
            {
                await Assert.ThrowsAsync<InvalidOperationException>(() => multi.ExecuteAsync());
                Assert.Equal(new[] { "orders" }, log);
            }
        }

        [Fact]
        public async Task Multi_manager_cancelled_between_children_does_not_report_completion()
        {
            var log = new List<string>();
            using var cancel = new CancellationTokenSource();
            var completed = false;
            var multi = new MultiSyncManager.Builder()
                .AddSyncManager(new StepManager(log, "orders", work: () => { cancel.Cancel(); return Task.CompletedTask; }))
                .AddSyncManager(new StepManager(log, "visits"))
                .Build();
            multi.SyncCompleted += (sender, e) => completed = true;

            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => multi.ExecuteAsync(cancel.Token));
            Assert.Equal(new[] { "orders" }, log);
            Assert.False(completed);
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(2, true)]
        [InlineData(99, false)]
        public async Task Downloaded_package_is_unpacked_and_applied_with_retries(int failures, bool applied)
        {
            var root = Path.Combine(Path.GetTempPath(), "syncdown-" + Guid.NewGuid().ToString("N"));
            var source = Path.Combine(root, "src");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "Product.json"), "[]");
            File.WriteAllText(Path.Combine(source, "Customer.json"), "[]");
            var zip = Path.Combine(root, "package.zip");
            ZipFile.CreateFromDirectory(source, zip);

            // A loopback server on a free port serves the package.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/package/base.zip";
            probe.Stop();
            using var server = new HttpListener();
            server.Prefixes.Add(url.Substring(0, url.IndexOf("/package", StringComparison.Ordinal)) + "/");
            server.Start();
            _ = Task.Run(async () =>
            {
                var bytes = File.ReadAllBytes(zip);
                while (server.IsListening)
                {
                    var context = await server.GetContextAsync();
                    context.Response.ContentLength64 = bytes.Length;
                    await context.Response.OutputStream.WriteAsync(bytes);
                    context.Response.Close();
                }
            });

            var manager = new ZipDownManager(root, url, failures);
            var progress = new List<float>();
            manager.SyncProgressChanged += (sender, e) => progress.Add(e.Progress);
            try
            {
                if (applied)
                {
                    await manager.ExecuteAsync();
                    Assert.Equal(new[] { "Customer.json", "Product.json" }, manager.Processed.OrderBy(f => f));
                    Assert.Equal(1, manager.CompletedCount);
                    Assert.Equal(1f, progress.Last());
                }
                else
                {
                    await Assert.ThrowsAsync<FormatException>(() => manager.ExecuteAsync());
                    Assert.Empty(manager.Processed);
                }

                // The server copy is deleted whether or not the package could be applied.
                Assert.Equal(url, manager.DeletedUrl);
            }
            finally
            {
                server.Stop();
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void Single_gives_two_threads_asking_at_once_one_instance()
        {
            for (var i = 0; i < 200; i++)
            {
                SyncLite.Instance.RemoveSignle<CachedManager>();
                var created = 0;
                var waiting = new ManualResetEventSlim();
                CachedManager second = null;
                var other = new Thread(() =>
                {
                    waiting.Set();
                    second = SyncLite.Instance.Single(() => { Interlocked.Increment(ref created); return new CachedManager(); });
                });
                // The other thread asks while this one is creating the instance.
                var first = SyncLite.Instance.Single(() =>
                {
                    other.Start();
                    waiting.Wait();
                    Thread.Sleep(1);
                    created++;
                    return new CachedManager();
                });
                other.Join();
                Assert.Equal(1, created);
                Assert.Same(first, second);
            }
        }

        [Fact]
        public async Task Sliding_window_holds_transactions_beyond_its_capacity_until_a_slot_frees()
        {
            var log = new List<string>();
            var firstRelease = new TaskCompletionSource<bool>();
            var secondDone = new TaskCompletionSource<bool>();
            var first = SyncLite.Instance.Load().ZipManager(new StepManager(log, "first", work: () => firstRelease.Task));
            var second = SyncLite.Instance.Load().ZipManager(new StepManager(log, "second")).CompletedListen(() => secondDone.TrySetResult(true));

            // The customer window lets one transaction run at a time.
            first.ExecInSlidingWindow(SlidingWindowPreset.Customer, CancellationToken.None, CancellationToken.None);
            second.ExecInSlidingWindow(SlidingWindowPreset.Customer, CancellationToken.None, CancellationToken.None);
            await Task.Delay(100);
            Assert.Equal(new[] { "first" }, log);

            firstRelease.SetResult(true);
            await secondDone.Task.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Equal(new[] { "first", "second" }, log);
        }
    }
}
