/*
 * Supplies AMap marker info windows by inflating one layout once and reusing it for every marker,
 * replacing only the title text on each call.
 */
using Com.Amap.Api.Maps.Model;
using Android.Views;
using Android.Widget;
using LanvoBex.Mobile.Droid.Extension;
using Android.App;
using LanvoBex.Mobile.Droid.Views.Common;

namespace LanvoBex.Mobile.Droid.Views.AMap
{
    public class CustomAmapWindowInfoAdapter : Java.Lang.Object, Com.Amap.Api.Maps.AMap.IInfoWindowAdapter
    {
        private Android.Views.View customView = null; 
        public CustomAmapWindowInfoAdapter()
        {
      
        }

        public View GetInfoContents(Marker p0)
        {
            
            return null;
        }

        public View GetInfoWindow(Marker p0)
        {
            CommonViewHolder holder;
            // The holder is stored as a tag on the view, so later calls fetch it there instead of
            // creating a new one for the same view.
            if (customView == null)
            {
              customView = LayoutInflater.From(Application.Context).Inflate(Resource.Layout.customer_amap_infowindow, null);
              holder = new CommonViewHolder(customView);
              customView.SetTag(Resource.Id.tag_viewholder, holder);
            }
            else
            {
              holder = customView.GetTag(Resource.Id.tag_viewholder) as CommonViewHolder;
            }  
            holder.GetView<TextView>(Resource.Id.customwindow_title).Text = p0.Title;
         
            return customView;
        }
    }
}
