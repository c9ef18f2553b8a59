// Stand-in for FastColoredTextBox (FastColoredTextBoxNS), which NuGet does not serve here: a multi-line text
// editor with a line-number gutter, built on a RichTextBox. It holds only the members SubtitleFactory calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public struct LineInfo
    {
        /// <summary>
        /// The top of the line in the control's coordinates.
        /// </summary>
        public int startY;
    }

    public class FastColoredTextBox : UserControl
    {
        private const int GutterWidth = 36;
        private readonly RichTextBox editor;
        private Color lineNumberColor = Color.Teal;
        private int highlightedLine = -1;

        public FastColoredTextBox()
        {
            editor = new RichTextBox
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                HideSelection = false,
                WordWrap = false
            };
            Padding = new Padding(GutterWidth, 0, 0, 0);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Controls.Add(editor);
            editor.TextChanged += (s, e) => { Invalidate(); OnTextChanged(e); };
            editor.VScroll += (s, e) => Invalidate();
            editor.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
        }

        public override string Text
        {
            get { return editor.Text; }
            set { editor.Text = value; }
        }

        public Color LineNumberColor
        {
            get { return lineNumberColor; }
            set
            {
                lineNumberColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// One entry per line; an empty text has one empty line.
        /// </summary>
        public List<LineInfo> LineInfos
        {
            get
            {
                var infos = new List<LineInfo>();
                int start = 0;
                foreach (string line in editor.Text.Split('\n'))
                {
                    infos.Add(new LineInfo { startY = editor.Top + editor.GetPositionFromCharIndex(start).Y });
                    start += line.Length + 1;
                }
                return infos;
            }
        }

        /// <summary>
        /// The text of each line; an empty text has one empty line.
        /// </summary>
        public IList<string> Lines
        {
            get { return editor.Text.Split('\n').Select(line => line.TrimEnd('\r')).ToList(); }
        }

        public string GetLineText(int iLine)
        {
            return Lines[iLine];
        }

        /// <summary>
        /// Selects line iLine, marks its number in the gutter and scrolls it into view.
        /// </summary>
        public void Navigate(int iLine)
        {
            highlightedLine = iLine;
            string[] lines = editor.Text.Split('\n');
            int start = 0;
            for (int i = 0; i < iLine && i < lines.Length; i++)
            {
                start += lines[i].Length + 1;
            }
            editor.Select(Math.Min(start, editor.TextLength), iLine < lines.Length ? lines[iLine].Length : 0);
            editor.ScrollToCaret();
            Invalidate();
        }

        /// <summary>
        /// The index of the line at y, in the editor's coordinates.
        /// </summary>
        public int YtoLineIndex(int y)
        {
            return editor.GetLineFromCharIndex(editor.GetCharIndexFromPosition(new Point(0, y)));
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            editor.BackColor = BackColor;
            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            editor.ForeColor = ForeColor;
            base.OnForeColorChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<LineInfo> infos = LineInfos;
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].startY >= -Font.Height && infos[i].startY <= Height)
                {
                    if (i == highlightedLine)
                    {
                        using (var brush = new SolidBrush(Color.FromArgb(80, lineNumberColor)))
                        {
                            e.Graphics.FillRectangle(brush, 0, infos[i].startY, GutterWidth, Font.Height);
                        }
                    }
                    TextRenderer.DrawText(e.Graphics, (i + 1).ToString(), Font,
                        new Rectangle(0, infos[i].startY, GutterWidth - 4, Font.Height), lineNumberColor,
                        TextFormatFlags.Right | TextFormatFlags.NoPadding);
                }
            }
        }
    }
}
