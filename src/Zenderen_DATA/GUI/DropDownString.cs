/*
 * A menu item that shows two strings joined by an arrow and keeps the second one in Text2, so
 * click handlers can read it back.
 */
using System;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.GUI
{
    class DropDownString : ToolStripMenuItem
    {
        string _text2;
        public string Text2
        {
            get
            { return _text2; }
        }

        public DropDownString(string text, string text2, EventHandler clickHandler)
        {
            this.Text = text + " -> " + text2;
            _text2 = text2;
            this.Click += clickHandler;
        }
    }
}
