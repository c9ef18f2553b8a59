using DarkUI.Forms;

namespace SubtitleFactory
{
    partial class DialogSetting : DarkUI.Forms.DarkDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogSetting));
            this.darkSectionPanel1 = new DarkUI.Controls.DarkSectionPanel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.darkRadioButtonFileName = new DarkUI.Controls.DarkRadioButton();
            this.darkRadioButtonPath = new DarkUI.Controls.DarkRadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.darkTextBoxHeight = new DarkUI.Controls.DarkTextBox();
            this.darkTextBoxPeak = new DarkUI.Controls.DarkTextBox();
            this.darkTextBoxEndFilter = new DarkUI.Controls.DarkTextBox();
            this.darkTextBoxStartFilter = new DarkUI.Controls.DarkTextBox();
            this.darkLabel4 = new DarkUI.Controls.DarkLabel();
            this.darkLabel3 = new DarkUI.Controls.DarkLabel();
            this.darkLabel2 = new DarkUI.Controls.DarkLabel();
            this.darkLabel1 = new DarkUI.Controls.DarkLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonFontColor = new System.Windows.Forms.Button();
            this.buttonID = new System.Windows.Forms.Button();
            this.buttonBackColor = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonFont = new System.Windows.Forms.Button();
            this.darkRadioButtonPeak = new DarkUI.Controls.DarkRadioButton();
            this.darkRadioButtonTime = new DarkUI.Controls.DarkRadioButton();
            this.darkButtonDefault = new DarkUI.Controls.DarkButton();
            this.darkSectionPanel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // darkSectionPanel1
            // 
            this.darkSectionPanel1.Controls.Add(this.groupBox4);
            this.darkSectionPanel1.Controls.Add(this.groupBox3);
            this.darkSectionPanel1.Controls.Add(this.groupBox2);
            this.darkSectionPanel1.Controls.Add(this.groupBox1);
            this.darkSectionPanel1.Controls.Add(this.darkButtonDefault);
            this.darkSectionPanel1.Location = new System.Drawing.Point(12, 12);
            this.darkSectionPanel1.Name = "darkSectionPanel1";
            this.darkSectionPanel1.SectionHeader = "设置";
            this.darkSectionPanel1.Size = new System.Drawing.Size(562, 502);
            this.darkSectionPanel1.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.darkRadioButtonFileName);
            this.groupBox4.Controls.Add(this.darkRadioButtonPath);
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Location = new System.Drawing.Point(10, 414);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(375, 74);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "常规设置";
            // 
            // darkRadioButtonFileName
            // 
            this.darkRadioButtonFileName.AutoSize = true;
            this.darkRadioButtonFileName.Location = new System.Drawing.Point(111, 31);
            this.darkRadioButtonFileName.Name = "darkRadioButtonFileName";
            this.darkRadioButtonFileName.Size = new System.Drawing.Size(59, 16);
            this.darkRadioButtonFileName.TabIndex = 1;
            this.darkRadioButtonFileName.TabStop = true;
            this.darkRadioButtonFileName.Text = "文件名";
            // 
            // darkRadioButtonPath
            // 
            this.darkRadioButtonPath.AutoSize = true;
            this.darkRadioButtonPath.Location = new System.Drawing.Point(18, 31);
            this.darkRadioButtonPath.Name = "darkRadioButtonPath";
            this.darkRadioButtonPath.Size = new System.Drawing.Size(47, 16);
            this.darkRadioButtonPath.TabIndex = 0;
            this.darkRadioButtonPath.TabStop = true;
            this.darkRadioButtonPath.Text = "路径";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.darkTextBoxHeight);
            this.groupBox3.Controls.Add(this.darkTextBoxPeak);
            this.groupBox3.Controls.Add(this.darkTextBoxEndFilter);
            this.groupBox3.Controls.Add(this.darkTextBoxStartFilter);
            this.groupBox3.Controls.Add(this.darkLabel4);
            this.groupBox3.Controls.Add(this.darkLabel3);
            this.groupBox3.Controls.Add(this.darkLabel2);
            this.groupBox3.Controls.Add(this.darkLabel1);
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(10, 215);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(377, 183);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "波形设置";
            // 
            // darkTextBoxHeight
            // 
            this.darkTextBoxHeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(73)))), ((int)(((byte)(74)))));
            this.darkTextBoxHeight.BDigitOnly = true;
            this.darkTextBoxHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.darkTextBoxHeight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.darkTextBoxHeight.Location = new System.Drawing.Point(111, 132);
            this.darkTextBoxHeight.Name = "darkTextBoxHeight";
            this.darkTextBoxHeight.Size = new System.Drawing.Size(100, 21);
            this.darkTextBoxHeight.TabIndex = 9;
            // 
            // darkTextBoxPeak
            // 
            this.darkTextBoxPeak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(73)))), ((int)(((byte)(74)))));
            this.darkTextBoxPeak.BDigitOnly = true;
            this.darkTextBoxPeak.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.darkTextBoxPeak.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.darkTextBoxPeak.Location = new System.Drawing.Point(111, 103);
            this.darkTextBoxPeak.Name = "darkTextBoxPeak";
            this.darkTextBoxPeak.Size = new System.Drawing.Size(100, 21);
            this.darkTextBoxPeak.TabIndex = 10;
            // 
            // darkTextBoxEndFilter
            // 
            this.darkTextBoxEndFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(73)))), ((int)(((byte)(74)))));
            this.darkTextBoxEndFilter.BDigitOnly = true;
            this.darkTextBoxEndFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.darkTextBoxEndFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.darkTextBoxEndFilter.Location = new System.Drawing.Point(111, 70);
            this.darkTextBoxEndFilter.Name = "darkTextBoxEndFilter";
            this.darkTextBoxEndFilter.Size = new System.Drawing.Size(100, 21);
            this.darkTextBoxEndFilter.TabIndex = 11;
            // 
            // darkTextBoxStartFilter
            // 
            this.darkTextBoxStartFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(73)))), ((int)(((byte)(74)))));
            this.darkTextBoxStartFilter.BDigitOnly = true;
            this.darkTextBoxStartFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.darkTextBoxStartFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.darkTextBoxStartFilter.Location = new System.Drawing.Point(111, 36);
            this.darkTextBoxStartFilter.Name = "darkTextBoxStartFilter";
            this.darkTextBoxStartFilter.Size = new System.Drawing.Size(100, 21);
            this.darkTextBoxStartFilter.TabIndex = 12;
            // 
            // darkLabel4
            // 
            this.darkLabel4.AutoSize = true;
            this.darkLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.darkLabel4.Location = new System.Drawing.Point(6, 132);
            this.darkLabel4.Name = "darkLabel4";
            this.darkLabel4.Size = new System.Drawing.Size(77, 12);
            this.darkLabel4.TabIndex = 5;
            this.darkLabel4.Text = "波峰高度值：";
            // 
            // darkLabel3
            // 
            this.darkLabel3.AutoSize = true;
            this.darkLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.darkLabel3.Location = new System.Drawing.Point(6, 101);
            this.darkLabel3.Name = "darkLabel3";
            this.darkLabel3.Size = new System.Drawing.Size(77, 12);
            this.darkLabel3.TabIndex = 6;
            this.darkLabel3.Text = "波峰最小值：";
            // 
            // darkLabel2
            // 
            this.darkLabel2.AutoSize = true;
            this.darkLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.darkLabel2.Location = new System.Drawing.Point(6, 72);
            this.darkLabel2.Name = "darkLabel2";
            this.darkLabel2.Size = new System.Drawing.Size(77, 12);
            this.darkLabel2.TabIndex = 7;
            this.darkLabel2.Text = "结束过滤值：";
            // 
            // darkLabel1
            // 
            this.darkLabel1.AutoSize = true;
            this.darkLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.darkLabel1.Location = new System.Drawing.Point(6, 36);
            this.darkLabel1.Name = "darkLabel1";
            this.darkLabel1.Size = new System.Drawing.Size(77, 12);
            this.darkLabel1.TabIndex = 8;
            this.darkLabel1.Text = "起始过滤值：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonFontColor);
            this.groupBox2.Controls.Add(this.buttonID);
            this.groupBox2.Controls.Add(this.buttonBackColor);
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(8, 131);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(532, 71);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "颜色设置";
            // 
            // buttonFontColor
            // 
            this.buttonFontColor.ForeColor = System.Drawing.Color.Black;
            this.buttonFontColor.Location = new System.Drawing.Point(94, 31);
            this.buttonFontColor.Name = "buttonFontColor";
            this.buttonFontColor.Size = new System.Drawing.Size(46, 23);
            this.buttonFontColor.TabIndex = 11;
            this.buttonFontColor.Text = "字体";
            this.buttonFontColor.UseVisualStyleBackColor = true;
            this.buttonFontColor.Click += new System.EventHandler(buttonFontColorClick);
            // 
            // buttonID
            // 
            this.buttonID.ForeColor = System.Drawing.Color.Black;
            this.buttonID.Location = new System.Drawing.Point(170, 31);
            this.buttonID.Name = "buttonID";
            this.buttonID.Size = new System.Drawing.Size(43, 23);
            this.buttonID.TabIndex = 2;
            this.buttonID.Text = "索引";
            this.buttonID.UseVisualStyleBackColor = true;
            this.buttonID.Click += new System.EventHandler(this.buttonIDClick);
            // 
            // buttonBackColor
            // 
            this.buttonBackColor.ForeColor = System.Drawing.Color.Black;
            this.buttonBackColor.Location = new System.Drawing.Point(21, 31);
            this.buttonBackColor.Name = "buttonBackColor";
            this.buttonBackColor.Size = new System.Drawing.Size(45, 23);
            this.buttonBackColor.TabIndex = 0;
            this.buttonBackColor.Text = "背景";
            this.buttonBackColor.UseVisualStyleBackColor = true;
            this.buttonBackColor.Click += new System.EventHandler(backColorClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonFont);
            this.groupBox1.Controls.Add(this.darkRadioButtonPeak);
            this.groupBox1.Controls.Add(this.darkRadioButtonTime);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(7, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(533, 72);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "字体设置";
            // 
            // buttonFont
            // 
            this.buttonFont.ForeColor = System.Drawing.Color.Black;
            this.buttonFont.Location = new System.Drawing.Point(22, 33);
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.Size = new System.Drawing.Size(46, 23);
            this.buttonFont.TabIndex = 10;
            this.buttonFont.Text = "字体";
            this.buttonFont.UseVisualStyleBackColor = true;
            this.buttonFont.Click += new System.EventHandler(buttonFontClick);
            // 
            // darkRadioButtonPeak
            // 
            this.darkRadioButtonPeak.AutoSize = true;
            this.darkRadioButtonPeak.Location = new System.Drawing.Point(408, 40);
            this.darkRadioButtonPeak.Name = "darkRadioButtonPeak";
            this.darkRadioButtonPeak.Size = new System.Drawing.Size(71, 16);
            this.darkRadioButtonPeak.TabIndex = 8;
            this.darkRadioButtonPeak.TabStop = true;
            this.darkRadioButtonPeak.Text = "显示峰值";
            // 
            // darkRadioButtonTime
            // 
            this.darkRadioButtonTime.AutoSize = true;
            this.darkRadioButtonTime.Location = new System.Drawing.Point(320, 40);
            this.darkRadioButtonTime.Name = "darkRadioButtonTime";
            this.darkRadioButtonTime.Size = new System.Drawing.Size(71, 16);
            this.darkRadioButtonTime.TabIndex = 9;
            this.darkRadioButtonTime.TabStop = true;
            this.darkRadioButtonTime.Text = "显示时间";
            // 
            // darkButtonDefault
            // 
            this.darkButtonDefault.Location = new System.Drawing.Point(438, 267);
            this.darkButtonDefault.Name = "darkButtonDefault";
            this.darkButtonDefault.Padding = new System.Windows.Forms.Padding(5);
            this.darkButtonDefault.Size = new System.Drawing.Size(92, 87);
            this.darkButtonDefault.TabIndex = 4;
            this.darkButtonDefault.Text = "恢复默认";
            this.darkButtonDefault.Click += new System.EventHandler(DefaultClick);
            // 
            // DialogSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 562);
            this.Controls.Add(this.darkSectionPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DialogSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置";
            this.Controls.SetChildIndex(this.darkSectionPanel1, 0);
            this.darkSectionPanel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DarkUI.Controls.DarkSectionPanel darkSectionPanel1;
        private System.Windows.Forms.Button buttonID;
        private System.Windows.Forms.Button buttonBackColor;
        private DarkUI.Controls.DarkButton darkButtonDefault;
        private System.Windows.Forms.GroupBox groupBox1;
        private DarkUI.Controls.DarkRadioButton darkRadioButtonPeak;
        private DarkUI.Controls.DarkRadioButton darkRadioButtonTime;
        private System.Windows.Forms.Button buttonFont;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonFontColor;
        private System.Windows.Forms.GroupBox groupBox3;
        private DarkUI.Controls.DarkTextBox darkTextBoxPeak;
        private DarkUI.Controls.DarkTextBox darkTextBoxEndFilter;
        private DarkUI.Controls.DarkTextBox darkTextBoxStartFilter;
        private DarkUI.Controls.DarkLabel darkLabel4;
        private DarkUI.Controls.DarkLabel darkLabel3;
        private DarkUI.Controls.DarkLabel darkLabel2;
        private DarkUI.Controls.DarkLabel darkLabel1;
        private DarkUI.Controls.DarkTextBox darkTextBoxHeight;
        private System.Windows.Forms.GroupBox groupBox4;
        private DarkUI.Controls.DarkRadioButton darkRadioButtonFileName;
        private DarkUI.Controls.DarkRadioButton darkRadioButtonPath;
    }
}
