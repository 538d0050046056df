using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace PortTools
{
    /// <summary>The display's command bytes.</summary>
    public static class CommandBytes
    {
        public static readonly byte[] Field1Command = { 0x1D, 0x50, 0x01 };
        public static readonly byte[] Field2Command = { 0x1D, 0x50, 0x02 };
        public static readonly byte[] Field3Command = { 0x1D, 0x50, 0x03 };
        public static readonly byte[] Field4Command = { 0x1D, 0x50, 0x04 };
        public static readonly byte[] Field5Command = { 0x1D, 0x50, 0x05 };
        public static readonly byte[] StatusCommand = { 0x1D, 0x53 };
        public static readonly byte[] ReadSettingsCommand = { 0x1D, 0x52 };
        public static readonly byte[] WriteSettingsCommand = { 0x1D, 0x57 };
    }

    /// <summary>One serial connection to the display.</summary>
    public class SerialPortLink
    {
        SerialPort port;

        /// <summary>Opens port "COM" + number; false when it can't be opened.</summary>
        public bool Open(int port, int baud)
        {
            return Open("COM" + port, baud);
        }

        public bool Open(string name, int baud)
        {
            try
            {
                this.port = new SerialPort(name, baud);
                this.port.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        bool IsOpen
        {
            get { return port != null && port.IsOpen; }
        }

        public void DiscardBuffers()
        {
            if (!IsOpen) return;
            port.DiscardInBuffer();
            port.DiscardOutBuffer();
        }

        /// <summary>Writes the bytes; each write goes straight to the port, so flush asks for nothing more.</summary>
        public void Write(byte[] data, bool flush)
        {
            WriteBlock(data, 0, data.Length);
        }

        public void WriteBlock(byte[] data, int offset, int count)
        {
            if (IsOpen) port.Write(data, offset, count);
        }

        /// <summary>Waits up to ms for count bytes; returns how many are waiting.</summary>
        public int WaitForData(int count, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (IsOpen && port.BytesToRead < count && watch.ElapsedMilliseconds < ms) Thread.Sleep(1);
            return IsOpen ? port.BytesToRead : 0;
        }

        /// <summary>Reads count bytes within ms; bytes that have not come by then are left 0.</summary>
        public byte[] Read(int count, int ms)
        {
            byte[] data = new byte[count];
            int got = 0;
            Stopwatch watch = Stopwatch.StartNew();
            while (IsOpen && got < count)
            {
                if (port.BytesToRead > 0) got += port.Read(data, got, count - got);
                else if (watch.ElapsedMilliseconds >= ms) break;
                else Thread.Sleep(1);
            }
            return data;
        }

        public void Close()
        {
            if (IsOpen) port.Close();
        }
    }

    /// <summary>Probes a port by name for the display.</summary>
    public class PortProbe : SerialPortLink
    {
        /// <summary>True when the display answers the status command with 0xaa within 500 ms.</summary>
        public bool DisplayAnswers()
        {
            DiscardBuffers();
            Write(CommandBytes.StatusCommand, false);
            return Read(1, 500)[0] == 0xaa;
        }
    }
}
