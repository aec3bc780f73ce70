/*
 * Defines clipboard edit actions and the interface a control implements to offer them in a context
 * menu.
 */
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.GUI
{
    public enum ToolstripOptions
    {
        Copy,
        Paste,
        SelectAll
    }

    public interface ToolEditUser
    {
        ToolstripOptions[] GetToolEditAbilities();
        string GetClipboardString();
        void SetContextMenuStrip(ToolStripItem[] items);
        /// <summary>
        /// Maps a clicked menu item back to an index.
        /// </summary>
        int GetClickedItemIndex(ToolStripItem item);
    }
}
