/*
 * Sets where zip-based downloads are stored and unpacked, and names each downloaded file by a hash
 * of its URL.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    /// <summary>
    /// 基础同步拉取接口
    /// </summary>
    public abstract class BaseSyncDownManager:SyncDownZipManager
    {
        protected override string UnzipPath => Constants.UnZipPath;

        protected override string GenerateFileName(string url)
        {
            // Slashes are removed before hashing, so the name is a flat hex MD5 string.
            return SecurityHelper.Md5(url.Replace("/","")).Hex();
        }

        public override string DownloadPath => Constants.DownloadDataPath;
    }
}
