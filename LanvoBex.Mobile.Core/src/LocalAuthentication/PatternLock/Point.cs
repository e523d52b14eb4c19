/*
 * Immutable grid cell of one pattern dot: a string Id with its column and row, all set once by the
 * constructor.
 */
namespace LanvoBex.Mobile.Core.LocalAuthentication.PatternLock
{
    public class Point
    {
        public Point(string id, int column, int row)
        {
            Id = id;
            Column = column;
            Row = row;
        }
        public int Column { get; }

        public int Row { get; }

        public string Id { get; }
    }
}
