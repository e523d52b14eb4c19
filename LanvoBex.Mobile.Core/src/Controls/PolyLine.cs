/*
 * Describes a line or closed outline to draw on a map: its points, colour, width and dash style.
 * The private constructor means code outside the class can only build one through Create, where
 * width defaults to 12 and both style flags start off.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Models.Map;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public class PolyLine
    {
        private PolyLine()
        {
        }

        public List<Latlng> Points { get; set; }

        public Color Color { get; set; }

        public float Width { get; set; }

        public bool IsDottedLine { get; set; }

        /// <summary>
        /// Drawn as a closed outline rather than an open route.
        /// </summary>
        public bool IsPolygon { get; set; }

        /// <summary>
        /// The given list is stored as is, not copied, so later changes to it show up in Points.
        /// </summary>
        public static PolyLine Create(List<Latlng> points, Color color, float width = 12f, bool isDottedLine = false, bool isPolygon = false)
        {
            return new PolyLine()
            {
                Points = points,
                Color = color,
                Width = width,
                IsDottedLine = isDottedLine,
                IsPolygon = isPolygon
            };
        }
    }
}
