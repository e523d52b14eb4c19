/*
 * A Grid that places each visible child in the next cell, filling the defined columns left to
 * right and adding rows as needed. Invisible children are passed to the base class unplaced.
 */
using System.Linq;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public class AutoFillGrid : Grid
    {
        protected override void OnChildAdded(Element child)
        {
            if (!(child is View v && v.IsVisible))
            {
                base.OnChildAdded(child);
                return;
            }

            OnNewChildSet(v);

            base.OnChildAdded(child);
        }

        private void OnNewChildSet(View child)
        {
            // The new child is already in Children, hence the minus one. For example, with 3
            // columns the 7th visible child gets index 6, which means row 2, column 0. At least
            // one ColumnDefinition must exist or the modulo divides by zero.
            var index = Children.Where(c => c.IsVisible).ToArray().Length - 1;

            var colNum = index % ColumnDefinitions.Count;
            var rowNum = index / ColumnDefinitions.Count;

            if (rowNum > RowDefinitions.Count - 1)
            {
                // A new row copies the height of the last existing row, or is Auto when there are
                // no rows yet.
                var heightMatch = RowDefinitions.Count > 0 ? RowDefinitions[RowDefinitions.Count - 1] : null;
                var rd = new RowDefinition
                {
                    Height = heightMatch != null ? heightMatch.Height : GridLength.Auto
                };
                RowDefinitions.Add(rd);
            }

            Grid.SetColumn(child, colNum);
            Grid.SetRow(child, rowNum);
        }
    }
}
