using System;

namespace LanvoBex.Mobile.Core.ALocation
{
    public class LocationOption
    {
        public LocationMode Mode { get; set; }

        public bool IsLocationOnce { get; set; }

        /// <summary>
        /// Starts at 20 seconds; nullable, so a request can carry no interval.
        /// </summary>
        public TimeSpan? Interval { get; set; } = TimeSpan.FromSeconds(20);

        public bool IsNeedAddress { get; set; }

        public bool UseCache { get; set; }

        public bool RunningBackground { get; set; }

        /// <summary>Whether the platform writes each location fix to the log.</summary>
        public bool Log { get; set; }
    }
}
