// Stand-in for SerialPortFixer, outside code from Windows: there it opens the port through
// kernel32 and clears the fAbortOnError flag of its DCB, so that a line error does not stop
// every later read and write. Mono's serial ports on Unix have no such flag, so this
// replacement does nothing.
namespace Zenderen.Zenderen_DATA.Connection
{
    public static class SerialPortFixer
    {
        public static void Execute(string portName)
        {
        }
    }
}
