// SKELETON
namespace Zenderen.Zenderen_DATA.Connection
{
    public static class SerialPortFixer
    {
        public static void Execute(string portName)
        {
        }
    }
}
