/*
 * Geofence contract: add a circular fence from a center point, a radius and a caller id, remove
 * one or all fences, and choose which transitions trigger. Listeners hear status changes per fence
 * id, and add results carry an error code, the fences created and the customer id.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Shared;

namespace LanvoBex.Mobile.Core.Services
{
    public delegate void GeoFenceStatusChanged(string geoCustomId, GeoFence geoFenceState);
    public delegate void AddGeoFenceHandler(AddGeoFenceErrorCode errorCode, IList<GeoFence> addGeoFence, string customerId);

    public interface IGeoFenceService
    {
        void AddGeoFence(Point point, float radius, string geoCustomId);

        void RemoveGeoFence(GeoFence geoFence);

        void RemoveAllGeoFence();

        void SetActiveAction(GeoFenceActiveAction fenceActiveAction);

        event GeoFenceStatusChanged GeoFenceStatusChanged;

        event AddGeoFenceHandler AddGeoFenceHandler;

    }
}
