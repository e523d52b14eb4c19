/*
 * Event data holding an int and a GLMapState, both set once by the constructor and read through
 * getter-only properties.
 */
using System;
namespace Com.Renlera.Base.Amap.Mapcore.Interfaces
{
    public class AfterDrawFrameEventArgs : System.EventArgs
	{
        private int p0;
        private Com.Renlera.Base.AE.Gmap.GLMapState p1;
        /// <summary>
        /// Stores both arguments unchecked, so a null state gives a null P1.
        /// </summary>
        public AfterDrawFrameEventArgs(int p0, Com.Renlera.Base.AE.Gmap.GLMapState p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }

        public int P0 { get{ return this.p0;} }
        public Com.Renlera.Base.AE.Gmap.GLMapState P1 { get{ return this.p1;} }
    }
}
