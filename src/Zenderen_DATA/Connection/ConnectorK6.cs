/*
 * Reads a K6 gauge with the K5 connector procedure, changing only the reported type and building a
 * GaugeK6.
 */
using System.Windows.Forms;
using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    public class ConnectorK6 : ConnectorK5
    {
        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Zenderen_K6;
        }

        protected override Zenderen.Gauges.GaugeBasic GaugeConstruct(System.Collections.ArrayList buf)
        {
            return new GaugeK6(buf);
        }
    }
}
