using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Common.Seedwork;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer.Distributor;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Droid.Toolkit;
using Xunit;

namespace LanvoBex.Mobile.Data.Tests
{
    /// <summary>
    /// Rules of the shared part (LanvoBex.Mobile): caches, enum listing, object mapping, file storage.
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void ExpiringLRUCache_EvictsLeastRecentlyUsed()
        {
            var cache = new ExpiringLRUCache<string, int>(2);
            cache.Add("a", 1);
            cache.Add("b", 2);
            Assert.Equal(1, cache.Get("a")); // "a" becomes the most recently used
            cache.Add("c", 3);

            Assert.False(cache.TryGetValue("b", out _));
            Assert.True(cache.TryGetValue("a", out var a) && a == 1);
            Assert.True(cache.TryGetValue("c", out var c) && c == 3);
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(-5, false)]
        [InlineData(60, true)]
        public void ExpiringLRUCache_StoresOnlyUnexpiredEntries(int ttlSeconds, bool stored)
        {
            var cache = new ExpiringLRUCache<string, string>(5);
            cache.Add("k", "old");
            cache.Add("k", "new", TimeSpan.FromSeconds(ttlSeconds));

            Assert.Equal(stored, cache.TryGetValue("k", out _));
        }

        [Fact]
        public async Task LRUFileCache_KeepsNewestFilesWithinCapacity()
        {
            var dir = Path.Combine(Path.GetTempPath(), "lru-" + Guid.NewGuid().ToString("N"));
            var cache = new LRUFileCache(dir, 2);
            var first = await cache.CopyAsync(new MemoryStream(new byte[] { 1 }), "1.jpg");
            await cache.CopyAsync(new MemoryStream(new byte[] { 2 }), "2.jpg");
            await cache.CopyAsync(new MemoryStream(new byte[] { 3 }), "3.jpg");

            Assert.Equal(2, cache.CurrentFileCount);
            Assert.False(File.Exists(first));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void EnumHelper_ListsValuesInDeclarationOrder_AndRejectsNonEnums()
        {
            var values = EnumHelper.GetEnumValues<OrderItemType>().ToList();

            Assert.Equal(new[] { OrderItemType.All, OrderItemType.Bill, OrderItemType.Gift }, values.Take(3));
            Assert.Equal(Enum.GetValues(typeof(OrderItemType)).Length, values.Count);
            Assert.Throws<NotSupportedException>(() => EnumHelper.GetEnumValues<int>());
        }

        [Fact]
        public void ObjectMapper_CopiesByName_UnlessAConverterIsRegistered()
        {
            var branch = new BranchLookupDto { Id = 7, Name = "东区", Code = "B07", CompanyId = 3, MdpId = 99, IsValid = true };
            var mapped = ObjectMapper.Map<DistributorBranchResultDto>(branch);
            Assert.Equal((7L, "东区", "B07", 3L, 99L, true), (mapped.Id, mapped.Name, mapped.Code, mapped.CompanyId, mapped.MdpId, mapped.IsValid));

            ObjectMapper.Register<MapSource, MapTarget>(s => new MapTarget { Text = "converted:" + s.Text });
            Assert.Equal("converted:x", ObjectMapper.Map<MapTarget>(new MapSource { Text = "x" }).Text);
        }

        [Fact]
        public async Task AliyunStorageService_StoresUploadsUnderImagesAndDirectoryPaths()
        {
            var root = Path.Combine(Path.GetTempPath(), "oss-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("OSS_STANDIN_ROOT", root);
            var service = new AliyunStorageService(new AliyunStorageSettings
            {
                EndPoint = "oss.local", AccessKey = "k", SecretKey = "s", RegionName = "r", BucketName = "bucket"
            });

            await service.UploadFileAsync("a.png", new byte[] { 0x89, 0x50, 0x4E, 0x47 }, "image/png");
            await service.UploadFileAsync("b.txt", new MemoryStream(Encoding.UTF8.GetBytes("hi")), "text/plain", "docs\\/");

            Assert.True(await service.CheckExistsAsync("a.png"));
            Assert.False(await service.CheckExistsAsync("b.txt"));
            Assert.Equal(new[] { "images/a.png" }, (await service.ListObjectsAsync("images/")).Select(o => o.Key));
            using (var obj = (await service.GetObjectAsync("docs/b.txt")).Stream)
            using (var reader = new StreamReader(obj))
            {
                Assert.Equal("hi", reader.ReadToEnd());
            }
            Directory.Delete(root, true);
        }

        private class MapSource { public string Text { get; set; } }

        private class MapTarget { public string Text { get; set; } }
    }
}
