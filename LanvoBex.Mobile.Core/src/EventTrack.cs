/*
 * Collects a named event with string-valued properties through chained calls, and Track then
 * reports it to App Center Analytics unless it is marked local-only. In debug mode, or when a
 * forced local save was requested, Track also writes one event row stamped with the stored user
 * and the app version, plus one row for each remaining property. Instances come only from New.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Service.Interfaces;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Common;
using System;
using LanvoBex.Mobile.Core.Seedwork;

namespace LanvoBex.Mobile.Core
{
  public sealed class EventTrack
  {
    /// <summary>
    /// Resolved once for the type, so every instance writes through the same local data service.
    /// </summary>
    private static readonly ILocalDataService _service = DependencyService.Resolve<ILocalDataService>();
    /// <summary>
    /// Keys kept out of the local property rows, matched ignoring case; the user keys repeat
    /// columns the event row already holds.
    /// </summary>
    private static readonly string[] _localIgnoreProperties = new[] { "UserId", "UserName", "RealName", "CompanyId", "CompanyName", "BelongType", "Idiom", "Manufacturer", "DeviceName", "DeviceModel", "DeviceType" };

    private EventTrack(string name)
    {
      Name = name;
    }

    private Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

    private string Name { get; }

    private bool SaveLocalOnly { get; set; }

    private bool ForceSave { get; set; }

    /// <summary>
    /// Stores the value as text under the name, so a repeated name keeps the last value. A blank
    /// name is ignored, and a null value makes ToString throw inside the try, so that name stays
    /// unset or keeps its earlier value.
    /// </summary>
    public EventTrack Property(string name, object value)
    {
      if (string.IsNullOrWhiteSpace(name))
        return this;

      try
      {
        if (value is string s)
          Properties[name] = s;
        else
          Properties[name] = value.ToString();
      }
      catch { }

      return this;
    }

    public EventTrack Property(KeyValuePair<string, object> item) => Property(item.Key, item.Value);

    public EventTrack Property(IDictionary<string, object> items)
    {
      if (items != null)
        foreach (var (key, value) in items)
          Property(key, value);

      return this;
    }

    public EventTrack WithUserInfo()
    {
      // BelongType comes from CompanyId: 0 and 1 each get their own label, and any other id, such
      // as 42, gets the third.
      return Property("UserId", PreferenceService.UserId)
          .Property("UserName", PreferenceService.UserName)
          .Property("RealName", PreferenceService.Name)
          .Property("CompanyId", PreferenceService.CompanyId)
          .Property("CompanyName", PreferenceService.CompanyName)
          .Property("BelongType", PreferenceService.CompanyId == 0 ? "未知" : PreferenceService.CompanyId == 1 ? "集团" : "经销商");
    }

    public EventTrack WithDeviceInfo()
    {
      var deviceInfoService = DependencyService.Get<IDeviceInfoService>();
      // If the service is not registered the id is null, and Property then drops both id keys;
      // otherwise the same id is stored under two names.
      var deviceId = deviceInfoService?.DeviceUUId;

      return Property("Idiom", DeviceInfo.Idiom)
          .Property("Manufacturer", DeviceInfo.Manufacturer)
          .Property("DeviceName", DeviceInfo.Name)
          .Property("DeviceModel", DeviceInfo.Model)
          .Property("DeviceType", DeviceInfo.DeviceType)
          .Property("DeviceId", deviceId)
          .Property("uuid", deviceId)
            ;
    }

    public EventTrack WithNetworkAccess()
    {
      return Property("NetworkAccess", Connectivity.NetworkAccess)
          .Property("ConnectionProfiles", Connectivity.ConnectionProfiles?.Splice(","));
    }

    public EventTrack WithNetworkAccess(NetworkAccess connectivity, IEnumerable<ConnectionProfile> profiles)
    {
      return Property("NetworkAccess", connectivity)
          .Property("ConnectionProfiles", profiles?.Splice(","));
    }

    public EventTrack Json(string name, object value)
    {
      // A null value serializes to the text null, so unlike Property the key is still set.
      var json = JsonConvert.SerializeObject(value);
      return Property(name, json);
    }

    /// <summary>
    /// Skips App Center. Without force the local write still needs debug mode, so outside debug
    /// mode such an event is recorded nowhere.
    /// </summary>
    public EventTrack LocalOnly(bool force = false)
    {
      SaveLocalOnly = true;
      ForceSave = force;
      return this;
    }

    public static EventTrack New(string name)
    {
      return new EventTrack(name);
    }

    /// <summary>
    /// async void: the caller cannot await the local write, and the empty catch swallows any
    /// failure from Analytics, id generation or the store.
    /// </summary>
    public async void Track()
    {
      try
      {
        if (!SaveLocalOnly)
          Analytics.TrackEvent(Name, Properties);

        if (!GlobalSettings.DebugMode && !ForceSave)
          return;

        var entity = new EventEntity() {
          Id = Snowflake.GetInstance().Next(),
                    Name = this.Name,
                UserId = PreferenceService.UserId,
                UserName = PreferenceService.UserName,
                RealName = PreferenceService.Name,
                CompanyId = PreferenceService.CompanyId,
                CompanyName = PreferenceService.CompanyName,
                Version = $"{AppInfo.VersionString}-{AppInfo.BuildString}",
                  CreateTime = DateTime.Now
        };

        // Each property row gets its own Snowflake id, and its EventId points at the event row.
        var properties = Properties.Where(t => !_localIgnoreProperties.Contains(t.Key, StringComparer.OrdinalIgnoreCase)).Select(t => new EventPropertyEntity() { Id = Snowflake.GetInstance().Next(), EventId = entity.Id, Name = t.Key, Value = t.Value }).ToList();
        await _service.RunTruncationAsync(context =>
        {
          context.Insert(entity);
          if (properties.Count > 0)
            context.InsertAll(properties);
        });
      }
      catch
      {
      }
    }

  }
}
