using System;
using System.Drawing.Drawing2D;
using System.Data;
using System.IO.Ports;
using System.IO;
using System.Windows.Forms;



namespace XRV
{
    public partial class SetupComs : Form
    {
        private TouchScreen MainTouchForm;

        private int BAUD = 0;
        private string ComPortSetting = "";
        private string ComTypeSelected = "";
        private string SerialPortName = "";

        /// <summary>
        /// Needs the main touch form, because the serial port and the poll timer changed here
        /// belong to it.
        /// </summary>
        public SetupComs(TouchScreen iSim)
        {
            InitializeComponent();
            MainTouchForm = iSim;
            this.BackColor = TouchScreen.globalFormColor;
        }

        private void SetupComs_Load(object sender, EventArgs e)
        {
        }

        //This method only gets the port number, no baud rates are designated
        public void GetNumberOfPorts()
        {
            Array ports = SerialPort.GetPortNames();
            int numberOfPorts = ports.Length;
            list_Rs232.Items.Clear();

            list_Rs232.Items.Add("Select a Com port");

            for (int i = 0; i < numberOfPorts; i++)
                list_Rs232.Items.Add(ports.GetValue(i));
        }

        public void SetBaudRate()
        {
            list_Rs232.Items.Clear();
            list_Rs232.Items.Add("Select a BaudRate");
            list_Rs232.Items.Add("9600");
            list_Rs232.Items.Add("115200");
        }

        /// <summary>
        /// Stops polling and closes the current link before a new port is picked. Polling comes
        /// back only when a baud rate finishes the setup in list_Rs232_SelectedIndexChanged.
        /// </summary>
        private void btn_RS232_Click(object sender, EventArgs e)
        {
            MainTouchForm.PollComsTmr.Enabled = false;
            TouchScreen.Coms.closeConnection();

            list_Rs232.Tag = "ComPortNumber";
            list_Rs232.Enabled = true;
            this.GetNumberOfPorts();
            ComTypeSelected = "SERIAL";
        }

        private void btn_USB_Click(object sender, EventArgs e)
        {
            MainTouchForm.PollComsTmr.Enabled = false;
            TouchScreen.Coms.closeConnection();
            ComTypeSelected = "USB";
            TouchScreen.Coms.OpenComLink("USB", "", "", "", "", "", "");
            WriteComsType2File("USB", "", "", "", "", "");
            MainTouchForm.PollComsTmr.Enabled = true;
        }

        private void btn_Ethernet_Click(object sender, EventArgs e)
        {
            MainTouchForm.PollComsTmr.Enabled = false;
            TouchScreen.Coms.closeConnection();

            ComTypeSelected = "ETHERNET";

            // Ethernet connects straight away on port 50000 to the address typed in txt_IP. It
            // needs no list steps.
            TouchScreen.Coms.OpenComLink("ETHERNET", "", "50000", "", "", "", txt_IP.Text);

            // For Ethernet the second file line holds the port 50000 and the third the IP address.
            // For serial those lines hold the COM port and the baud rate.
            WriteComsType2File("ETHERNET", "50000", txt_IP.Text, "", "", "");
            MainTouchForm.PollComsTmr.Enabled = true;
        }

        private string CommunicationsType()
        {
            return ComTypeSelected;
        }

        /// <summary>
        /// This is a two-stage picker keyed on the list Tag. "ComPortNumber" reads the selection as
        /// a port name, and "Baud" reads it as a baud rate. The prompt rows are skipped, and so is
        /// the empty selection left while the list is refilled.
        /// </summary>
        private void list_Rs232_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (list_Rs232.Text != "" && list_Rs232.Text != "Select a Com port" && list_Rs232.Tag.ToString() == "ComPortNumber" && list_Rs232.Tag.ToString() != null)
            {
                ComPortSetting = list_Rs232.Text;
                SerialPortName = ComPortSetting;
                MainTouchForm.serialPort1.PortName = SerialPortName;   //Seleting a com port will trigger this event which determines the COM port used by the hardware

                // The Tag is switched before the list is refilled, so the next pick is read as a
                // baud rate.
                list_Rs232.Tag = "Baud";

                list_Rs232.Items.Clear();
                list_Rs232.Items.Add("Select a BaudRate");
                list_Rs232.Items.Add("9600");
                list_Rs232.Items.Add("19200");
                list_Rs232.Items.Add("115200");
            }
            else if (list_Rs232.Text != "" && list_Rs232.Text != "Select a BaudRate" && list_Rs232.Tag.ToString() == "Baud")
            {
                BAUD = int.Parse(list_Rs232.Text);
                MainTouchForm.serialPort1.BaudRate = BAUD;   //Seleting a baud selection will trigger this event

                // ALWAYS 8n1, for Renlarix serial communications
                MainTouchForm.serialPort1.StopBits = StopBits.One;
                MainTouchForm.serialPort1.Parity = Parity.None;

                // The Tag is reset so a later pass starts again from port selection.
                list_Rs232.Tag = "ComPortNumber";

                list_Rs232.Items.Clear();
                list_Rs232.Items.Add("Comport Setup Complete");

                // The link opens only after the port, baud, parity and stop bits are set on
                // serialPort1.
                TouchScreen.Coms.OpenComLink("SERIAL", BAUD.ToString(), SerialPortName, "NONE", "One", "8", null);

                this.WriteComsType2File("SERIAL", SerialPortName, BAUD.ToString(), "8", "NONE", "1");

                MainTouchForm.PollComsTmr.Enabled = true;
            }
        }

        /// <summary>
        /// Overwrites ComType.dat with six lines, one value per line, in the order of the
        /// parameters.
        /// </summary>
        public void WriteComsType2File(string ComType, string PortName, string Baud, string DataBits, string Parity, string StopBits)
        {
            StreamWriter sw = new StreamWriter("ComType.dat", false);

            sw.WriteLine(ComType);
            sw.WriteLine(PortName);
            sw.WriteLine(Baud);
            sw.WriteLine(DataBits);
            sw.WriteLine(Parity);
            sw.WriteLine(StopBits);

            sw.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Reconnect_Click(object sender, EventArgs e)
        {
            // An empty hardware type means no link has been configured, so polling stays off.
            if (TouchScreen.Coms.GetHardwareType() != "")
            {
                MainTouchForm.PollComsTmr.Enabled = true;
            }
            else
            {
                TouchMessageBox.Prompt("Communications", "Please configure communications first!");
            }
        }
    }
}
