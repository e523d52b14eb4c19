/*
 * Manages the app's local files. GetAllCacheFilesAsync collects every file under a fixed set of
 * cache folders, searching them recursively through GetFiles, together with their total size.
 * ClearCachesAsync deletes a given list and reports the bytes freed, and CleanSubdirectories
 * removes folder trees left with no files. ClearDBAsync wipes local data through a platform
 * service, GetArchivePath empties one cache folder and returns a new zip path in it, and
 * FormatFileSize turns byte counts into labels.
 */
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Helpers;
using IO = System.IO;

namespace LanvoBex.Mobile.Core.Models.User
{
    /// <summary>
    /// 资料管理模型
    /// </summary>
    public class DataManageModel
    {
        /// <summary>
        /// 取得本地所有缓存档
        /// </summary>
        public async Task<CacheFile> GetAllCacheFilesAsync()
        {
            // Runs on a pool thread so the recursive scans and the size lookups do not block the
            // caller; the photo folder comes from the IMediaHelper service, resolved at call time.
            return await Task.Run<CacheFile>(() =>
            {
                var files = new List<string>();

                // 读取 CacheDirectory/tmp
                files.AddRange(GetFiles(Constants.DownloadDataPath));

                // 读取 CacheDirectory/unzip
                files.AddRange(GetFiles(Constants.UnZipPath));

                // 读取 CacheDirectory/localimages
                files.AddRange(GetFiles(Constants.LocalImagesPath));

                // 读取 CacheDirectory/oldimages
                files.AddRange(GetFiles(Constants.OldImagePath));

                // 读取 CacheDirectory/fiximages
                files.AddRange(GetFiles(Constants.FixImagePath));

                // 读取 CacheDirectory/FFSimpleDiskCacheDirectory
                files.AddRange(GetFiles(Constants.FFSimpleDiskCacheDirectory));

                // 读取 CacheDirectory/photos
                files.AddRange(GetFiles(DependencyService.Get<IMediaHelper>().GetPhotoDirectory()));

                // 读取 CacheDirectory/LanvoBex
                files.AddRange(GetFiles(IO.Path.Combine(FileSystem.CacheDirectory, "LanvoBex")));

                // The total is the sum of Length over the same list that is stored, so the path
                // count and the size describe one set of files.
                return new CacheFile(files, files.Sum(file => new IO.FileInfo(file).Length));
            });
        }

        /// <summary>
        /// 取得资料夹下的所有档案
        /// </summary>
        /// <param name="fileOrPath">资料夹路径或档案</param>
        private static IEnumerable<string> GetFiles(string fileOrPath)
        {
            // A path naming a file comes back as a one-element result, and a path that does not
            // exist gives an empty array rather than an error.
            if (IO.File.Exists(fileOrPath)) return new[] { fileOrPath };
            var paths = new List<string>();

            if (!IO.Directory.Exists(fileOrPath)) return paths.ToArray();

            var files = IO.Directory.EnumerateFiles(fileOrPath);
            paths.AddRange(files);
            // Recursion collects files at any depth: first the files directly in this folder, then
            // each subfolder's files in turn.
            foreach (var subDirectory in IO.Directory.GetDirectories(fileOrPath))
            {
                paths.AddRange(GetFiles(subDirectory));
            }

            return paths.ToArray();
        }

        /// <summary>
        /// 取得档案大小格式文字
        /// </summary>
        /// <param name="length">档案大小，单位：Bytes</param>
        public static string FormatFileSize(long length)
        {
            var index = 0;
            decimal result = length;
            // 1KiB = 1024 Bytes, 1MiB = 1024 KiB ... so on
            var suffixes = new[] { "Bytes", "KB", "MB", "GB", "TB", "PB" };
            // Divides while the rounded quotient is at least 1. For example, 1536 gives 1.5, which
            // rounds to 2, so the label is 1.5KB. 600 gives about 0.59, which rounds to 1, so the
            // label is 0.6KB. 512 gives 0.5, which decimal rounding takes to even 0, so the label
            // stays 512.0Bytes.
            while (Math.Round(result / 1024) >= 1)
            {
                result /= 1024;
                index++;
            }
            return $"{result:n1}{suffixes[index]}";
        }

        /// <summary>
        /// 清除本机内所有资料
        /// </summary>
        public async Task ClearDBAsync()
        {
            // CustomerOfflineTag is cleared only after the data-clear service completes; if the
            // service throws, the tags are left as they were.
            Logging.Logger.Info("清除本地数据");
            await DependencyService.Get<Service.Interfaces.IDataClearService>().ClearDataAsync();
            DataSync.Toolkit.CustomerOfflineTag.Clear();
        }

        /// <summary>
        /// 清理缓存资料夹下的残留子资料夹
        /// </summary>
        public void CleanSubdirectories()
        {
            // 清理残留子资料夹
            IEnumerable<string> GetSubdirectories(string path)
            {
                // Collects a tree only when it holds no file at any depth; a single file anywhere
                // keeps the whole tree.
                if (!IO.Directory.Exists(path))
                    return Enumerable.Empty<string>();

                if (IO.Directory.GetFiles(path, "*", System.IO.SearchOption.AllDirectories).Length != 0)
                    return Enumerable.Empty<string>();

                // The top folder itself is not returned, so it is kept. The subfolders are deleted
                // non-recursively, which fails while a folder still has entries. Failures are
                // swallowed, so a parent can remain until a later call.
                return IO.Directory.GetDirectories(path, "*", System.IO.SearchOption.AllDirectories);
            }

            var directoriesToClean = new[]
            {
                Constants.UnZipPath,
                Constants.OldImagePath,
                Constants.FixImagePath,
                Constants.LocalImagesPath,
            };

            foreach (var directory in directoriesToClean.SelectMany(GetSubdirectories))
            {
                try { IO.Directory.Delete(directory); }
                catch { }
            }
        }

        /// <summary>
        /// 清除缓存档
        /// </summary>
        /// <param name="cacheFiles">档案路径</param>
        public Task<long> ClearCachesAsync(List<string> cacheFiles)
        {
            return Task.Run(() =>
            {
                long clearSize = 0;

                // Null or empty input returns 0 without touching the disk.
                if (cacheFiles == null || cacheFiles.Count <= 0) return clearSize;

                foreach (var file in cacheFiles)
                {
                    // Each file is handled in its own try, so one failure does not stop the rest;
                    // a failing file adds nothing to the total.
                    try
                    {
                        // 累计清除的档案资料量
                        var fileInfo = new IO.FileInfo(file);
                        // The size is read before deleting and is added only after the delete
                        // succeeds.
                        var size = fileInfo.Length;
                        Logging.Logger.Info("删除文件：{File}", file);
                        // 移除档案
                        IO.File.Delete(file);
                        clearSize += size;

                        // 清除后的资料夹是否已经没有任何资料，是则删除资料夹
                        var directoryOfFile = IO.Path.GetDirectoryName(file);

                        if (string.IsNullOrWhiteSpace(directoryOfFile) || !IO.Directory.Exists(directoryOfFile)) continue;
                        // Removes the file's folder only when no file remains anywhere below it.
                        // Only the direct parent is checked, and the delete is non-recursive, so a
                        // folder that still holds empty subfolders stays.
                        if (IO.Directory.GetFiles(directoryOfFile, "*", IO.SearchOption.AllDirectories).Length < 1)
                        {
                            IO.Directory.Delete(directoryOfFile);
                        }
                    }
                    catch (Exception) { }
                }

                return clearSize; // 返回清除的档案资料量
            });
        }

        /// <summary>
        /// 取得压缩档完整路径
        /// </summary>
        /// <param name="type">档案类型</param>
        /// <returns>压缩档完整路径</returns>
        public static string GetArchivePath(string type)
        {
            // Every call deletes the files at the top level of this folder, leaving only the path
            // about to be returned; subfolders are untouched and delete failures are ignored.
            var zipDirPath = IO.Path.Combine(FileSystem.CacheDirectory, "LanvoBex");
            if (!IO.Directory.Exists(zipDirPath)) IO.Directory.CreateDirectory(zipDirPath);
            else
            {
                try
                {
                    foreach (var file in IO.Directory.EnumerateFiles(zipDirPath))
                    {
                        IO.File.Delete(file);
                    }
                }
                catch { }
            }

            // The name joins the user name, the type and the local time to the minute, so two
            // calls for the same type within one minute give the same path.
            return IO.Path.Combine(zipDirPath, $"{PreferenceService.UserName}-{type}-{DateTime.Now:yyyyMMddHHmm}.zip");
        }
    }

    /// <summary>
    /// 缓存文件
    /// </summary>
    public class CacheFile
    {
        /// <summary>
        /// 缓存文件构造函数
        /// </summary>
        /// <param name="filePaths">缓存文件列表</param>
        /// <param name="size">总数</param>
        internal CacheFile(List<string> filePaths, long size)
        {
            // A null list becomes empty, and a negative size is clamped to 0.
            FilePaths = filePaths ?? new List<string>();
            Size = Math.Max(size, 0);
        }

        /// <summary>
        /// 文件列表
        /// </summary>
        public List<string> FilePaths { get; }

        /// <summary>
        /// 文件总大小
        /// </summary>
        public long Size { get; }
    }
}
