/*
 * Event data pairing an int with a GLMapState; the constructor fills both and the getter-only
 * properties expose them afterwards.
 */
using System;
namespace Com.Renlera.Base.Amap.Mapcore.Interfaces
{
    public class AfterDrawLabelEventArgs : System.EventArgs
	{
        private int p0;
        private Com.Renlera.Base.AE.Gmap.GLMapState p1;
        /// <summary>
        /// Takes both values as given with no checks, so P1 can be null.
        /// </summary>
        public AfterDrawLabelEventArgs(int p0, Com.Renlera.Base.AE.Gmap.GLMapState p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }

        public int P0 { get{ return this.p0;} }
        public Com.Renlera.Base.AE.Gmap.GLMapState P1 { get{ return this.p1;} }
    }
}
