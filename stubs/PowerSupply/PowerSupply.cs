// Stands in for the X-ray high-voltage power supply (the device) on 127.0.0.1: Ethernet and USB links.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PowerSupplyStandIn
{
    /// <summary>
    /// The unit: its state and the replies to the frames STX payload checksum ETX. Ethernet replies
    /// STX payload ETX, USB replies STX payload checksum ETX. Setpoints and limits are counts where
    /// 4095 is full scale; readbacks are counts where 4095 is 1.2 times full scale.
    /// </summary>
    public class Unit
    {
        public int EthernetPort, UsbPort;
        public string Model = "XRV160P600", XNumber = "0000", TubeName = "(no tube type selected)";
        public double MaxKV = 160, MaxmA = 4;
        public bool Bipolar, HVOn, Interlock1 = true, Interlock2 = true, Permitted = true;
        public bool FilamentOn = true, LargeFilament = true, ECRMode;
        public int KVSet = 2048, mASet = 1092;
        // Reply 68 order, index 1 to 27 (12 is the anode arc, 27 the HV inverter not ready).
        public bool[] Faults = new bool[28];
        // Reply 38: power limits large/small (W), filament limits large/small, preheat large/small (counts).
        public int[] Limits = { 600, 300, 2730, 2048, 1365, 1024 };
        // Reply 27 fields 1 to 13 as command 09 sent them: arc quench, OV, kV ramp, mA ramp, prewarn,
        // arc count, -, quench, -, max kV, max mA (counts), watchdog, filament enable.
        public string[] UserParameters = { "1", "10", "20", "20", "3", "5", "0", "50", "0", "4095", "4095", "10", "1" };

        double hours;
        DateTime since;
        readonly object sync = new object();
        readonly List<Socket> sockets = new List<Socket>();
        TcpListener ethernet, usb;

        public Unit(int ethernetPort, int usbPort)
        {
            EthernetPort = ethernetPort;
            UsbPort = usbPort;
        }

        public double Hours
        {
            get { lock (sync) return hours + (HVOn ? (DateTime.Now - since).TotalHours : 0); }
        }

        public void Start()
        {
            ethernet = Listen(EthernetPort, false);
            EthernetPort = ((IPEndPoint)ethernet.LocalEndpoint).Port;
            usb = Listen(UsbPort, true);
            UsbPort = ((IPEndPoint)usb.LocalEndpoint).Port;
        }

        public void Stop()
        {
            ethernet.Stop();
            usb.Stop();
            lock (sockets)
            {
                foreach (Socket socket in sockets)
                {
                    socket.Close();
                }
            }
        }

        TcpListener Listen(int port, bool withChecksum)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        Socket socket = listener.AcceptSocket();
                        lock (sockets) sockets.Add(socket);
                        new Thread(() => Serve(socket, withChecksum)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        void Serve(Socket socket, bool withChecksum)
        {
            List<byte> frame = new List<byte>();
            byte[] data = new byte[256];
            int count;
            try
            {
                while ((count = socket.Receive(data)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (data[i] == 0x02)
                        {
                            frame.Clear();
                        }
                        frame.Add(data[i]);
                        if (data[i] != 0x03 || frame[0] != 0x02 || frame.Count < 3)
                        {
                            continue;
                        }
                        string payload = Encoding.ASCII.GetString(frame.ToArray(), 1, frame.Count - 3);
                        byte checksum = frame[frame.Count - 2];
                        frame.Clear();
                        if (checksum != Checksum(payload))
                        {
                            Console.WriteLine("Dropped a frame with a bad checksum: " + payload);
                            continue;
                        }
                        socket.Send(Frame(Reply(payload), withChecksum));
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            socket.Close();
        }

        static byte Checksum(string payload)
        {
            int sum = 0;
            foreach (char c in payload)
            {
                sum += c;
            }
            return (byte)(((0x100 - sum) & 0x3F) | 0x40);
        }

        static byte[] Frame(string payload, bool withChecksum)
        {
            string text = "\x02" + payload + (withChecksum ? ((char)Checksum(payload)).ToString() : "") + "\x03";
            return Encoding.ASCII.GetBytes(text);
        }

        static double Number(string text)
        {
            double value;
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        static int Count(string text)
        {
            return (int)Math.Round(Number(text));
        }

        static string Join(params object[] fields)
        {
            return string.Join(",", fields);
        }

        static int Readback(int count)
        {
            return (int)Math.Round(count / 1.2);
        }

        bool Ready()
        {
            return Interlock1 && Interlock2 && Permitted && Array.IndexOf(Faults, true) < 0;
        }

        void SetHV(bool on)
        {
            if (HVOn)
            {
                hours += (DateTime.Now - since).TotalHours;
            }
            since = DateTime.Now;
            HVOn = on;
        }

        /// <summary>
        /// The reply payload to one request payload such as "22" or "98,1,".
        /// </summary>
        public string Reply(string payload)
        {
            // Padding with empty fields lets short requests read as empty arguments.
            string[] args = (payload + new string(',', 14)).Split(',');
            string code = args[0];
            lock (sync)
            {
                try
                {
                    return Answer(code, args);
                }
                finally
                {
                    if (HVOn && !Ready())
                    {
                        SetHV(false);
                    }
                }
            }
        }

        string Answer(string code, string[] args)
        {
            int on = HVOn ? 1 : 0, large = LargeFilament ? 1 : 0;
            int kv = HVOn ? Readback(KVSet) : 0, ma = HVOn ? Readback(mASet) : 0;
            int filLimit = Readback(Limits[3 - large]), preheat = Readback(Limits[5 - large]);
            switch (code)
            {
                case "31":
                    Array.Clear(Faults, 0, Faults.Length);
                    break;
                case "28":
                    return Join(code, MaxKV.ToString(CultureInfo.InvariantCulture), MaxmA.ToString(CultureInfo.InvariantCulture), Bipolar ? 1 : 0);
                case "26":
                    return Join(code, Model, XNumber);
                case "23":
                    return "23,DSP5009-3,R1.03";
                case "43":
                    return "43,FPGA3012-2,R2.01";
                case "38":
                    return Join(code, string.Join(",", Limits));
                case "27":
                    return Join(code, string.Join(",", UserParameters));
                case "44":
                    return Join(code, TubeName);
                case "21":
                    return Join(code, Hours.ToString("0.0", CultureInfo.InvariantCulture));
                case "14":
                    return Join(code, KVSet);
                case "15":
                    return Join(code, mASet);
                case "22":
                    // X-rays, interlock 1, 2, ECR, fault, local, filament on, large, prewarn, large and
                    // small confirmed, 12-15 unused, supply ready, internal interlock.
                    return Join(code, on, Interlock1 ? 1 : 0, Interlock2 ? 1 : 0, ECRMode ? 1 : 0, Array.IndexOf(Faults, true) < 0 ? 0 : 1,
                        0, FilamentOn ? 1 : 0, large, 0, large, 1 - large, 0, 0, 0, 0, Ready() ? 1 : 0, 1);
                case "19":
                    // kV, mA, filament, kV program, mA program, filament limit, preheat, anode mA.
                    return Join(code, kv, ma, FilamentOn ? (HVOn ? filLimit : preheat) : 0, kv, ma, filLimit, preheat, ma);
                case "68":
                    string bits = code;
                    for (int i = 1; i < Faults.Length; i++)
                    {
                        bits += Faults[i] ? ",1" : ",0";
                    }
                    return bits;
                case "69":
                    // Temperature 35 C, -, kV anode, kV cathode, AC cathode 230 V, DC cathode 325 V,
                    // AC anode, DC anode, +15 V, -15 V.
                    return Join(code, 592, 0, Bipolar ? kv / 2 : kv, Bipolar ? kv / 2 : 0, 2630, 2851, 2630, 2851, 3510, 2601);
                case "71":
                    if (args[1] == "1")
                    {
                        Permitted = args[2] == "1";
                    }
                    return Join(code, Permitted ? 1 : 0);
                case "10":
                case "11":
                    return Join(code, SetPoint(code == "10", Count(args[1])));
                case "98":
                    if (args[1] == "1" && !Ready())
                    {
                        return "98,1";
                    }
                    SetHV(args[1] == "1");
                    return "98,0";
                case "09":
                    for (int i = 0; i < UserParameters.Length; i++)
                    {
                        UserParameters[i] = args[i + 1] == "" ? "0" : args[i + 1];
                    }
                    break;
                case "97":
                case "12":
                case "13":
                    int at = code == "97" ? 0 : code == "12" ? 2 : 4;
                    Limits[at] = Count(args[1]);
                    Limits[at + 1] = Count(args[2]);
                    break;
                case "96":
                    TubeName = args[1];
                    break;
                case "93":
                    // A custom model such as "XRV225N4500X3922" carries its X-number at the end.
                    int x = args[1].IndexOf('X', 1);
                    Model = x < 0 ? args[1] : args[1].Substring(0, x);
                    XNumber = x < 0 ? "0000" : args[1].Substring(x);
                    break;
                case "08":
                    MaxKV = Number(args[1]);
                    MaxmA = Number(args[2]);
                    Bipolar = args[3] == "1";
                    break;
                case "30":
                    hours = 0;
                    since = DateTime.Now;
                    break;
                case "32":
                    if (HVOn)
                    {
                        return "32,1";
                    }
                    LargeFilament = args[1] == "1";
                    break;
                case "33":
                    ECRMode = args[1] == "1";
                    break;
                case "34":
                    Faults[12] = true;
                    break;
                case "70":
                    FilamentOn = args[1] == "1";
                    break;
            }
            // 07, 29, 35, 36, 37 and 39 are only acknowledged.
            return code + ",$";
        }

        /// <summary>
        /// 0 accepted, 1 out of range, 2 over the power limit of the selected focal spot.
        /// </summary>
        int SetPoint(bool kv, int count)
        {
            if (count < 0 || count > 4095)
            {
                return 1;
            }
            double watts = (kv ? count : KVSet) * MaxKV / 4095 * (kv ? mASet : count) * MaxmA / 4095;
            if (watts > Limits[LargeFilament ? 0 : 1])
            {
                return 2;
            }
            if (kv)
            {
                KVSet = count;
            }
            else
            {
                mASet = count;
            }
            return 0;
        }

        /// <summary>
        /// One console command: on, off, open N, close N (interlock 1 or 2), fault N, clear [N],
        /// state, quit. Returns the text to show.
        /// </summary>
        public string Execute(string line)
        {
            string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int number = words.Length > 1 ? Count(words[1]) : 0;
            lock (sync)
            {
                switch (words.Length > 0 ? words[0] : "")
                {
                    case "on":
                        if (!Ready())
                        {
                            return "X-rays cannot go on: a fault, an open interlock or HV not permitted";
                        }
                        SetHV(true);
                        break;
                    case "off":
                        SetHV(false);
                        break;
                    case "open":
                    case "close":
                        if (number == 1)
                        {
                            Interlock1 = words[0] == "close";
                        }
                        else if (number == 2)
                        {
                            Interlock2 = words[0] == "close";
                        }
                        break;
                    case "fault":
                        if (number > 0 && number < Faults.Length)
                        {
                            Faults[number] = true;
                        }
                        break;
                    case "clear":
                        if (number > 0 && number < Faults.Length)
                        {
                            Faults[number] = false;
                        }
                        else
                        {
                            Array.Clear(Faults, 0, Faults.Length);
                        }
                        break;
                    case "state":
                        break;
                    case "quit":
                        Stop();
                        return "stopped";
                    default:
                        return "commands: on, off, open 1|2, close 1|2, fault N (1-27), clear [N], state, quit";
                }
                if (HVOn && !Ready())
                {
                    SetHV(false);
                }
                string faults = "";
                for (int i = 1; i < Faults.Length; i++)
                {
                    faults += Faults[i] ? " " + i : "";
                }
                return string.Format(CultureInfo.InvariantCulture,
                    "X-rays {0}, {1:0.0} kV {2:0.00} mA, interlocks {3}/{4}, HV {5}permitted, faults:{6}, filament {7} {8}, {9:0.00} h, tube {10}",
                    HVOn ? "ON" : "off", KVSet * MaxKV / 4095, mASet * MaxmA / 4095, Interlock1 ? "closed" : "OPEN", Interlock2 ? "closed" : "OPEN",
                    Permitted ? "" : "not ", faults == "" ? " none" : faults, FilamentOn ? "on" : "off", LargeFilament ? "large" : "small", Hours, TubeName);
            }
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            Unit unit = new Unit(args.Length > 0 ? int.Parse(args[0]) : 50000, args.Length > 1 ? int.Parse(args[1]) : 50001);
            unit.Start();
            Console.WriteLine("Power supply stand-in: Ethernet 127.0.0.1:" + unit.EthernetPort + ", USB 127.0.0.1:" + unit.UsbPort);
            Console.WriteLine(unit.Execute("help"));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine(unit.Execute(line));
                if (line.Trim() == "quit")
                {
                    return;
                }
            }
            // Without a console (stdin closed) it keeps serving until it is killed.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
