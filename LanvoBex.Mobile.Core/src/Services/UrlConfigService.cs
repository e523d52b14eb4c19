/*
 * Stores three optional URL overrides in Xamarin.Essentials Preferences. The getters map a missing
 * or empty value to null, and the setters remove the key for null or empty input, so an empty
 * string is never stored. ResetDebugUrls removes all three keys.
 */
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Services;

public class UrlConfigService : IUrlConfigService
{
    private const string KEY_VUE2_URL = "KEY_VUE2_URL";

    private const string KEY_WECOM_URL = "KEY_WECOM_URL";

    private const string KEY_VUE3_URL = "KEY_VUE3_URL";

    /// <summary>
    /// Reads with an empty default so a missing key and an empty value both return null.
    /// </summary>
    public string? GetVue2Url()
    {
        string stringValue = Preferences.Get("KEY_VUE2_URL", string.Empty);
        if (!string.IsNullOrEmpty(stringValue))
        {
            return stringValue;
        }
        return null;
    }

    /// <summary>
    /// Null or empty input removes the stored value instead of saving an empty string.
    /// </summary>
    public void SetVue2Url(string? url)
    {
        if (string.IsNullOrEmpty(url))
        {
            Preferences.Remove("KEY_VUE2_URL");
        }
        else
        {
            Preferences.Set("KEY_VUE2_URL", url);
        }
    }

    public string? GetWeComUrl()
    {
        string stringValue = Preferences.Get("KEY_WECOM_URL", string.Empty);
        if (!string.IsNullOrEmpty(stringValue))
        {
            return stringValue;
        }
        return null;
    }

    public void SetWeComUrl(string? url)
    {
        if (string.IsNullOrEmpty(url))
        {
            Preferences.Remove("KEY_WECOM_URL");
        }
        else
        {
            Preferences.Set("KEY_WECOM_URL", url);
        }
    }

    public string? GetVue3Url()
    {
        string stringValue = Preferences.Get("KEY_VUE3_URL", string.Empty);
        if (!string.IsNullOrEmpty(stringValue))
        {
            return stringValue;
        }
        return null;
    }

    public void SetVue3Url(string? url)
    {
        if (string.IsNullOrEmpty(url))
        {
            Preferences.Remove("KEY_VUE3_URL");
        }
        else
        {
            Preferences.Set("KEY_VUE3_URL", url);
        }
    }

    /// <summary>
    /// Clears all three overrides, after which each getter returns null.
    /// </summary>
    public void ResetDebugUrls()
    {
        Preferences.Remove("KEY_VUE2_URL");
        Preferences.Remove("KEY_WECOM_URL");
        Preferences.Remove("KEY_VUE3_URL");
    }
}
