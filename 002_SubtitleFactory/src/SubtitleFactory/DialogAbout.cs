/*
 * About dialog: once InitializeComponent has created the controls, the constructor sets the
 * content label text and the btnOk caption.
 */
using System.Windows.Forms;
using DarkUI.Controls;
using DarkUI.Forms;

namespace SubtitleFactory
{
    public partial class DialogAbout : DarkDialog
    {

        public DialogAbout()
        {
            InitializeComponent();

            this.darkLabelContent.Text = "srt字幕编辑工具\r\n http://www.studio.example 出品 \r\nVersion   2.0.2";
            this.btnOk.Text = "我知道了";
        }
    }
}
