/*
 * Wraps the platform GeoFenceClient so shared code can add, remove and watch circular geofences.
 * AddGeoFence hands a point, radius and custom id to the client. The client's create callback
 * converts the returned fences to shared GeoFence objects, records successful ones in _geoFences,
 * and reports the outcome through AddGeoFenceHandler. Fence triggers arrive as ACTION_GEOFENCE
 * broadcasts on the nested GeoFenceReceiver, which looks the fence up in _geoFences and raises
 * GeoFenceStatusChanged. That dictionary is the only bridge between the two object models, so
 * triggers and RemoveGeoFence take effect only for fences that were added successfully through
 * this instance.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Com.Amap.Api.Fence;
using Com.Amap.Api.Location;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Droid.Extension;
using System;
using System.Collections.Generic;
using GeoFence = Com.Amap.Api.Fence.GeoFence;

namespace LanvoBex.Mobile.Droid.Services
{
    public class GeoFenceService :Java.Lang.Object,IGeoFenceService, IGeoFenceListener
    {
        public event GeoFenceStatusChanged GeoFenceStatusChanged;
        public event AddGeoFenceHandler AddGeoFenceHandler;

        public const string ACTION_GEOFENCE = "LanvoBex.Mobile.core.android.action.geofence";

        private GeoFenceClient _geoFenceClient;
        /// <summary>
        /// Maps each shared-model fence handed out in AddGeoFenceHandler to the native fence it was
        /// built from. Entries are added on successful creation and are not removed anywhere in
        /// this class, so lookups depend on the key type's equality.
        /// </summary>
        private Dictionary<LanvoBex.Mobile.Core.Shared.GeoFence, GeoFence> _geoFences = new Dictionary<LanvoBex.Mobile.Core.Shared.GeoFence, GeoFence>();

        private BroadcastReceiver _geoFenceReceiver;

        public GeoFenceService()
        {
            _geoFenceClient = new GeoFenceClient(Application.Context);
            _geoFenceClient.SetGeoFenceListener(this);

            // The pending intent and the receiver's filter below use the same action string; if
            // they differed, fence triggers would be broadcast with nothing listening for them.
            _geoFenceClient.CreatePendingIntent(ACTION_GEOFENCE);


            var intentFilter = new IntentFilter(ACTION_GEOFENCE);
            _geoFenceReceiver = new GeoFenceReceiver(this);
            Application.Context.RegisterReceiver(_geoFenceReceiver, intentFilter);

        }
        public void AddGeoFence(Core.Shared.Point point, float radius, string geoCustomId)
        {
            _geoFenceClient.AddGeoFence(new DPoint
            {
                Latitude = point.Lattitude,
                Longitude = point.Longtitude,
            }, radius, geoCustomId);
        }

        public void OnGeoFenceCreateFinished(IList<GeoFence> geoFences, int errCode, string customId)
        {
            // Error code 17 is dropped without raising AddGeoFenceHandler; every other code is
            // reported.
            if (errCode != 17)
            {
                List<LanvoBex.Mobile.Core.Shared.GeoFence> geoFenceList = new List<LanvoBex.Mobile.Core.Shared.GeoFence>();
                AddGeoFenceErrorCode addGeoFenceErrorCode;
                if (geoFences?.Count > 0)
                {
                    foreach (var geoFence in geoFences)
                    {
                        geoFenceList.Add(new LanvoBex.Mobile.Core.Shared.GeoFence(new LanvoBex.Mobile.Core.Shared.Point { Lattitude = geoFence.Center.Latitude, Longtitude = geoFence.Center.Longitude }, geoFence.FenceId, geoFence.CustomId));

                    }
                }
               
                if (errCode == 0)
                {
                    // On success the two lists are index-aligned: geoFenceList[i] was built from
                    // geoFences[i], so each shared fence becomes the key for its native source.
                    for (int i = 0; i < geoFences.Count; i++)
                    {
                        _geoFences[geoFenceList[i]] = geoFences[i];
                    }

                    addGeoFenceErrorCode = AddGeoFenceErrorCode.Success;
                }
                else if (errCode == 4)
                {
                    // Only codes 0 and 4 are told apart; any other code, e.g. 7, is reported as
                    // OtherError together with whatever fences were returned.
                    addGeoFenceErrorCode = AddGeoFenceErrorCode.NetworkError;
                }
                else
                {
                    addGeoFenceErrorCode = AddGeoFenceErrorCode.OtherError;
                }
                AddGeoFenceHandler?.Invoke(addGeoFenceErrorCode, geoFenceList, customId);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!disposing)
            {
                _geoFenceClient?.RemoveGeoFence();
                _geoFenceClient = null;
            }
            Application.Context.UnregisterReceiver(_geoFenceReceiver);
        }



        /// <summary>
        /// Looks up the native fence recorded for this shared fence; fences that are not in the map
        /// are ignored.
        /// </summary>
        public void RemoveGeoFence(LanvoBex.Mobile.Core.Shared.GeoFence geoFence)
        {
            if(_geoFences.TryGetValue(geoFence,out GeoFence gf))
            {
                _geoFenceClient.RemoveGeoFence(gf);
            }
        }
        /// <summary>
        /// Clears every fence from the client, while _geoFences keeps its entries.
        /// </summary>
        public void RemoveAllGeoFence()
        {
            _geoFenceClient.RemoveGeoFence();

        }

        public class GeoFenceReceiver : BroadcastReceiver
        {
            /// <summary>
            /// The weak reference means the registered receiver does not itself keep the service
            /// reachable; once the service is collected, broadcasts are ignored.
            /// </summary>
            private WeakReference<GeoFenceService> _geoFenceServiceReference;

            public GeoFenceReceiver(GeoFenceService geoFenceService)
            {
                _geoFenceServiceReference = new WeakReference<GeoFenceService>(geoFenceService);
            }

            public override void OnReceive(Context context, Intent intent)
            {
                // Acts only when the intent carries ACTION_GEOFENCE and the service is still
                // alive.
                if (intent != null && _geoFenceServiceReference.TryGetTarget(out GeoFenceService geoFenceService) && string.Equals(ACTION_GEOFENCE, intent.Action))
                {
                    //取出相对应的地理围栏触发
                    var bundle = intent.Extras;
                    Core.Shared.GeoFence geoFence=null;
                    if(bundle!=null)
                    {
                        var fence = (GeoFence)bundle.GetParcelable("fence");
                        var customId = bundle.GetString("customId");
                        // Linear scan matching the intent's native fence by Equals against the
                        // recorded values. The matched shared fence is passed to
                        // ApplyGeoFenceProperties together with the received fence, then raised
                        // with the broadcast's customId.
                        foreach (var item in geoFenceService._geoFences)
                        {
                            if(item.Value.Equals(fence))
                            {
                                geoFence = item.Key;
                                geoFence.ApplyGeoFenceProperties(fence);
                                break;
                            }
                        }
                    // No event is raised for fences this service did not record.
                    if(geoFence != null)
                        geoFenceService.GeoFenceStatusChanged?.Invoke(customId, geoFence);
                    }
                }
            }
         
          
        }

        public void SetActiveAction(GeoFenceActiveAction fenceActiveAction)
        {
            // Translates the shared flag enum to the client's bit mask. For example, ActionIn |
            // ActionStayed becomes GeofenceIn | GeofenceStayed, and with no flags set 0 is passed.
            int activeAction = 0;
            if ((fenceActiveAction & GeoFenceActiveAction.ActionIn) == GeoFenceActiveAction.ActionIn)
            {
                activeAction = activeAction | GeoFenceClient.GeofenceIn;
            }
            if ((fenceActiveAction & GeoFenceActiveAction.ActionOut) == GeoFenceActiveAction.ActionOut)
            {
                activeAction = activeAction | GeoFenceClient.GeofenceOut;
            }
            if ((fenceActiveAction & GeoFenceActiveAction.ActionStayed) == GeoFenceActiveAction.ActionStayed)
            {
                activeAction = activeAction | GeoFenceClient.GeofenceStayed;
            }
            _geoFenceClient.SetActivateAction(activeAction);

        }



     

    }
}
