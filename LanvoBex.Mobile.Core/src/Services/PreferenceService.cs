/*
 * Holds the signed-in session in static properties backed by Xamarin.Essentials Preferences:
 * tokens and their expiry, the user profile, remembered-password and fast-login flags, the last
 * location, and a few app settings. Init must run at startup; it migrates stored values first and
 * then loads the location, token and profile into memory. Some properties are cached in memory and
 * written through by the Save methods. Others read Preferences on every access, so they show a new
 * value as soon as it is stored. Gesture and biometric keys embed UserId, so they address the
 * right account only after the profile is loaded or saved.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Core.LocalAuthentication;
using LanvoBex.Mobile.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// Static, so every page and service shares one copy of the session state.
    /// </summary>
    public static class PreferenceService
    {
        //数据格式版本，用于兼容数据
        const int Version = 1;

        //Token
        const string TokenKey = "Token";

        /// <summary>
        /// Holds the stored data-format number. CheckVersion compares it with Version and then
        /// overwrites it.
        /// </summary>
        const string VersionKey = "Version";

        const string RefreshTokenKey = "RefreshToken";

        /// <summary>
        /// Stored expiry values are found only under this exact string, so renaming it would make
        /// LoadToken fall back to its default.
        /// </summary>
        const string TokenExpireTimeKey = "Expiresln";

        /// <summary>
        /// token过期倒数计时
        /// </summary>
        const string TokenInvalidTimeOutKey = "TokenInvalidTimeOutKey";

        //L-PROFILE
        const string ProfileIdKey = "Profile.Id";
        /// <summary>
        /// Loads fall back to defaults for any key they do not find. Changing one of these strings
        /// makes previously saved profile values look absent.
        /// </summary>
        const string ProfileUserNameKey = "Profile.UserName";
        const string ProfileNameKey = "Profile.Name";
        const string ProfilePhoneNumberKey = "Profile.PhoneNumber";
        const string ProfileCompanyIdKey = "Profile.CompanyId";

        /// <summary>
        /// 是否为管理员
        /// </summary>
        const string ProfileIsAdminKey = "Profile.IsAdmin";

        const string ProfileEmployeeIdKey = "Profile.EmployeeId";
        const string ProfileEmployeelCodeKey = "Profile.EmployeeCode";
        const string ProfileEmployeelRemarkKey = "Profile.EmployeeRemark";
        const string ProfileOrgIdKey = "Profile.EmployeeOrgId";
        const string ProfileOrgNameKey = "Profile.ProfileOrgName";
        const string ProfileBelongType = "Profile.BelongType";
        const string ProfileEmployeeTypeKey = "Profile.EmployeeType";
        const string ProfileEmployCompanyNameKey = "Profile.EmployeeCompanyName";
        const string ProfileCustTypeKey = "Profile.CustType";
        const string ProfileEmployeeDetailTypesKey = "Profile.EmployeeDetailTypes";
        const string ProfilesIsEnableDomainLoginKey = "Profile.IsEnableDomainLogin";
        const string ProfileEmployeeNameKey = "Profile.EmployeeName";
        const string ProfileDefaultBranchIdKey = "Profile.DefaultBranchId";

        /// <summary>
        /// The value under this key is DES-encrypted; ReadStoredPassword decrypts it.
        /// </summary>
        const string PASSWORD_KEY = "password"; //记住的密码
        const string REMEMBER_KEY = "remember"; //记住密码

        /// <summary>
        /// Holds the date written by TodayNotSignedOut, which compares it with DateTime.Today.
        /// </summary>
        const string NotSignedOutDateKey = "NotSignedOutDate";

        const string LeastAddressLocationKey = "LeastAddressLocationKey";

        //是否下载完成标识
        const string DownloadCompletedKey = "DownloadComplete";

        /// <summary>
        /// 红包音效默认开启
        /// </summary>
        const string OpenPackSoundKey = "OpenPackSoundKey";

        /// <summary>
        /// 快捷登录中的账号
        /// </summary>
        public const string KeyFastLoginUserName = "Key.Fast.L.U";

        /// <summary>
        /// LoadToken treats a missing value under KeyFastLoginUserName as data from an older
        /// install and clears the token.
        /// </summary>
        public const string KeyFastLoginPassword = "Key.Fast.P.W";

        /// <summary>
        /// The in-memory token values are set together by SaveToken, LoadToken and ClearToken.
        /// </summary>
        public static string Token { get; private set; }

        public static string RefreshToken { get; private set; }

        /// <summary>
        /// Local time computed as DateTime.Now plus ExpiresIn seconds. It is default(DateTime)
        /// after ClearToken or when never saved.
        /// </summary>
        public static DateTime TokenExpireTime { get; private set; }


        /// <summary>
        /// token过期倒数计时（秒）
        /// </summary>
        public static long TokenInvalidTimeOut { get; private set; }

        /// <summary>
        /// Each value is set in memory and then written to Preferences, so the two stay in step.
        /// Example: ExpiresIn 7200 saved at 10:00 gives TokenExpireTime 12:00 and
        /// TokenInvalidTimeOut 7200.
        /// </summary>
        public static void SaveToken(TokenResultDto token)
        {
            // The issue time is only used for the debug log line.
            var tokenIssueTime = TokenHelper.GetIssueTime(token.AccessToken);

            Logging.Logger.Debug($"当前Token颁发时间{tokenIssueTime}");

            Token = token.AccessToken;
            Preferences.Set(TokenKey, Token);
            RefreshToken = token.RefreshToken;
            Preferences.Set(RefreshTokenKey, RefreshToken);
            TokenExpireTime = DateTime.Now.AddSeconds(token.ExpiresIn);
            Preferences.Set(TokenExpireTimeKey, TokenExpireTime);
            TokenInvalidTimeOut = token.ExpiresIn;
            Preferences.Set(TokenInvalidTimeOutKey, TokenInvalidTimeOut);
        }

        /// <summary>
        /// The values written here match the defaults LoadToken uses: null tokens, default DateTime
        /// and -1. A cleared token and a never-saved token therefore load the same way.
        /// </summary>
        public static void ClearToken()
        {
            Token = null;
            Preferences.Set(TokenKey, null);
            RefreshToken = null;
            Preferences.Set(RefreshTokenKey, null);
            //过期时间置成空
            TokenExpireTime = default(DateTime);
            Preferences.Set(TokenExpireTimeKey, TokenExpireTime);
            TokenInvalidTimeOut = -1L;
            Preferences.Set(TokenInvalidTimeOutKey, TokenInvalidTimeOut);
        }

        /// <summary>
        /// The order matters. CheckVersion must rewrite stored values before anything reads them.
        /// LoadProfile sets UserId, which the gesture and biometric keys depend on.
        /// </summary>
        public static void Init()
        {
            CheckVersion();
            LoadLeastAddressLocation();
            LoadToken();
            LoadProfile();
        }
        /// <summary>
        /// A missing version reads as 0. Below Version, each numeric profile and timeout key is
        /// read as long with 0 as default and written back, so it holds a long afterwards. The
        /// version is then stamped. A stored number above Version skips the migration but is still
        /// overwritten with Version.
        /// </summary>
        static void CheckVersion()
        {
            var ver = Preferences.Get(VersionKey, 0);
            if (ver == Version)
            {
                //已经是最新版本
                return;
            }


            if (ver < Version)
            {
                //从老版本升级
                var tempOrgId = Preferences.Get(ProfileOrgIdKey, 0L);
                var tempTime = Preferences.Get(TokenInvalidTimeOutKey, 0L);
                var tempCompanyId = Preferences.Get(ProfileCompanyIdKey, 0L);
                var profileId = Preferences.Get(ProfileIdKey, 0L);
                var profileEmpId = Preferences.Get(ProfileEmployeeIdKey, 0L);

                Preferences.Set(ProfileOrgIdKey, tempOrgId);
                Preferences.Set(TokenInvalidTimeOutKey, tempTime);
                Preferences.Set(ProfileCompanyIdKey, tempCompanyId);
                Preferences.Set(ProfileIdKey, profileId);
                Preferences.Set(ProfileEmployeeIdKey, profileEmpId);
            }

            Preferences.Set(VersionKey, Version);

        }
        /// <summary>
        /// The defaults used here are the same values ClearToken writes.
        /// </summary>
        static void LoadToken()
        {
            Token = Preferences.Get(TokenKey, null);
            RefreshToken = Preferences.Get(RefreshTokenKey, null);
            TokenExpireTime = Preferences.Get(TokenExpireTimeKey, default(DateTime));
            TokenInvalidTimeOut = Preferences.Get(TokenInvalidTimeOutKey, -1L);
            //为了兼容老版本，如果有Token但是以前登录信息不存在，表示以前没有存入Token过期时间，清除Token
            if (!string.IsNullOrEmpty(Token) && string.IsNullOrEmpty(Preferences.Get(KeyFastLoginUserName, null)))
            {
                // Example: an install that has a stored token but no fast-login user name loses
                // the token. The user must then sign in again.
                ClearToken();
            }
        }

        /// <summary>
        /// 获取用户编号
        /// </summary>
        public static long Id { get; private set; }

        /// <summary>
        /// Same value as Id. The gesture and biometric key names are built from it.
        /// </summary>
        public static long UserId => Id;

        /// <summary>
        /// 获取用户名
        /// </summary>
        public static string UserName { get; private set; }

        public static string Name { get; private set; }
        public static string EmployeeName { get; private set; }

        /// <summary>
        /// 获取手机号
        /// </summary>
        public static string PhoneNumber { get; private set; }

        /// <summary>
        /// 获取公司编号
        /// </summary>
        public static long CompanyId { get; private set; }

        public static bool IsAdmin { get; private set; }

        /// <summary>
        /// Read from Preferences on every access, as written by SaveProfile.
        /// </summary>
        public static bool IsEnableDomainLogin => Preferences.Get(ProfilesIsEnableDomainLoginKey, false);

        //如果Profile.UserId等于0 表示非系统用户, 如果 IsAdmin为true表示为管理员账号， 非管理员账号需要判断员工 ？
        public static bool NotEmployee => IsAdmin || EmployeeId == 0;

        /// <summary>
        /// 当前员工的Id
        /// </summary>
        public static long EmployeeId { get; private set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public static long OrgId => Preferences.Get(ProfileOrgIdKey, 0L);

        /// <summary>
        /// 经销商名称
        /// </summary>
        public static string OrgName => Preferences.Get(ProfileOrgNameKey, String.Empty);

        /// <summary>
        /// 员工所属工号
        /// </summary>
        public static string EmployCode => Preferences.Get(ProfileEmployeelCodeKey, null);

        /// <summary>
        /// 员工类型备注（禁止输入修改）
        /// </summary>
        public static string EmployRemark => Preferences.Get(ProfileEmployeelRemarkKey, null);

        /// <summary>
        /// Returns -1 when nothing is stored, so IsBussinessDistributor and IsGroupUser are both
        /// false before a profile is saved.
        /// </summary>
        public static int BelongType => Preferences.Get(ProfileBelongType, -1);

        /// <summary>
        /// 是否是经销商门店
        /// </summary>
        public static bool IsBussinessDistributor => BelongType == 2;

        /// <summary>
        /// Written only by SaveIsCompositeFurNet and read live by IsCompositeFurNetExists.
        /// </summary>
        const string CompositeFurNetKey = "Profile.IsCompositeFurNet";

        /// <summary>
        /// Whether the user's region runs the composite store network, as last fetched (false
        /// until it is saved as true).
        /// </summary>
        public static bool IsCompositeFurNetExists => Preferences.Get(CompositeFurNetKey, false);

        /// <summary>
        /// Stored only, with no cached copy; IsCompositeFurNetExists reflects it on the next read.
        /// </summary>
        public static void SaveIsCompositeFurNet(bool isCompositeFurNet) => Preferences.Set(CompositeFurNetKey, isCompositeFurNet);

        /// <summary>
        /// 是否是经销商员工
        /// </summary>
        public static bool IsDistributorEmployee => IsBussinessDistributor && EmployeeId != 0;

        /// <summary>
        /// 是否是集团员工
        /// </summary>
        public static bool IsGroupUser => BelongType == 1;

        /// <summary>
        /// 员工类型
        /// </summary>
        public static int EmployType => Preferences.Get(ProfileEmployeeTypeKey, 0);

        /// <summary>
        /// 经销商客户类型和集团用户的科目集
        /// 该集合的值为CustType的接口Enum值
        /// </summary>
        public static List<EmployeeCustomerType> EmployeeCustomerTypes { get; private set; }

        /// <summary>
        /// 经销商客户类型和集团用户的科目集
        /// 该集合的值为CustType的接口Enum值
        /// </summary>
        public static List<EmployeeDetailType> EmployeeDetailTypes { get; private set; }

        /// <summary>
        /// 员工所属公司
        /// </summary>
        public static string CompanyName => Preferences.Get(ProfileEmployCompanyNameKey, null);

        /// <summary>
        /// 判断是否是经销商员工
        /// 经销商保存的客户类型目前只有分公司客户类型 和 默认无用的客户类型
        /// 当前集团登录， 则返回 false
        /// </summary>
        public static bool IsSubsidiaryEmployeeType
        {
            // EmployeeCustomerTypes is null only before SaveProfile or LoadProfile has run, since
            // both assign a list. If it contains BrisaRaSubCompanyEmpType, the result is true.
            // Otherwise the result depends on EmployeeDetailTypes containing Subsidiary. Example:
            // customer types [] and detail types [Subsidiary] give true, and [] and [] give false.
            get
            {
                //当前为本账户登录
                if (EmployeeCustomerTypes != null)
                {
                    //经销商是否未保存分公司客户类型
                    if (!EmployeeCustomerTypes.Any(emp => emp == EmployeeCustomerType.BrisaRaSubCompanyEmpType))
                    {
                        //如果在则表示用户是来自于拆分后的用户，否则为拆分之前的老用户
                        return EmployeeDetailTypes.Any(emp => emp == EmployeeDetailType.Subsidiary);
                    }

                    return true;
                }

                // Reached only before any profile has been loaded or saved.
                return false;
            }
        }

        /// <summary>
        /// 员工的默认户头
        /// </summary>
        public static long DefaultBranchId => Preferences.Get(ProfileDefaultBranchIdKey, 0L);

        /// <summary>
        /// 员工类型含“其他”
        /// </summary>
        public static bool IsOtherEmployeeType => EmployeeDetailTypes?.Contains(EmployeeDetailType.Other) == true;

        /// <summary>
        /// 员工类型含“批发市场”
        /// </summary>
        public static bool IsWholesaleMarketEmployeeType => EmployeeDetailTypes?.Contains(EmployeeDetailType.WholesaleMarket) == true;

        /// <summary>
        /// 员工类型含“产品销售人员”
        /// </summary>
        public static bool IsProductSalesStaff => EmployeeDetailTypes?.Contains(EmployeeDetailType.ProductSalesStaff) == true;

        /// <summary>
        /// 记住密码状态
        /// </summary>
        public static bool IsRemberPassword => Preferences.Get(REMEMBER_KEY, false);

        /// <summary>
        /// Id, names, phone, admin flag and company are cached in memory and stored. Code, remark,
        /// org, belong type, employee type, company name and branch are only stored, and their
        /// properties read them live. Null type lists become empty lists before they are joined and
        /// stored.
        /// </summary>
        public static void SaveProfile(ProfileDto profile)
        {
            Id = profile.Id;
            Preferences.Set(ProfileIdKey, Id);
            Name = profile.Name;
            Preferences.Set(ProfileNameKey, Name);
            UserName = profile.UserName;
            Preferences.Set(ProfileUserNameKey, UserName);
            EmployeeId = profile.EmployeeId;
            Preferences.Set(ProfileEmployeeIdKey, EmployeeId);
            PhoneNumber = profile.PhoneNumber;
            Preferences.Set(ProfilePhoneNumberKey, PhoneNumber);
            IsAdmin = profile.IsAdmin;
            Preferences.Set(ProfileIsAdminKey, IsAdmin);
            CompanyId = profile.CompanyId;
            Preferences.Set(ProfileCompanyIdKey, CompanyId);

            Preferences.Set(ProfileEmployeelCodeKey, profile.EmployeeCode);
            Preferences.Set(ProfileEmployeelRemarkKey, profile.EmployeeRemark);
            Preferences.Set(ProfileOrgIdKey, profile.OrgDistributorId);
            Preferences.Set(ProfileOrgNameKey, profile.OrgDistributorName);
            Preferences.Set("Profile.ORG_ID", profile.OrgId);
            Preferences.Set("Profile.ORG_NAME", profile.OrgName);
            Preferences.Set(ProfileBelongType, profile.BelongType);
            Preferences.Set(ProfileEmployeeTypeKey, profile.EmployeeType);
            Preferences.Set(ProfileEmployCompanyNameKey, profile.CompanyName);
            Preferences.Set(ProfileDefaultBranchIdKey, profile.DefaultBranchId);

            EmployeeCustomerTypes = profile.AppCustTypeList ?? new List<EmployeeCustomerType>();
            EmployeeDetailTypes = profile.EmployeeTypeList ?? new List<EmployeeDetailType>();
            // Enum values are stored as their integer codes. Example: two types with values 1 and
            // 3 become "1,3", and an empty list becomes "".
            Preferences.Set(ProfileCustTypeKey, ConvertEmployeeCustomerTypesToString(EmployeeCustomerTypes.Cast<int>()));
            Preferences.Set(ProfileEmployeeDetailTypesKey,
                ConvertEmployeeCustomerTypesToString(EmployeeDetailTypes.Cast<int>()));

            Preferences.Set(ProfilesIsEnableDomainLoginKey, profile.IsEnableDomainLogin);

            EmployeeName = profile.EmployeeName;
            Preferences.Set(ProfileEmployeeNameKey, EmployeeName);

            // The fallback to Name applies in memory only. The stored value stays as the profile
            // sent it, so LoadProfile repeats the same fallback.
            if (string.IsNullOrEmpty(EmployeeName))
            {
                EmployeeName = Name;
            }
        }

        /// <summary>
        /// Joins the codes with a comma and no spaces. ConvertCustomerTypesStringToList splits on
        /// the same comma.
        /// </summary>
        static string ConvertEmployeeCustomerTypesToString(IEnumerable<int> custTypes)
        {
            var strs = custTypes.Select(custType => custType.ToString());
            return string.Join(",", strs);
        }

        /// <summary>
        /// Splits on commas and parses each piece as T. The TryParse result is ignored, so a piece
        /// that fails to parse becomes default(T) rather than being dropped. Example: "1,x" gives
        /// [value 1, default(T)].
        /// </summary>
        static List<T> ConvertCustomerTypesStringToList<T>(string custTypeStrings)
            where T : struct
        {
            var result = custTypeStrings?.Split(',')?.Select(typeStr =>
            {
                Enum.TryParse<T>(typeStr, out var type);
                return type;
            })?.ToList();

            // Only a null input reaches this branch and yields an empty list.
            if (result == null)
            {
                result = new List<T>();
            }

            return result;
        }

        /// <summary>
        /// Mirrors the cached part of SaveProfile. When nothing is stored, each field gets its
        /// default: 0, null or false.
        /// </summary>
        public static void LoadProfile()
        {
            Id = Preferences.Get(ProfileIdKey, 0L);
            Name = Preferences.Get(ProfileNameKey, null);
            UserName = Preferences.Get(ProfileUserNameKey, null);
            // Name is the default when the key is absent. The check below also covers a stored
            // empty name.
            EmployeeName = Preferences.Get(ProfileEmployeeNameKey, Name);

             
                if (string.IsNullOrEmpty(EmployeeName))
                {
                    EmployeeName = Name;
                }
               
                
            EmployeeId = Preferences.Get(ProfileEmployeeIdKey, 0L);
            PhoneNumber = Preferences.Get(ProfilePhoneNumberKey, null);
            IsAdmin = Preferences.Get(ProfileIsAdminKey, false);
            CompanyId = Preferences.Get(ProfileCompanyIdKey, 0L);

            // These are the comma-joined strings written by SaveProfile. Null, when never saved,
            // gives empty lists.
            var custTypes = Preferences.Get(ProfileCustTypeKey, null);
            var detailTypes = Preferences.Get(ProfileEmployeeDetailTypesKey, null);
            EmployeeCustomerTypes = ConvertCustomerTypesStringToList<EmployeeCustomerType>(custTypes);
            EmployeeDetailTypes = ConvertCustomerTypesStringToList<EmployeeDetailType>(detailTypes);
        }


        /// <summary>
        /// 获取已存储的密码
        /// </summary>
        public static string ReadStoredPassword()
        {
            // Empty when no password was remembered. Decryption runs only on a non-empty value.
            var encryptedPwd = Preferences.Get(PASSWORD_KEY, string.Empty);
            if (string.IsNullOrEmpty(encryptedPwd)) return string.Empty;
            var pwd = SecurityHelper.DecryptFromDes(encryptedPwd, "CHANGEME");
            return pwd;

        }

        /// <summary>
        /// 判断今天是否登陆过
        /// </summary>
        public static bool TodayNotSignedOut
        {
            // True only when the stored date equals today. Example: a value set yesterday reads
            // false today. A missing value reads as default(DateTime), and the key is then
            // removed.
            get
            {

                var value = Preferences.Get(NotSignedOutDateKey, default(DateTime));

                if (value == DateTime.Today)
                {
                    return true;
                }
                if (value == default(DateTime))
                {
                    Preferences.Remove(NotSignedOutDateKey);
                }

                return false;
            }
            // True stamps today's date. False removes the key, so the getter returns false.
            set
            {
                if (value)
                {
                    Preferences.Set(NotSignedOutDateKey, DateTime.Today);
                }
                else
                {
                    Preferences.Remove(NotSignedOutDateKey);
                }
            }
        }

        /// <summary>
        ///  保存最近一次的位置信息
        /// </summary>
        public static AMapLocationInfo LeastAddressLocation { get; private set; }

        /// <summary>
        /// Only successful fixes are kept, so a null location or a failed fix leaves the previous
        /// one in place. The property is updated at once, and serializing and writing happen on a
        /// thread-pool task.
        /// </summary>
        public static async Task SaveLeastAddressLocationAsync(AMapLocationInfo location)
        {
            if (location != null && location.ErrorCode == LocationErrorCode.Success)
            {
                LeastAddressLocation = location;
                await Task.Run(() =>
                {
                    var locationJson = JsonConvert.SerializeObject(location);
                    Preferences.Set(LeastAddressLocationKey, locationJson);
                });
            }
        }

        /// <summary>
        /// When nothing is stored, LeastAddressLocation stays null.
        /// </summary>
        static void LoadLeastAddressLocation()
        {
            var locationJson = Preferences.Get(LeastAddressLocationKey, null);
            if (!string.IsNullOrEmpty(locationJson))
            {
                LeastAddressLocation = JsonConvert.DeserializeObject<AMapLocationInfo>(locationJson);
            }
        }

        //获取是否下载完成
        public static bool IsDownloadCompleted => Preferences.Get(DownloadCompletedKey, false);

        /// <summary>
        /// Read back through IsDownloadCompleted, which defaults to false.
        /// </summary>
        public static void SetDownloadCompletedFlag(bool isCompleted)
        {
            Preferences.Set(DownloadCompletedKey, isCompleted);

        }


        /// <summary>
        /// 声音是否开启
        /// </summary>
        public static bool IsRedPackSoundOpen => Preferences.Get(OpenPackSoundKey, true);

        /// <summary>
        /// 设置声音是否开
        /// </summary>
        public static void SetRedPackSoundOpen(bool openSound)
        {
            // IsRedPackSoundOpen defaults to true until this has stored a value.
            Preferences.Set(OpenPackSoundKey, openSound);
        }


        #region 生物,图案手势密码

        /// <summary>
        /// 保存手势密码的Key
        /// </summary>
        static string KeyGesturePassword => $"Key.U_{UserId}.Password.Gesture";
        /// <summary>
        /// 保存是否启用手势密码的Key
        /// </summary>
        static string KeyIsSetGesturePassword => $"Key.U_{UserId}.Password.Gesture.IsSet";
        /// <summary>
        /// 保存是否启用生物登录的Key
        /// </summary>
        static string KeyIsSetBiometric => $"Key.U_{UserId}.Password.Biometric.IsSet";

        /// <summary>
        /// A non-empty password clears the remembered password first. A null or empty one is stored
        /// with IsSet false, so IsSetGesturePassword then reads false. Example: with UserId 42 the
        /// value goes under "Key.U_42.Password.Gesture".
        /// </summary>
        public static void SaveGesturePassword(string password)
        {
            if (!string.IsNullOrEmpty(password))
            {
                //成功时清除密码记录
                ClearInputPassword();
            }

            Preferences.Set(KeyGesturePassword, password);
            Preferences.Set(KeyIsSetGesturePassword, !string.IsNullOrEmpty(password));
        }

        public static string GetGesturePassword()
        {
            // Returns an empty string when this account has no gesture password stored.
            return Preferences.Get(KeyGesturePassword, "");
        }

        public static bool IsSetGesturePassword => Preferences.Get(KeyIsSetGesturePassword, false);

        /// <summary>
        /// Stored as an int and read with 0 as default, then cast to BiometricType. The setter
        /// clears the remembered password for any value it is given.
        /// </summary>
        public static BiometricType IsSetBiometricLogin
        {
            get => (BiometricType)Preferences.Get(KeyIsSetBiometric, 0);
            set
            {
                ClearInputPassword();
                //未登录时，开启生物登录
                Preferences.Set(KeyIsSetBiometric, (int)value);
            }
        }

        /// <summary>
        /// Removes the gesture and biometric keys only for the current UserId.
        /// </summary>
        static void ClearFastLoginInfo()
        {
            RemoveGesturePassword();
            RemoveBiometricSet();
        }

        /// <summary>
        /// 将保存密码置空
        /// </summary>
        public static void ClearInputPassword()
        {
            //退出移除记住密码
            Preferences.Remove(REMEMBER_KEY);
            // Once these keys are removed, IsRemberPassword reads false and ReadStoredPassword
            // returns an empty string.
            Preferences.Remove(PASSWORD_KEY);
            // The sign-in page keeps the remembered password in SecureStorage (LoginViewModel).
            SecureStorage.Remove(PASSWORD_KEY);
        }

        /// <summary>
        /// Unlike RemoveGesturePassword, this keeps the IsSet key as an explicit false and also
        /// clears the remembered password.
        /// </summary>
        public static void CloseGesturePassword()
        {
            ClearInputPassword();
            Preferences.Remove(KeyGesturePassword);
            Preferences.Set(KeyIsSetGesturePassword, false);
        }

        /// <summary>
        /// Deletes both keys, so IsSetGesturePassword falls back to its default of false.
        /// </summary>
        public static void RemoveGesturePassword()
        {
            Preferences.Remove(KeyGesturePassword);
            Preferences.Remove(KeyIsSetGesturePassword);
        }

        public static void RemoveBiometricSet()
        {
            // After removal, IsSetBiometricLogin reads 0.
            Preferences.Remove(KeyIsSetBiometric);
        }
        #endregion

        /// <summary>
        /// 清楚所有信息
        /// </summary>
        public static void ClearAll()
        {
            // The profile is not cleared here, so UserId still names the same account.
            // ClearFastLoginInfo therefore removes that account's gesture and biometric keys.
            ClearToken();
            #region 生物,图案手势密码
            //清除快捷登录信息
            ClearFastLoginInfo();
            #endregion
        }

    }

}
