namespace SubtitleFactory
{
    partial class DialogAbout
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
            this.darkLabel1 = new DarkUI.Controls.DarkLabel();
            this.darkLabelContent = new DarkUI.Controls.DarkLabel();
            this.SuspendLayout();
            // 
            // darkLabel1
            // 
            this.darkLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.darkLabel1.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.darkLabel1.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.darkLabel1.Location = new System.Drawing.Point(0, 0);
            this.darkLabel1.Name = "darkLabel1";
            this.darkLabel1.Size = new System.Drawing.Size(334, 54);
            this.darkLabel1.TabIndex = 2;
            this.darkLabel1.Text = "晨光课件编辑器";
            this.darkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // darkLabelContent
            // 
            this.darkLabelContent.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.darkLabelContent.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.darkLabelContent.Location = new System.Drawing.Point(2, 54);
            this.darkLabelContent.Name = "darkLabelContent";
            this.darkLabelContent.Size = new System.Drawing.Size(322, 93);
            this.darkLabelContent.TabIndex = 3;
            this.darkLabelContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DialogAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 192);
            this.Controls.Add(this.darkLabelContent);
            this.Controls.Add(this.darkLabel1);
            this.Name = "DialogAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于";
            this.Controls.SetChildIndex(this.darkLabel1, 0);
            this.Controls.SetChildIndex(this.darkLabelContent, 0);
            this.ResumeLayout(false);
        }

        private DarkUI.Controls.DarkLabel darkLabel1;
        private DarkUI.Controls.DarkLabel darkLabelContent;
    }
}
