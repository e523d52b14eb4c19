/*
 * Event data carrying an int and a GLMapState, captured once in the constructor and exposed
 * unchanged through getter-only properties.
 */
using System;
namespace Com.Renlera.Base.Amap.Mapcore.Interfaces
{
    public class AfterRendererOverEventArgs : System.EventArgs
	{
        private int p0;
        private Com.Renlera.Base.AE.Gmap.GLMapState p1;
        /// <summary>
        /// Both arguments are stored unchecked, so a null state makes P1 null.
        /// </summary>
        public AfterRendererOverEventArgs(int p0, Com.Renlera.Base.AE.Gmap.GLMapState p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }

        public int P0 { get{ return this.p0;} }
        public Com.Renlera.Base.AE.Gmap.GLMapState P1 { get{ return this.p1;} }
    }
}
