/*
 * A user control with a horizontal scrollbar and a play-time label. The scrollbar fills the width,
 * while the label keeps 90 pixels at the right. Every change of the scrollbar's value repaints the
 * ImagePanel set in Owner. setCurTime only rewrites the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SubtitleFactory
{
    /// <summary>
    /// The bar docked under the waveform: the horizontal scrollbar of the ImagePanel and the play time.
    /// </summary>
    public class AudioScrollBar : UserControl
    {
        private HScrollBar hScrollBar1;
        private Label labelTime;

        public ImagePanel Owner
        {
            get; set;
        }

        public AudioScrollBar()
        {
            InitializeComponent();
        }

        public HScrollBar getHScrollBar()
        {
            return hScrollBar1;
        }

        public void setCurTime(TimeSpan time)
        {
            // Example: 1 h 2 min 3.045 s gives "1:02:03.045"; TimeSpan.Hours runs 0 to 23, so
            // whole days are not shown.
            labelTime.Text = string.Format("{0:d}:{1:d2}:{2:d2}.{3:d3}", time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
        }

        private void hScrollBarValueChanged(object sender, EventArgs e)
        {
            // Before Owner is set, scrolling repaints nothing.
            if (Owner != null)
            {
                Owner.Invalidate();
            }
        }

        /// <summary>
        /// The label docked right takes 90 pixels and the scrollbar fills what is left;
        /// ValueChanged is wired here, so the repaint works from construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.hScrollBar1 = new HScrollBar();
            this.labelTime = new Label();
            this.SuspendLayout();
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = DockStyle.Fill;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.ValueChanged += new EventHandler(this.hScrollBarValueChanged);
            // 
            // labelTime
            // 
            this.labelTime.Dock = DockStyle.Right;
            this.labelTime.ForeColor = Color.White;
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new Size(90, 17);
            this.labelTime.Text = "0:00:00.000";
            this.labelTime.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // AudioScrollBar
            // 
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.labelTime);
            this.Name = "AudioScrollBar";
            this.Size = new Size(150, 17);
            this.ResumeLayout(false);
        }
    }
}
