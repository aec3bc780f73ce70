/*
 * Reads a TD gauge with the KTU connector procedure, changing only the reported type and building
 * a GaugeKTD.
 */
using System.Windows.Forms;
using System.Collections;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    public class ConnectorKTD : ConnectorKTU
    {
        protected override GaugeBasic GaugeConstruct(ArrayList buf)
        {
            return new GaugeKTD(buf);
        }
        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Zenderen_TD;
        }
    }
}
