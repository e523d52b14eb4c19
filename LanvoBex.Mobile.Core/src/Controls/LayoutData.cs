using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Immutable grid metrics: the private setters are assigned only in the constructor.
    /// </summary>
    struct LayoutData
    {
        /// <summary>
        /// Number of children that take part in the grid layout.
        /// </summary>
        public int VisibleChildCount { get; private set; }

        /// <summary>
        /// The size of each cell in the grid.
        /// </summary>
        public Size CellSize { get; private set; }

        /// <summary>
        /// The number of rows in the grid.
        /// </summary>
        public int Rows { get; private set; }

        /// <summary>
        /// The number of columns in the grid.
        /// </summary>
        public int Columns { get; private set; }

        public LayoutData(int visibleChildCount, Size cellSize, int rows, int columns)
        {
            this.VisibleChildCount = visibleChildCount;
            this.CellSize = cellSize;
            this.Rows = rows;
            this.Columns = columns;
        }
    }
}
