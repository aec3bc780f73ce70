using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenderen.Zenderen_DATA.GUI
{
    // SKELETON: filled by the settings work.
    class FormSettings : Form
    {
        public FormSettings(Font current)
        {
            throw new NotImplementedException();
        }
    }
}
