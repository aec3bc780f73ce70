/*
 * Reads a T gauge with the inherited K6C procedure; the memory metadata, batch metadata and
 * records it yields become a GaugeKT.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    public class ConnectorKT: ConnectorK6C
    {
        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Zenderen_T;
        }

        protected override GaugeBasic CreateGauge(byte[] memoryMeta, List<byte[]> batchesMeta, byte[][] records)
        {
            return new GaugeKT(memoryMeta, batchesMeta, records);
        }
    }
}
