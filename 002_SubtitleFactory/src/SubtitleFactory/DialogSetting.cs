/*
 * Lets the user edit the owning FormAudio's ConfigData. init binds the form and loads its settings
 * into the controls, the color and font buttons stage choices in private fields, and the Ok
 * button's handler checks the four numeric boxes and writes everything back before asking the
 * owner to apply it. A Transparent color or a null font means "not picked in this dialog", so only
 * settings the user picked or reset overwrite the saved ones. init must run before Ok or any
 * picker is used, since each reads Owner.configData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DarkUI.Forms;

namespace SubtitleFactory
{
    public partial class DialogSetting : DarkUI.Forms.DarkDialog
    {
        /// <summary>
        /// Set only by init. It has the same name as Form.Owner, so inside this class it hides that
        /// property.
        /// </summary>
        private FormAudio Owner;
        /// <summary>
        /// Transparent marks a color not picked in this session. btnOk_Click skips such colors, and
        /// the picker then seeds its dialog from the saved value instead; the same rule holds for
        /// the two fields below.
        /// </summary>
        private Color backColor = Color.Transparent;
        private Color fontColor = Color.Transparent;
        private Color idColor = Color.Transparent;
        /// <summary>
        /// Stays null until a font is picked or defaults are restored; while null, the saved font
        /// is left as it is.
        /// </summary>
        private Font font;

        public DialogSetting()
        {
            InitializeComponent();
            // btnOk comes from the DarkDialog base; the edited values are written only when it is
            // clicked.
            this.btnOk.Click += btnOk_Click;
        }
        
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The numbers are read in the current culture, as initWave shows them. If a box holds
            // no number, the user is told and nothing is written.
            float sFilter, eFilter, height, peak;
            // || short-circuits, so the first box that fails to parse skips the rest. All four
            // must parse before any setting changes, so one bad entry leaves the configuration as
            // it was.
            if (!float.TryParse(darkTextBoxStartFilter.Text, out sFilter) || !float.TryParse(darkTextBoxEndFilter.Text, out eFilter)
                || !float.TryParse(darkTextBoxHeight.Text, out height) || !float.TryParse(darkTextBoxPeak.Text, out peak))
            {
                MessageBox.Show("请输入数字！");
                return;
            }
            // This is the owner's own object, so the assignments below change its settings in
            // place; updateConfigData then lets the owner act on them.
            ConfigData configData = Owner.configData;
            if(font != null)
            {
                // The cast truncates: a 13.5-point font is saved as size 13.
                configData.fontSetting.size = (int)font.Size;
                configData.fontSetting.family = font.FontFamily.Name;
            }
            if(backColor != Color.Transparent)
            {
                // Stored as a packed ARGB int, which initWave and the pickers turn back into a
                // color with Color.FromArgb(int).
                configData.colorSetting.backColor = backColor.ToArgb();
            }
            if (fontColor != Color.Transparent)
            {
                configData.colorSetting.fontColor = fontColor.ToArgb();
            }
            if (idColor != Color.Transparent)
            {
                configData.colorSetting.idColor = idColor.ToArgb();
            }
            configData.genNodeSetting.sFilter = sFilter;
            configData.genNodeSetting.eFilter = eFilter;
            configData.genNodeSetting.height = height;
            configData.genNodeSetting.peak = peak;
            // Saved as "Y" or "N". The peak button's state is not stored, because initWave sets it
            // as the opposite of this flag.
            configData.genNodeSetting.showTime = darkRadioButtonTime.Checked ? "Y" : "N";
            configData.generalSetting.bShowPath = darkRadioButtonPath.Checked;
            Owner.updateConfigData();
        }
        
        /// <summary>
        /// Sets which standard buttons the base dialog shows.
        /// </summary>
        public DialogSetting(DarkDialogButton buttons) : this()
        {
            this.DialogButtons = buttons;
        }

        public void init(FormAudio form)
        {
            Owner = form;
            // Any section missing from the owner's configData gets defaults written into it here.
            initWave(Owner.configData);
            Invalidate();
        }

        private void initWave(ConfigData configData)
        {
            // A missing color section gets the same colors that DefaultClick uses, so the buttons
            // below always have a value to show.
            if(configData.colorSetting == null)
            {
                configData.colorSetting = new ColorSetting();
                configData.colorSetting.backColor = Color.FromArgb(2, 18, 34).ToArgb();
                configData.colorSetting.fontColor = Color.White.ToArgb();
                configData.colorSetting.idColor = Color.Gold.ToArgb();
            }
            // The button backgrounds preview the saved colors. The staged fields stay Transparent,
            // so these colors are not written again unless the user picks one.
            buttonBackColor.BackColor = Color.FromArgb(configData.colorSetting.backColor);
            buttonFontColor.BackColor = Color.FromArgb(configData.colorSetting.fontColor);
            buttonID.BackColor = Color.FromArgb(configData.colorSetting.idColor);

            if(configData.genNodeSetting == null)
            {
                configData.genNodeSetting = new GenNodeSetting();
                configData.genNodeSetting.sFilter = .009f;
                configData.genNodeSetting.eFilter = .009f;
                configData.genNodeSetting.height = 1f;
                configData.genNodeSetting.peak = .05f;
                configData.genNodeSetting.showTime = "Y";
            }
            darkTextBoxStartFilter.Text = configData.genNodeSetting.sFilter.ToString();
            darkTextBoxEndFilter.Text = configData.genNodeSetting.eFilter.ToString();
            darkTextBoxPeak.Text = configData.genNodeSetting.peak.ToString();
            darkTextBoxHeight.Text = configData.genNodeSetting.height.ToString();
            // Exactly one radio is checked: any value other than "Y" selects the peak option.
            darkRadioButtonTime.Checked = configData.genNodeSetting.showTime.Equals("Y");
            darkRadioButtonPeak.Checked = !configData.genNodeSetting.showTime.Equals("Y");
            if (configData.generalSetting == null)
            {
                configData.generalSetting = new GeneralSetting();
                configData.generalSetting.bShowPath = false;
            }
            darkRadioButtonPath.Checked = configData.generalSetting.bShowPath;
            darkRadioButtonFileName.Checked = !configData.generalSetting.bShowPath;
        }

        /// <summary>
        /// Only stages the defaults in the controls and fields; nothing reaches the configuration
        /// until Ok. Setting non-Transparent colors and a non-null font is what makes btnOk_Click
        /// write them.
        /// </summary>
        private void DefaultClick(object sender, EventArgs e)
        {
            // In the current culture, as btnOk_Click reads them.
            darkTextBoxStartFilter.Text = .009f.ToString();
            darkTextBoxEndFilter.Text = .009f.ToString();
            darkTextBoxPeak.Text = .05f.ToString();
            darkTextBoxHeight.Text = "1";
            font = new Font("Courier New", 13);
            buttonBackColor.BackColor = backColor = Color.FromArgb(2, 18, 34);
            buttonFontColor.BackColor = fontColor = Color.White;
            buttonID.BackColor = idColor = Color.Gold;
            darkRadioButtonTime.Checked = true;
            darkRadioButtonPeak.Checked = false;
            darkRadioButtonPath.Checked = true;
            darkRadioButtonFileName.Checked = false;
            Invalidate();
        }

        private void backColorClick(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            // Seeds the dialog with the pending pick if there is one, else with the saved color.
            // Cancelling leaves both the field and the button unchanged.
            if(backColor == Color.Transparent)
            {
                dialog.Color = Color.FromArgb(Owner.configData.colorSetting.backColor);
            }
            else
            {
                dialog.Color = backColor;
            }
            if(DialogResult.OK == dialog.ShowDialog())
            {
                buttonBackColor.BackColor = backColor = dialog.Color;
            }
        }

        private void buttonFontClick(object sender, EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            // With no pending font, the dialog starts from the saved family and size.
            if (font == null)
            {
                dialog.Font = new Font(Owner.configData.fontSetting.family, Owner.configData.fontSetting.size);
            }
            else
            {
                dialog.Font = font;
            }
            if(DialogResult.OK == dialog.ShowDialog())
            {
                // Unlike the color pickers, no control previews the chosen font.
                font = dialog.Font;
            }
        }

        private void buttonFontColorClick(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            // Same seeding and cancel rule as backColorClick, for the font color.
            if (fontColor == Color.Transparent)
            {
                dialog.Color = Color.FromArgb(Owner.configData.colorSetting.fontColor);
            }
            else
            {
                dialog.Color = fontColor;
            }
            if (DialogResult.OK == dialog.ShowDialog())
            {
                buttonFontColor.BackColor = fontColor = dialog.Color;
            }
        }

        private void buttonIDClick(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            // Same seeding and cancel rule as backColorClick, for the index color.
            if (idColor == Color.Transparent)
            {
                dialog.Color = Color.FromArgb(Owner.configData.colorSetting.idColor);
            }
            else
            {
                dialog.Color = idColor;
            }
            if (DialogResult.OK == dialog.ShowDialog())
            {
                buttonID.BackColor = idColor = dialog.Color;
            }
        }
    }
}
