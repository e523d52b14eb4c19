/*
 * Attribute that tags a job with an identity and optional Interval or Cron settings; DelayMinutes
 * defaults to 5 and Interval to 0.
 */
using System;

namespace LanvoBex.Mobile.Core
{
    public class AutomaticUpdateJobAttribute : Attribute
    {
        public AutomaticUpdateJobAttribute(string identity)
        {
            Identity = identity;
        }

        public string Identity { get; }

        public int Interval { get; set; }

        public string Cron { get; set; }

        public int DelayMinutes { get; set; } = 5;
    }
}
