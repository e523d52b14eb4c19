/*
 * Copies a fixed list of settings out of the plain Xamarin.Essentials Preferences store into
 * EncryptedPreferences, once per install, as recorded by a flag in the encrypted store. Callers
 * reach the single shared instance through Instance and call MigrationToEncryptedPreferences. That
 * method checks the flag, then walks MigrationList: each key still present is read with the getter
 * for its declared type, written to the encrypted store and deleted from the plain one. The flag
 * is written only after the loop, so a run that throws part way leaves it unset and the next call
 * carries on with the keys not yet removed.
 */
using LanvoBex.Mobile.Core.Services;
using Xamarin.Essentials;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class PreferencesHelper
    {
        /// <summary>
        /// Name of the boolean completion flag; it is kept in EncryptedPreferences, so the removals
        /// from the plain store never touch it.
        /// </summary>
        const string MigrationKey = "MigrationKey";

        /// <summary>
        /// The true argument makes the Lazy thread-safe, so concurrent first reads of Instance
        /// still create only one PreferencesHelper.
        /// </summary>
        private static Lazy<PreferencesHelper> _instance = new Lazy<PreferencesHelper>(() => new PreferencesHelper(), true);
        public static PreferencesHelper Instance
        {
            get { return _instance.Value; }
        }

        public void MigrationToEncryptedPreferences()
        {
            // Defaults to false, so a device that has never finished the migration goes on into
            // the loop.
            var finished = EncryptedPreferences.Get(MigrationKey, false);

            if (finished)
            {
                return;
            }

            foreach (var t in MigrationList)
            {
                var key = t.Item1;
                // Every entry in MigrationList carries null here, and it is passed unchanged as
                // the third argument to EncryptedPreferences.Set.
                var defaultValue = t.Item3;
                var type = t.Item2;

                // Keys missing from the plain store are skipped, including any that an earlier
                // interrupted run already moved and removed.
                if (Preferences.ContainsKey(key))
                {
                    // The getter has to match the stored type, so the declared Type picks the
                    // overload; for example "Profile.ORG_ID" is declared long and goes through the
                    // 0L branch.
                    if (type == typeof(string))
                    {
                        // The fallback value matters only for a missing key, and ContainsKey has
                        // already ruled that out.
                        var v = Preferences.Get(key, string.Empty);

                        EncryptedPreferences.Set(key, v, defaultValue);
                    }
                    else if (type == typeof(bool))
                    {
                        var v = Preferences.Get(key, false);

                        EncryptedPreferences.Set(key, v, defaultValue);
                    }
                    else if (type == typeof(int))
                    {
                        var v = Preferences.Get(key, 0);

                        EncryptedPreferences.Set(key, v, defaultValue);
                    }
                    else if (type == typeof(double))
                    {
                        var v = Preferences.Get(key, 0d);

                        EncryptedPreferences.Set(key, v, defaultValue);
                    }
                    else if (type == typeof(float))
                    {
                        var v = Preferences.Get(key, 0f);

                        EncryptedPreferences.Set(key, v, defaultValue);
                    }
                    else if (type == typeof(long))
                    {
                        var v = Preferences.Get(key, 0L);

                        EncryptedPreferences.Set(key, v, defaultValue);
                    }
                    else if (type == typeof(DateTime))
                    {
                        var v = Preferences.Get(key, DateTime.MinValue);

                        EncryptedPreferences.Set(key, v ,defaultValue);
                    }

                    // Runs for every present key after its copy; a key whose declared type matched
                    // none of the branches would be removed without being copied.
                    Preferences.Remove(key);
                }
            }

            // Marks completion, so later calls return at the flag check without reading or writing
            // either store.
            EncryptedPreferences.Set(MigrationKey, true);
        }

        /// <summary>
        /// Each tuple holds the key, its value type and the third Set argument. A new entry needs a
        /// type that one of the branches handles: string, bool, int, double, float, long or
        /// DateTime.
        /// </summary>
        List<Tuple<string, Type, string>> MigrationList = new List<Tuple<string, Type, string>>()
        {
            new Tuple<string, Type, string>("save_location", typeof(string), default(string)),
            new Tuple<string, Type, string>("permissionStoreKey", typeof(string), default(string)),
            new Tuple<string, Type, string>("Version", typeof(int), default(string)),
            new Tuple<string, Type, string>("Profile.ORG_ID", typeof(long), default(string)),
            new Tuple<string, Type, string>("Profile.ORG_NAME", typeof(string), default(string)),
            new Tuple<string, Type, string>("username", typeof(string), default(string)),
            new Tuple<string, Type, string>("password", typeof(string), default(string)),
            new Tuple<string, Type, string>("Token", typeof(string), default(string)),
            new Tuple<string, Type, string>("RefreshToken", typeof(string), default(string)),
            new Tuple<string, Type, string>("Expiresln", typeof(DateTime), default(string)),
            new Tuple<string, Type, string>("TokenInvalidTimeOutKey", typeof(long), default(string)),
            new Tuple<string, Type, string>("TokenIssueTime", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.Id", typeof(long), default(string)),
            new Tuple<string, Type, string>("Profile.UserName", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.Name", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.PhoneNumber", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.CompanyId", typeof(long), default(string)),
            new Tuple<string, Type, string>("Profile.IsAdmin", typeof(bool), default(string)),
            new Tuple<string, Type, string>("Profile.EmployeeId", typeof(long), default(string)),
            new Tuple<string, Type, string>("Profile.EmployeeCode", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.EmployeeRemark", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.EmployeeOrgId", typeof(long), default(string)),
            new Tuple<string, Type, string>("Profile.ProfileOrgName", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.BelongType", typeof(int), default(string)),
            new Tuple<string, Type, string>("Profile.EmployeeType", typeof(int), default(string)),
            new Tuple<string, Type, string>("Profile.EmployeeCompanyName", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.CustType", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.EmployeeDetailTypes", typeof(string), default(string)),
            new Tuple<string, Type, string>("Profile.IsEnableDomainLogin", typeof(bool), default(string)),
            new Tuple<string, Type, string>("Profile.EmployeeName", typeof(string), default(string)),
            new Tuple<string, Type, string>("remember", typeof(bool), default(string)),
            new Tuple<string, Type, string>("NotSignedOutDate", typeof(DateTime), default(string)),
            new Tuple<string, Type, string>("LeastAddressLocationKey", typeof(string), default(string)),
            new Tuple<string, Type, string>("DownloadComplete", typeof(bool), default(string)),
            new Tuple<string, Type, string>("Key.Fast.L.U", typeof(string), default(string)),
            new Tuple<string, Type, string>("Key.Fast.P.W", typeof(string), default(string)),
        };
    }
}
