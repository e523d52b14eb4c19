/*
 * Event arguments carrying one boolean that is fixed at construction and read-only afterward.
 */
using System;

namespace LanvoBex.Mobile.Core.Views.Base
{
    public class LoadMoreArg : EventArgs
    {
        public LoadMoreArg(bool increasePage)
        {
            IncreasePage = increasePage;
        }
        /// <summary>
        /// Get-only, so handlers receiving these arguments cannot change it.
        /// </summary>
        public bool IncreasePage { get; }
    }
}
