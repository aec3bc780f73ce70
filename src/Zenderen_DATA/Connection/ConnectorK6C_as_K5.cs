/*
 * Reads a K6C device through the inherited K6C procedure but reports a K5 gauge. The K6C data are
 * loaded into a GaugeK6C_as_K5. Each group's chain lengths and rounded raw points are then written
 * into a byte layout that GaugeK5 parses.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using Zenderen.Gauges;

namespace Zenderen.Zenderen_DATA.Connection
{
    class ConnectorK6C_as_K5 : ConnectorK6C
    {
        public override GaugeTypes GetGaugeType()
        {
            return GaugeTypes.Zenderen_K5;
        }

        protected override GaugeBasic CreateGauge(byte[] memoryMeta, List<byte[]> batchesMeta, byte[][] records)
        {
            GaugeK6C_as_K5 k6c = new GaugeK6C_as_K5(memoryMeta, batchesMeta, records);
            // Layout built here: two leading entries of 0, the group count as 2 bytes, each
            // group's chain length as 2 bytes, then every point's raw value as 2 bytes, group by
            // group.
            ArrayList microdump = new ArrayList();
            microdump.Add(0);
            microdump.Add(0);
            short groupNum = (short)k6c.GetGroupNum();
            // For 2 groups with chains of 3 and 4 points, the header holds 2 + 2 + 2·2 = 8 entries
            // and 7·2 = 14 point bytes follow.
            microdump.AddRange(BitConverter.GetBytes(groupNum));
            for (int i = 0; i < groupNum; i++)
            {
                Zenderen.Gauges.Groups.GroupBasic g = k6c.GetGroup(i);
                microdump.AddRange(BitConverter.GetBytes((ushort)g.chainLen));
            }
            for (int i = 0; i < groupNum; i++)
            {
                Zenderen.Gauges.Groups.GroupBasic g = k6c.GetGroup(i);
                // Applied to the group before its points table is read, so the values written are
                // the converted ones.
                GaugeK5.TransformReverse(g);
                System.Data.DataTable raw = g.GetPointsTable();
                foreach (System.Data.DataRow r in raw.Rows)
                    microdump.AddRange(BitConverter.GetBytes((ushort)((float)r["raw"] + 0.5f)));
            }
            // GaugeK5 parses the synthesized buffer, so the caller receives an ordinary K5 gauge,
            // in line with GetGaugeType.
            return new GaugeK5(microdump);
        }
    }
}
