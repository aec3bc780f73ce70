using System.Collections;

namespace Zenderen.Gauges
{
    /// <summary>
    /// K6 sends the K5 dump; only its type differs. Its files are opened through GaugeK5.
    /// </summary>
    public class GaugeK6 : GaugeK5
    {
        public GaugeK6(ArrayList buf)
            : base(buf)
        {
            gaugeType = GaugeTypes.Zenderen_K6;
        }
    }
}
