/*
 * Shows a named help page in a window-filling embedded browser loaded from a local file URL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.GUI
{
    public class FormHelp : Form
    {
        private WebBrowser helpBrowser;
        private IContainer components = null;

        public FormHelp(string name) 
        {
            InitializeComponent();
            this.Text = strings_GUI.Help;
            // The page is looked up in the process's current working directory at construction
            // time, so changing the directory afterwards has no effect.
            helpBrowser.Url = new Uri(string.Format("file:///{0}/{1}", Directory.GetCurrentDirectory(), name));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormHelp));
            helpBrowser = new WebBrowser();
            this.SuspendLayout();
            // helpBrowser
            helpBrowser.Dock = DockStyle.Fill;
            helpBrowser.Location = new Point(0, 0);
            helpBrowser.MinimumSize = new Size(20, 20);
            helpBrowser.Name = "helpBrowser";
            helpBrowser.Size = new Size(684, 662);
            helpBrowser.TabIndex = 0;
            // FormHelp
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(684, 662);
            this.Controls.Add(helpBrowser);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FormHelp";
            this.Text = "FormHelp";
            this.ResumeLayout(false);
        }
    }
}
