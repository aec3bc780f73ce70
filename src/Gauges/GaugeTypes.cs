/*
 * Defines the gauge models as an enumeration whose numeric values start at one.
 */
using Zenderen.Zenderen_DATA;
using Zenderen.Zenderen_DATA.GUI;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Zenderen.ArchiveSerialization;

namespace Zenderen.Gauges
{
    public enum GaugeTypes
    {
        /// <summary>
        /// Numbering starts at 1 and each later member is one higher, so Bulat_1M is 2 and
        /// Bulat_5_USB is 16.
        /// </summary>
        Bulat_1S = 1,
        Bulat_1M,
        Zenderen_K5,
        Bulat_2,
        Bulat_5,
        Zenderen_TU,
        Zenderen_VD1,
        Bulat_1SN,
        Bulat_1M10,
        Zenderen_K6c,
        Zenderen_K6,
        Zenderen_K6ie,
        Zenderen_TD,
        Zenderen_T,
        Zenderen_TS,
        Bulat_5_USB
    }
}
