/*
 * Hosts one tab per gauge data set and moves data into and out of those tabs. Data comes in two
 * ways. From a file, buttonOpen_Click maps the file's extension to a gauge type and reads it
 * through MFCArchiveReader. From a device, a DropDownGauge item or the connect button calls
 * ConnectorLauncher, which shows a connector dialog that hands a gauge back through AcceptNewGauge
 * into the newGauge field. Save writes the selected page's gauge as four archive sections in a
 * fixed order. ClosePage prompts before removing a page and is also driven in a loop from
 * FormClosing. tabDevices_ControlAdded numbers each new page and enables Close, Save and Report,
 * and these are disabled again once no tab remains. Settings.Default.gauge_last holds the last
 * gauge type and labels the connect button.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Resources;

using Zenderen.ArchiveSerialization;
using Zenderen.Gauges;
using System.Diagnostics;
using Zenderen.Zenderen_DATA;
using Zenderen.Zenderen_DATA.Connection;
using System.Threading;
using Zenderen.Zenderen_DATA.Report;

namespace Zenderen.Zenderen_DATA.GUI
{
    public class FormMain : Form
    {
        /// <summary>
        /// Switches the Copy, Paste and Select All buttons on and off as a group; the same instance
        /// is handed to each DevicePage created by open or connect.
        /// </summary>
        private ToolstripProvider toolstripEditProvider;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton buttonSave;
        private System.Windows.Forms.ToolStripButton buttonOpen;
        private System.Windows.Forms.TabControl tabDevices;
        private System.Windows.Forms.ToolStripDropDownButton buttonGaugeSelect;
        private System.Windows.Forms.ToolStrip toolStripEdit;
        private System.Windows.Forms.ToolStripButton buttonCopy;
        private System.Windows.Forms.ToolStripButton buttonSelectAll;
        private System.Windows.Forms.ToolStripButton buttonClose;
        private System.Windows.Forms.ToolStripButton buttonPaste;
        private System.Windows.Forms.ToolStripButton buttonSettings;
        private System.Windows.Forms.ToolStripButton buttonGaugeConnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton buttonHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton buttonReport;
        /// <summary>
        /// Holds the gauge delivered while a connector dialog is open; ConnectorLauncher clears it
        /// before the dialog and again in its finally block, so a non-null value after ShowDialog
        /// was set by AcceptNewGauge during that dialog.
        /// </summary>
        private GaugeBasic newGauge = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when present, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a ToolStripContainer fills the form with only its top panel visible,
        /// holding the edit and main strips, and its content panel holds the tab control, which
        /// starts hidden until a page is added. The constructor later replaces most button captions
        /// here with localized strings, and buttonGaugeSelect gets no Click handler because its
        /// drop-down items carry the actions.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tabDevices = new System.Windows.Forms.TabControl();
            this.toolStripEdit = new System.Windows.Forms.ToolStrip();
            this.buttonCopy = new System.Windows.Forms.ToolStripButton();
            this.buttonPaste = new System.Windows.Forms.ToolStripButton();
            this.buttonSelectAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.buttonGaugeSelect = new System.Windows.Forms.ToolStripDropDownButton();
            this.buttonGaugeConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonOpen = new System.Windows.Forms.ToolStripButton();
            this.buttonSave = new System.Windows.Forms.ToolStripButton();
            this.buttonClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonSettings = new System.Windows.Forms.ToolStripButton();
            this.buttonHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStripEdit.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabDevices);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(992, 516);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(992, 566);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripEdit);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripMain);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tabDevices
            // 
            this.tabDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDevices.Location = new System.Drawing.Point(0, 0);
            this.tabDevices.Multiline = true;
            this.tabDevices.Name = "tabDevices";
            this.tabDevices.SelectedIndex = 0;
            this.tabDevices.Size = new System.Drawing.Size(992, 516);
            this.tabDevices.TabIndex = 0;
            this.tabDevices.Visible = false;
            this.tabDevices.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabDevices_ControlAdded);
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonCopy,
            this.buttonPaste,
            this.buttonSelectAll,
            this.toolStripSeparator4,
            this.buttonReport});
            this.toolStripEdit.Location = new System.Drawing.Point(3, 0);
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(301, 25);
            this.toolStripEdit.TabIndex = 1;
            // 
            // buttonCopy
            // 
            this.buttonCopy.Image = global::Zenderen.Zenderen_DATA.Resources.CopyHS;
            this.buttonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(55, 22);
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonPaste
            // 
            this.buttonPaste.Image = global::Zenderen.Zenderen_DATA.Resources.PasteHS;
            this.buttonPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.Size = new System.Drawing.Size(55, 22);
            this.buttonPaste.Text = "Paste";
            this.buttonPaste.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Image = global::Zenderen.Zenderen_DATA.Resources.ShowAllCommentsHS;
            this.buttonSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(75, 22);
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonReport
            // 
            this.buttonReport.Image = global::Zenderen.Zenderen_DATA.Resources.book_reportHS;
            this.buttonReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonReport.Name = "buttonReport";
            this.buttonReport.Size = new System.Drawing.Size(98, 22);
            this.buttonReport.Text = "buttonReport";
            this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonGaugeSelect,
            this.buttonGaugeConnect,
            this.toolStripSeparator1,
            this.buttonOpen,
            this.buttonSave,
            this.buttonClose,
            this.toolStripSeparator2,
            this.buttonSettings,
            this.buttonHelp});
            this.toolStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripMain.Location = new System.Drawing.Point(3, 25);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(654, 25);
            this.toolStripMain.TabIndex = 0;
            // 
            // buttonGaugeSelect
            // 
            this.buttonGaugeSelect.Image = global::Zenderen.Zenderen_DATA.Resources.RightArrowHS;
            this.buttonGaugeSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonGaugeSelect.Name = "buttonGaugeSelect";
            this.buttonGaugeSelect.Size = new System.Drawing.Size(137, 22);
            this.buttonGaugeSelect.Text = "buttonGaugeSelect";
            // 
            // buttonGaugeConnect
            // 
            this.buttonGaugeConnect.Image = global::Zenderen.Zenderen_DATA.Resources.DoubleRightArrowHS;
            this.buttonGaugeConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonGaugeConnect.Name = "buttonGaugeConnect";
            this.buttonGaugeConnect.Size = new System.Drawing.Size(142, 22);
            this.buttonGaugeConnect.Text = "buttonGaugeConnect";
            this.buttonGaugeConnect.Click += new System.EventHandler(this.buttonGaugeConnect_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Image = global::Zenderen.Zenderen_DATA.Resources.openHS;
            this.buttonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(56, 22);
            this.buttonOpen.Text = "Open";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::Zenderen.Zenderen_DATA.Resources.saveHS;
            this.buttonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(51, 22);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Image = global::Zenderen.Zenderen_DATA.Resources.DeleteHS;
            this.buttonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(56, 22);
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Image = global::Zenderen.Zenderen_DATA.Resources.OptionsHS;
            this.buttonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(69, 22);
            this.buttonSettings.Text = "Settings";
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::Zenderen.Zenderen_DATA.Resources.Help;
            this.buttonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.Text = "buttonHelp";
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(992, 566);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "Zenderen-DATA";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.ResizeBegin += new System.EventHandler(this.FormMain_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.FormMain_ResizeEnd);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStripEdit.ResumeLayout(false);
            this.toolStripEdit.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);

        }

        // [ Constructor ]
        int pageCounter;
        /// <summary>
        /// The form's Font is set first from saved settings; child controls that do not set their
        /// own font inherit it. Controls must exist before captions, the connect button state and
        /// the gauge menu are set up below.
        /// </summary>
        public FormMain()
        {
            // Counts pages ever added, not pages open; it is only increased, so tab numbers keep
            // rising after pages are closed.
            pageCounter = 0;

            Font = Settings.Default.appfont;

            InitializeComponent();

            // Build 0 is left out of the title: version 2.3.0.x shows as "v.2.3" and 2.3.4.x as
            // "v.2.3.4"; the revision number is never shown.
            Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            if (v.Build == 0)
            { Text = String.Format("{0} v.{1}.{2}", Text, v.Major, v.Minor); }
            else
            { Text = String.Format("{0} v.{1}.{2}.{3}", Text, v.Major, v.Minor, v.Build); }

            // buttonGaugeConnect is missing from these captions because ValidateGaugeLast sets its
            // text from the stored gauge type.
            buttonSave.Text = strings_GUI.ButtonSave;
            buttonOpen.Text = strings_GUI.ButtonOpen;
            buttonGaugeSelect.Text = strings_GUI.ButtonGaugeSelect;
            buttonClose.Text = strings_GUI.ButtonClose;
            buttonReport.Text = strings_GUI.ButtonReport;
            buttonSettings.Text = strings_GUI.ButtonSettings;
            buttonHelp.Text = strings_GUI.Help;

            buttonCopy.Text = strings_GUI.ButtonCopy;
            buttonPaste.Text = strings_GUI.ButtonPaste;
            buttonSelectAll.Text = strings_GUI.ButtonSelectAll;

            // Enables or disables the connect button and sets its caption from the stored last
            // type; the boolean result is not needed here.
            ValidateGaugeLast();

            // The designer places the edit strip above the main strip; these two positions swap
            // them, so the main strip is on the top row and the edit strip sits under it.
            toolStripMain.Location = new System.Drawing.Point(0, 0);
            // With no pages open, Close, Save and Report have nothing to act on;
            // tabDevices_ControlAdded turns them on when a page arrives.
            buttonClose.Enabled = false;
            buttonSave.Enabled = false;
            buttonReport.Enabled = false;

            // Placed at the main strip's height so it lies directly beneath it.
            toolStripEdit.Location = new System.Drawing.Point(0, toolStripMain.Height);
            // Mono keeps one row in a tool strip panel, sized to it; this leaves room for the second.
            toolStripContainer1.TopToolStripPanel.MinimumSize = new System.Drawing.Size(0, toolStripMain.Height + toolStripEdit.Height);
            // Items and options are parallel arrays: index i of one pairs with index i of the
            // other, and the constructor throws if their lengths differ.
            toolstripEditProvider = new ToolstripProvider(
                    new ToolStripItem[] { buttonCopy, buttonPaste, buttonSelectAll },
                    new ToolstripOptions[] { ToolstripOptions.Copy, ToolstripOptions.Paste, ToolstripOptions.SelectAll }
                    );
            // Passing null disables all three edit buttons until ToolstripConfig is called again
            // with a list of options.
            toolstripEditProvider.ToolstripConfig(null);

            // The same delegate is handed to every DropDownGauge below, together with that item's
            // gauge type and caption.
            ConnectorLauncherDelegate cld = ConnectorLauncher;
            // Two entries for one device, differing by link: per ConnectorLauncher's switch,
            // Bulat_1M10 opens a USB connector and Bulat_1M a COM connector.
            ToolStripMenuItem ultrasoundMenu = new ToolStripMenuItem(GaugeTypesStrings.GetString(GaugeTypes.Bulat_1M));
            ultrasoundMenu.DropDownItems.AddRange(
                    new ToolStripItem[] {
                        new DropDownGauge(Gauges.GaugeTypes.Bulat_1M10,cld,"USB"),
                        new DropDownGauge(Gauges.GaugeTypes.Bulat_1M,cld,"COM"),
                    });
            // Same split as above: Bulat_5_USB goes to a USB connector and Bulat_5 to a COM
            // connector.
            ToolStripMenuItem bulat5Menu = new ToolStripMenuItem(GaugeTypesStrings.GetString(GaugeTypes.Bulat_5));
            bulat5Menu.DropDownItems.AddRange(
                new ToolStripItem[] {
                        new DropDownGauge(Gauges.GaugeTypes.Bulat_5_USB,cld,"USB"),
                        new DropDownGauge(Gauges.GaugeTypes.Bulat_5,cld,"COM"),
                    });

            ToolStripMenuItem coatingMenu = new ToolStripMenuItem(strings_GUI.GaugesCoatingThickness);
            coatingMenu.DropDownItems.AddRange(
                new ToolStripItem[] {
                    new DropDownGauge( GaugeTypes.Zenderen_K5, cld, GaugeTypesStrings.GetString(GaugeTypes.Zenderen_K5)),
                    new DropDownGauge( GaugeTypes.Zenderen_K6, cld, GaugeTypesStrings.GetString(GaugeTypes.Zenderen_K6)),
                    new DropDownGauge( GaugeTypes.Zenderen_K6c, cld, GaugeTypesStrings.GetString(GaugeTypes.Zenderen_K6c))
                });
            // The ultrasound submenu puts the two link submenus around the single-link Bulat_1S
            // and Bulat_2 entries.
            ToolStripMenuItem usMenu = new ToolStripMenuItem(strings_GUI.GaugesUltrasound);

            usMenu.DropDownItems.AddRange(
                new ToolStripItem[] { ultrasoundMenu,
                    new DropDownGauge( GaugeTypes.Bulat_1S, cld, GaugeTypesStrings.GetString(GaugeTypes.Bulat_1S)),
                    new DropDownGauge( GaugeTypes.Bulat_2, cld, GaugeTypesStrings.GetString(GaugeTypes.Bulat_2)),
                    bulat5Menu});

            ToolStripMenuItem hardnessMenu = new ToolStripMenuItem(strings_GUI.GaugesHardness);
            hardnessMenu.DropDownItems.AddRange(
                new ToolStripItem[] {   new DropDownGauge( GaugeTypes.Zenderen_TU,cld, GaugeTypesStrings.GetString(GaugeTypes.Zenderen_TU)),
                         new DropDownGauge(GaugeTypes.Zenderen_TD, cld, GaugeTypesStrings.GetString(GaugeTypes.Zenderen_TD)),
                         new DropDownGauge(GaugeTypes.Zenderen_T, cld, GaugeTypesStrings.GetString(GaugeTypes.Zenderen_T)),
                         new DropDownGauge(GaugeTypes.Zenderen_TS, cld, GaugeTypesStrings.GetString(GaugeTypes.Zenderen_TS))
                });

            // The top level has three category submenus plus two gauges that sit in no category.
            buttonGaugeSelect.DropDownItems.AddRange(
                new ToolStripItem[] {
                    
                    usMenu,
                    coatingMenu,
                    hardnessMenu,
                    new DropDownGauge( GaugeTypes.Zenderen_VD1, cld, GaugeTypesStrings.GetString(GaugeTypes.Zenderen_VD1)),
                    new DropDownGauge( GaugeTypes.Zenderen_K6ie, cld, GaugeTypesStrings.GetString(GaugeTypes.Zenderen_K6ie))
                });

        }

        /// <summary>
        /// Callback given to connector dialogs as a NewGaugeAccepter. It only stores the gauge, and
        /// ConnectorLauncher turns it into a page after the dialog closes. A second call during the
        /// same dialog replaces the first gauge.
        /// </summary>
        public void AcceptNewGauge(GaugeBasic newGauge)
        {
            this.newGauge = newGauge;
        }


        // ==================   **** SAVE ****    ====
        /// <summary>
        /// Returns true only when the file was written.
        /// </summary>
        bool Save(DevicePage page)
        {
            // http://stackoverflow.com/questions/1751920/form-validation-textbox-still-in-edit-mode-when-directly-causing-a-click-event
            // validate WinForms
            Validate();

            // Validate() above runs validation on the focused control, so an edit still in
            // progress is processed before the gauge is taken from the page.
            GaugeBasic gauge = page.GetGauge();

            SaveFileDialog sfd = new SaveFileDialog();
            // A dialog filter needs a "description|pattern" pair; the name supplies the
            // description, so the text returned by GetFileExtension with true must begin with the
            // separator, as the open filter also assumes.
            sfd.Filter = GaugeTypesStrings.GetString(gauge.GetGaugeType()) + GaugeTypesStrings.GetFileExtension(page.GetGaugeType(), true);
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            // Only the file name part is suggested; pages read from a device store an empty name,
            // and Path.GetFileName("") gives "", so the box starts blank.
            sfd.FileName = Path.GetFileName(page.GetFileName());

            // Cancelling returns false, which ClosePage treats like a failed write and keeps the
            // page open.
            if (sfd.ShowDialog() != DialogResult.OK) return false;

            try
            {
                // using closes the stream even when one of the writes throws.
                using (Stream stream = sfd.OpenFile())
                {
                    // The sections are written in the order buttonOpen_Click reads them back: the
                    // main archive, the Is1SN part, then the two extended parts.
                    MFCArchiveWriter aw = new MFCArchiveWriter(stream);
                    gauge.WriteMfcArchive(aw);
                    gauge.WriteMfcArchiveIs1SN(aw);
                    gauge.WriteMfcArchiveExtended(aw);
                    gauge.WriteMfcArchiveExtended2(aw);
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the whole exception text, stack trace included, and counts as
                // not saved.
                MessageBox.Show(ex.ToString());
                return false;
            }
            return true;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // With no tabs there is no page to save.
            if (tabDevices.Controls.Count == 0) return;
            Save(tabDevices.SelectedTab as DevicePage);
        }

        // ==================   **** OPEN ****    =====

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            Stream stream = null;
            OpenFileDialog ofd = new OpenFileDialog();
            // Entry 1 is all files, and FilterIndex 1 selects it; each gauge entry is its name
            // plus its extension text. The chosen filter does not set the gauge type; only the
            // picked file's extension does.
            ofd.Filter =
                strings_GUI.AllDocuments + " (*.*)|*.*|" +
                strings_Gauges_names.Bulat1m + GaugeTypesStrings.GetFileExtension(GaugeTypes.Bulat_1M, true) + "|" +
                strings_Gauges_names.Bulat1s + GaugeTypesStrings.GetFileExtension(GaugeTypes.Bulat_1S, true) + "|" +
                strings_Gauges_names.Bulat2 + GaugeTypesStrings.GetFileExtension(GaugeTypes.Bulat_2, true) + "|" +
                strings_Gauges_names.Bulat5 + GaugeTypesStrings.GetFileExtension(GaugeTypes.Bulat_5, true) + "|" +
                strings_Gauges_names.VD1 + GaugeTypesStrings.GetFileExtension(GaugeTypes.Zenderen_VD1, true) + "|" +
                strings_Gauges_names.K5 + GaugeTypesStrings.GetFileExtension(GaugeTypes.Zenderen_K5, true) + "|" +
                strings_Gauges_names.K6 + GaugeTypesStrings.GetFileExtension(GaugeTypes.Zenderen_K6, true) + "|" +
                strings_Gauges_names.K6IE + GaugeTypesStrings.GetFileExtension(GaugeTypes.Zenderen_K6ie, true) + "|" +
                strings_Gauges_names.K6C + GaugeTypesStrings.GetFileExtension(GaugeTypes.Zenderen_K6c, true) + "|" +
                strings_Gauges_names.Zenderen_TU + GaugeTypesStrings.GetFileExtension(GaugeTypes.Zenderen_TU, true) + "|" +
                strings_Gauges_names.Zenderen_TD + GaugeTypesStrings.GetFileExtension(GaugeTypes.Zenderen_TD, true) + "|" +
                strings_Gauges_names.Zenderen_T + GaugeTypesStrings.GetFileExtension(GaugeTypes.Zenderen_T, true) + "|" +
                strings_Gauges_names.Zenderen_TS + GaugeTypesStrings.GetFileExtension(GaugeTypes.Zenderen_TS, true);
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {

                try
                {
                    // Takes the text after the last dot: "run.abc" gives "abc". With no dot,
                    // LastIndexOf returns -1, so Substring(0) keeps the whole path.
                    string ext = ofd.FileName;
                    ext = ext.Substring(ext.LastIndexOf('.') + 1);


                    // using reassigns the outer stream variable and closes the stream at the end,
                    // including when reading throws.
                    using (stream = ofd.OpenFile())
                    {
                        MFCArchiveReader ar = new MFCArchiveReader(stream);

                        GaugeBasic gauge;
                        GaugeTypes type = GaugeTypesStrings.GetTypeOfExtension(ext);
                        // Bulat_1S files are first read as GaugeBulat1S; if ReadMfcArchiveIs1SN
                        // returns nonzero, the file is read again as GaugeBulat1SN.
                        if (type == GaugeTypes.Bulat_1S)
                        {
                            gauge = new GaugeBulat1S(ar, type);
                            if (gauge.ReadMfcArchiveIs1SN(ar) != 0)
                            {//бывший 1С не читается, попробуем как 1SN
                                // The stream goes back to byte 0 and the same reader ar is reused
                                // for the second attempt.
                                stream.Position = 0;
                                gauge = new GaugeBulat1SN(ar, GaugeTypes.Bulat_1S);
                                gauge.ReadMfcArchiveIs1SN(ar);
                            }
                        }
                        else
                        {

                            // A type with no case here, such as Bulat_1M10 or Bulat_5_USB, reaches
                            // default and throws ArgumentException, which the outer catch reports
                            // as ErrorOpenFile rather than with this message.
                            switch (type)
                            {
                                case GaugeTypes.Bulat_1M:
                                    gauge = new GaugeBulat1M(ar, type);
                                    break;
                                case GaugeTypes.Bulat_2:
                                    gauge = new GaugeBulat2(ar, type);
                                    break;
                                case GaugeTypes.Bulat_5:
                                    gauge = new GaugeBulat5(ar, type);
                                    break;
                                case GaugeTypes.Zenderen_VD1:
                                    gauge = new GaugeVD1(ar, type);
                                    break;
                                case GaugeTypes.Zenderen_K5:
                                    gauge = new GaugeK5(ar, type);
                                    break;
                                case GaugeTypes.Zenderen_K6:
                                    gauge = new GaugeK5(ar, type);
                                    break;
                                case GaugeTypes.Zenderen_K6ie:
                                    gauge = new GaugeK6IE(ar, type);
                                    break;
                                case GaugeTypes.Zenderen_K6c:
                                    gauge = new GaugeK6C(ar, type);
                                    break;
                                case GaugeTypes.Zenderen_TU:
                                    gauge = new GaugeKTU(ar, type);
                                    break;
                                case GaugeTypes.Zenderen_TD:
                                    gauge = new GaugeKTD(ar, type);
                                    break;
                                case GaugeTypes.Zenderen_T:
                                    gauge = new GaugeKT(ar, type);
                                    break;
                                case GaugeTypes.Zenderen_TS:
                                    gauge = new GaugeKTS(ar, type);
                                    break;
                                default:
                                    throw new ArgumentException(strings_GUI.ErrorUnsupportedFile);
                            }
                            // The other formats also carry the Is1SN section after the main
                            // archive, so it is read here and its result is ignored.
                            gauge.ReadMfcArchiveIs1SN(ar);
                        }
                        // The two extended sections come last. Reaching end of stream while
                        // reading them is not treated as an error, and the gauge keeps what was
                        // already read.
                        try
                        {
                            gauge.ReadMfcArchiveExtended(ar);
                            gauge.ReadMfcArchiveExtended2(ar);
                        }
                        catch (System.IO.EndOfStreamException)
                        {
                        }
                        // The full path stays with the page, so Save suggests its name and
                        // ClosePage shows it in the prompt. Adding the page fires
                        // tabDevices_ControlAdded, which numbers it.
                        TabPage vp = new DevicePage(gauge, toolstripEditProvider, ofd.FileName);
                        tabDevices.Controls.Add(vp);
                        tabDevices.SelectTab(vp);
                        // Needed for the first page because the tab control starts hidden.
                        tabDevices.Visible = true;
                    }

                }
                catch (GaugeException ex)
                {
                    // A GaugeException shows its own message; exceptions of other types than these
                    // two are not caught here.
                    MessageBox.Show(ex.Message);
                }
                catch (ArgumentException)
                {
                    MessageBox.Show(strings_GUI.ErrorOpenFile);
                }
            }
        }

        // ==================   **** WORKING PANEL ****  ===
        private void tabDevices_ControlAdded(object sender, ControlEventArgs e)
        {
            // Only DevicePage controls are counted. The caption is the running number, then the
            // gauge name: if pageCounter is 2, the pre-increment makes it 3 and the tab shows "3 -
            // " and the name, even if earlier pages were closed.
            if (e.Control is DevicePage)
            {
                ((DevicePage)e.Control).Text = ++pageCounter + " - " + GaugeTypesStrings.GetString(((DevicePage)e.Control).GetGaugeType());
                buttonClose.Enabled = true;
                buttonSave.Enabled = true;
                buttonReport.Enabled = true;
            }
        }

        /// <summary>
        /// Asks to save when the page is changed or has never been saved, then removes it. Returns
        /// true only when the user chooses Cancel, or Yes and the page is not saved, and in that
        /// case the page stays open.
        /// </summary>
        bool ClosePage(DevicePage page)
        {
            // A prompt is needed when the page changed or has an empty file name, which pages
            // created by ConnectorLauncher start with.
            bool cancelRequested = false;
            if (page.IsDocChanged() || page.GetFileName() == "")
            {
                string savestr;
                // Pages with no file are named in the prompt by their tab caption, others by their
                // full path.
                if (page.GetFileName() == "")
                {
                    savestr = strings_GUI.SavePromptDialog + " [" + page.Text + "] ?";
                }
                else
                {
                    savestr = strings_GUI.SavePromptDialog + " '" + page.GetFileName() + "' ?";
                }

                DialogResult result = MessageBox.Show(
                    savestr, "Zenderen-DATA",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Cancel)
                {
                    cancelRequested = true;
                }
                else if (result == DialogResult.Yes || result == DialogResult.No)
                {
                    // Yes followed by a failed or cancelled save returns true at once, so the page
                    // stays open with its data.
                    if (result == DialogResult.Yes && !Save(page))
                    { return true; }

                    // Removal acts on the selected tab, so callers pass the selected page; closed
                    // keeps a reference so the page can be disposed after it leaves the
                    // collection.
                    TabPage closed = tabDevices.SelectedTab;
                    // Focus leaves the page first: Mono fails to move it off a removed tab.
                    tabDevices.Focus();
                    tabDevices.Controls.Remove(tabDevices.SelectedTab);
                    closed.Dispose();
                    // When the last tab goes, the tab control is hidden and the page-dependent
                    // buttons are disabled, undoing what tabDevices_ControlAdded enabled.
                    if (tabDevices.Controls.Count == 0)
                    {
                        tabDevices.Visible = false;
                        buttonClose.Enabled = false;
                        buttonSave.Enabled = false;
                        buttonReport.Enabled = false;
                    }
                }
            }
            else
            {
                // Pages that are unchanged and have a file close without a prompt, using the same
                // steps as above.
                TabPage closed = tabDevices.SelectedTab;
                tabDevices.Focus();
                tabDevices.Controls.Remove(tabDevices.SelectedTab);
                closed.Dispose();
                if (tabDevices.Controls.Count == 0)
                {
                    tabDevices.Visible = false;
                    buttonClose.Enabled = false;
                    buttonSave.Enabled = false;
                    buttonReport.Enabled = false;
                }
            }
            // No closes the page without saving and, like a close with no prompt, returns false.
            return cancelRequested;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Guards the empty case, where SelectedTab would be null.
            if (tabDevices.Controls.Count > 0)
            {
                ClosePage(tabDevices.SelectedTab as DevicePage);
            }
        }

        // ==================   **** EDIT MENU ****   ============
        private void buttonPaste_Click(object sender, EventArgs e)
        {
            // Paste is passed on only while focus is inside the selected page; otherwise the click
            // does nothing. Copy and Select All below follow the same rule.
            if (tabDevices.Controls.Count > 0)
            {
                DevicePage dp = tabDevices.SelectedTab as DevicePage;
                if (dp.ContainsFocus)
                    dp.ToolEditPaste();
            }
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (tabDevices.Controls.Count > 0)
            {
                DevicePage dp = tabDevices.SelectedTab as DevicePage;
                if (dp.ContainsFocus)
                    dp.ToolEditCopy();
            }
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            if (tabDevices.Controls.Count > 0)
            {
                DevicePage dp = tabDevices.SelectedTab as DevicePage;
                if (dp.ContainsFocus)
                    dp.ToolEditSelectAll();
            }
        }

        /// <summary>
        /// Signature handed to the DropDownGauge items, taking the gauge type to connect to.
        /// </summary>
        public delegate void ConnectorLauncherDelegate(GaugeTypes gaugeType);

        /// <summary>
        /// Starts a device read: stores the type, shows a modal connector dialog, and turns the
        /// gauge it delivers into a new page.
        /// </summary>
        private void ConnectorLauncher(GaugeTypes gaugeType)
        {
            NewGaugeAccepter ga = AcceptNewGauge;  // Принять прочитанную информацию от датчика
            // Cleared first so a gauge left over from an earlier call cannot be taken as this
            // dialog's result.
            newGauge = null;
            // The type is stored and saved before connecting, so the connect button targets it
            // next time even if this attempt fails; ValidateGaugeLast then relabels the button.
            Settings.Default.gauge_last = (int)gaugeType;
            Settings.Default.Save();
            ValidateGaugeLast();
            try
            {
                Form connector;
                // Each type picks a COM or a USB dialog with its connector; the K5 case gives the
                // USB dialog a list of two connectors instead of one.
                switch (gaugeType)
                {
                    case GaugeTypes.Bulat_1M10:
                        connector = new FormUSBConnector(ga, new ConnectorBulat1M10());
                        break;
                    case GaugeTypes.Bulat_1M:
                        connector = new FormCOMConnector(ga, new ConnectorBulat1M());
                        break;
                    case GaugeTypes.Bulat_1S:
                        connector = new FormCOMConnector(ga, new ConnectorBulat1S());
                        break;
                    case GaugeTypes.Bulat_2:
                        connector = new FormCOMConnector(ga, new ConnectorBulat2());
                        break;
                    case GaugeTypes.Bulat_5:
                        connector = new FormCOMConnector(ga, new ConnectorBulat5());
                        break;
                    case GaugeTypes.Bulat_5_USB:
                        connector = new FormUSBConnector(ga, new ConnectorBulat5USB());
                        break;
                    case GaugeTypes.Zenderen_VD1:
                        connector = new FormUSBConnector(ga, new ConnectorVD1());
                        break;
                    case GaugeTypes.Zenderen_K5:     // K5 ... N206
                        connector = new FormUSBConnector(ga, new List<IConnectorUSB> {
                            new ConnectorK5(), 
                            new ConnectorK6C_as_K5()
                        });
                        break;
                    case GaugeTypes.Zenderen_TU:
                        connector = new FormUSBConnector(ga, new ConnectorKTU());
                        break;
                    case GaugeTypes.Zenderen_TD:
                        connector = new FormUSBConnector(ga, new ConnectorKTD());
                        break;

                    case GaugeTypes.Zenderen_K6c:
                        connector = new FormUSBConnector(ga, new ConnectorK6C());
                        break;
                    case GaugeTypes.Zenderen_T:
                        connector = new FormUSBConnector(ga, new ConnectorKT());
                        break;
                    case GaugeTypes.Zenderen_TS:
                        connector = new FormUSBConnector(ga, new ConnectorKTS());
                        break;
                    case GaugeTypes.Zenderen_K6:
                        connector = new FormUSBConnector(ga, new ConnectorK6());
                        break;
                    case GaugeTypes.Zenderen_K6ie:
                        connector = new FormUSBConnector(ga, new ConnectorK6IE());
                        break;
                    // A type without a case throws NotSupportedException, which the catch below
                    // shows as a message box.
                    default: throw new NotSupportedException();
                }
                // ShowDialog blocks until the dialog closes, and AcceptNewGauge is called during
                // it. A form shown modally is not disposed when it closes, so Dispose is called
                // here.
                connector.ShowDialog(this);
                connector.Dispose();
                // в connector.ShowDialog() произошло чтение толщиномера его обработка
                if (newGauge != null)
                {
                    // Device pages get an empty file name, which ClosePage treats as never saved.
                    DevicePage dp = new DevicePage(newGauge, toolstripEditProvider, "");
                    tabDevices.Controls.Add(dp);
                    tabDevices.SelectTab(dp);
                    if (!tabDevices.Visible) { tabDevices.Visible = true; }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Cleared whether or not a page was made, so the field holds a gauge only while a
                // dialog is open.
                newGauge = null;
            }
        }

        /// <summary>
        /// Layout is held back while the user drags the border and done once at ResizeEnd, rather
        /// than on every size step.
        /// </summary>
        private void FormMain_ResizeBegin(object sender, EventArgs e)
        {
            this.SuspendLayout();
        }

        private void FormMain_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pages close starting from the first tab. A Cancel or a failed save makes ClosePage
            // return true, which sets e.Cancel, stops the loop and keeps the form open with the
            // remaining pages.
            while (tabDevices.TabCount > 0 && !e.Cancel)
            {
                // ClosePage removes the selected tab, so the tab to close is selected first.
                tabDevices.SelectTab(0);
                e.Cancel = ClosePage(tabDevices.SelectedTab as DevicePage);
            }
        }

        /// <summary>
        /// Shows a modal picker over the gauge's groups, with the page's selected group passed in
        /// and LoadReport given as the callback.
        /// </summary>
        private void buttonReport_Click(object sender, EventArgs e)
        {
            DevicePage page = tabDevices.SelectedTab as DevicePage;
            GaugeBasic gauge = page.GetGauge();
            IEnumerable<Gauges.Groups.GroupIndexed> groups = gauge.GetGroups();
            Gauges.Groups.GroupIndexed selectedGroup = page.GetSelectedGroup();

            FormReportSource frs = new FormReportSource(groups, selectedGroup, LoadReport);
            frs.ShowDialog();
        }
        /// <summary>
        /// Builds the report from whichever page is selected when it runs; the report window is
        /// modeless.
        /// </summary>
        public void LoadReport(IEnumerable<Gauges.Groups.GroupIndexed> batches)
        {
            ReportData rd = (tabDevices.SelectedTab as DevicePage).generate_ReportData(batches);
            FormReport report = new FormReport(rd);
            report.Show();
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            // The dialog gets the current font; on OK the new font is read from
            // Settings.Default.appfont rather than from the dialog.
            FormSettings f = new FormSettings(Font);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Font = Settings.Default.appfont;
            }
        }

        private void buttonGaugeConnect_Click(object sender, EventArgs e)
        {
            GaugeTypes gaugeType;
            // The button is disabled when the stored value is invalid, but the check repeats here
            // so an invalid value never reaches ConnectorLauncher.
            if (ValidateGaugeLast(out gaugeType))
            {
                ConnectorLauncher(gaugeType);
            }
        }

        /// <summary>
        /// Overload for callers that need only the button update, not the type.
        /// </summary>
        private bool ValidateGaugeLast()
        {
            GaugeTypes gaugeType;
            return ValidateGaugeLast(out gaugeType);
        }

        /// <summary>
        /// gauge_last is stored as an int, so it is checked against the enum first. When it is not
        /// a defined value, type is set to Zenderen_K5 only to satisfy the out parameter, and the
        /// return is false. Callers must not use type then. The connect button is enabled and
        /// labelled to match either way.
        /// </summary>
        private bool ValidateGaugeLast(out GaugeTypes type)
        {
            bool retValue = true;
            // A stored int that matches no GaugeTypes member fails this check and disables the
            // button.
            if (Enum.IsDefined(typeof(GaugeTypes), Settings.Default.gauge_last))
            {
                // it's valid!
                type = (GaugeTypes)Settings.Default.gauge_last;

                buttonGaugeConnect.Enabled = true;
                buttonGaugeConnect.Text = strings_GUI.ConnectTo +
                    GaugeTypesStrings.GetStringConnection(type);
            }
            else
            {
                type = GaugeTypes.Zenderen_K5;
                buttonGaugeConnect.Enabled = false;
                buttonGaugeConnect.Text = strings_GUI.ConnectButtonText;
                retValue = false;
            }
            return retValue;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            string help_filename;
            // A Russian culture gets the .ru help page and any other culture the default page; the
            // path is resolved from the executable's folder, not the working directory.
            if (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "ru")
                help_filename = @"Help\help.ru.html";
            else
                help_filename = @"Help\help.html";
            string help_fullfilename = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), help_filename);
            try
            {
                // Opens the file with its associated program; any failure, such as a missing file,
                // shows ErrorHelp.
                Process.Start(help_fullfilename);
            }
            catch
            {
                MessageBox.Show(strings_GUI.ErrorHelp);
            }
        }

        /// <summary>
        /// Pairs ToolstripOptions values with tool strip items by position in two parallel arrays,
        /// and enables exactly the items whose options are requested.
        /// </summary>
        public class ToolstripProvider
        {
            private ToolStripItem[] items;
            private ToolstripOptions[] options;

            public ToolstripProvider(ToolStripItem[] items, ToolstripOptions[] options)
            {
                if (items.Length != options.Length)
                    throw new ArgumentException();
                this.items = items;
                this.options = options;
            }

            public void ToolstripConfig(ToolstripOptions[] optionsRequest)
            {
                // Every item is disabled first, so an option missing from the request ends up
                // disabled; null or an empty array leaves all of them off.
                foreach (ToolStripItem item in items)
                {
                    item.Enabled = false;
                }
                if (optionsRequest == null) return;

                // Each requested option is checked against every slot, so a repeated request is
                // harmless and an option listed at two positions enables both items.
                foreach (ToolstripOptions requested in optionsRequest)
                {
                    for (int i = 0; i < options.Length; i++)
                    {
                        if (options[i] == requested)
                        {
                            items[i].Enabled = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the provider's own array, not a copy, so changes made to it affect this
            /// provider.
            /// </summary>
            public ToolStripItem[] GetToolstripItems()
            {
                return items;
            }
        }
    }
}
