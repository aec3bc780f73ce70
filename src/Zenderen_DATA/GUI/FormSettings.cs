/*
 * Fills the font button and language list from the given font and the saved language. The font
 * dialog keeps the font the user confirms. OK writes that font to Settings.Default, and the chosen
 * culture name if a language is selected, then saves.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.GUI
{
    /// <summary>
    /// Dialog for the program font and language. OK saves both to the settings and returns
    /// DialogResult.OK: the caller applies the font at once, the language takes effect at the next
    /// start. Cancel saves nothing.
    /// </summary>
    class FormSettings : Form
    {
        // The languages Program.Main accepts, in the order of the list.
        static readonly string[] langs = { "ru-RU", "en-US" };

        private Label labelFont;
        private Button buttonFont;
        private Label labelLanguage;
        private ComboBox comboLanguage;
        private Label labelChanges;
        private Button buttonOK;
        private Button buttonCancel;
        private FontDialog fontDialog;

        public FormSettings(Font current)
        {
            // The dialog itself is drawn in the current font.
            Font = current;

            InitializeComponent();

            Text = strings_GUI.Settings;
            labelFont.Text = strings_GUI.Font;
            labelLanguage.Text = strings_GUI.Language;
            labelChanges.Text = strings_GUI.ChangesAfterReset;
            buttonCancel.Text = strings_GUI.CancelButtonText;

            fontDialog.Font = current;
            buttonFont.Text = FontText(current);

            foreach (string lang in langs)
            {
                // Items are added in langs order, so a combo index is also an index into langs.
                comboLanguage.Items.Add(new CultureInfo(lang).NativeName);
            }
            // A saved language outside the list leaves the box empty, and OK keeps it.
            comboLanguage.SelectedIndex = Array.IndexOf(langs, Settings.Default.lang);
        }

        static string FontText(Font font)
        {
            // For example, Arial at 9.75 points gives "Arial, 9.75". The number is formatted with
            // the current culture.
            return String.Format("{0}, {1}", font.Name, font.SizeInPoints);
        }

        private void buttonFont_Click(object sender, EventArgs e)
        {
            // Cancelling the font dialog keeps the font it was shown with.
            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                buttonFont.Text = FontText(fontDialog.Font);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // fontDialog.Font still holds the starting font unless the user confirmed another, so
            // OK without changes saves the same font again.
            Settings.Default.appfont = fontDialog.Font;
            if (comboLanguage.SelectedIndex >= 0)
            {
                // With nothing selected, the saved language is left unchanged.
                Settings.Default.lang = langs[comboLanguage.SelectedIndex];
            }
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // fontDialog is not in Controls, so the base disposal would not release it.
                fontDialog.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            labelFont = new Label();
            buttonFont = new Button();
            labelLanguage = new Label();
            comboLanguage = new ComboBox();
            labelChanges = new Label();
            buttonOK = new Button();
            buttonCancel = new Button();
            fontDialog = new FontDialog();
            this.SuspendLayout();
            // labelFont
            labelFont.AutoSize = true;
            labelFont.Location = new Point(12, 15);
            labelFont.Name = "labelFont";
            // buttonFont
            buttonFont.Location = new Point(110, 10);
            buttonFont.Name = "buttonFont";
            buttonFont.Size = new Size(238, 23);
            buttonFont.TabIndex = 0;
            buttonFont.Click += new EventHandler(buttonFont_Click);
            // labelLanguage
            labelLanguage.AutoSize = true;
            labelLanguage.Location = new Point(12, 45);
            labelLanguage.Name = "labelLanguage";
            // comboLanguage
            comboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboLanguage.Location = new Point(110, 42);
            comboLanguage.Name = "comboLanguage";
            comboLanguage.Size = new Size(238, 21);
            comboLanguage.TabIndex = 1;
            // labelChanges
            labelChanges.AutoSize = true;
            labelChanges.Location = new Point(12, 74);
            labelChanges.Name = "labelChanges";
            // buttonOK
            buttonOK.Location = new Point(192, 102);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // buttonCancel
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(273, 102);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 3;
            // FormSettings
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 137);
            this.Controls.AddRange(new Control[] {
                labelFont, buttonFont, labelLanguage, comboLanguage, labelChanges, buttonOK, buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
