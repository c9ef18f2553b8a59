/*
 * Draws an audio waveform as a zoomable, horizontally scrolled strip and lays pairs of start and
 * end markers over it, each pair marking one subtitle sentence. Marker X values in _mNodes are in
 * unzoomed canvas units: painting multiplies them by Zoom and subtracts hScrollBar1.Value, and
 * mouse handlers undo the same mapping. Clicks and the play methods set PlayPosition and PlayNode,
 * seek Owner's reader and start the 10 ms PlayTimer. Each tick moves the play line and pauses
 * playback once it reaches PlayNode. Marker edits call back into Owner so its text lines keep the
 * same numbering, and save writes the pairs out as SRT-style text.
 */
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;

namespace SubtitleFactory
{
    /// <summary>
    /// Does all of its own painting. Most members rely on _mNodes alternating start and end nodes
    /// in ascending X, so sentence k owns indices 2k and 2k + 1.
    /// </summary>
    public class ImagePanel : UserControl
    {
        /// <summary>
        /// Built over this panel in the constructor. Its DeviceToWorldCoord maps mouse points for
        /// node hit testing and for the tooltip position.
        /// </summary>
        private IViewport _mViewport;
        /// <summary>
        /// Set on mouse down to the node under the cursor, or null, and cleared on mouse up. While
        /// it is set, OnMouseMove drags it instead of showing the time tooltip.
        /// </summary>
        private Node _mDraggedNode;
        /// <summary>
        /// Node under the cursor, refreshed on every mouse move and cleared on leave. DrawTip
        /// outlines its sentence, and it wins over the dragged node.
        /// </summary>
        private Node _mTipNode;

        /// <summary>
        /// displayScrollbar always leaves this equal to the control width. It bounds drags and the
        /// waveform drawing width.
        /// </summary>
        private int viewRectWidth;
        private int viewRectHeight;
        /// <summary>
        /// Taken from audioScrollBar1 in the constructor. Its Value is the scroll offset in zoomed
        /// pixels, subtracted from every drawn x and added to every mouse x.
        /// </summary>
        public HScrollBar hScrollBar1;

        private Point startLocation = new Point();

        /// <summary>
        /// Cursor x plus scroll offset, in zoomed pixels, updated on every mouse move. The context
        /// menu handlers read it to learn where the menu was opened and divide it by zoom to
        /// compare with node X.
        /// </summary>
        private int MouseRightClickX;

        /// <summary>
        /// End node (bStart false) at which PlayTimerCallback pauses playback. It is null when no
        /// sentence is chosen, and play then falls back to the first sentence.
        /// </summary>
        private Node PlayNode = null;
        /// <summary>
        /// Also serves as the scroll small step, the LargeChange divisor, the minimum skip between
        /// detected sentences and the look-ahead that keeps short dips from ending a sentence.
        /// </summary>
        private const int ENDGAP = 10; //端点余量

        /// <summary>
        /// Static, so every ImagePanel instance shares it. X is in zoomed canvas pixels, and -1
        /// places the play line left of the visible area.
        /// </summary>
        private static PointF PlayPosition = new Point(-1, 0);

        /// <summary>
        /// Created in the constructor with a 10 ms interval, started by play and stopped by pause,
        /// by playback end or on reaching PlayNode.
        /// </summary>
        private System.Timers.Timer PlayTimer;

        /// <summary>
        /// Set on each timer tick and consumed by DrawTime in the next paint, so the view scrolls
        /// to follow playback only after a real tick.
        /// </summary>
        private bool bDrawTime = false;

        private IContainer components;
        private VScrollBar vScrollBar1;
        /// <summary>
        /// Its four items are wired in InitializeComponent to the insert, remove,
        /// merge-with-previous and merge-with-next handlers below.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 当前位置插入节点ToolStripMenuItem;
        private ToolStripMenuItem 删除当前位置ToolStripMenuItem;
        private ToolStripMenuItem 当前句子与上一句合并ToolStripMenuItem;
        private ToolStripMenuItem 当前句子与下一句合并ToolStripMenuItem;
        /// <summary>
        /// Docked at the bottom. It supplies hScrollBar1 and shows the reader's current time during
        /// playback.
        /// </summary>
        private AudioScrollBar audioScrollBar1;

        /// <summary>
        /// Public and edited in place by the handlers below and by the generators. Sentence k is
        /// the pair at 2k and 2k + 1, so save, playByLineNO and the merges index it as pairs.
        /// </summary>
        public List<Node> _mNodes = new List<Node>();

        /// <summary>
        /// Made dashed with a 5-on, 5-off pattern in the constructor. It outlines the hovered or
        /// dragged sentence.
        /// </summary>
        public Pen TipPen = new Pen(Color.FromArgb(109, 244, 179));

        /// <summary>
        /// Supplies the audio reader, the wave output, configuration and the text lines. Most play
        /// and edit paths dereference it.
        /// </summary>
        public FormAudio Owner
        {
            get; set;
        }

        public AudioScrollBar AudioScrollBar { get {return audioScrollBar1;} }

        /// <summary>
        /// The sentence that PlayNode ends, 0 when there is none.
        /// </summary>
        public int PlaySentence
        {
            // An end node at index 2k + 1 gives k. IndexOf returns -1 for a missing node, and -1 /
            // 2 also gives 0 because C# integer division truncates toward zero.
            get { return this._mNodes.IndexOf(PlayNode) / 2; }
        }

        private float zoom = 1.0f;

        public float Zoom
        {
            get { return zoom; }
            set
            {
                
                    // Clamping keeps every later division by zoom finite and positive. For
                    // example, 0 or -2 both become 0.001.
                    if (value < 0.001f)
                    {
                        value = 0.001f;
                    }
                    zoom = value;
                
            }
        }
        /// <summary>
        /// Unzoomed canvas width. Node X values and peak indices are in these units, and time maps
        /// to them as ms * Width / total ms.
        /// </summary>
        public Size baseCanvasSize = new Size(60, 40);
        /// <summary>
        /// Current canvas size. Its width sets the scroll range and, in OnMouseMove and play, turns
        /// zoomed pixels into milliseconds.
        /// </summary>
        private Size canvasSize = new Size(60, 40);

        private InterpolationMode interMode = InterpolationMode.HighQualityBilinear;

        /// <summary>
        /// PointF.Empty together with an empty text means no time tooltip is drawn. OnMouseLeave
        /// resets both.
        /// </summary>
        private PointF _mToolTipMouse = PointF.Empty;
        private string _mToolTipText_Time = string.Empty;

        /// <summary>
        /// Silence detection thresholds on PeakInfo.Max. A sentence starts at a peak of at least
        /// ZERO1 and ends below ZERO2 once a peak above MINPEAK has been seen.
        /// GenNodes(List&lt;Srt&gt;) overwrites all three from configuration.
        /// </summary>
        private double ZERO1 = 0.009;
        private double ZERO2 = 0.009;
        private double MINPEAK = 0.05;

        public int CanvasHeight
        {
            // Control height minus twice the scroll bar height. OnMouseMove shows the time tooltip
            // only above this, and the strip below it holds the markers.
            get { return this.Height - hScrollBar1.Height - hScrollBar1.Height; }
        }

        public Size CanvasSize
        {
            get { return this.canvasSize; }
            set
            {
                this.canvasSize = value;
                // displayScrollbar must run first because setScrollbarValues reads the
                // viewRectWidth it sets.
                displayScrollbar();
                setScrollbarValues();

                Invalidate();
            }
        }

        public string FileName
        {
            get;
            set;
        }

        public InterpolationMode InterpolationMode
        {
            get { return this.interMode; }
            set { this.interMode = value; }
        }

        public PeakProvider PeakProvider
        {
            get;
            set;
        }

        public WaveFormRendererSettings WaveFormRendererSettings
        {
            get;
            set;
        }

        public List<PeakInfo> PeakInfos
        {
            get;
            set;
        }


        public void Init()
        {
            // Clears the play target and puts the play line back at -1, off the left edge.
            PlayNode = null;
            PlayPosition = new PointF(-1, 0);
        }

        public ImagePanel()
        {
            // InitializeComponent has to run first, because it creates audioScrollBar1, which
            // supplies hScrollBar1 and takes this panel as owner.
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);
            audioScrollBar1.Owner = this;
            this.hScrollBar1 = audioScrollBar1.getHScrollBar();
            _mViewport = new ControlViewport(this);
            TipPen.DashStyle = DashStyle.Custom;
            TipPen.DashPattern = new float[] { 5, 5 };

            // With SynchronizingObject set to this control, Elapsed is raised on the UI thread.
            // Enabled followed by Stop leaves the timer idle until play starts it.
            PlayTimer = new System.Timers.Timer(10);
            PlayTimer.Elapsed += new ElapsedEventHandler(PlayTimerCallback);
            PlayTimer.SynchronizingObject = this;
            PlayTimer.AutoReset = true;
            PlayTimer.Enabled = true;
            PlayTimer.Stop();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Repeats the scroll layout once the control has its loaded size.
            displayScrollbar();
            setScrollbarValues();

            base.OnLoad(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Mono scales the control for its font inside InitializeComponent, before hScrollBar1 is set.
            if (hScrollBar1 == null)
                return;
            // Every resize recomputes scroll bar visibility and range for the new width.
            displayScrollbar();
            setScrollbarValues();
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Nothing is painted until renderer settings are assigned, because every drawing step
            // reads them.
            if (this.WaveFormRendererSettings == null)
                return;

            // Drawing order matters: waveform first, then tooltip, outline and play line, then
            // markers on top. DrawTime runs last and only moves the scroll bar.
            DrawAudio(e.Graphics);
            DrawTip(e.Graphics);
            DrawNode(e.Graphics, e.ClipRectangle);

            DrawTime();
        }
        private void DrawTime()
        {
            // Runs at most once per timer tick, because bDrawTime is reset here. Example: Width
            // 800, Value 1000, Maximum 1500 and play head at 1850 give 1850 > 1800, so Value
            // becomes 1800, clamped to 1500.
            if (Owner != null && Owner.audioFileReader != null && bDrawTime)
            {
                bDrawTime = false;
                this.audioScrollBar1.setCurTime(Owner.audioFileReader.CurrentTime);
                // Past the right edge the view pages forward one width, never above Maximum. Before
                // the left edge it jumps back to the play head less ENDGAP, never below 0.
                if (PlayPosition.X > this.Width + this.hScrollBar1.Value)
                {
                    int value = this.hScrollBar1.Value + this.Width;
                    if (value > hScrollBar1.Maximum)
                    {
                        value = hScrollBar1.Maximum;
                    }
                    hScrollBar1.Value = value;
                }
                else
                {
                    if (PlayPosition.X < hScrollBar1.Value)
                    {
                        // Example: play head at 300 with Value 500 sets Value to 290. A play head
                        // at 4 would give -6, clamped to 0.
                        int x = (int)PlayPosition.X - ENDGAP;
                        if (x < 0)
                        {
                            x = 0;
                        }
                        hScrollBar1.Value = x;

                    }
                }


            }
        }
        /// <summary>
        /// Draws three overlays: the time tooltip with its vertical line, a dashed box around the
        /// hovered or dragged sentence, and the play line.
        /// </summary>
        private void DrawTip(Graphics graphics)
        {
            // Draw ToolTip
            if (_mToolTipMouse != Point.Empty && _mToolTipText_Time != string.Empty)
            {

                var size = graphics.MeasureString(_mToolTipText_Time, this.Font).ToSize();
                // Centers the text on the cursor x, 20 pixels below the top.
                var location_Time = new PointF(_mToolTipMouse.X - size.Width / 2, 20);

                graphics.DrawString(_mToolTipText_Time, this.Font, Brushes.White, location_Time);
                graphics.DrawLine(this.WaveFormRendererSettings.TipLinePen, new PointF(_mToolTipMouse.X, 0), new PointF(_mToolTipMouse.X, CanvasHeight));
            }

            Node sel = _mTipNode != null ? _mTipNode : _mDraggedNode;
            if (sel != null)
            {
                int    index = _mNodes.IndexOf(sel);
                // A start node pairs with the node after it and an end node with the node before
                // it. ElementAt throws if the pairing is broken at either end of the list.
                Node  other = (sel.bStart) ? _mNodes.ElementAt(index + 1) : _mNodes.ElementAt(index - 1);

                float  x1 = sel.X * zoom - hScrollBar1.Value;
                float  x2 = other.X * zoom - hScrollBar1.Value;
                // The box bottom sits at the top of the small marker square drawn by DrawNode.
                float  y2 = this.Height - hScrollBar1.Height - Node.Width();

                graphics.DrawLine(TipPen, new PointF(x1, 2), new PointF(x2, 2));
                graphics.DrawLine(TipPen, new PointF(x1, 2), new PointF(x1, y2));
                graphics.DrawLine(TipPen, new PointF(x2, 2), new PointF(x2, y2));
                graphics.DrawLine(TipPen, new PointF(x1, y2), new PointF(x2, y2));

                // The label is the 1-based sentence number. For example, node 4 or 5 is labelled
                // 3.
                string text = (index / 2 + 1).ToString();

                graphics.DrawString(text, this.Font, Brushes.White, new PointF(x1, 5));
            }
            // The play line is drawn even when stopped; at X -1 it falls left of the visible area.
            graphics.DrawLine(this.WaveFormRendererSettings.TipLinePen
                    ,new PointF(PlayPosition.X - hScrollBar1.Value, 0)
                    , new PointF(PlayPosition.X - hScrollBar1.Value, CanvasHeight));
        }

        /// <summary>
        /// Paints one vertical gradient bar per visible column, upward for the peak maximum and
        /// downward for the minimum, then a baseline. PeakInfos must hold at least the peak at the
        /// current scroll index.
        /// </summary>
        private void DrawAudio(Graphics g)
        {
            if (this.PeakProvider == null)
                return;

            // Background covers the whole zoomed waveform width, not only the visible part.
            float width = this.WaveFormRendererSettings.Width * zoom;

            {
                // draw background
                g.FillRectangle(this.WaveFormRendererSettings.BackgroundBrush, 0, 0, width, this.Height);
                {
                    // draw horizontal line
                    int y = this.WaveFormRendererSettings.TopHeight;
                    int xPixel = 0;
                    // The drawn width is the smaller of the control width and the canvas width.
                    int width1 = viewRectWidth < this.canvasSize.Width ? viewRectWidth : this.canvasSize.Width;

                    // Peaks are one per unzoomed unit, so the first visible one is the scroll
                    // offset over zoom. Example: Value 600 at zoom 2 starts at peak 300. ElementAt
                    // throws if this passes the last peak.
                    int firstPeakIndex = (int)(hScrollBar1.Value / zoom);

                    PeakInfo firstPeakInfo = this.PeakInfos.ElementAt(firstPeakIndex++);

                    // Configured height multiplier applied to both halves of the waveform.
                    float heightRatio = this.Owner.configData.genNodeSetting.height;
                    // Starting this very high makes the gap-fill loops below skip the first
                    // column, since no x reaches it.
                    int oldLine = (int)Math.Pow(2, 27) - 1;  //小于这个数的行不打印，提速
                    // Walks screen columns until the visible width is filled or the peaks run out.
                    // The peak after the one being drawn is read ahead and becomes current at the
                    // end of each pass.
                    while ((xPixel * zoom < width1))
                    {
                        int x = (int)(xPixel * zoom);
                        if(firstPeakIndex >= this.PeakInfos.Count) 
                        {
                            break;
                        }  
                        PeakInfo nextPeakInfo = this.PeakInfos.ElementAt(firstPeakIndex++);
                        // x stays fixed within this loop, so every pass repeats the same column
                        // while xPixel advances PixelsPerPeak steps.
                        for (int i = 0; i < this.WaveFormRendererSettings.PixelsPerPeak; i++)
                        {
                            {
                                // Only a positive Max gives topYPixel above the baseline, so
                                // silent or negative maxima draw nothing on top.
                                float unit = this.WaveFormRendererSettings.TopHeight * firstPeakInfo.Max * heightRatio;
                                int topYPixel = (int)(y - unit);
                                if (topYPixel < y)
                                {
                                    // The gradient runs from the pale baseline color to the dark
                                    // background color at the bar tip, passing two greens at 40%
                                    // and 70%.
                                    LinearGradientBrush Brush = new LinearGradientBrush(
                                         new Point(0, y), new Point(0, topYPixel - 1),
                                         Color.FromArgb(182, 201, 195), Color.FromArgb(2, 18, 34));

                                    ColorBlend myBlend = new ColorBlend(4);
                                            myBlend.Colors[0] = Color.FromArgb(182, 201, 195);
                                            myBlend.Colors[1] = Color.FromArgb(82, 176, 133);
                                            myBlend.Colors[2] = Color.FromArgb(1, 120, 66);
                                            myBlend.Colors[3] = Color.FromArgb(2, 18, 34);

                                            myBlend.Positions[0] = 0F;
                                            myBlend.Positions[1] = 0.4F;
                                            myBlend.Positions[2] = 0.7F;
                                            myBlend.Positions[3] = 1F;
                                            Brush.InterpolationColors = myBlend;


                                    Pen pen = new Pen(Brush);
                                    g.DrawLine(pen, x, y, x, y - unit);
                                    // Fills the columns skipped since the previous bar when zoom
                                    // spreads peaks apart. Example: zoom 3 draws x 0, sets oldLine
                                    // to 1, then draws x 3 and fills 1 and 2.
                                    for (int j = oldLine; j < x; j++)
                                    {
                                        g.DrawLine(pen, j, y, j, y - unit);

                                    }
                                    pen.Dispose();
                                    Brush.Dispose();
                                        
                                }
                                // A negative Min makes unit negative, so the bar grows below the
                                // baseline and is drawn 2 pixels longer. Example: BottomHeight 50,
                                // Min -0.4 and ratio 1 give a line from y to y + 22.
                                unit = this.WaveFormRendererSettings.BottomHeight * firstPeakInfo.Min * heightRatio;
                                topYPixel = (int)(y - unit);

                                if (topYPixel > y)
                                {
                                   
                                    LinearGradientBrush Brush = new LinearGradientBrush(
                                         new Point(0, y), new Point(0, topYPixel),
                                         Color.FromArgb(182, 201, 195), Color.FromArgb(2, 18, 34));

                                    ColorBlend myBlend = new ColorBlend(4);
                                        myBlend.Colors[0] = Color.FromArgb(182, 201, 195);
                                        myBlend.Colors[1] = Color.FromArgb(82, 176, 133);
                                        myBlend.Colors[2] = Color.FromArgb(1, 120, 66);
                                        myBlend.Colors[3] = Color.FromArgb(2, 18, 34);
                                        myBlend.Positions[0] = 0F;
                                        myBlend.Positions[1] = 0.4F;
                                        myBlend.Positions[2] = 0.7F;
                                        myBlend.Positions[3] = 1F;
                                        Brush.InterpolationColors = myBlend;
                                    Pen pen = new Pen(Brush);
                                    g.DrawLine(pen, x , y, x, y - unit - 2);
                                    for (int j = oldLine; j < x; j++)
                                    {
                                        g.DrawLine(pen, j, y, j, y - unit - 2);

                                    }
                                    pen.Dispose();
                                    Brush.Dispose();
                                   
                                }

                            }

                            xPixel++;
                            // The next outer pass fills from just right of this column.
                            oldLine = x + 1;
                        }
                        firstPeakInfo = nextPeakInfo;
                    }
                   
                    using (Pen pen = new Pen(Color.FromArgb(182, 201, 195)))
                    {
                        // Baseline spans only the drawn width.
                        g.DrawLine( pen , 0, y, width1, y);
                    }
                }
            }
        }

        /// <summary>
        /// Splits the segment from y1 to y4 into thirds and draws each with TopPeakPen. Example: y1
        /// 0 and y4 90 give cuts at 30 and 60.
        /// </summary>
        private void DrawLine(Graphics g, int x, float y1, float y4)
        {
            int y2 = (int)((y4 - y1) / 3f + y1);
            int y3 = (int)((y4 - y1) / 3f * 2f + y1);

            g.DrawLine(this.WaveFormRendererSettings.TopPeakPen, x, (int)y1, x, y2);
            g.DrawLine(this.WaveFormRendererSettings.TopPeakPen, x, (int)y2, x, y3);
            g.DrawLine(this.WaveFormRendererSettings.TopPeakPen, x, (int)y3, x, (int)y4);
        }

        /// <summary>
        /// Rebuilds every node's hit rectangles on each paint, so hit tests use the layout of the
        /// last paint. A start node's rectangles extend right of its screen x, and an end node's
        /// are shifted left by Node.Length().
        /// </summary>
        private void DrawNode(Graphics graphics, Rectangle clipRect)
        {
            foreach (Node node in this._mNodes)
            {
                if (node.bStart)
                {
                    float x = node.X * zoom - hScrollBar1.Value;
                    float y = this.Height - hScrollBar1.Height - Node.Length();
                    float y2 = this.Height - hScrollBar1.Height - Node.Width();
                    node.Rectangle1 = new RectangleF(x, y, Node.Width(), Node.Length());
                    node.Rectangle2 = new RectangleF(x + Node.Width(), y2, Node.Width(), Node.Width());
                }
                else
                {
                    float x = node.X * zoom - Node.Length() - hScrollBar1.Value;
                    float y = this.Height - hScrollBar1.Height - Node.Length();
                    float y2 = this.Height - hScrollBar1.Height - Node.Width();
                    node.Rectangle1 = new RectangleF(x + Node.Width(), y, Node.Width(), Node.Length());
                    node.Rectangle2 = new RectangleF(x, y2, Node.Width(), Node.Width());
                }

                // Markers are drawn at the node's screen x, with the baseline 2 pixels above the
                // scroll bar.
                node.draw(graphics, node.X * zoom - hScrollBar1.Value, this.Height - hScrollBar1.Height - 2, WaveFormRendererSettings);
            }
        }

        /// <summary>
        /// The horizontal bar is hidden when there are no settings or the control is wider than the
        /// canvas. The vertical bar is always hidden. Both are then positioned along the bottom and
        /// right edges.
        /// </summary>
        private void displayScrollbar()
        {
            viewRectWidth = this.Width;
            viewRectHeight = this.Height;
            if (this.WaveFormRendererSettings == null || viewRectWidth > canvasSize.Width)
            {
                this.hScrollBar1.Visible = false;
                viewRectHeight = this.Height;
            }
            else
            {
                this.hScrollBar1.Visible = true;
                viewRectWidth = canvasSize.Width;
                viewRectHeight = this.Height - this.hScrollBar1.Height;
            }

            {
                this.vScrollBar1.Visible = false;
            }

            // Whatever branch ran, the view width ends up as the control width.
            viewRectWidth = this.Width;

            hScrollBar1.Location = new Point(0, this.Height - this.hScrollBar1.Height);
            hScrollBar1.Width = viewRectWidth;

            vScrollBar1.Location = new Point(this.Width - this.vScrollBar1.Width, 0);
            vScrollBar1.Height = viewRectHeight;
        }

        /// <summary>
        /// Sets the horizontal range so the thumb can reach canvas width minus view width. For a
        /// WinForms ScrollBar the user can reach only Maximum - LargeChange + 1, so LargeChange is
        /// added back. Example: canvas 3000 and view 1000 give Maximum 2000, LargeChange 200 and
        /// final Maximum 2200.
        /// </summary>
        private void setScrollbarValues()
        {
            vScrollBar1.Minimum = 0;
            hScrollBar1.Minimum = 0;

            // When the canvas fits, Maximum keeps its previous value rather than being reset.
            if (canvasSize.Width - viewRectWidth > 0)
                hScrollBar1.Maximum = canvasSize.Width - viewRectWidth;

            if (vScrollBar1.Visible)
                hScrollBar1.Maximum = hScrollBar1.Maximum + vScrollBar1.Width;

            hScrollBar1.LargeChange = hScrollBar1.Maximum / ENDGAP;
            hScrollBar1.SmallChange = ENDGAP;

            hScrollBar1.Maximum = hScrollBar1.Maximum + hScrollBar1.LargeChange;

            if (hScrollBar1.Visible)
                vScrollBar1.Maximum = vScrollBar1.Maximum + hScrollBar1.Height;

            vScrollBar1.LargeChange = vScrollBar1.Maximum / ENDGAP;
            vScrollBar1.SmallChange = vScrollBar1.Maximum / 20;

            vScrollBar1.Maximum = vScrollBar1.Maximum + vScrollBar1.LargeChange;
        }

        private void imageClick(object sender, MouseEventArgs e)
        {
            if ("".Equals(FileName))
            {

            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Hit-tests on press, so a drag only starts when the press lands on a marker.
            this._mDraggedNode = _GetNodeUnderMouse(e.Location);

            this.startLocation = e.Location;

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Recorded on every move, so the context menu handlers see the last position before
            // the menu opened.
            this.MouseRightClickX = e.Location.X + hScrollBar1.Value;
            this._mTipNode = _GetNodeUnderMouse(e.Location);
            if (this._mDraggedNode != null)
            {
                // diff is the zoomed gap between the cursor and the node, so the new X equals (e.X
                // + Value) / zoom and the node jumps under the cursor. Example: zoom 2, Value 100
                // and e.X 50 give X 75.
                float diff = e.X + hScrollBar1.Value - this._mDraggedNode.X * zoom;
                // A move is rejected if it would go below 0, past the right edge of the view, or
                // closer to a neighbor than _CanDrag allows. The panel repaints either way.
                if ((this._mDraggedNode.X + diff / zoom) >= 0
                    && ((this._mDraggedNode.X + diff / zoom) * zoom - hScrollBar1.Value) <= viewRectWidth
                    && this._CanDrag(_mDraggedNode, this._mDraggedNode.X + diff / zoom))
                {
                    this.startLocation = e.Location;

                    this._mDraggedNode.X = this._mDraggedNode.X + diff / zoom;
                }
                this.Invalidate();
            }
            else if (e.Y < CanvasHeight)
            {
                if (Owner != null && Owner.audioFileReader != null)
                {
                    _mToolTipMouse = this._mViewport.DeviceToWorldCoord(e.Location);
                    // Cursor time in whole milliseconds, then 10000 ticks per millisecond.
                    // Example: 60000 ms over canvas width 6000 with x 150 gives 1500 ms, shown as
                    // 0:00:01.500. Hours are not zero-padded.
                    long ticks = (int)(Owner.audioFileReader.TotalTime.TotalMilliseconds / canvasSize.Width * (e.X + hScrollBar1.Value));
                    TimeSpan time = new TimeSpan(ticks * 10000);
                    if ("Y".Equals(Owner.configData.genNodeSetting.showTime))
                    {
                        _mToolTipText_Time = string.Format("{0:d}:{1:d2}:{2:d2}.{3:d3}", time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
                    }
                    else
                    {
                        // When showTime is not "Y", the tip shows the raw peak level under the
                        // cursor instead of a time; right of the waveform it shows the last peak.
                        _mToolTipText_Time = string.Concat(PeakInfos.ElementAt(Math.Min((int)((e.X + hScrollBar1.Value) / zoom), PeakInfos.Count - 1)).Max);
                    }
                    this.Invalidate();

                }


            }
            else if (_mTipNode != null)
            {
                this.Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Clears the tooltip and hover outline once the cursor leaves the panel.
            _mToolTipMouse = PointF.Empty;
            _mToolTipText_Time = string.Empty;
            _mTipNode = null;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ends any drag. Nodes keep their new X and the list is not re-sorted, because
            // _CanDrag kept the order.
            this._mDraggedNode = null;

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Only a left click inside the waveform band, above TopHeight + BottomHeight, acts. It
        /// pauses during playback and otherwise seeks to the click and plays the sentence chosen by
        /// findPlayNode.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (this.PeakProvider == null)
                return;

            Node node = this._GetNodeUnderMouse(e.Location);
            int topBottomHeight = this.WaveFormRendererSettings.TopHeight + this.WaveFormRendererSettings.BottomHeight;
            if (e.Button == MouseButtons.Left)
            {
                if (Owner != null && Owner.waveOut != null)
                {
                    if (e.Y < topBottomHeight)
                    {
                        if (Owner.waveOut.PlaybackState == PlaybackState.Playing)
                        {
                            // The timer stops before the pause so no tick can move the play line
                            // afterward.
                            PlayTimer.Stop();
                            Owner.waveOut.Pause();
                        }
                        else
                        {
                            PlayPosition.X = e.X + hScrollBar1.Value;

                            findPlayNode(PlayPosition.X);
                            play();

                            //highlight
                            int index = this._mNodes.IndexOf(PlayNode) / 2;
                            // Passes the sentence index of the new PlayNode, computed as in
                            // PlaySentence.
                            Owner.showTextHighlight(index);
                        }


                    }

                }

            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Finds the first node right of the unzoomed x. An end node means the click lies inside
        /// its sentence. A start node means it lies in a gap, and the next sentence's end is used.
        /// Example: nodes at 10, 20, 30, 40 and zoom 1: x 15 picks 20, and x 25 picks 40. Past the
        /// last node PlayNode becomes null.
        /// </summary>
        private void findPlayNode(float x)
        {
            x = x / zoom;
            int index = 0;
            while (index < this._mNodes.Count)
            {
                if (this._mNodes.ElementAt(index).X > x)
                {
                    break;
                }
                index++;
            }

            if (index >= this._mNodes.Count)
            {
                PlayNode = null;
                return;
            }

            PlayNode = this._mNodes.ElementAt(index);

            if (PlayNode.bStart)
            {
                if (index + 1 < _mNodes.Count)
                {
                    PlayNode = this._mNodes.ElementAt(index + 1);
                }

            }
        }


        /// <summary>
        /// Seeks the reader to PlayPosition and plays until PlayNode. Without a PlayNode it picks
        /// the first sentence and calls itself once, which now takes the first branch. Fewer than
        /// two nodes leave nothing to play.
        /// </summary>
        public void play()
        {

            if (PlayNode != null)
            {
                if (Owner != null)
                {
                    PlayTimer.Start();
                    // PlayPosition.X is in zoomed pixels, so it is scaled by the current canvas
                    // width. Example: 60000 ms, width 12000 and X 3000 seek to 15000 ms.
                    int wp = (int)(Owner.audioFileReader.TotalTime.TotalMilliseconds / canvasSize.Width * PlayPosition.X);
                    Owner.audioFileReader.CurrentTime = TimeSpan.FromMilliseconds(wp);
                    Owner.waveOut.Play();
                }
            }
            else
            {
                if (_mNodes == null || _mNodes.Count < 2)
                {
                    return;
                }
                PlayNode = this._mNodes.ElementAt(1);
                PlayPosition.X = this._mNodes.ElementAt(0).X * zoom;
                play();
            }

        }

        /// <summary>
        /// Replays the current sentence from its start node, which sits just before PlayNode.
        /// </summary>
        public void curPlay()
        {
            if (PlayNode != null)
            {
                int index = this._mNodes.IndexOf(PlayNode);
                PlayPosition.X = this._mNodes.ElementAt(index - 1).X * zoom;
                play();
            }
            else
            {
                if (_mNodes == null || _mNodes.Count < 2)
                {
                    return;
                }
                PlayNode = this._mNodes.ElementAt(1);
                PlayPosition.X = this._mNodes.ElementAt(0).X * zoom;
                play();
            }

        }
        /// <summary>
        /// Steps back one sentence. At the first sentence (index 1), index stays and that sentence
        /// replays.
        /// </summary>
        public void lastPlay()
        {
            if (PlayNode == null)
            {
                if (_mNodes == null || _mNodes.Count < 2)
                {
                    return;
                }
                PlayNode = this._mNodes.ElementAt(1);
                PlayPosition.X = this._mNodes.ElementAt(0).X * zoom;
            }
            else
            {
                int index = this._mNodes.IndexOf(PlayNode);
                if (index > 2)
                {
                    index = index - 2;
                }
                PlayNode = this._mNodes.ElementAt(index);
                PlayPosition.X = this._mNodes.ElementAt(index - 1).X * zoom;
            }

            play();
        }

        /// <summary>
        /// Steps forward one sentence. At the last sentence it returns without playing.
        /// </summary>
        public void nextPlay()
        {
            if (PlayNode == null)
            {
                if (_mNodes == null || _mNodes.Count < 2)
                {
                    return;
                }
                PlayNode = this._mNodes.ElementAt(1);
                PlayPosition.X = this._mNodes.ElementAt(0).X * zoom;
            }
            else
            {
                int index = this._mNodes.IndexOf(PlayNode);
                if (index < _mNodes.Count - 2)
                {
                    index = index + 2;
                }
                else return;
                PlayNode = this._mNodes.ElementAt(index);
                PlayPosition.X = this._mNodes.ElementAt(index - 1).X * zoom;
            }

            play();
        }

        /// <summary>
        /// iLine is the zero-based sentence number; false means no such sentence. A negative iLine
        /// gives a negative index, and ElementAt throws.
        /// </summary>
        public bool playByLineNO(int iLine)
        {
            int endIndex = iLine * 2 + 1;
            if (endIndex >= this._mNodes.Count)
            {
                return false;
            }
            PlayNode = this._mNodes.ElementAt(endIndex);
            PlayPosition.X = this._mNodes.ElementAt(endIndex - 1).X * zoom;
            // Scrolls so the sentence is visible before playback starts.
            updateScrollbar(PlayPosition.X, PlayNode.X * zoom);

            play();

            return true;
        }


        /// <summary>
        /// s and t are the sentence start and end in zoomed pixels. The scroll only changes when
        /// part of that span is outside the view. Example: Width 800, Value 0, s 1000 and t 1200
        /// set Value to 400, which puts the end at the right edge.
        /// </summary>
        private void updateScrollbar(float s, float t)
        {
            if (s < hScrollBar1.Value || t > hScrollBar1.Value + this.Width)
            {
                if (hScrollBar1.Maximum + this.Width < s)
                {
                    hScrollBar1.Value = hScrollBar1.Maximum;
                }
                else if (t > hScrollBar1.Value + this.Width)
                {
                    hScrollBar1.Value = (int)t - this.Width;
                }
                else if (t < this.Width)
                {
                    hScrollBar1.Value = 0;
                }
                else
                {
                    hScrollBar1.Value = Math.Max((int)s - ENDGAP, 0);
                }


                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns the first node in list order whose hit area holds the point, using the
        /// rectangles from the last paint.
        /// </summary>
        private Node _GetNodeUnderMouse(Point mouse)
        {
            PointF worldPt = this._mViewport.DeviceToWorldCoord(mouse);
            foreach (Node current in this._mNodes)
            {
                if (current.Contains(worldPt))
                {
                    return current;
                }
            }
            return null;
        }

        /// <summary>
        /// Enforces minimum gaps in unzoomed units. The gap inside a sentence must be at least
        /// Node.Length(), and the gap between sentences at least 2. Example: a start node with the
        /// previous end at 50 cannot move below 52. A node not in the list is always allowed.
        /// </summary>
        private bool _CanDrag(Node node, float x)
        {
            int nodeIndex = this._mNodes.IndexOf(node);
            const int space2 = 2;

            int space_pre = node.bStart ? space2 : Node.Length();
            int space_post = node.bStart ? Node.Length() : space2;

            if (nodeIndex >= 0 && nodeIndex < this._mNodes.Count)
            {
                if (nodeIndex > 0
                && x - _mNodes.ElementAt(nodeIndex - 1).X < space_pre)
                {
                    return false;
                }
                if (nodeIndex < this._mNodes.Count - 1
                && _mNodes.ElementAt(nodeIndex + 1).X - x < space_post)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds two nodes around x unless a marker sits at (x, Height - 1). A gap or the area past
        /// the last node gains a new sentence from x - L to x + L. A point inside a sentence splits
        /// it, with an end at x - L and a start at x + L.
        /// </summary>
        public void GenNode(int x)
        {
            Point mouse = new Point(x, this.Height - 1);
            if (_GetNodeUnderMouse(mouse) == null)
            {

                bool bFind = false;
                for (int i = 0; i < _mNodes.Count; i++)
                {
                    if (x < _mNodes.ElementAt(i).X)
                    {
                        if (_mNodes.ElementAt(i).bStart)
                        {

                            _mNodes.Add(new Node() { X = x - Node.Length(), bStart = true });
                            _mNodes.Add(new Node() { X = x + Node.Length(), bStart = false });
                        }
                        else
                        {
                            _mNodes.Add(new Node() { X = x - Node.Length(), bStart = false });
                            _mNodes.Add(new Node() { X = x + Node.Length(), bStart = true });
                        }
                        bFind = true;
                        break;
                   }
                }
                if (!bFind)
                {
                    _mNodes.Add(new Node() { X = x - Node.Length(), bStart = true });
                    _mNodes.Add(new Node() { X = x + Node.Length(), bStart = false });
                }

                // The pair was appended at the end, so the list is sorted again with NodeComparer
                // before repainting.
                _mNodes.Sort(new NodeComparer());
                this.Invalidate();
            }
            else
            {
                Console.WriteLine("cannot generate within exist node");
            }

        }
        /// <summary>
        /// Takes a zoomed x and returns the index of the first node to its right, or Count when
        /// there is none. An odd result means x lies inside a sentence, and an even one means a
        /// gap. Example: nodes 10, 20, 30, 40 at zoom 1 and x 25 give 2.
        /// </summary>
        private int getNodeIndexByPos(int x)
        {
            var X = x / zoom;
            for (int i = 0; i < this._mNodes.Count; i++)
            {
                if (X < this._mNodes.ElementAt(i).X)
                {
                    return i;
                }
            }
            return this._mNodes.Count;
        }

        public void GenNodes(List<Srt> srts)
        {
            // Thresholds are loaded from configuration before the branch, so silence detection
            // below uses the current settings.
            ZERO1 = Owner.configData.genNodeSetting.sFilter;
            ZERO2 = Owner.configData.genNodeSetting.eFilter;
            MINPEAK = Owner.configData.genNodeSetting.peak;
            _mNodes.Clear();
            if (srts != null && srts.Count > 0)
            {
                for (int i = 0; i < srts.Count; i++)
                {
                    // Time maps to X as ms * baseCanvasSize.Width / total ms. Example: 1500 ms of
                    // 60000 on a 6000-wide canvas gives X = 150. A null or empty list falls back
                    // to silence detection.
                    float x = (float)(srts.ElementAt(i).sTime.TotalMilliseconds * baseCanvasSize.Width
                        / Owner.audioFileReader.TotalTime.TotalMilliseconds);
                    // Each subtitle adds its start and end in order, so the list stays alternating
                    // if the subtitles are in time order.
                    _mNodes.Add(new Node() { X = x, bStart = true });

                    x = (float)(srts.ElementAt(i).eTime.TotalMilliseconds * baseCanvasSize.Width
                        / Owner.audioFileReader.TotalTime.TotalMilliseconds);
                    _mNodes.Add(new Node() { X = x, bStart = false });
                }
                return;
            }
            // With no subtitles, markers come from silence detection.
            this.GenNodes();
        }

        public void GenNodes()
        {
            if (PeakInfos != null)
            {
                _mNodes.Clear();
                // Each pass finds a start, then an end at least ENDGAP peaks later, then skips
                // another ENDGAP. The empty body is intended, since both helpers add nodes as they
                // go.
                for (int i = 0; i < PeakInfos.Count; i = findStartNode(i), i = findEndNode(i + ENDGAP) + ENDGAP)
                {
                }

                if ((_mNodes.Count & 1) == 1) //ensure count%2==0
                {
                    // A start with no matching end is dropped, so the nodes form whole pairs.
                    _mNodes.RemoveAt(_mNodes.Count - 1);
                }

                // Reports the node count to Owner after detection.
                Owner.addEmpty4AutoNode(_mNodes.Count);
            }
        }
        /// <summary>
        /// Scans for the first peak of at least ZERO1 and places the start one peak earlier. Index
        /// is raised to 1 first, so X is never negative. At the end of the peaks it returns Count
        /// without adding a node.
        /// </summary>
        private int findStartNode(int index)
        {
            while (index < PeakInfos.Count)
            {
                if (PeakInfos.ElementAt(index).Max >= ZERO1)
                    break;
                index++;
            }

            if (index >= PeakInfos.Count)
                return index;

            if (index <= 0)
            {
                index = 1;
            }

            _mNodes.Add(new Node() { X = index - 1, bStart = true });

            return index;
        }

        /// <summary>
        /// Looks for a peak below ZERO2 after one above MINPEAK. If a peak above MINPEAK follows
        /// within ENDGAP peaks, it resumes just past that peak and needs a fresh loud peak again.
        /// Example: a quiet peak at 100 with a loud one at 104 resumes at 105. Reaching the end
        /// adds no end node.
        /// </summary>
        private int findEndNode(int index)
        {
            while (true)
            {
                bool bFind = false;
                while (index < PeakInfos.Count)
                {
                    if (PeakInfos.ElementAt(index).Max > MINPEAK)
                        bFind = true;

                    if (PeakInfos.ElementAt(index).Max < ZERO2 && bFind)
                        break;

                    index++;
                }

                if (index >= PeakInfos.Count)
                    return index;

                bool bRetry = false;
                for (int i = 1; i <= ENDGAP; i++)
                {
                    if ((index + i >= PeakInfos.Count))
                        break;

                    if (PeakInfos.ElementAt(index + i).Max > MINPEAK)
                    {
                        index = index + i + 1;
                        bRetry = true;
                        break;
                    }
                }
                if (!bRetry)
                    break;
            }

            // The end sits one peak after the quiet peak, and the returned index skips ENDGAP
            // further.
            _mNodes.Add(new Node() { X = index + 1, bStart = false });

            index = index + ENDGAP;

            return index;
        }



        /// <summary>
        /// Matches the signature of NAudio's playback-stopped event. It stops the timer and moves
        /// the play line off-screen.
        /// </summary>
        public void OnPlaybackStopped(object sender, StoppedEventArgs e)
        {

            PlayTimer.Stop();
            PlayPosition.X = -1;
            this.Invalidate();
        }

        public void PlayTimerCallback(object sender, ElapsedEventArgs e)
        {

            // Elapsed runs on the UI thread, as SynchronizingObject is this panel. This
            // method only sets fields and calls Invalidate. The scroll changes wait for DrawTime
            // in the next paint.
            int wp = (int)(Owner.audioFileReader.CurrentTime.TotalMilliseconds / Owner.audioFileReader.TotalTime.TotalMilliseconds * baseCanvasSize.Width);

            // wp and PlayNode.X are both in zoom-1 units. Playback pauses once it reaches the end
            // node chosen as PlayNode, or at once when that sentence is gone (Init, delete).
            if (PlayNode == null || wp >= PlayNode.X)
            {
                // The timer stops before the pause so no later tick repeats it.
                this.PlayTimer.Stop();
                Owner.waveOut.Pause();
                if (Owner != null)
                    Owner.showPlayButton(true);
            }
            else
            {
                // Converts unzoomed progress to zoomed pixels. Example: 30000 of 60000 ms on base
                // width 6000 gives wp 3000, or X 6000 at zoom 2.
                bDrawTime = true;
                PlayPosition.X = wp * zoom;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Inserts a sentence, or splits one, at the last mouse x, with separate spacing checks for
        /// an empty list, past the last node, before the first node and between nodes. It then
        /// tells Owner which line to insert.
        /// </summary>
        private void contextMenuStripInsertClick(object sender, EventArgs e)
        {
            if (this.PeakProvider == null)
                return;
            if (_mNodes.Count > 0)
            {
                int index = getNodeIndexByPos(MouseRightClickX);

                if (index == _mNodes.Count)
                {
                    // The new start at x - L must lie at least one pixel past the last node.
                    if ((MouseRightClickX - Node.Length() - 1) / zoom < _mNodes.ElementAt(index - 1).X)
                    {
                        MessageBox.Show("插入位置离前面节点太近，不能添加！请和其它节点保持一定距离！");
                        return;
                    }
                    _mNodes.Add(new Node() { X = (MouseRightClickX - Node.Length()) / zoom, bStart = true });
                    _mNodes.Add(new Node() { X = (MouseRightClickX + Node.Length()) / zoom, bStart = false });
                }
                else

                {
                    bool bFind = true;
                    if (index == 0)
                    {
                        // Before the first node, the new end must stay left of it and the new
                        // start must not fall below 0.
                        if ((MouseRightClickX + Node.Length() + 1) / zoom > _mNodes.ElementAt(index).X || (MouseRightClickX - Node.Length() - 1) / zoom < 0)
                        {
                            bFind = false;
                        }
                    }
                    else
                    {
                        float preNode = _mNodes.ElementAt(index - 1).X;
                        float nextNode = _mNodes.ElementAt(index).X;
                        // Between two nodes the gap must hold 2L + 3 zoomed pixels, and each new
                        // node must keep 1 pixel from its neighbor.
                        if ((preNode + (Node.Length() * 2 + 3) / zoom) > nextNode)
                        {
                            bFind = false;
                        }
                        else if ((MouseRightClickX + Node.Length() + 1) / zoom > nextNode)
                        {
                            bFind = false;
                        }
                        else if ((MouseRightClickX - Node.Length() - 1) / zoom < preNode)
                        {
                            bFind = false;
                        }
                    }
                    if (!bFind)
                    {
                        MessageBox.Show("节点过于密集！插入位置离前面或者后面节点太近，不能添加！");
                        return;
                    }

                    // A gap gets a new sentence spanning x ± L. Inside a sentence, a 2-pixel cut
                    // ends the first half at x - 1 and starts the second at x + 1.
                    if (this._mNodes.ElementAt(index).bStart)
                    {
                        _mNodes.Add(new Node() { X = (MouseRightClickX - Node.Length()) / zoom, bStart = true });
                        _mNodes.Add(new Node() { X = (MouseRightClickX + Node.Length()) / zoom, bStart = false });
                    }
                    else
                    {
                        _mNodes.Add(new Node() { X = (MouseRightClickX - 1) / zoom, bStart = false });
                        _mNodes.Add(new Node() { X = (MouseRightClickX + 1) / zoom, bStart = true });
                    }
                }
                // Ascending X puts the two new nodes into place so the pairing holds again.
                _mNodes.Sort(delegate (Node x, Node y)
                {
                    return x.X.CompareTo(y.X);
                });
                for (int i = 0; i < _mNodes.Count; i++)
                {
                    // Writes every node to the log at Warning level after each insert.
                    LogManager.WriteLog(LogFile.Warning, string.Format("node id:{0} X:{1} bStart{2}",i , _mNodes.ElementAt(i).X, _mNodes.ElementAt(i).bStart));
                }
                // Recomputed after the insert, this gives the new line's number. Example: nodes
                // 10, 40 and a click at 25 become 10, 24, 26, 40, and index 2 / 2 gives 1.
                Owner.insertLine(getNodeIndexByPos(MouseRightClickX) / 2);
            }
            else
            {
                if ((MouseRightClickX - Node.Length() - 1) / zoom < 0)
                {
                    MessageBox.Show("插入位置距离起始点太近，请向后移动！");
                    return;
                }
                _mNodes.Add(new Node() { X = (MouseRightClickX - Node.Length()) / zoom, bStart = true });
                _mNodes.Add(new Node() { X = (MouseRightClickX + Node.Length()) / zoom, bStart = false });
                // Always 0 here, because the check above keeps the new start at 1 / zoom or more.
                Owner.insertLine(getNodeIndexByPos(0));
            }


            this.Invalidate();
        }

        /// <summary>
        /// Deletes the sentence under the cursor. The click must lie inside a sentence, so the next
        /// node is its end at an odd index 2k + 1 and its start sits just before it.
        /// </summary>
        private void contextMenuStripRemoveClick(object sender, EventArgs e)
        {
            if (this.PeakProvider == null)
                return;
            if (_mNodes.Count > 0)
            {
                int index = getNodeIndexByPos(MouseRightClickX);
                if (index < _mNodes.Count && !this._mNodes.ElementAt(index).bStart)
                {
                    // As in the merges, PlayNode must not be left on a removed end.
                    if (PlayNode == _mNodes.ElementAt(index))
                        PlayNode = null;
                    _mNodes.RemoveAt(index);
                    _mNodes.RemoveAt(index - 1);
                    // Index 2k + 1 maps to line k.
                    Owner.removeLine(index / 2);
                    this.Invalidate();
                }
                else
                {
                    MessageBox.Show("请在节点之间选择");
                }
            }
        }

        /// <summary>
        /// Joins sentence k with sentence k - 1 by removing the end of k - 1 and the start of k. In
        /// a gap index is 2k, and inside sentence k it is 2k + 1; both give line k for Owner.
        /// </summary>
        private void contextMenuStripMergePreClick(object sender, EventArgs e)
        {
            if (this.PeakProvider == null)
                return;
            if (_mNodes.Count > 1)
            {
                int index = getNodeIndexByPos(MouseRightClickX);
                // The merge needs a sentence before the click, so index must be at least 2, and one
                // at or after it, so index must be below Count.
                if (1 < index && index < _mNodes.Count)
                {
                    int curIndex = _mNodes.IndexOf(PlayNode);
                    if (this._mNodes.ElementAt(index).bStart)
                    {
                        // If playback targets the end being removed, it moves to the end that
                        // survives the merge.
                        if (curIndex == index - 1)
                        {
                            PlayNode = _mNodes.ElementAt(index + 1);
                        }
                        _mNodes.RemoveAt(index);
                        _mNodes.RemoveAt(index - 1);
                    }
                    else
                    {
                        if (curIndex == index - 2)
                        {
                            PlayNode = _mNodes.ElementAt(index);
                        }
                        _mNodes.RemoveAt(index - 1);
                        _mNodes.RemoveAt(index - 2);
                    }
                    
                    Owner.mergeLine(index / 2, true);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Joins two neighboring sentences by removing the end of the first and the start of the
        /// second. In a gap at index 2k, sentences k - 1 and k join. Inside sentence k at index 2k
        /// + 1, sentences k and k + 1 join.
        /// </summary>
        private void contextMenuStripMergeNxtClick(object sender, EventArgs e)
        {
            if (this.PeakProvider == null)
                return;
            if (_mNodes.Count > 1)
            {
                int index = getNodeIndexByPos(MouseRightClickX);
                // A click before the first sentence has no end before it to join.
                if (0 < index && index < _mNodes.Count - 1)
                {
                    int curIndex = _mNodes.IndexOf(PlayNode);
                    
                    if (this._mNodes.ElementAt(index).bStart)
                    {
                        if (curIndex == index - 1)
                        {
                            PlayNode = _mNodes.ElementAt(index + 1);
                        }
                        _mNodes.RemoveAt(index);
                        _mNodes.RemoveAt(index - 1);
                    }
                    else
                    {
                        // A play target on the removed end of sentence k moves to the end of k +
                        // 1, which becomes the merged end.
                        if (curIndex == index)
                        {
                            PlayNode = _mNodes.ElementAt(index + 2);
                        }
                        _mNodes.RemoveAt(index + 1);
                        _mNodes.RemoveAt(index);
                    }
                    
                    // In a gap the sentence before it (index - 1) / 2 takes the next one, as inside a
                    // sentence.
                    Owner.mergeLine((index - 1) / 2, false);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Merges by line number. bPre removes the start of iLine and the end before it. Otherwise
        /// it removes the end of iLine and then the next start, which has shifted into the same
        /// index.
        /// </summary>
        public void mergeLine(int iLine ,bool bPre)
        {
            if (_mNodes.Count > 1)
            {
                int index = iLine * 2;
                if (bPre)
                {
                    if (iLine > 0)
                    {
                        _mNodes.RemoveAt(index );
                        _mNodes.RemoveAt(index - 1);
                    }
                }
                else
                {
                    if (iLine < _mNodes.Count / 2 - 1)
                    {
                        _mNodes.RemoveAt(index + 1);
                        _mNodes.RemoveAt(index + 1);
                    }
                }
                Owner.mergeLine(iLine, bPre);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Writes each node pair as an SRT-style block: number, start --&gt; end, the matching
        /// editor line or a blank, then a blank line. The file is overwritten, and an empty list
        /// writes nothing.
        /// </summary>
        internal void save(FastColoredTextBoxNS.FastColoredTextBox fastColoredTextBox1, string path)
        {

            if (_mNodes != null && _mNodes.Count > 0)
            {
                StringBuilder code = new StringBuilder();
                for (int i = 0; i < _mNodes.Count; i = i + 2)
                {
                    int index = i / 2;
                    code.AppendLine(string.Format("{0}", index + 1));
                    // Converts unzoomed X to rounded milliseconds. Example: X 150, 60000 ms total
                    // and base width 6000 give 1500 ms, written as 00:00:01,500.
                    int ms = (int)Math.Round(Owner.audioFileReader.TotalTime.TotalMilliseconds / baseCanvasSize.Width * _mNodes.ElementAt(i).X);
                    // The long multiply avoids int overflow: past 214748 ms, ms * 10000 exceeds
                    // int.MaxValue.
                    TimeSpan time = TimeSpan.FromTicks(ms * 10000L);
                    string start = string.Format("{0:d2}:{1:d2}:{2:d2},{3:d3}", time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
                    ms = (int)Math.Round(Owner.audioFileReader.TotalTime.TotalMilliseconds / baseCanvasSize.Width * _mNodes.ElementAt(i + 1).X);
                    time = TimeSpan.FromTicks(ms * 10000L);
                    string end = string.Format("{0:d2}:{1:d2}:{2:d2},{3:d3}", time.Hours, time.Minutes, time.Seconds, time.Milliseconds);

                    code.AppendLine(string.Format("{0} --> {1}", start, end));
                    // Sentence k takes editor line k. Missing lines leave the text empty.
                    if (fastColoredTextBox1.LineInfos.Count > index)
                    {
                        code.AppendLine(fastColoredTextBox1.GetLineText(index));
                    }
                    else code.AppendLine();

                    code.AppendLine();
                }

                using (StreamWriter outputFile = new StreamWriter(path, false))
                {
                    outputFile.Write(code.ToString());
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the context menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and the context menu. It also hooks MouseClick to imageClick,
        /// which runs next to the OnMouseClick override.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.vScrollBar1 = new VScrollBar();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.当前位置插入节点ToolStripMenuItem = new ToolStripMenuItem();
            this.删除当前位置ToolStripMenuItem = new ToolStripMenuItem();
            this.当前句子与上一句合并ToolStripMenuItem = new ToolStripMenuItem();
            this.当前句子与下一句合并ToolStripMenuItem = new ToolStripMenuItem();
            this.audioScrollBar1 = new AudioScrollBar();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new Point(133, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new Size(17, 133);
            this.vScrollBar1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.当前位置插入节点ToolStripMenuItem,
            this.删除当前位置ToolStripMenuItem,
            this.当前句子与上一句合并ToolStripMenuItem,
            this.当前句子与下一句合并ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new Size(172, 92);
            // 
            // 当前位置插入节点ToolStripMenuItem
            // 
            this.当前位置插入节点ToolStripMenuItem.Name = "当前位置插入节点ToolStripMenuItem";
            this.当前位置插入节点ToolStripMenuItem.Size = new Size(171, 22);
            this.当前位置插入节点ToolStripMenuItem.Text = "当前位置插入节点";
            this.当前位置插入节点ToolStripMenuItem.Click += new EventHandler(this.contextMenuStripInsertClick);
            // 
            // 删除当前位置ToolStripMenuItem
            // 
            this.删除当前位置ToolStripMenuItem.Name = "删除当前位置ToolStripMenuItem";
            this.删除当前位置ToolStripMenuItem.Size = new Size(171, 22);
            this.删除当前位置ToolStripMenuItem.Text = "删除当前位置所在句子";
            this.删除当前位置ToolStripMenuItem.Click += new EventHandler(this.contextMenuStripRemoveClick);
            // 
            // 当前句子与上一句合并ToolStripMenuItem
            // 
            this.当前句子与上一句合并ToolStripMenuItem.Name = "当前句子与上一句合并ToolStripMenuItem";
            this.当前句子与上一句合并ToolStripMenuItem.Size = new Size(171, 22);
            this.当前句子与上一句合并ToolStripMenuItem.Text = "当前句子与上一句合并";
            this.当前句子与上一句合并ToolStripMenuItem.Click += new EventHandler(this.contextMenuStripMergePreClick);
            // 
            // 当前句子与下一句合并ToolStripMenuItem
            // 
            this.当前句子与下一句合并ToolStripMenuItem.Name = "当前句子与下一句合并ToolStripMenuItem";
            this.当前句子与下一句合并ToolStripMenuItem.Size = new Size(171, 22);
            this.当前句子与下一句合并ToolStripMenuItem.Text = "当前句子与下一句合并";
            this.当前句子与下一句合并ToolStripMenuItem.Click += new EventHandler(this.contextMenuStripMergeNxtClick);
            // 
            // audioScrollBar1
            // 
            this.audioScrollBar1.BackColor = Color.FromArgb(2, 18, 34);
            this.audioScrollBar1.Dock = DockStyle.Bottom;
            this.audioScrollBar1.Location = new Point(0, 133);
            this.audioScrollBar1.Name = "audioScrollBar1";
            this.audioScrollBar1.Owner = null;
            this.audioScrollBar1.Size = new Size(150, 17);
            this.audioScrollBar1.TabIndex = 2;
            // 
            // ImagePanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.audioScrollBar1);
            this.Controls.Add(this.vScrollBar1);
            this.Name = "ImagePanel";
            this.MouseClick += new MouseEventHandler(this.imageClick);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
