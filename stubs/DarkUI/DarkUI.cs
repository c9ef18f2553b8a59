// Stand-in for the DarkUI library (dark-themed WinForms controls), which NuGet does not serve here. It holds
// only the members that SubtitleFactory's dialogs use, built on the plain WinForms controls.
using System.Drawing;
using System.Windows.Forms;

namespace DarkUI.Forms
{
    /// <summary>
    /// Only Ok and OkCancel exist in this stub; DarkUI's DarkDialogButton also offers
    /// AbortRetryIgnore, RetryCancel, YesNo and YesNoCancel.
    /// </summary>
    public enum DarkDialogButton
    {
        Ok,
        OkCancel
    }

    /// <summary>
    /// A dark dialog with its button row at the bottom: OK alone, or OK and Cancel.
    /// </summary>
    public class DarkDialog : Form
    {
        protected Button btnOk;
        protected Button btnCancel;
        private readonly FlowLayoutPanel buttonRow;
        private DarkDialogButton dialogButtons = DarkDialogButton.Ok;

        public DarkDialog()
        {
            BackColor = Color.FromArgb(60, 63, 65);
            ForeColor = Color.FromArgb(220, 220, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            btnOk = new Controls.DarkButton { Text = "确定", DialogResult = DialogResult.OK };
            btnCancel = new Controls.DarkButton { Text = "取消", DialogResult = DialogResult.Cancel, Visible = false };
            buttonRow = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                Height = 45,
                FlowDirection = FlowDirection.RightToLeft,
                Padding = new Padding(10, 8, 10, 8),
                BackColor = Color.FromArgb(69, 73, 74)
            };
            buttonRow.Controls.Add(btnCancel);
            buttonRow.Controls.Add(btnOk);
            Controls.Add(buttonRow);
            AcceptButton = btnOk;
        }

        public DarkDialogButton DialogButtons
        {
            get { return dialogButtons; }
            set
            {
                dialogButtons = value;
                btnCancel.Visible = value == DarkDialogButton.OkCancel;
                CancelButton = btnCancel.Visible ? btnCancel : btnOk;
            }
        }
    }
}

namespace DarkUI.Controls
{
    public class DarkLabel : Label
    {
        public DarkLabel()
        {
            ForeColor = Color.FromArgb(220, 220, 220);
        }
    }

    public class DarkButton : Button
    {
        public DarkButton()
        {
            // In this stub a plain flat Button with fixed colours stands in, whereas DarkUI's
            // DarkButton paints itself, including its hover and pressed looks.
            FlatStyle = FlatStyle.Flat;
            BackColor = Color.FromArgb(85, 90, 92);
            ForeColor = Color.FromArgb(220, 220, 220);
            Size = new Size(75, 26);
        }
    }

    public class DarkRadioButton : RadioButton
    {
        public DarkRadioButton()
        {
            ForeColor = Color.FromArgb(220, 220, 220);
        }
    }

    /// <summary>
    /// A panel that draws its SectionHeader in a bar above its controls.
    /// </summary>
    public class DarkSectionPanel : Panel
    {
        private const int HeaderHeight = 25;
        private string sectionHeader;

        public DarkSectionPanel()
        {
            BackColor = Color.FromArgb(60, 63, 65);
            Padding = new Padding(1, HeaderHeight, 1, 1);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string SectionHeader
        {
            get { return sectionHeader; }
            set
            {
                sectionHeader = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var header = new SolidBrush(Color.FromArgb(57, 60, 62)))
            {
                e.Graphics.FillRectangle(header, 0, 0, Width, HeaderHeight);
            }
            TextRenderer.DrawText(e.Graphics, sectionHeader, Font, new Rectangle(6, 0, Width - 6, HeaderHeight),
                Color.FromArgb(220, 220, 220), TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            using (var border = new Pen(Color.FromArgb(81, 81, 81)))
            {
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            }
        }
    }

    public class DarkTextBox : TextBox
    {
        /// <summary>
        /// When true only digits, the decimal point and editing keys can be typed.
        /// </summary>
        public bool BDigitOnly { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (BDigitOnly && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
