/*
 * Opens, uses and closes a link to the unit over a serial port, a USB port or a TCP socket, chosen
 * by a hardware-type string ("SERIAL", "USB" or "ETHERNET"). OpenComLink records the type and port
 * name and opens the link, Transmitter sends a command cut at its end character, and Receiver
 * reads one serial or USB reply and checks its checksum before StripCommand trims the framing.
 * Ethernet replies are read instead by receiveThread on its own thread, which hands each stripped
 * command to the form's ParseCommand. The gComsFailure flag is set by failed opens and writes and
 * stops serial and Ethernet sends until a later successful open clears it.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;


using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Reflection;

using XRV;

using System.Timers;

namespace XRV
{
    public class Communications
    {
        SerialPort serialPort1;
        UsbPort usbComms;
        string
            m_hardwareType = "",
            m_portname = "";
        /// <summary>
        /// Set when an open or a serial or Ethernet write fails. While it is set, Transmitter sends
        /// nothing over serial or Ethernet. Only a successful open clears it, and USB sends do not
        /// look at it.
        /// </summary>
        Boolean gComsFailure = false;
        ASCIIEncoding comsencoder = new ASCIIEncoding();
        ErrorLogger LoggingFile;
        System.Windows.Forms.Timer Poller;
        /// <summary>
        /// A new socket is made by each Ethernet open and shared with receiveThread, which reads
        /// from it.
        /// </summary>
        Socket m_socClient;

        /// <summary>
        /// Used only to switch to the tab at index 2 when ReceptionErrorDetected logs a message.
        /// </summary>
        TabControl Tabs;

        System.Resources.ResourceManager resource;

        /// <summary>
        /// Keeps the logger, timer, tab control and form it is given, and opens no link until
        /// OpenComLink is called. String resources are looked up in the XRV.resources.strings set
        /// of this assembly.
        /// </summary>
        public Communications(ErrorLogger comerrors, System.Windows.Forms.Timer iPoller, TabControl iTabs,IXRVForm iXRV)
        {
            LoggingFile = comerrors;
            Poller = iPoller;
            Tabs = iTabs;
            xrvForm = iXRV;
            resource = new System.Resources.ResourceManager("XRV.resources.strings", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Closes whichever link exists. For a connected socket, the receive thread is aborted
        /// before the socket is closed. The serial port is closed whenever one was ever created,
        /// even if the link in use is USB or Ethernet. Nothing is done for USB.
        /// </summary>
        public void closeConnection()
        {
            if (m_socClient != null)
            {
                if (m_socClient.Connected)
                {
                    recThread.Abort();
                    m_socClient.Close();
                }
            }
            if (serialPort1 != null)
            {
                serialPort1.Close();
            }
            else if (usbComms != null)
            {
            }
        }

        /// <summary>
        /// All settings arrive as strings. For Ethernet, portname holds the TCP port number and
        /// IPAddress holds the address text. The type and port name are stored before anything is
        /// opened, so GetHardwareType reports the requested type even when the open fails.
        /// </summary>
        public void OpenComLink(string HardwareType, string baud, string portname,
                                string parity, string stopBits, string DataBits, string IPAddress)
        {
            m_hardwareType = HardwareType;
            m_portname = portname;

            if (HardwareType == "SERIAL")
            {
                // The SerialPort object is reused across calls, and an open one is closed so its
                // settings can be changed.
                if (serialPort1 == null)
                {
                    serialPort1 = new SerialPort();
                }
                else if (serialPort1.IsOpen == true)
                {
                    serialPort1.Close();
                }

                serialPort1.PortName = portname;
                // int.Parse throws FormatException for text that is not a number. These lines are
                // outside the try below, so that exception reaches the caller.
                serialPort1.DataBits = int.Parse(DataBits);
                serialPort1.BaudRate = int.Parse(baud);

                //Set up serial parameters.
                if (parity == "EVEN")
                    serialPort1.Parity = System.IO.Ports.Parity.Even;
                else if (parity == "ODD")
                    serialPort1.Parity = System.IO.Ports.Parity.Odd;
                else if (parity == "NONE")
                    serialPort1.Parity = System.IO.Ports.Parity.None;
                else if (parity == "SPACE")
                    serialPort1.Parity = System.IO.Ports.Parity.Space;
                else if (parity == "MARK")
                    serialPort1.Parity = System.IO.Ports.Parity.Mark;

                // A parity or stop-bit string not listed here leaves the port's current setting
                // unchanged.
                if (stopBits == "One")
                    serialPort1.StopBits = System.IO.Ports.StopBits.One;
                else if (stopBits == "OnePointFive")
                    serialPort1.StopBits = System.IO.Ports.StopBits.OnePointFive;
                else if (stopBits == "Two")
                    serialPort1.StopBits = System.IO.Ports.StopBits.Two;

                //Try to open the serial port.
                try
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                    }
                    serialPort1.Open();
                    gComsFailure = false;
                }
                catch
                {
                    // The kind of error box depends on two files in the working directory. The
                    // touch prompt is used when Controller.dat exists or Classic.dat is missing.
                    // The standard MessageBox is used only when Classic.dat exists without
                    // Controller.dat.
                    if (System.IO.File.Exists(".\\Controller.dat") || ! (System.IO.File.Exists(".\\Classic.dat")) )
                    {
                        XRV.TouchMessageBox.Prompt("Serial port error",
                            "There was a problem connecting to " +
                            portname + " at " + baud + " rate. Please verify settings and connections!");
                    }
                    else
                    {
                        MessageBox.Show("There was a problem connecting to " +
                            portname + " at " + baud + " rate. Please verify settings and connections!",
                            "Serial port error");
                    }
                    gComsFailure = true;
                }
            }
            if (HardwareType == "USB")
            {
                usbComms = new UsbPort();
                usbComms.usbConnect();
            }

            if (HardwareType == "ETHERNET")
            {
                // A link still open is closed first, so that its receive thread does not outlive it.
                closeConnection();
                // A fresh IPv4 TCP socket is needed for each open, because a closed Socket cannot
                // be reused.
                m_socClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                

                try
                {
                    IPAddress ipAdd = System.Net.IPAddress.Parse(IPAddress);
                    // For example, portname "5000" gives TCP port 5000. A malformed address or
                    // port throws into the catch below, just like a refused connection.
                    IPEndPoint remoteEP = new IPEndPoint(ipAdd, int.Parse(portname));
                    m_socClient.Connect(remoteEP);
                    if (m_socClient.Connected == true)
                    {
                        // The thread is started only after Connect succeeds, because it reads from
                        // m_socClient.
                        recThread = new Thread(this.receiveThread);
                        recThread.Start();
                        gComsFailure = false;
                    }
                }
                catch
                {
                    if (System.IO.File.Exists(".\\Controller.dat") || !(System.IO.File.Exists(".\\Classic.dat")))
                    {
                        XRV.TouchMessageBox.Prompt("Network error",
                            "There was a problem connecting to " +
                            IPAddress + " at port " + portname + ". Please verify settings and connections!");
                    }
                    else
                    {
                        MessageBox.Show("There was a problem connecting to " +
                            IPAddress + " at port " + portname + ". Please verify settings and connections!",
                            "Network error");
                    }
                    // After a failed connect, the socket is closed and gComsFailure is set, so
                    // Transmitter skips Ethernet sends.
                    m_socClient.Close();
                    gComsFailure = true;
                }
            }
        }

        /// <summary>
        /// The command buffer can be longer than the command. Only the bytes up to and including
        /// the last end character are sent, with the count taken from LocateEndOfCommand. If there
        /// is no end character, the count is 0 and nothing is written. A failed serial write or a
        /// SocketException shows a message box and sets gComsFailure.
        /// </summary>
        public void Transmitter(string HardwareUsed, Byte[] command)
        {
            UInt16 end_of_data;
            if (HardwareUsed == "SERIAL" && gComsFailure == false)
            {
                end_of_data = LocateEndOfCommand(command);
                try
                {
                    serialPort1.Write(command, 0, end_of_data);
                }
                catch(Exception x)
                {
                    MessageBox.Show(x.ToString());
                    gComsFailure = true;
                }
            }
            if (HardwareUsed == "USB")
            {
                end_of_data = LocateEndOfCommand(command);
                usbComms.Write(command, 0, end_of_data);
            }

            if (HardwareUsed == "ETHERNET" && gComsFailure == false)
            {
                try
                {
                    // If the socket is no longer connected, the command is dropped and
                    // gComsFailure is left as it was.
                    if (m_socClient.Connected == true)
                    {
                        end_of_data = LocateEndOfCommand(command);
                        m_socClient.Send(command, end_of_data, SocketFlags.None);
                    }
                }
                catch (SocketException soex)
                {
                    MessageBox.Show(soex.Message);
                    gComsFailure = true;
                }
            }

        }

        /// <summary>
        /// Scans the first OutBufferSize bytes and returns the index just past the last end
        /// character, which is the number of bytes to send. For example, with end characters at
        /// indexes 4 and 9, atPos becomes 5 and then 10, so 10 is returned. With no end character,
        /// 0 is returned. cmdbyte must hold at least OutBufferSize bytes, or indexing throws.
        /// </summary>
        public UInt16 LocateEndOfCommand(byte[] cmdbyte)
        {
            UInt16 atPos = 0;
            for (UInt16 i = 0; i < PowerSupply.ProtocolType.OutBufferSize; i++)
            {
                if (cmdbyte[i] == PowerSupply.ProtocolType.EndChar)
                {
                    atPos = i;
                    atPos++;
                }
            }
            return atPos;

        }

        /// <summary>
        /// Returns one serial or USB reply with its framing removed, or "" when nothing arrived or
        /// the checksum test fails. position is set to the index just before the end character,
        /// which is where MessageIntegrity reads the checksum. Ethernet replies are handled by
        /// receiveThread instead.
        /// </summary>
        public string Receiver(string HardwareUsed)
        {
            int position = 0;
            Byte[] receivedData = new byte[PowerSupply.ProtocolType.InBufferSize];
            Char[] charData = comsencoder.GetChars(receivedData);



            if (HardwareUsed == "SERIAL")
            {
                // After 200 ms with no byte, ReadByte throws TimeoutException, which ends the loop
                // through the catch.
                this.serialPort1.ReadTimeout = 200;
                try
                {
                    int Bytesvalue = 0;
                    // Bytes are read one at a time until the end character has been stored. For
                    // example, the bytes S,a,b,c,K,E at indexes 0 to 5, with E as the end
                    // character, give position 4. A reply that fills InBufferSize without an end
                    // character indexes past the array, and that exception lands in the same
                    // catch.
                    do
                    {
                        receivedData[Bytesvalue] = (Byte)this.serialPort1.ReadByte();
                        if (receivedData[Bytesvalue] == PowerSupply.ProtocolType.EndChar)
                            position = Bytesvalue - 1;
                    } while (receivedData[Bytesvalue++] != PowerSupply.ProtocolType.EndChar);
                }
                catch
                {
                    // After an exception, the partly filled buffer is still decoded below.
                    // position stays 0 unless the end character was seen.
                    ReceptionErrorDetected(receivedData);

                }
            }

            else if (HardwareUsed == "USB")
            {
                int bytesvalue = 0;
                try
                {
                    // The whole reply is read in one call and then scanned. The scan stops at
                    // InBufferSize, so it cannot run off the buffer.
                    usbComms.Read(receivedData);
                    do
                    {
                        if (receivedData[bytesvalue] == PowerSupply.ProtocolType.EndChar)
                            position = bytesvalue - 1;
                    } while ((receivedData[bytesvalue++] != PowerSupply.ProtocolType.EndChar)
                        && (bytesvalue < PowerSupply.ProtocolType.InBufferSize));
                }
                catch
                {
                    ReceptionErrorDetected(receivedData);
                }
            }
            else if (HardwareUsed == "ETHERNET")
            {
 
            }

            charData = comsencoder.GetChars(receivedData);

            // A zero first byte means nothing was received, so "" is returned.
            if (charData[0] != (char)0)
            {
                // When position is 0, either because no end character was seen or because it was
                // at index 1, the checksum test is skipped and the data is stripped anyway.
                if (MessageIntegrity(charData, position) == true || position == 0)
                {
                    return StripCommand(charData, HardwareUsed);
                }
            }
            
            return "";
        }

        /// <summary>
        /// Builds a string from the buffer. Unless that string ends up null, logs the resource
        /// string keyed "Incomplete Message Recieved!" and selects the tab at index 2. Any
        /// exception is only written to the console.
        /// </summary>
        public void ReceptionErrorDetected(byte[] recievedData)
        {
            string RPMessageStr = "";
            try
            {
                foreach (int i in recievedData)
                {
                    if (recievedData[i] == 0)
                    {
                        RPMessageStr = null;
                    }
                    else
                        RPMessageStr = recievedData[i] + RPMessageStr;
                }

                if (RPMessageStr == null)
                {
                }
                else
                {
                    LoggingFile.WriteInfoToFile(resource.GetString("Incomplete Message Recieved!"));
                    Tabs.SelectTab(2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The first character must be StartChar. The checksum is the sum of Data[1] up to
        /// Data[checksumlocation-1], subtracted from 0x100, masked to its low six bits and ORed
        /// with 0x40, which always gives 0x40 to 0x7F. For example, 'A'+'B' = 131, 256-131 = 0x7D,
        /// 0x7D &amp; 0x3F = 0x3D, and 0x3D | 0x40 = 0x7D, which is '}'. A sum above 0x100 gives a
        /// negative difference, but the mask still keeps its low six bits.
        /// </summary>
        public Boolean MessageIntegrity(char[] Data, int checksumlocation)
        {
            int location = 0;
            int checksum = 0;

            if (Data[location++] != PowerSupply.ProtocolType.StartChar)
            {
                return false;
            }
            for (int i = 1; i < checksumlocation; i++)
            {
                checksum += Data[i];
                if (location >= PowerSupply.ProtocolType.InBufferSize)
                {
                    return false;
                }
            }
            int right_check = Data[checksumlocation];
            checksum = 0x100 - checksum;
            checksum = (checksum & 0x3F) | 0x40;

            if (checksum != right_check)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Strips unwanted command data from commands and returns U/LC1/RCnn
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string StripCommand(Char[] DataToStrip, string HardwareType)
        {
            string ReceivedCommand = "";
            int endofmessage = 0;

            //Search for end of message
            for (int i = 0; i < PowerSupply.ProtocolType.InBufferSize; i++)
            {
                // The last end character in the buffer is the one used. If there is none,
                // endofmessage stays 0, both copy loops run zero times and "" is returned.
                if (DataToStrip[i] == PowerSupply.ProtocolType.EndChar)
                {
                    endofmessage = i;
                }
            }

            // Every character moves one place left, which drops the start character and changes
            // the caller's array. For example, S,a,b,c,K,E gives endofmessage 5 and becomes
            // a,b,c,K,E. Serial and USB then return "abc", and Ethernet returns "abcK", one
            // character more.
            for (int i = 1; i <= (PowerSupply.ProtocolType.InBufferSize - 1); i++)
                DataToStrip[i - 1] = DataToStrip[i];
            if (HardwareType == "SERIAL" || HardwareType == "USB")
            {
                for (int i = 0; i < endofmessage - 2; i++)
                {
                    ReceivedCommand += DataToStrip[i];
                }
            }
            else if (HardwareType == "ETHERNET")
            {
                for (int i = 0; i < endofmessage - 1; i++)
                {
                    ReceivedCommand += DataToStrip[i];
                }
            }
            return ReceivedCommand;
        }

        public string GetHardwareType()
        {
            return m_hardwareType;
        }

        public string Getportname()
        {
            return m_portname;
        }

        /// <summary>
        /// Set only by an Ethernet open that connects, and aborted by closeConnection.
        /// </summary>
        private Thread recThread;
        /// <summary>
        /// Every command the receive thread accepts is passed to its ParseCommand, on that thread.
        /// </summary>
        private IXRVForm xrvForm;

        /// <summary>
        /// Runs until aborted or until the unit closes the link. Bytes from the socket are
        /// collected by Buffer, which hands back whole commands; each one that passes testData is
        /// passed on to ParseCommand on this thread.
        /// </summary>
        public void receiveThread()
        {
            byte[] data = new byte[PowerSupply.ProtocolType.InBufferSize];

            try
            {
                Buffer buffer = new Buffer();
                while (true)
                {
                    // While the socket is not connected, the loop checks again every 200 ms
                    // instead of calling Receive.
                    if (m_socClient.Connected)
                    {
                        int rec = m_socClient.Receive(data);
                        // No bytes means the unit closed the link: the thread ends, and the
                        // lost-comms prompt opens a new link.
                        if (rec == 0)
                            break;
                        // Only the rec bytes just received are added. A command can be split
                        // across several Receive calls, or several can arrive together, so the
                        // inner loop takes every whole command Buffer holds until remove returns
                        // null.
                        buffer.add(data, rec);
                        byte[] command;
                        while ((command = buffer.remove()) != null)
                        {
                            if (buffer.testData(command))
                            {
                                Char[] charData = comsencoder.GetChars(command);
                                // m_hardwareType selects the Ethernet trimming in StripCommand,
                                // because the open that started this thread set it to "ETHERNET".
                                string receivedCommand = StripCommand(charData, m_hardwareType);


                                if (receivedCommand != "")
                                {
                                    //Parse and error-check the command.
                                    xrvForm.ParseCommand(receivedCommand);
                                }
                            }
                            else if (LoggingFile != null)
                            {
                                LoggingFile.WriteInfoToFile("Dropped command");
                            }
                        }
                    }
                    else
                    {
                        Thread.Sleep(200);
                    }
                }
            }
            catch (SocketException soex)
            {
                // A socket error shows its message and ends the thread. The abort from
                // closeConnection is not a SocketException, so it is not caught here.
                MessageBox.Show(soex.Message);
            }
        }
    }
}
