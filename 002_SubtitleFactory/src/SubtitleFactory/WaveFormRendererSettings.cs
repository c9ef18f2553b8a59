using System.Drawing;

namespace SubtitleFactory
{
    /// <summary>
    /// How ImagePanel draws the waveform and its markers. Width is the number of peaks, TopHeight and
    /// BottomHeight the heights of the upper and lower half in pixels.
    /// </summary>
    public class WaveFormRendererSettings
    {
        public int Width;
        public int TopHeight;
        public int BottomHeight;
        public int PixelsPerPeak = 1;
        public Brush BackgroundBrush = new SolidBrush(Color.FromArgb(2, 18, 34));
        public Pen TopPeakPen = new Pen(Color.FromArgb(82, 176, 133));
        public Pen TipLinePen = new Pen(Color.FromArgb(240, 240, 240));
        public Pen StartNodePen = new Pen(Color.FromArgb(109, 244, 179));
        public Pen EndNodePen = new Pen(Color.FromArgb(244, 109, 109));
    }
}
