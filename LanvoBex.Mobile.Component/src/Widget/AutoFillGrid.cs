/*
 * Grid that places its children row by row, in child order, across its declared columns, adding
 * rows as needed.
 */
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget
{
    /// <summary>
    /// 自动填充Grid
    ///说明：如果需要使用自动填充，需要确保，Row与Column都没有被设置值，如果设置了的话
    ///就不会自动调整位置
    /// </summary>
    public class AutoFillGrid : Grid
    {
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            //设置所有子元素的位置信息
            for (int i = 0; i < Children.Count; i++)
            {
                View element = Children[i];
                // With 3 columns, child 7 goes to column 7 % 3 = 1 and row 7 / 3 = 2. Positions
                // are recomputed on every layout pass, so removing a child shifts every later
                // child back one cell.
                int column = i % ColumnDefinitions.Count;//计算列
                int row = i / ColumnDefinitions.Count;//计算行
                //如果目标行超出目前的行数
                // 开始自动场地行
                if (row > RowDefinitions.Count - 1)
                {
                    // A new row copies the last row's height, or uses Auto when there are no rows
                    // yet. Rows are only added here, never removed.
                    var lastRowDef = RowDefinitions.Count > 0 ? RowDefinitions[RowDefinitions.Count - 1] : default;
                    var rowDef = new RowDefinition()
                    {
                        Height = lastRowDef?.Height ?? GridLength.Auto
                    };
                    RowDefinitions.Add(rowDef);
                }
                //设置列
                Grid.SetColumn(element, column);
                Grid.SetRow(element, row);
            }
            base.LayoutChildren(x, y, width, height);
        }

        protected override void OnChildRemoved(Element child, int oldLogicalIndex)
        {
            base.OnChildRemoved(child, oldLogicalIndex);
        }
    }
}
