/*
 * Reads a K6ie gauge with the K5 connector procedure, changing only the reported type and building
 * a GaugeK6IE.
 */
using System.Windows.Forms;
using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    public class ConnectorK6IE : ConnectorK5
    {
        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Zenderen_K6ie;
        }

        protected override Zenderen.Gauges.GaugeBasic GaugeConstruct(System.Collections.ArrayList buf)
        {
            return new GaugeK6IE(buf);
        }
    }
}
