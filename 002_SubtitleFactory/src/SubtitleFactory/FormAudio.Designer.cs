namespace SubtitleFactory
{
    partial class FormAudio
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.openAudioMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSrtMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSrtMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.genNodesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curPlayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastPlayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextPlayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imagePanel1 = new SubtitleFactory.ImagePanel();
            this.fastColoredTextBox1 = new FastColoredTextBoxNS.FastColoredTextBox();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openAudioMenuItem,
            this.openSrtMenuItem,
            this.saveSrtMenuItem,
            this.genNodesMenuItem,
            this.playMenuItem,
            this.curPlayMenuItem,
            this.lastPlayMenuItem,
            this.nextPlayMenuItem,
            this.zoomInMenuItem,
            this.zoomOutMenuItem,
            this.settingMenuItem,
            this.aboutMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            // 
            // openAudioMenuItem
            // 
            this.openAudioMenuItem.Name = "openAudioMenuItem";
            this.openAudioMenuItem.Text = "打开音频";
            this.openAudioMenuItem.Click += new System.EventHandler(this.openAudioClick);
            // 
            // openSrtMenuItem
            // 
            this.openSrtMenuItem.Name = "openSrtMenuItem";
            this.openSrtMenuItem.Text = "打开字幕";
            this.openSrtMenuItem.Click += new System.EventHandler(this.openSrtClick);
            // 
            // saveSrtMenuItem
            // 
            this.saveSrtMenuItem.Name = "saveSrtMenuItem";
            this.saveSrtMenuItem.Text = "保存字幕";
            this.saveSrtMenuItem.Click += new System.EventHandler(this.saveSrtClick);
            // 
            // genNodesMenuItem
            // 
            this.genNodesMenuItem.Name = "genNodesMenuItem";
            this.genNodesMenuItem.Text = "自动生成";
            this.genNodesMenuItem.Click += new System.EventHandler(this.genNodesClick);
            // 
            // playMenuItem
            // 
            this.playMenuItem.Name = "playMenuItem";
            this.playMenuItem.Text = "播放";
            this.playMenuItem.Click += new System.EventHandler(this.playClick);
            // 
            // curPlayMenuItem
            // 
            this.curPlayMenuItem.Name = "curPlayMenuItem";
            this.curPlayMenuItem.Text = "当前句";
            this.curPlayMenuItem.Click += new System.EventHandler(this.curPlayClick);
            // 
            // lastPlayMenuItem
            // 
            this.lastPlayMenuItem.Name = "lastPlayMenuItem";
            this.lastPlayMenuItem.Text = "上一句";
            this.lastPlayMenuItem.Click += new System.EventHandler(this.lastPlayClick);
            // 
            // nextPlayMenuItem
            // 
            this.nextPlayMenuItem.Name = "nextPlayMenuItem";
            this.nextPlayMenuItem.Text = "下一句";
            this.nextPlayMenuItem.Click += new System.EventHandler(this.nextPlayClick);
            // 
            // zoomInMenuItem
            // 
            this.zoomInMenuItem.Name = "zoomInMenuItem";
            this.zoomInMenuItem.Text = "放大";
            this.zoomInMenuItem.Click += new System.EventHandler(this.zoomInClick);
            // 
            // zoomOutMenuItem
            // 
            this.zoomOutMenuItem.Name = "zoomOutMenuItem";
            this.zoomOutMenuItem.Text = "缩小";
            this.zoomOutMenuItem.Click += new System.EventHandler(this.zoomOutClick);
            // 
            // settingMenuItem
            // 
            this.settingMenuItem.Name = "settingMenuItem";
            this.settingMenuItem.Text = "设置";
            this.settingMenuItem.Click += new System.EventHandler(this.settingClick);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "关于";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutClick);
            // 
            // imagePanel1
            // 
            this.imagePanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.imagePanel1.Name = "imagePanel1";
            this.imagePanel1.Size = new System.Drawing.Size(1000, 260);
            this.imagePanel1.TabIndex = 1;
            // 
            // fastColoredTextBox1
            // 
            this.fastColoredTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fastColoredTextBox1.Name = "fastColoredTextBox1";
            this.fastColoredTextBox1.TabIndex = 2;
            this.fastColoredTextBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBoxDoubleClick);
            // 
            // FormAudio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.fastColoredTextBox1);
            this.Controls.Add(this.imagePanel1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormAudio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "srt字幕编辑工具";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openAudioMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openSrtMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSrtMenuItem;
        private System.Windows.Forms.ToolStripMenuItem genNodesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playMenuItem;
        private System.Windows.Forms.ToolStripMenuItem curPlayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lastPlayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextPlayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private SubtitleFactory.ImagePanel imagePanel1;
        private FastColoredTextBoxNS.FastColoredTextBox fastColoredTextBox1;
    }
}
