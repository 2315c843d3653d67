// Stands in for the vendor's USB HID driver (usbNet): reports go to the power-supply stand-in's USB port on 127.0.0.1.
using System;
using System.Net;
using System.Net.Sockets;

namespace usbNet
{
    public interface usbDll
    {
        bool FindTheHid();
        void WriteReport(ref string report);
        string ReadReport();
    }

    /// <summary>
    /// The device is the stand-in's USB port, 50001 unless XRV_USB_PORT says otherwise. Without a
    /// device, WriteReport and ReadReport throw, and UsbPort then searches again.
    /// </summary>
    public class usbDllClass : usbDll
    {
        private Socket device;

        public bool FindTheHid()
        {
            if (device != null)
            {
                device.Close();
            }
            string port = Environment.GetEnvironmentVariable("XRV_USB_PORT");
            device = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                device.Connect(IPAddress.Loopback, port == null ? 50001 : int.Parse(port));
                return true;
            }
            catch (SocketException)
            {
                device.Close();
                device = null;
                return false;
            }
        }

        public void WriteReport(ref string report)
        {
            byte[] bytes = new byte[report.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)report[i];
            }
            device.Send(bytes);
        }

        /// <summary>
        /// Returns up to one 64-byte report, ending early after '\x03'; waits at most 200 ms and
        /// returns "" when nothing comes.
        /// </summary>
        public string ReadReport()
        {
            string report = "";
            byte[] one = new byte[1];
            DateTime until = DateTime.Now.AddMilliseconds(200);
            while (report.Length < 64 && !report.EndsWith("\x03"))
            {
                int wait = Math.Max(0, (int)(until - DateTime.Now).TotalMilliseconds);
                if (!device.Poll(wait * 1000, SelectMode.SelectRead))
                {
                    break;
                }
                if (device.Receive(one) == 0)
                {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                report += (char)one[0];
            }
            return report;
        }
    }
}
