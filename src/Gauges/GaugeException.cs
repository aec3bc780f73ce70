using System;

namespace Zenderen.Gauges
{
    /// <summary>
    /// A dump or a file that cannot be read as a gauge; the message is shown to the user.
    /// </summary>
    public class GaugeException : Exception
    {
        public GaugeException(string message)
            : base(message)
        {
        }
    }
}
