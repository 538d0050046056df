using System.IO.Ports;
using System.Linq;

namespace PortData
{
    public static class PortCatalog
    {
        /// <summary>
        /// One entry per serial port, "label#code NAME ", as OnPortsRefresh cuts it. The device
        /// behind a port is not identified here, so every label is "-Select Port-".
        /// </summary>
        public static string[] ListPorts()
        {
            return SerialPort.GetPortNames().Select(name => "-Select Port-#00000000 " + name + " ").ToArray();
        }
    }
}
