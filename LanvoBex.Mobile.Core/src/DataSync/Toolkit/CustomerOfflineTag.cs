/*
 * Records in Preferences which customer list download last succeeded, as a key built from download
 * type, id and current user id. IsTag compares a freshly built key with the stored one, which is
 * cached in a static field that all instances share after the first read. Tag stores the key after
 * a successful download; Remove and Clear blank it, so the next check reports a change.
 */
using LanvoBex.Mobile.Core.Services;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.DataSync.Toolkit
{
    /// <summary>
    /// 客户列表上下线tag检查
    /// </summary>
    public class CustomerOfflineTag
    {
        const string SAVE_KEY = "customer_offline_tag";

        /// <summary>
        /// Null means Preferences has not been read yet; after Remove or Clear it holds a blank
        /// value, which never equals a built key.
        /// </summary>
        private static string _unique;

        private DownloadType _type;
        private string _id;
        private long _currentUserId;

        internal CustomerOfflineTag(DownloadType type, string id)
        {
            // The user id is captured at construction, so a tag built before a user switch keeps
            // the old user.
            _currentUserId = PreferenceService.UserId;
            _type = type;
            _id = id;
        }

        /// <summary>
        /// 下载成功后修改tag
        /// </summary>
        public void Tag()
        {
            Preferences.Set(SAVE_KEY, stringOf());
            _unique = stringOf();
        }

        public void Remove()
        {
            Preferences.Set(SAVE_KEY, "");
            _unique = "";
        }

        /// <summary>
        /// 检查是否有修改
        /// </summary>
        public bool IsTag
        {
            get
            {
                if (_unique == null)
                {
                    _unique = Preferences.Get(SAVE_KEY, "");
                }

                return stringOf().Equals(_unique);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == this) return true;
            if (obj is CustomerOfflineTag tag)
            {
                return stringOf().Equals(tag.stringOf());
            }
            return false;
        }

        public override int GetHashCode()
        {
            return stringOf().GetHashCode();
        }

        public override string ToString()
        {
            return stringOf();
        }

        private string stringOf()
        {
            // The type's ToString text, the id and the user id are joined with no separators, so
            // branch 12 for user 7 gives the type text followed by "127".
            return _type.ToString() + _id + _currentUserId.ToString();
        }
        
        /// <summary>
        /// 区域
        /// </summary>
        /// <returns></returns>
        public static CustomerOfflineTag CreateWithCity(string fullPath)
        {
            return new CustomerOfflineTag(DownloadType.City, fullPath);
        }
        
        /// <summary>
        /// 按营业部
        /// </summary>
        /// <returns></returns>
        public static CustomerOfflineTag CreateWithCompanyId(long companyId)
        {
            return new CustomerOfflineTag(DownloadType.Branch, companyId.ToString());
        }

        /// <summary>
        /// 用户清理本地数据触发 清理之前存的tag
        /// </summary>
        public static void Clear()
        {
            Preferences.Set(SAVE_KEY, "");
            _unique = "";
        }
    }
}
