/*
 * Android SYSTEM_UI_FLAG bit values as a plain enum. Each nonzero member is a single bit, so
 * members can be ORed together; VISIBLE is zero and means no flag is set.
 */
namespace LanvoBex.Mobile.Droid.Extension
{
    public enum SystemUiVisibiltyFlags
    {
        SYSTEM_UI_FLAG_VISIBLE = 0,
        SYSTEM_UI_FLAG_LOW_PROFILE = 1,
        SYSTEM_UI_FLAG_HIDE_NAVIGATION = 2,
        SYSTEM_UI_FLAG_FULLSCREEN = 4,
        SYSTEM_UI_FLAG_LAYOUT_STABLE = 256, // 0x00000100
        SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION = 512, // 0x00000200
        SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN = 1024, // 0x00000400
        SYSTEM_UI_FLAG_IMMERSIVE = 2048, // 0x00000800
        SYSTEM_UI_FLAG_IMMERSIVE_STICKY = 4096, // 0x00001000
        /// <summary>
        /// 8192 is 0x00002000, the next bit after IMMERSIVE_STICKY.
        /// </summary>
        SYSTEM_UI_FLAG_LIGHT_STATUS_BAR = 8192,
    }
}
