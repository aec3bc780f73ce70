/*
 * A borderless multiline text box that fills its container and is data-bound to the comment member
 * of the object it is given. It offers copy, paste and select all to the toolbar and takes its
 * context menu from the items it is handed. It also maps a clicked menu item back to that item's
 * position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenderen.Gauges;
using Zenderen.Gauges.Groups;
using System.Windows.Forms.DataVisualization.Charting;

    namespace Zenderen.Zenderen_DATA.GUI
    {
    public class CommentBox : TextBox, ToolEditUser
    {
        public CommentBox(Object source) : base()
        {         
            InitializeComponent();
            // The source object must expose a member named comment; formatting is enabled and the
            // binding writes edited text back to that member.
            BindingSource bind = new BindingSource();
            bind.DataSource=source;
            DataBindings.Add("Text", bind, "comment", true);
            LostFocus += new EventHandler(CommentBox_LostFocus);
        }

        void CommentBox_LostFocus(object sender, EventArgs e)
        {
            // GetClipboardString returns SelectedText, so clearing the selection here leaves
            // nothing to copy once focus has moved away.
            DeselectAll();
        }

        private void InitializeComponent()
        {
            this.Dock = DockStyle.Fill;
            this.Multiline = true;
            this.ScrollBars = ScrollBars.Vertical;
            this.BorderStyle = BorderStyle.None;
        }

        #region Методы

        #region ToolEditUser Members

        public ToolstripOptions[] GetToolEditAbilities()
        {
            return new ToolstripOptions[] { ToolstripOptions.Copy, ToolstripOptions.Paste, ToolstripOptions.SelectAll };
        }

        public string GetClipboardString()
        {
            return SelectedText;
        }

        /// <summary>
        /// Each call replaces the previous menu with a new strip that holds exactly the given
        /// items, in the given order.
        /// </summary>
        public void SetContextMenuStrip(ToolStripItem[] items)
        {
            ContextMenuStrip c = new ContextMenuStrip();
            c.ShowCheckMargin = false;
            c.Items.Clear();
            c.Items.AddRange(items);
            this.ContextMenuStrip = c;
        }


        /// <summary>
        /// The position is the index in the current menu, which is the order passed to
        /// SetContextMenuStrip. It is -1 when no menu has been set or the item is not in it.
        /// </summary>
        public int GetClickedItemIndex(ToolStripItem item)
        {
            if (ContextMenuStrip != null)
                return ContextMenuStrip.Items.IndexOf(item);
            else
                return -1;
        }

        #endregion
        #endregion
    }
    }
