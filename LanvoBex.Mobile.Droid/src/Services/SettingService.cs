/*
 * Stores the red-pack voice switch in a private SharedPreferences file; the switch reads as on
 * until a value has been saved.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Droid.Services
{
    public class SettingService : ISettingService
    {
        private ISharedPreferences sharedPreferences;
        public SettingService()
        {
            sharedPreferences = Application.Context.GetSharedPreferences("kx_setting", FileCreationMode.Private);
        }

        public bool IsRedPackVoiceOpen() => sharedPreferences.GetBoolean("key_redPack_voice", true);

        /// <summary>
        /// Apply updates the in-memory preferences at once and writes to disk in the background.
        /// </summary>
        public void SetRedPackVoiceOpen(bool value) => sharedPreferences.Edit().PutBoolean("key_redPack_voice", value).Apply();
    }
}
