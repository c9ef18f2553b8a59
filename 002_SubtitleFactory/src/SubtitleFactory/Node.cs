using System.Collections.Generic;
using System.Drawing;

namespace SubtitleFactory
{
    /// <summary>
    /// A sentence's start or end marker: a vertical line with a handle drawn inside the sentence. X is in
    /// canvas units at zoom 1. ImagePanel sets the two hit rectangles on every paint: Rectangle1 is the bar on
    /// the line and Rectangle2 the handle beside it.
    /// </summary>
    public class Node
    {
        public float X;
        public bool bStart;
        public RectangleF Rectangle1;
        public RectangleF Rectangle2;

        /// <summary>
        /// The width of the bar and of the handle.
        /// </summary>
        public static int Width()
        {
            return 5;
        }

        /// <summary>
        /// The height of the bar, and the width of bar and handle together.
        /// </summary>
        public static int Length()
        {
            return 2 * Width();
        }

        public bool Contains(PointF point)
        {
            return Rectangle1.Contains(point) || Rectangle2.Contains(point);
        }

        /// <summary>
        /// x is the marker's screen position and y the bottom of the marker area.
        /// </summary>
        public void draw(Graphics g, float x, float y, WaveFormRendererSettings settings)
        {
            Pen pen = bStart ? settings.StartNodePen : settings.EndNodePen;
            g.DrawLine(pen, x, 0, x, y);
            g.FillRectangle(pen.Brush, Rectangle1);
            g.FillRectangle(pen.Brush, Rectangle2);
        }
    }

    public class NodeComparer : IComparer<Node>
    {
        public int Compare(Node x, Node y)
        {
            return x.X.CompareTo(y.X);
        }
    }
}
