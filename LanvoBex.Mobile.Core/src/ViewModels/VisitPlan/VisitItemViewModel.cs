using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.VisitPlan
{
    /// <summary>
    /// One customer row of the visit plan page, for a real visit (with its sign-in and sign-out times) or a planned one.
    /// </summary>
    public class VisitItemViewModel
    {
        public string CustName { get; set; }

        public AllChannelType ChannelType { get; set; }

        public string CustTypeName { get; set; }

        public string CustCode { get; set; }

        public string CustPhotoUrl { get; set; }

        public string InStoreTime { get; set; }

        public string SignInTime { get; set; }

        public string SignOutTime { get; set; }

        public long StdCustId { get; set; }

        /// <summary>
        /// The channel icon beside the customer type, as the customer lists show it.
        /// </summary>
        public ImageSource ChannelTypeIcon
        {
            get
            {
                switch (ChannelType)
                {
                    case AllChannelType.Trandition: return "ICON_CHANNEL_TRANDITION";
                    case AllChannelType.Morden: return "ICON_CHANNEL_MORDEN";
                    case AllChannelType.OnLine: return "ICON_CHANNEL_ONLINE";
                }
                return "ICON_CHANNEL_SEPCIAL";
            }
        }
    }

    /// <summary>
    /// The visit plan page's tabs: real visits, then planned visits.
    /// </summary>
    public enum VisiItabEnum
    {
        Real = 0,
        Plan = 1
    }
}
