/*
 * Reads a TS gauge with the inherited K6C procedure; the memory metadata, batch metadata and
 * records it yields become a GaugeKTS.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    public class ConnectorKTS : ConnectorK6C
    {
        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Zenderen_TS;
        }

        protected override GaugeBasic CreateGauge(byte[] memoryMeta, List<byte[]> batchesMeta, byte[][] records)
        {
            return new GaugeKTS(memoryMeta, batchesMeta, records);
        }
    }
}
