// The view models name the map's marker type plainly as MarkerInfo; it is the one nested in AMapView.
global using MarkerInfo = LanvoBex.Mobile.Core.Controls.AMapView.MarkerInfo;
