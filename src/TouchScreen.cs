/*
 * Runs a full-screen touch front end for an X-ray high-voltage supply. At load it reads the link
 * settings from ComType.dat and opens the link through the shared Communications object. From then
 * on, each 250 ms PollComsTmr tick sends one command and reads one reply. That command is the
 * oldest entry in MessageQue if there is one, otherwise the next status query in a fixed
 * round-robin. Buttons, the keypad callbacks, the config inputs and the IXRVForm methods never
 * transmit directly; they build commands and enqueue them. Replies go through
 * ParseTouchScreenCmds, which fills gauges, labels, scale factors and fault latches. The seasoning
 * state set by the seasoning windows controls whether the HV-allow command permits high voltage.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// Main form and the IXRVForm implementation. The keypad, filament, setup, simulator and
    /// seasoning helpers all receive this instance in their constructors, and can call back through
    /// its public Set and Get methods.
    /// </summary>
    public class TouchScreen : Form, IXRVForm
    {
        public Timer SimulatorTimer;
        public Timer flashcolor;
        private Timer DemoTmr;
        private TabPage tabPage1;
        public ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel4;
        /// <summary>
        /// Countdown gauge in minutes: NumericIndicators[0] shows the time left while X-rays are
        /// on, and NumericIndicators[1] holds the set point that SetTime writes.
        /// </summary>
        public Dundas.Gauges.WinControl.GaugeContainer guageSetTime;
        /// <summary>
        /// In both setpoint gauges, NumericIndicators[0] is the live readback from ParseReadbacks
        /// and NumericIndicators[1] is the set point. SetKv, SetmA and the Get methods read and
        /// write index 1.
        /// </summary>
        public Dundas.Gauges.WinControl.GaugeContainer GuagemASetandMonitor;
        public Dundas.Gauges.WinControl.GaugeContainer GuageKVSetandMonitorA;
        private TabPage tabPage6;
        private Button btn_FilamentFocalSpot;
        private GroupBox groupBox4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        public ToolStripStatusLabel toolStripStatusLabel1;
        private Label SystemStatusLabel;
        private PictureBox SystemStatusPicture;
        private Button button1;
        private Button BtnClose;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel ComsStatusLabel;
        public System.IO.Ports.SerialPort serialPort1;
        /// <summary>
        /// Drives all traffic with the supply, one transmit and one receive per tick. It is started
        /// only by GetComType or by a reconnect after a timeout.
        /// </summary>
        public Timer PollComsTmr;
        public TabControl tabControl2;
        private ToolStripStatusLabel toolStripStatusLabel10;
        private Button btn_SetupComs;
        private System.ComponentModel.BackgroundWorker CommunicationThread;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private ToolStripStatusLabel toolStripStatusLabel11;
        private StatusStrip CmdSent;
        private ToolStripStatusLabel CommunicationsLBL;
        private ToolStripStatusLabel IntlkLBL;
        private ToolStripStatusLabel FaultLBL;
        private ToolStripStatusLabel HVInverter;
        public TabPage tabPage2;
        private GroupBox groupBox44;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_SmallPreheatLimit;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_LargePreheatLimit;
        private Label label84;
        private Label label85;
        public GroupBox groupBox7;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_WDTVal;
        private GroupBox groupBox17;
        private Label label83;
        private Label label82;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_SmallFilLimit;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_LargeFilLimit;
        public CheckBox chkbx_ArcQuenchScheme;
        public GroupBox groupBox10;
        private Label label81;
        private Label label80;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_LargePowerLimit;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_SmallPowerLimit;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_KVOVPercent;
        private GroupBox groupBox38;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_ArcCount;
        public GroupBox groupBox41;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_maxmA;
        private GroupBox groupBox37;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_mARamp;
        private GroupBox groupBox35;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_Prewarn;
        private GroupBox groupBox39;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_QuenchTime;
        public GroupBox groupBox40;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_maxKV;
        private GroupBox groupBox36;
        public NationalInstruments.UI.WindowsForms.NumericEdit Input_KVRamp;
        public GroupBox groupBox34;
        /// <summary>
        /// Ticks every 6000 ms, and each tick removes 0.1 from the countdown, so the display counts
        /// down in minutes: 0.1 min is 6 s.
        /// </summary>
        public Timer XrayOnTimer;
        private Button button2;
        private Button button3;
        private GroupBox gb_hoursOn;
        private TextBox txt_totalHoursOn;
        private Button btn_About;
        private Button btn_FilamentStatus;
        private Button btn_SysVoltages;
        private GroupBox gbSelectedTube;
        private Button btn_Tube;
        private Button btn_Classic;
        private CheckBox chk_DoNotShowVideo;
        private Button btn_mADown;
        private Button btn_mAUp;
        private Button btn_kVDown;
        private Button btn_kVUp;
        private Button btn_MaxmA;
        private CheckBox chkbx_filEnable;
        private Button reset_hvhours_btn;
        private System.Windows.Forms.Timer gFakeTimer;

        /// <summary>
        /// Shared background colour, applied to the three tab pages in the constructor.
        /// </summary>
        public static System.Drawing.Color globalFormColor;
        private KeyPad EnterKeyPad;
        private Simulator4Controller ControllerSim;
        /// <summary>
        /// Turns a command id plus its comma-terminated arguments into the byte array that gets
        /// enqueued. PollComsTmr_Tick treats an array of length 1 as "nothing to send".
        /// </summary>
        private CommandBuilder outputMessage;
        /// <summary>
        /// Static, so every part of the program shares a single link object. Polling, reconnecting
        /// and closing all go through it.
        /// </summary>
        public static Communications Coms;
        private SerialSettings UserSettings;
        private TouchEULA EULA_Touch_Form;
        private AboutBox1 About;
        private string messageboxresult;
        private UsbPort usbComms;
        private SetupComs SetupCommunications;
        private FilamentSelection FilSelectPopup;
        private TouchSeasoning seasonWindow;
        private Seasoning season;
        /// <summary>
        /// Runs SeasonCheck once a minute. It starts in the constructor, before the link is open,
        /// but SeasonCheck does nothing until PollComsTmr is enabled.
        /// </summary>
        private Timer seasoningCheckTimer;
        private System.IO.FileStream colorFile;
        private TouchAbout aboutForm;
        private TouchSysVoltages sysVoltagesForm;
        private TouchFilament filamentForm;
        private TubeData tubeData;

        public double temp;
        /// <summary>
        /// The DAC factors turn engineering units into 12-bit set-point counts, with count = value
        /// / factor. For a 160 kV unit the kV factor is 160/4095 ≈ 0.03907, so 80 kV becomes 2047.
        /// </summary>
        public double gDAC_KVScaleFactor;
        public double gDAC_mAScaleFactor;
        public double gDAC_FilScaleFactor;
        public double gDAC_PreheatScaleFactor;
        /// <summary>
        /// The A2D factors scale readback counts with 20% headroom. For a 160 kV unit, 4095 counts
        /// read back as 192 kV.
        /// </summary>
        public double gA2D_KVScaleFactor;
        public double gA2D_mAScaleFactor;
        public double gA2D_FilScaleFactor;
        public double gA2D_PreheatScaleFactor;
        /// <summary>
        /// Hardware limits from the personality reply (command 28). They cap tube profiles and the
        /// keypad maxima for the max kV, max mA and power inputs.
        /// </summary>
        public double gUnitMaxKV;
        public double gUnitMaxmA;
        public double gUnitMaxPower;
        public double gMaxPowerFactor;
        /// <summary>
        /// User caps, set from the config reply or from fnUserParameters. SetKv and SetmA clamp to
        /// these values, and UpdateGaugeScales sizes the gauges from them.
        /// </summary>
        public double gUserMaxKV;
        public double gUserMaxmA;
        /// <summary>
        /// Scratch fields shared by every command builder in this class. Each builder overwrites
        /// both before calling BuildCommand, so neither holds a value between calls.
        /// </summary>
        public string UserInteruptCmd;
        public string CmdArgs;
        /// <summary>
        /// These keep the last values passed to SetSeasoningData, so that the Seasoning button can
        /// reopen the seasoning window with the same settings.
        /// </summary>
        private bool new_filament_on;
        private bool new_standby;
        private int new_profile_type;
        private SeasoningType new_type;

        private IContainer components = null;
        /// <summary>
        /// Counts poll ticks since the last parsed reply. ParseTouchScreenCmds zeroes it, and
        /// PollComsTmr_Tick declares the link dead at 20.
        /// </summary>
        private int gTimeout = 0;
        /// <summary>
        /// Set by the hidden code on the Options tab. It stops Close Application from shutting
        /// Windows down, and any tab change clears it.
        /// </summary>
        private bool gHiddenCloseLatch = false;
        /// <summary>
        /// When either fake flag is set, ParseStatus and ParseFaults overwrite the received fields
        /// and ParseReadbacks leaves the kV and mA gauges as they are.
        /// </summary>
        private bool gFakeHVOn = false;
        private bool gFakePrewarnOn = false;
        /// <summary>
        /// The parse methods set the three latches: gFaultLatch for general faults, gInvFaultLatch
        /// for the HV inverter, gIntlkFaultLatch for the interlocks. PollComsTmr_Tick combines them
        /// into gMasterFaultLatch and the red fault banner.
        /// </summary>
        private bool gFaultLatch = false;
        private bool gInvFaultLatch = false;
        private bool gIntlkFaultLatch = false;
        private bool gMasterFaultLatch = false;
        /// <summary>
        /// When true, SetKv derives the mA set point from the active power limit and the mA
        /// controls are locked.
        /// </summary>
        private bool gMaxmA = false;
        /// <summary>
        /// Set only while a limit input's click handler calls fnUserParameters. It makes that call
        /// drop the selected tube name, both on screen and on the supply.
        /// </summary>
        private bool clear_tube_name = false;
        /// <summary>
        /// True while SetSeasoningData is running. A SeasonCheck triggered by a timer tick during
        /// its prompts then skips the warm-up check.
        /// </summary>
        private bool gSeasoningWarningPending = false;
        private bool gSeasoningOverride = false;
        private bool gSeasoningWindowOpen = false;
        /// <summary>
        /// Banner text shown when a latch is set. Each new fault overwrites it, so it shows the
        /// most recent fault, not the first one.
        /// </summary>
        private string gFaultText = "No fault";
        private DateTime gLastSeasoningTime = new DateTime(0L);
        private ResourceManager resource = new ResourceManager("XRV.resources.strings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Set by ParseStatus from the focal-spot bits: 0 for none, 1 for small, 2 for large. SetKv
        /// uses it to choose the power limit in max mA mode.
        /// </summary>
        public int FilamentType = 0;
        public int maxMAImage = 0;
        public int SimulatorTick = 0;
        public int GuageValue = 0;
        public int flipValues = 0;
        /// <summary>
        /// Index into the poll round-robin in PollComsTmr_Tick. Steps 0–7 run once at start-up, and
        /// steps 8–17 loop after that.
        /// </summary>
        public int updateState = 0;
        public int Val2Send = 0;
        /// <summary>
        /// Power target for max mA mode, stored as the watt limit times 50. SetKv multiplies by
        /// 0.02 to get back to watts.
        /// </summary>
        public double gPowerTarget = 0d;
        public double gKVRdbk = 0d;
        public double gmARdbk = 0d;
        public double gFilRdbk = 0d;
        public bool gFilEnabled = false;
        public bool gUnitBipolar = false;
        /// <summary>
        /// Set when the config reply gives a max mA of zero. The next idle poll tick then restarts
        /// the sequence at step 0, which asks for the personality again.
        /// </summary>
        private bool gRestartGUI = false;
        /// <summary>
        /// Starts true, so HV stays disallowed in step 14 and the banner asks for seasoning. Only a
        /// SetSeasoningData call reporting no seasoning clears it.
        /// </summary>
        private bool gSeasoningNeeded = true;
        private byte[] UserCommanded = new byte[1];
        /// <summary>
        /// Non-generic queue of byte[] commands. Timer ticks and the handlers that fill it run on
        /// the UI thread, and replies from other threads are marshalled there by
        /// ParseTouchScreenCmds.
        /// </summary>
        private Queue MessageQue = new Queue();
        /// <summary>
        /// Holds the last result of Seasoning.WarmUpCheck as text.
        /// </summary>
        private string gWarmUpRequired = "None";

        /// <summary>
        /// Codes compared with what the user types on the touch keyboard: UserAccessCode unlocks
        /// the config tab and the HV-hours reset, the two bypass codes skip seasoning, and the last
        /// one enables close to Windows.
        /// </summary>
        private const string UserAccessCode = "<user-access-code>";
        private const string PrimaryBypassCode = "<primary-bypass-code>";
        private const string SuperBypassCode = "<super-bypass-code>";
        private const string CloseToWindowsCode = "<close-to-windows-code>";
        /// <summary>
        /// The date strings handed to the seasoning file are written with en-US rules, so the file
        /// format does not depend on the machine's culture.
        /// </summary>
        private static readonly System.Globalization.CultureInfo US = new System.Globalization.CultureInfo("en-US");

        /// <summary>
        /// Signature used with BeginInvoke, so that replies arriving on another thread are parsed
        /// on the UI thread.
        /// </summary>
        public delegate void parseCommandDelegate(string data);

        #region Constructor / Init

        /// <summary>
        /// InitializeComponent runs outside the try, so the controls exist before any helper is
        /// built. If creating a helper throws, the error text is shown and the form carries on
        /// without the later helpers and settings.
        /// </summary>
        public TouchScreen()
        {
            InitializeComponent();
            try
            {
                globalFormColor = System.Drawing.ColorTranslator.FromHtml("#ABABAB");
                EnterKeyPad = new KeyPad(this);
                outputMessage = new CommandBuilder("");
                Coms = new Communications(null, null, null, this);
                UserSettings = new SerialSettings();
                EULA_Touch_Form = new TouchEULA();
                About = new AboutBox1();
                ControllerSim = new Simulator4Controller(this);
                SetupCommunications = new SetupComs(this);
                FilSelectPopup = new FilamentSelection(this);
                season = new Seasoning(null, this);
                aboutForm = new TouchAbout();
                sysVoltagesForm = new TouchSysVoltages();
                filamentForm = new TouchFilament(this);
                gFakeTimer = new System.Windows.Forms.Timer();
                seasoningCheckTimer = new System.Windows.Forms.Timer();
                // 60000 ms, so the warm-up check runs about once a minute.
                seasoningCheckTimer.Interval = 60000;
                seasoningCheckTimer.Tick += seasoningCheckTimer_Tick;
                seasoningCheckTimer.Enabled = true;
                tabPage1.BackColor = globalFormColor;
                tabPage2.BackColor = globalFormColor;
                tabPage6.BackColor = globalFormColor;
                // Relative path, resolved against the current working directory like every other
                // .dat file used here.
                tubeData = new TubeData(".\\Tube Data\\");
                btn_Tube.Text = "(no tube type selected)";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Seasoning check / startup

        private void seasoningCheckTimer_Tick(object sender, EventArgs e)
        {
            SeasonCheck();
        }

        public void SeasonCheck()
        {
            if (!HVEnabled() && !gSeasoningWarningPending && !gSeasoningOverride && PollComsTmr.Enabled)
            {
                gWarmUpRequired = season.WarmUpCheck().ToString();
            }
        }

        /// <summary>
        /// Runs once, when the form first loads. The EULA and link setup happen first, then the
        /// background worker starts.
        /// </summary>
        private void TouchScreen_Load(object sender, EventArgs e)
        {
            FormBorderStyle = FormBorderStyle.None;
            GetEULAStatus();
            CommunicationThread.RunWorkerAsync(true);
        }

        /// <summary>
        /// Both the marker-file path and an accepted prompt lead to GetComType, followed by one
        /// immediate warm-up check.
        /// </summary>
        private void GetEULAStatus()
        {
            // eula_always.dat skips the licence prompt. Declining the prompt disposes the form,
            // and the seasoning check below is not made.
            if (File.Exists(".\\eula_always.dat"))
            {
                GetComType();
            }
            else if (!TouchEULA.Prompt())
            {
                base.Dispose();
                return;
            }
            else
            {
                GetComType();
            }
            gWarmUpRequired = season.WarmUpCheck().ToString();
        }

        /// <summary>
        /// Reads ComType.dat line by line. The first line is the link type. SERIAL is followed by
        /// port, baud, data bits, parity and stop bits; ETHERNET by port and IP address; USB by
        /// nothing. Any exception inside the try only shows a prompt, and the reader is still
        /// closed.
        /// </summary>
        private void GetComType()
        {
            FileInfo comFile;
            StreamReader reader;
            if (File.Exists("ComType.dat"))
            {
                comFile = new FileInfo("ComType.dat");
                reader = comFile.OpenText();
                try
                {
                    UserSettings.ComType = reader.ReadLine();
                    if (UserSettings.ComType.ToString() == "SERIAL")
                    {
                        UserSettings.Portname = reader.ReadLine();
                        UserSettings.baud = reader.ReadLine();
                        UserSettings.dataBits = reader.ReadLine();
                        UserSettings.parity = reader.ReadLine();
                        UserSettings.stopBits = reader.ReadLine();
                    }
                    // Only the three known type strings open a link. Any other first line leaves
                    // polling off.
                    if (UserSettings.ComType == "SERIAL")
                    {
                        Coms.OpenComLink(UserSettings.ComType, UserSettings.baud, UserSettings.Portname, UserSettings.parity, UserSettings.stopBits, UserSettings.dataBits, UserSettings.IPAddress);
                        toolStripStatusLabel1.Text = UserSettings.Portname + "," + UserSettings.baud + "," + UserSettings.parity + "," + UserSettings.dataBits + "," + UserSettings.stopBits;
                        // 250 ms per tick. With 20 ticks allowed before a timeout, the link has 5
                        // s to answer.
                        PollComsTmr.Interval = 250;
                        PollComsTmr.Enabled = true;
                    }
                    else if (UserSettings.ComType == "USB")
                    {
                        // In the USB branch the interval is not set, so it keeps the designer's
                        // 250 ms.
                        usbComms = new UsbPort();
                        Coms.OpenComLink(UserSettings.ComType, UserSettings.baud, UserSettings.Portname, UserSettings.parity, UserSettings.stopBits, UserSettings.dataBits, UserSettings.IPAddress);
                        toolStripStatusLabel1.Text = UserSettings.ComType;
                        PollComsTmr.Enabled = true;
                        PollComsTmr.Enabled = true;
                    }
                    else if (UserSettings.ComType == "ETHERNET")
                    {
                        PollComsTmr.Enabled = true;
                        // Ethernet leaves baud, parity and the other serial fields at whatever
                        // UserSettings already holds.
                        UserSettings.Portname = reader.ReadLine();
                        UserSettings.IPAddress = reader.ReadLine();
                        Coms.OpenComLink(UserSettings.ComType, UserSettings.baud, UserSettings.Portname, UserSettings.parity, UserSettings.stopBits, UserSettings.dataBits, UserSettings.IPAddress);
                        toolStripStatusLabel1.Text = UserSettings.ComType;
                        PollComsTmr.Interval = 250;
                        PollComsTmr.Enabled = true;
                    }
                }
                catch
                {
                    TouchMessageBox.Prompt(resource.GetString("XRV Communication Settings"), resource.GetString("Can't read Comport settings file!. Try resetting the com Port from the Edit menu."));
                }
                reader.Close();
            }
            else
            {
                // With no file, the setup dialog is shown and the file it leaves is read in the
                // serial line layout. The third line, the baud rate for serial, is the IP address
                // for Ethernet, which a later re-established link needs.
                TouchMessageBox.Prompt("Communications Parameters not set, Click ok to setup method of communications");
                SetupCommunications.ShowDialog();
                comFile = new FileInfo("ComType.dat");
                reader = comFile.OpenText();
                UserSettings.ComType = reader.ReadLine();
                UserSettings.Portname = reader.ReadLine();
                // The third line is stored both as baud and as IP address, so whichever link type
                // was chosen, OpenComLink receives it later.
                UserSettings.baud = UserSettings.IPAddress = reader.ReadLine();
                UserSettings.dataBits = reader.ReadLine();
                UserSettings.parity = reader.ReadLine();
                UserSettings.stopBits = reader.ReadLine();
                reader.Close();
                PollComsTmr.Interval = 250;
                PollComsTmr.Enabled = true;
            }
        }

        #endregion

        #region Timers

        private void SimulatorTimer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only lengthens the interval: the first tick comes after the designer's 10 s, and every
        /// later one after 20 s.
        /// </summary>
        private void DemoTmr_Tick(object sender, EventArgs e)
        {
            DemoTmr.Interval = 20000;
        }

        /// <summary>
        /// A one-shot handler: it restores the three set-point indicators to black on transparent,
        /// resets the status text and disables its own timer, so it runs once for each time it is
        /// enabled.
        /// </summary>
        private void flashcolor_Tick(object sender, EventArgs e)
        {
            GuageKVSetandMonitorA.NumericIndicators[1].DigitColor = Color.Black;
            GuageKVSetandMonitorA.NumericIndicators[1].DecimalColor = Color.Black;
            GuageKVSetandMonitorA.NumericIndicators[1].BackColor = Color.Transparent;
            GuagemASetandMonitor.NumericIndicators[1].DigitColor = Color.Black;
            GuagemASetandMonitor.NumericIndicators[1].DecimalColor = Color.Black;
            GuagemASetandMonitor.NumericIndicators[1].BackColor = Color.Transparent;
            guageSetTime.NumericIndicators[1].DigitColor = Color.Black;
            guageSetTime.NumericIndicators[1].DecimalColor = Color.Black;
            guageSetTime.NumericIndicators[1].BackColor = Color.Transparent;
            toolStripStatusLabel3.Text = "Running Program 1";
            flashcolor.Enabled = false;
        }

        /// <summary>
        /// Worked case: a 1.0 min set point needs 10 ticks, about 60 s. The 0.09 threshold catches
        /// the last step, which lands just above or just below zero because of binary rounding.
        /// </summary>
        private void XrayOnTimer_Tick(object sender, EventArgs e)
        {
            guageSetTime.NumericIndicators[0].Value = guageSetTime.NumericIndicators[0].Value - 0.1;
            guageSetTime.LinearGauges[0].Pointers[0].Value = guageSetTime.NumericIndicators[0].Value;
            if (guageSetTime.NumericIndicators[0].Value <= 0.09)
            {
                guageSetTime.NumericIndicators[0].Value = 0d;
                // When the countdown ends it queues the same 98 command HVOff uses, and stops the
                // timer so that the command is queued only once.
                MessageQue.Enqueue(outputMessage.BuildCommand("98,", "0,"));
                XrayOnTimer.Enabled = false;
            }
        }

        #endregion

        #region Buttons and gauges

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Coms.closeConnection();
            if (File.Exists(".\\Controller.dat") && !gHiddenCloseLatch)
            {
                // With Controller.dat present, closing the app also shuts Windows down at once,
                // unless the hidden close-to-Windows code was entered on the Options tab.
                Process.Start("shutdown", "/s /t 0");
            }
            Application.Exit();
        }

        private void GuageKVSetandMonitorA_Click(object sender, EventArgs e)
        {
            // Opens the keypad for the kV set point, capped at the user's max kV and starting from
            // the current set point.
            EnterKeyPad.CustomizeKeyPad("KV", gUserMaxKV, GuageKVSetandMonitorA.NumericIndicators[1].Value);
        }

        private void GuagemASetandMonitor_Click(object sender, EventArgs e)
        {
            // In max mA mode the mA set point is derived in SetKv, so the keypad is not offered.
            if (!gMaxmA)
            {
                EnterKeyPad.CustomizeKeyPad("mA", gUserMaxmA, GuagemASetandMonitor.NumericIndicators[1].Value);
            }
        }

        private void guageSetTime_Click(object sender, EventArgs e)
        {
            // The exposure time can be changed only while X-rays are off; 99 is the keypad's
            // maximum in minutes.
            if (!HVEnabled())
            {
                EnterKeyPad.CustomizeKeyPad("Time", 99);
            }
        }

        private void btn_FilamentFocalSpot_Click(object sender, EventArgs e)
        {
            string selected = "";
            // The popup is modal, so the choice is read after it closes. Large sends 32 with 1,
            // Small sends 32 with 0.
            FilSelectPopup.ShowDialog();
            selected = FilSelectPopup.FilamentSelected;
            UserInteruptCmd = "32,";
            if (selected == "Large")
            {
                CmdArgs = "1,";
            }
            else if (selected == "Small")
            {
                CmdArgs = "0,";
            }
            else
            {
                // Closed without a choice: nothing is sent.
                return;
            }
            UserCommanded = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
            MessageQue.Enqueue(UserCommanded);
            // Cleared after sending, so that reopening the popup and closing it without a choice
            // does not resend the previous selection.
            FilSelectPopup.FilamentSelected = "";
        }

        private void btn_SetupComs_Click(object sender, EventArgs e)
        {
            // A closed setup form is disposed and its Created flag is false, so a new one is built
            // before Show.
            if (!SetupCommunications.Created)
            {
                SetupCommunications = new SetupComs(this);
            }
            SetupCommunications.Show();
        }

        private void CommunicationThread_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void statusStrip1_ItemClicked_1(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void CommunicationsLBL_Click(object sender, EventArgs e)
        {
        }

        private void HVInverter_Click(object sender, EventArgs e)
        {
        }

        private void FaultLBL_DoubleClick(object sender, EventArgs e)
        {
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // The dialog receives this form and no reference to it is kept here.
            new ProfileDialog(this);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Uses the settings stored by the last SetSeasoningData. Before any such call they are
            // the field defaults: false, 0 and the default SeasoningType.
            seasonWindow = new TouchSeasoning(this, new_type, new_profile_type, new_filament_on, new_standby);
            seasonWindow.Show();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Command 31 is the fault reset. It is also the first query of the poll sequence and
            // what ResetFaults sends.
            MessageQue.Enqueue(outputMessage.BuildCommand("31"));
        }

        private void btn_SysVoltages_Click(object sender, EventArgs e)
        {
            sysVoltagesForm.Show();
        }

        private void btn_About_Click(object sender, EventArgs e)
        {
            aboutForm.Show();
        }

        private void btn_FilamentStatus_Click(object sender, EventArgs e)
        {
            filamentForm.Show();
        }

        private void btn_kVUp_Click(object sender, EventArgs e)
        {
            // Steps the set point by 0.1 kV. SetKv clamps the result to 0 and gUserMaxKV and
            // queues the command.
            SetKv(GuageKVSetandMonitorA.NumericIndicators[1].Value + 0.1);
        }

        private void btn_kVDown_Click(object sender, EventArgs e)
        {
            SetKv(GuageKVSetandMonitorA.NumericIndicators[1].Value - 0.1);
        }

        private void btn_mAUp_Click(object sender, EventArgs e)
        {
            // Steps the set point by 0.1 mA. SetmA does the clamping and queueing, and the buttons
            // are disabled in max mA mode.
            SetmA(GuagemASetandMonitor.NumericIndicators[1].Value + 0.1);
        }

        private void btn_mADown_Click(object sender, EventArgs e)
        {
            SetmA(GuagemASetandMonitor.NumericIndicators[1].Value - 0.1);
        }

        private void btn_MaxmA_Click(object sender, EventArgs e)
        {
            // Toggles the mode. SetMaxmAMode applies it at once, and recomputes mA from the
            // current kV when switching on.
            gMaxmA = !gMaxmA;
            SetMaxmAMode(gMaxmA);
        }

        private void btn_Classic_Click(object sender, EventArgs e)
        {
            if (!File.Exists(".\\Classic.dat"))
            {
                File.Create(".\\Classic.dat").Close();
            }
            // The classic marker file is created before the restart so the next start picks the
            // classic GUI. The link is closed first, as on Close Application, so that its receive
            // thread does not keep the old process alive.
            Coms.closeConnection();
            Application.Restart();
        }

        private void chk_DoNotShowVideo_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_DoNotShowVideo.Checked)
            {
                // The presence of skip_intro.dat is the stored setting, so checking creates the
                // file and unchecking deletes it.
                if (!File.Exists(".\\skip_intro.dat"))
                {
                    File.Create(".\\skip_intro.dat").Close();
                }
            }
            else
            {
                if (File.Exists(".\\skip_intro.dat"))
                {
                    File.Delete(".\\skip_intro.dat");
                }
            }
        }

        private void txt_totalHoursOn_DoubleClick(object sender, EventArgs e)
        {
            // Works only on the Options tab, index 2. A wrong code simply leaves the latch clear.
            if (tabControl2.SelectedIndex == 2)
            {
                if (TouchKeyboard.Prompt("Close to Windows", "Please enter the password to enable close to Windows:") == CloseToWindowsCode)
                {
                    gHiddenCloseLatch = true;
                }
            }
        }

        private void reset_hvhours_btn_Click(object sender, EventArgs e)
        {
            string code = TouchKeyboard.Prompt("Reset HV On timer", "Please enter the password to clear HV On time");
            // Command 30 is queued only for the correct code. Any other input, including a
            // cancelled prompt, does nothing.
            if (code == UserAccessCode)
            {
                MessageQue.Enqueue(outputMessage.BuildCommand("30"));
            }
        }

        private void chkbx_ArcQuenchScheme_Click(object sender, EventArgs e)
        {
            // CheckBox updates its checked state before raising Click, so fnUserParameters sends
            // the new value.
            fnUserParameters();
        }

        private void chkbx_filEnable_Click(object sender, EventArgs e)
        {
            fnUserParameters();
        }

        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every tab change relocks the config inputs and clears the hidden close latch.
            // Unlocking lasts only while User Config stays selected.
            gHiddenCloseLatch = false;
            SetConfigInputsEnabled(false);
            chk_DoNotShowVideo.Checked = File.Exists(".\\skip_intro.dat");
            // Tab indices follow the designer order: 0 is Status and Control, 1 is User Config, 2
            // is Options.
            if (tabControl2.SelectedIndex == 1)
            {
                // Queries 27 (parameters), 38 (limits) and 44 (tube name) are queued before the
                // password prompt, so the values shown come fresh from the supply.
                MessageQue.Enqueue(outputMessage.BuildCommand("27,"));
                MessageQue.Enqueue(outputMessage.BuildCommand("38,"));
                MessageQue.Enqueue(outputMessage.BuildCommand("44,"));
                string code = TouchKeyboard.Prompt("Configuration password", "Please enter the user config code");
                // Asks again until the correct code is entered or the prompt returns null. Only
                // the correct code unlocks the inputs.
                while (code != UserAccessCode && code != null)
                {
                    code = TouchKeyboard.Prompt("Configuration password", "Incorrect Code!");
                }
                if (code == UserAccessCode)
                {
                    SetConfigInputsEnabled(true);
                }
            }
            else if (tabControl2.SelectedIndex == 2)
            {
                if (File.Exists(".\\Controller.dat"))
                {
                    // The classic-GUI switch is offered only when Controller.dat is absent.
                    btn_Classic.Visible = false;
                }
                else
                {
                    btn_Classic.Visible = true;
                }
            }
        }

        /// <summary>
        /// Locks or unlocks every editable control on the User Config tab, including the tube
        /// selector, as a group.
        /// </summary>
        private void SetConfigInputsEnabled(bool enabled)
        {
            Input_ArcCount.Enabled = enabled;
            Input_KVOVPercent.Enabled = enabled;
            Input_KVRamp.Enabled = enabled;
            Input_LargeFilLimit.Enabled = enabled;
            Input_LargePowerLimit.Enabled = enabled;
            Input_LargePreheatLimit.Enabled = enabled;
            Input_mARamp.Enabled = enabled;
            Input_maxKV.Enabled = enabled;
            Input_maxmA.Enabled = enabled;
            Input_Prewarn.Enabled = enabled;
            Input_QuenchTime.Enabled = enabled;
            Input_SmallFilLimit.Enabled = enabled;
            Input_SmallPowerLimit.Enabled = enabled;
            Input_SmallPreheatLimit.Enabled = enabled;
            Input_WDTVal.Enabled = enabled;
            chkbx_ArcQuenchScheme.Enabled = enabled;
            chkbx_filEnable.Enabled = enabled;
            btn_Tube.Enabled = enabled;
        }

        private void btn_Tube_Click(object sender, EventArgs e)
        {
            // The tube name is sent with command 96 before any check, so an empty name, or a name
            // starting with "=", is still sent even though no profile is loaded for it.
            string tubeName = TouchLoad.Prompt(tubeData.GetTubes());
            MessageQue.Enqueue(outputMessage.BuildCommand("96,", tubeName + ","));
            if (tubeName != "" && !tubeName.StartsWith("="))
            {
                Tube tube = tubeData.GetTube(tubeName);
                // A profile is applied only when its polarity matches the unit's. On a mismatch
                // only a prompt appears and the inputs keep their values.
                if (tube.bipolar == gUnitBipolar)
                {
                    btn_Tube.Text = tubeName;
                    // Each limit above the unit's own is capped, with a prompt. For example, a 225
                    // kV profile on a 160 kV unit puts 160 into Max KV. Filament and preheat
                    // limits are copied without a cap.
                    if (tube.maxKV > gUnitMaxKV)
                    {
                        TouchMessageBox.Prompt("Tube profile Max KV: " + tube.maxKV + " KV exceeds units max KV, value capped at: " + gUnitMaxKV);
                        tube.maxKV = gUnitMaxKV;
                    }
                    Input_maxKV.Value = tube.maxKV;
                    if (tube.maxMA > gUnitMaxmA)
                    {
                        TouchMessageBox.Prompt("Tube profile Max mA: " + tube.maxMA + " mA exceeds units max mA, value capped at: " + gUnitMaxmA + " mA");
                        tube.maxMA = gUnitMaxmA;
                    }
                    Input_maxmA.Value = tube.maxMA;
                    if (tube.smallFocus > gUnitMaxPower)
                    {
                        TouchMessageBox.Prompt("Tube profile Max Small Power: " + tube.smallFocus + " W exceeds units max power, value capped at: " + gUnitMaxPower + " W");
                        tube.smallFocus = gUnitMaxPower;
                    }
                    Input_SmallPowerLimit.Value = tube.smallFocus;
                    if (tube.largeFocus > gUnitMaxPower)
                    {
                        TouchMessageBox.Prompt("Tube profile Max Large Power: " + tube.largeFocus + " W exceeds units max power, value capped at: " + gUnitMaxPower + " W");
                        tube.largeFocus = gUnitMaxPower;
                    }
                    Input_LargePowerLimit.Value = tube.largeFocus;
                    Input_SmallFilLimit.Value = tube.smallMax;
                    Input_LargeFilLimit.Value = tube.largeMax;
                    Input_SmallPreheatLimit.Value = tube.smallPreheat;
                    Input_LargePreheatLimit.Value = tube.largePreheat;
                    // Sends the loaded profile as a full parameter set. clear_tube_name is false
                    // here, so the chosen name stays.
                    fnUserParameters();
                }
                else
                {
                    if (tube.bipolar)
                    {
                        TouchMessageBox.Prompt("Polarity mismatch!", "Selected tube profile is bipolar, power supply is unipolar!");
                    }
                    else
                    {
                        TouchMessageBox.Prompt("Polarity mismatch!", "Selected tube profile is unipolar, power supply is bipolar!");
                    }
                }
            }
        }

        #endregion

        #region Communications

        public void DisplayCommand(byte[] command, string RecieveOrTransmit)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            string text = "";
            char[] chars = encoding.GetChars(command);
            // Only characters before the end-of-command index reported by LocateEndOfCommand are
            // copied into text.
            int end = Coms.LocateEndOfCommand(command);
            for (int index = 0; index < end; index++)
            {
                text = text + chars[index];
            }
        }

        /// <summary>
        /// Each tick sends at most one command and makes one receive call. Queued user commands go
        /// first and pause the status round-robin until the queue is empty, so a burst of four from
        /// fnUserParameters delays polling by about 1 s.
        /// </summary>
        private void PollComsTmr_Tick(object sender, EventArgs e)
        {
            UserSettings.ComType = Coms.GetHardwareType();
            UserSettings.Portname = Coms.Getportname();
            string received;
            byte[] command = new byte[1];
            if (MessageQue.Count == 0)
            {
                // gRestartGUI returns the round-robin to step 0, so the start-up queries,
                // personality included, run again.
                if (gRestartGUI)
                {
                    updateState = 0;
                    gRestartGUI = false;
                }
                switch (updateState)
                {
                    // Steps 0–6 are sent once: fault reset, personality, model, DSP, FPGA, limits
                    // and parameters. Step 7 sends nothing and moves on to the loop.
                    case 0:
                        command = outputMessage.BuildCommand("31");
                        updateState++;
                        break;
                    case 1:
                        command = outputMessage.BuildCommand("28");
                        updateState++;
                        break;
                    case 2:
                        command = outputMessage.BuildCommand("26");
                        updateState++;
                        break;
                    case 3:
                        command = outputMessage.BuildCommand("23");
                        updateState++;
                        break;
                    case 4:
                        command = outputMessage.BuildCommand("43");
                        updateState++;
                        break;
                    case 5:
                        command = outputMessage.BuildCommand("38");
                        updateState++;
                        break;
                    case 6:
                        command = outputMessage.BuildCommand("27");
                        updateState++;
                        break;
                    case 7:
                        updateState++;
                        break;
                    // Steps 8–17 repeat: status, readbacks, faults, system voltages, parameters,
                    // limits, then (step 14) HV allow, hours, kV set point and mA set point. A
                    // full pass takes 10 ticks, 2.5 s.
                    case 8:
                        command = outputMessage.BuildCommand("22");
                        updateState++;
                        break;
                    case 9:
                        command = outputMessage.BuildCommand("19");
                        updateState++;
                        break;
                    case 10:
                        command = outputMessage.BuildCommand("68");
                        updateState++;
                        break;
                    case 11:
                        command = outputMessage.BuildCommand("69");
                        updateState++;
                        break;
                    case 12:
                        command = outputMessage.BuildCommand("27");
                        updateState++;
                        break;
                    case 13:
                        command = outputMessage.BuildCommand("38");
                        // Step 14, the HV-allow command, runs only when Controller.dat exists;
                        // otherwise the sequence jumps from 13 straight to 15.
                        if (File.Exists(".\\Controller.dat"))
                        {
                            updateState++;
                        }
                        else
                        {
                            updateState += 2;
                        }
                        break;
                    case 14:
                        string allowHV;
                        // HV is allowed ("1") when no seasoning is needed or an override is set.
                        // Otherwise it is "0", and the supply is told each pass to block high
                        // voltage.
                        if (gSeasoningNeeded && !gSeasoningOverride)
                        {
                            allowHV = "0";
                        }
                        else
                        {
                            allowHV = "1";
                        }
                        command = outputMessage.BuildCommand("71,", "1," + allowHV + ",");
                        updateState++;
                        break;
                    case 15:
                        command = outputMessage.BuildCommand("21");
                        updateState++;
                        break;
                    case 16:
                        command = outputMessage.BuildCommand("14");
                        updateState++;
                        break;
                    case 17:
                        command = outputMessage.BuildCommand("15");
                        // After the mA set-point query the sequence goes back to the status query.
                        // The initial steps do not run again unless gRestartGUI is set.
                        updateState = 8;
                        break;
                    default:
                        // Any value outside 0–17, such as a caller-written public updateState,
                        // rejoins the loop at step 8.
                        updateState = 8;
                        break;
                }
            }
            else
            {
                try
                {
                    // If the dequeue or the cast throws, the message is shown and command stays
                    // the one-byte placeholder, so nothing is sent on that tick.
                    command = (byte[])MessageQue.Dequeue();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // The one-byte array is the "nothing to send" value, used by idle step 7 and after a
            // failed dequeue.
            if (command.Length > 1)
            {
                Coms.Transmitter(UserSettings.ComType, command);
                DisplayCommand(command, "TX");
                command = new byte[1];
            }
            // Incremented on every tick and zeroed by any parsed reply. Twenty ticks in a row
            // without a reply, 5 s, count as a lost link.
            gTimeout++;
            received = Coms.Receiver(UserSettings.ComType);
            // An empty string means nothing arrived on this tick.
            if (received != "")
            {
                ParseTouchScreenCmds(received);
            }
            // Banner priority: any fault latch first, then a pending seasoning, then No fault.
            if (gFaultLatch || gInvFaultLatch || gIntlkFaultLatch)
            {
                gMasterFaultLatch = true;
                FaultLBL.Text = gFaultText;
                FaultLBL.BackColor = Color.Red;
            }
            else if (gSeasoningNeeded)
            {
                gMasterFaultLatch = false;
                FaultLBL.Text = "Seasoning required to enable High Voltage";
                FaultLBL.BackColor = Color.OrangeRed;
            }
            else
            {
                gMasterFaultLatch = false;
                FaultLBL.Text = "No fault";
                FaultLBL.BackColor = Color.GreenYellow;
            }
            if (gTimeout >= 20)
            {
                CommunicationsLBL.Text = "Coms Status: Not Active";
                CommunicationsLBL.BackColor = Color.Red;
                // Polling stops before the prompt so no ticks run while it waits. It restarts only
                // on Yes, or later through the Options tab, with a fresh count of 20 ticks.
                PollComsTmr.Enabled = false;
                gTimeout = 0;
                // With no hardware type, the link is left down without a prompt and polling stays
                // off.
                if (Coms.GetHardwareType() != "")
                {
                    messageboxresult = TouchMessageBox.Prompt("Touchscreen Controller: NO COMS", "The power supply is not responding to commands. Would you like to try and re-establish communications?", new string[] { "Yes", "No" });
                    if (messageboxresult == "Yes")
                    {
                        Coms.closeConnection();
                        Coms.OpenComLink(UserSettings.ComType, UserSettings.baud, UserSettings.Portname, UserSettings.parity, UserSettings.stopBits, UserSettings.dataBits, UserSettings.IPAddress);
                        PollComsTmr.Enabled = true;
                    }
                    else
                    {
                        TouchMessageBox.Prompt("To Re-Establish Coms at a later point click on the Options tab, select Communications and click \"Reestablish Communications\"");
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point for replies; it only forwards to ParseTouchScreenCmds.
        /// </summary>
        public void ParseCommand(string data)
        {
            ParseTouchScreenCmds(data);
        }

        /// <summary>
        /// Replies are comma separated, and field 0 is the command id matching the query. Any
        /// reply, even an unknown id, resets the timeout and turns the link label green. Every
        /// exception is swallowed: a 38 reply with only three fields updates the two power limits,
        /// then stops at the missing index.
        /// </summary>
        public void ParseTouchScreenCmds(string data)
        {
            try
            {
                if (InvokeRequired)
                {
                    // BeginInvoke queues the parse on the UI thread and returns at once. The
                    // calling thread does not wait for the controls to update.
                    BeginInvoke(new parseCommandDelegate(ParseTouchScreenCmds), new object[] { data });
                    return;
                }
                string[] fields = data.Split(',');
                string command = fields[0];
                toolStripStatusLabel3.Text = resource.GetString("RX") + data;
                gTimeout = 0;
                CommunicationsLBL.Text = UserSettings.ComType + " " + UserSettings.Portname;
                CommunicationsLBL.BackColor = Color.GreenYellow;
                switch (command)
                {
                    case "26":
                        // Unit max power is the number after the last N or P in the model field: a
                        // field ending in P600 gives 600. With neither letter, LastIndexOfAny
                        // returns -1 and the whole field is parsed.
                        gUnitMaxPower = int.Parse(fields[1].Substring(fields[1].LastIndexOfAny("NP".ToCharArray()) + 1));
                        aboutForm.txtModelNumber.Text = fields[1];
                        // "0000" in field 2 means there is no X number, and its label and text box
                        // are hidden.
                        if (fields[2] != "0000")
                        {
                            aboutForm.txt_Xnum.Visible = true;
                            aboutForm.lbl_Xnum.Visible = true;
                            aboutForm.txt_Xnum.Text = fields[2];
                        }
                        else
                        {
                            aboutForm.txt_Xnum.Visible = false;
                            aboutForm.lbl_Xnum.Visible = false;
                        }
                        break;
                    case "23":
                        aboutForm.txt_dspPartNumber.Text = fields[1];
                        aboutForm.txt_dspRev.Text = fields[2];
                        break;
                    case "43":
                        aboutForm.txt_fpgaPartNumber.Text = fields[1];
                        aboutForm.txt_fpgaRev.Text = fields[2];
                        break;
                    case "28":
                        ParsePersonality(fields);
                        break;
                    case "38":
                        // Power limits arrive in watts. Filament and preheat limits arrive as
                        // counts and are scaled by the DAC factors, the inverse of what
                        // fnUserParameters sends.
                        Input_LargePowerLimit.Value = double.Parse(fields[1]);
                        Input_SmallPowerLimit.Value = double.Parse(fields[2]);
                        Input_LargeFilLimit.Value = double.Parse(fields[3]) * gDAC_FilScaleFactor;
                        Input_SmallFilLimit.Value = double.Parse(fields[4]) * gDAC_FilScaleFactor;
                        Input_LargePreheatLimit.Value = double.Parse(fields[5]) * gDAC_PreheatScaleFactor;
                        Input_SmallPreheatLimit.Value = double.Parse(fields[6]) * gDAC_PreheatScaleFactor;
                        break;
                    case "44":
                        btn_Tube.Text = fields[1];
                        break;
                    case "27":
                        ParseUserParameters(fields);
                        break;
                    case "22":
                        ParseStatus(fields);
                        break;
                    case "68":
                        ParseFaults(fields);
                        break;
                    case "19":
                        ParseReadbacks(fields);
                        break;
                    case "21":
                        txt_totalHoursOn.Text = fields[1] + " h";
                        break;
                    case "69":
                        // Field 2 is not read. Fields 3 and 4 use the kV A2D factor, the rest use
                        // fixed multipliers, and the negative rail's multiplier is negative so
                        // that its gauge reads below zero.
                        sysVoltagesForm.gaugeTemp.NumericIndicators[0].Value = double.Parse(fields[1]) * 0.05911815;
                        sysVoltagesForm.gaugeKVAnode.NumericIndicators[0].Value = double.Parse(fields[3]) * gA2D_KVScaleFactor;
                        sysVoltagesForm.gaugeKVCathode.NumericIndicators[0].Value = double.Parse(fields[4]) * gA2D_KVScaleFactor;
                        sysVoltagesForm.gaugeACCathode.NumericIndicators[0].Value = double.Parse(fields[5]) * 0.0874414933;
                        sysVoltagesForm.gaugeDCCathode.NumericIndicators[0].Value = double.Parse(fields[6]) * 0.11399241;
                        sysVoltagesForm.gaugeACAnode.NumericIndicators[0].Value = double.Parse(fields[7]) * 0.0874414933;
                        sysVoltagesForm.gaugeDCAnode.NumericIndicators[0].Value = double.Parse(fields[8]) * 0.11399241;
                        sysVoltagesForm.gaugeLVPS_pos.NumericIndicators[0].Value = double.Parse(fields[9]) * 0.00427407;
                        sysVoltagesForm.gaugeLVPS_neg.NumericIndicators[0].Value = double.Parse(fields[10]) * -0.00576703;
                        break;
                    case "14":
                        // Replies 14 and 15 echo the supply's set points back into the set-point
                        // indicators, so the display follows what the supply holds.
                        GuageKVSetandMonitorA.NumericIndicators[1].Value = double.Parse(fields[1]) * gDAC_KVScaleFactor;
                        break;
                    case "15":
                        GuagemASetandMonitor.NumericIndicators[1].Value = double.Parse(fields[1]) * gDAC_mAScaleFactor;
                        break;
                    case "10":
                        // Replies 10 and 11 reject a kV or mA set point; only codes 1 and 2 raise
                        // a prompt, and any other code is ignored.
                        switch (fields[1])
                        {
                            case "1":
                                TouchMessageBox.Prompt("Personality error", "Units maximum KV does not match configuration!");
                                break;
                            case "2":
                                TouchMessageBox.Prompt("KV Setpoint Rejected", "KV Setpoint would cause over power, rejected!");
                                break;
                        }
                        break;
                    case "11":
                        switch (fields[1])
                        {
                            case "1":
                                TouchMessageBox.Prompt("Personality error", "Units maximum mA does not match configuration!");
                                break;
                            case "2":
                                TouchMessageBox.Prompt("mA Setpoint Rejected", "mA Setpoint would cause over power, rejected!");
                                break;
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Field 1 is max kV, field 2 max mA, field 3 is "1" for bipolar. The DAC and A2D factors
        /// are derived from these, so every set-point and readback conversion in this class depends
        /// on this reply having arrived.
        /// </summary>
        private void ParsePersonality(string[] fields)
        {
            gUnitMaxKV = double.Parse(fields[1]);
            gUnitMaxmA = double.Parse(fields[2]);
            gUnitBipolar = fields[3] == "1";
            // A zero in either field puts both maxima at 1 and warns. Even then the factors stay
            // non-zero, so the divisions in SetKv, SetmA and fnUserParameters have a non-zero
            // divisor.
            if (gUnitMaxKV == 0d || gUnitMaxmA == 0d)
            {
                gUnitMaxmA = 1d;
                gUnitMaxKV = 1d;
                TouchMessageBox.Prompt(resource.GetString("Warning the units Personality could not be read. Defaults will be used"));
            }
            gDAC_KVScaleFactor = gUnitMaxKV / 4095d;
            gDAC_mAScaleFactor = gUnitMaxmA / 4095d;
            // Filament and preheat factors are fixed, not taken from the personality: 4095 counts
            // × 0.0014652 ≈ 6.0, and 2047 counts ≈ 3.0.
            gDAC_FilScaleFactor = 0.0014652014652014652;
            gDAC_PreheatScaleFactor = 0.0014652014652014652;
            gA2D_KVScaleFactor = gUnitMaxKV * 1.2 / 4095d;
            gA2D_mAScaleFactor = gUnitMaxmA * 1.2 / 4095d;
            gA2D_FilScaleFactor = 0.0017582417582417582;
            gA2D_PreheatScaleFactor = 0.0017582417582417582;
        }

        /// <summary>
        /// The reverse of fnUserParameters' command 09. Fields 7 and 9 are skipped, matching the
        /// two empty slots that command sends. Over-voltage 87 shows as 0.87 (87%), ramp 30 as 3.0
        /// s, quench 50 as 0.05 s.
        /// </summary>
        private void ParseUserParameters(string[] fields)
        {
            chkbx_ArcQuenchScheme.Checked = int.Parse(fields[1]) == 1;
            Input_KVOVPercent.Value = double.Parse(fields[2]) / 100d;
            Input_KVRamp.Value = double.Parse(fields[3]) / 10d;
            Input_mARamp.Value = double.Parse(fields[4]) / 10d;
            Input_Prewarn.Value = double.Parse(fields[5]);
            Input_ArcCount.Value = double.Parse(fields[6]);
            Input_QuenchTime.Value = double.Parse(fields[8]) * 0.001;
            // The max kV and max mA counts are scaled, rounded to one decimal through "#.0" and
            // parsed back. At 160 kV, 4095 counts become 160.0.
            Input_maxKV.Value = double.Parse((double.Parse(fields[10]) * gDAC_KVScaleFactor).ToString("#.0"));
            Input_maxmA.Value = double.Parse((double.Parse(fields[11]) * gDAC_mAScaleFactor).ToString("#.0"));
            // A zero max mA happens when the supply reports zero, or when the mA factor is still 0
            // because no personality has arrived. In either case the poll sequence restarts rather
            // than scaling the gauges to zero.
            if (Input_maxmA.Value != 0d)
            {
                gUserMaxKV = Input_maxKV.Value;
                gUserMaxmA = Input_maxmA.Value;
                UpdateGaugeScales();
            }
            else
            {
                gRestartGUI = true;
            }
            Input_WDTVal.Value = double.Parse(fields[12]);
            if (int.Parse(fields[13]) == 1)
            {
                chkbx_filEnable.Checked = true;
                chkbx_filEnable.Text = "Fil Enabled";
            }
            else
            {
                chkbx_filEnable.Text = "Fil Disabled";
                chkbx_filEnable.Checked = false;
            }
        }

        /// <summary>
        /// The major tick interval is a quarter of the maximum, giving five labels: 0, 40, 80, 120
        /// and 160 for 160 kV.
        /// </summary>
        private void UpdateGaugeScales()
        {
            GuageKVSetandMonitorA.LinearGauges[0].Scales[0].Interval = gUserMaxKV * 0.25;
            GuageKVSetandMonitorA.LinearGauges[0].Scales[0].Maximum = gUserMaxKV;
            GuagemASetandMonitor.LinearGauges[0].Scales[0].Interval = gUserMaxmA * 0.25;
            GuagemASetandMonitor.LinearGauges[0].Scales[0].Maximum = gUserMaxmA;
        }

        /// <summary>
        /// Field 1 is HV on, fields 2 and 3 the external interlocks, 5 a fault, 7 filament on, 9
        /// prewarn, 10 and 11 the large and small focal spot, 17 the internal interlock. A reply
        /// shorter than 18 fields throws out to the swallowing catch.
        /// </summary>
        private void ParseStatus(string[] fields)
        {
            if (gFakeHVOn || gFakePrewarnOn)
            {
                fields[2] = "1";
                fields[3] = "1";
                fields[5] = "0";
                fields[17] = "1";
            }
            if (gFakeHVOn)
            {
                fields[1] = "1";
                fields[9] = "0";
            }
            else if (gFakePrewarnOn)
            {
                fields[1] = "0";
                fields[9] = "1";
            }
            if (fields[1] == "1")
            {
                SystemStatusPicture.Image = Properties.Resources.xray;
                SystemStatusLabel.Text = "X-Rays Active!";
                SystemStatusLabel.TextAlign = ContentAlignment.MiddleCenter;
                SystemStatusLabel.ForeColor = Color.Red;
                // The countdown starts only on the first HV-on status, when a set point exists and
                // no seasoning window is open. Later HV-on replies leave a running timer alone.
                if (!XrayOnTimer.Enabled && guageSetTime.NumericIndicators[1].Value != 0d && !gSeasoningWindowOpen)
                {
                    guageSetTime.NumericIndicators[0].Value = guageSetTime.NumericIndicators[1].Value;
                    XrayOnTimer.Enabled = true;
                }
            }
            else
            {
                SystemStatusLabel.Text = "X-Rays Off";
                SystemStatusLabel.ForeColor = Color.Black;
                SystemStatusLabel.TextAlign = ContentAlignment.MiddleCenter;
                SystemStatusPicture.Image = null;
                XrayOnTimer.Enabled = false;
                // Any HV-off status stops the countdown and clears the remaining time, so ending
                // an exposure early resets it.
                guageSetTime.NumericIndicators[0].Value = 0d;
            }
            // The internal interlock is checked first. If it is open, the label reports it
            // whatever the two external interlocks say.
            if (fields[17] == "0")
            {
                IntlkLBL.Text = "Intlk Stat: Int Intlk Open";
                gFaultText = "Check interlocks!";
                gIntlkFaultLatch = true;
                IntlkLBL.BackColor = Color.Red;
            }
            else if (fields[2] == "1" && fields[3] == "1")
            {
                IntlkLBL.Text = "Intlk Stat: Closed";
                gIntlkFaultLatch = false;
                IntlkLBL.BackColor = Color.GreenYellow;
            }
            else if (fields[2] == "0" && fields[3] == "1")
            {
                IntlkLBL.Text = "Intlk Stat: Intlk 1 Open";
                gFaultText = "Check interlocks!";
                gIntlkFaultLatch = true;
                IntlkLBL.BackColor = Color.Red;
            }
            else if (fields[2] == "1" && fields[3] == "0")
            {
                IntlkLBL.Text = "Intlk Stat: Intlk 2 Open";
                gFaultText = "Check interlocks!";
                gIntlkFaultLatch = true;
                IntlkLBL.BackColor = Color.Red;
            }
            else
            {
                // "&&" in a status label shows as a single "&".
                IntlkLBL.Text = "Intlk Stat: Intlk 1&&2 Open";
                gFaultText = "Check interlocks!";
                gIntlkFaultLatch = true;
                IntlkLBL.BackColor = Color.Red;
            }
            // Only this field and the next status reply control gFaultLatch, so a latch set from
            // the faults reply lasts until a status reply with field 5 clear.
            if (fields[5] == "1")
            {
                if (XrayOnTimer.Enabled)
                {
                    XrayOnTimer.Enabled = false;
                }
                gFaultLatch = true;
            }
            else
            {
                gFaultLatch = false;
            }
            if (fields[7] == "1")
            {
                filamentForm.btn_FilOnOffControl.Image = Properties.Resources.Joesonswitch;
                filamentForm.btn_FilOnOffControl.Text = "ON";
                filamentForm.btn_FilOnOffControl.Tag = "on";
                filamentForm.btn_FilOnOffControl.TextAlign = ContentAlignment.TopCenter;
                gFilEnabled = true;
            }
            else
            {
                filamentForm.btn_FilOnOffControl.Image = Properties.Resources.Joesoffswitch;
                filamentForm.btn_FilOnOffControl.Text = "OFF";
                filamentForm.btn_FilOnOffControl.Tag = "off";
                filamentForm.btn_FilOnOffControl.TextAlign = ContentAlignment.BottomCenter;
                gFilEnabled = false;
            }
            // Handled after the HV block, so when both bits are set the prewarn label wins, and
            // HVEnabled then reports false.
            if (fields[9] == "1")
            {
                SystemStatusPicture.Image = Properties.Resources.exclamation;
                SystemStatusLabel.Text = "X-Ray Prewarn";
                SystemStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
                SystemStatusLabel.ForeColor = Color.Orange;
            }
            if (fields[10] == "1")
            {
                btn_FilamentFocalSpot.Image = Properties.Resources.on_lg_filament4;
                btn_FilamentFocalSpot.Text = gFilEnabled ? "Large Filament On" : "Large Filament Off";
                FilamentType = 2;
            }
            else if (fields[11] == "1")
            {
                btn_FilamentFocalSpot.Image = Properties.Resources.on_sm_filament1;
                btn_FilamentFocalSpot.Text = gFilEnabled ? "Small Filament On" : "Small Filament Off";
                FilamentType = 1;
            }
            else
            {
                btn_FilamentFocalSpot.Image = Properties.Resources.off_filament1;
                btn_FilamentFocalSpot.Text = "No Focal Spot";
                FilamentType = 0;
            }
            // Profiles stay unavailable while X-rays or prewarn are on.
            button1.Enabled = !(fields[1] == "1" || fields[9] == "1");
        }

        /// <summary>
        /// Only sets the latch and never clears it. Successive calls overwrite the text, so with
        /// fields 3 and 24 both set the banner reads "Over Power Fault!".
        /// </summary>
        private void LatchFault(string text)
        {
            gFaultText = text;
            gFaultLatch = true;
        }

        private void ParseFaults(string[] fields)
        {
            // In fake mode all 27 fault bits are forced clear before any are checked.
            if (gFakeHVOn || gFakePrewarnOn)
            {
                for (int index = 1; index <= 27; index++)
                {
                    fields[index] = "0";
                }
            }
            if (fields[1] == "1") LatchFault("Fault: Filament Selection Fault");
            if (fields[2] == "1") LatchFault("Temperature Approaching unsafe levels!");
            if (fields[3] == "1") LatchFault("Over Voltage Fault!");
            if (fields[4] == "1") LatchFault("Under Voltage Fault!");
            if (fields[5] == "1") LatchFault(" mA Over Current Fault!");
            if (fields[6] == "1") LatchFault("mA Under Current Fault!");
            if (fields[7] == "1") LatchFault("Over Temperature in the Anode Fault!");
            if (fields[8] == "1") LatchFault("Over Temperature in the Cathode Fault!");
            if (fields[9] == "1") LatchFault("Inverter Fault (Anode)!");
            if (fields[10] == "1") LatchFault("Inverter Fault (Cathode)!");
            if (fields[11] == "1") LatchFault("Filament Fault!");
            // When both arc bits are set, a single bipolar message is used instead of two separate
            // ones.
            if (fields[12] == "1" && fields[13] == "1") LatchFault("Bipolar ARC Fault!");
            else if (fields[12] == "1") LatchFault("Anode Arc Fault!");
            else if (fields[13] == "1") LatchFault("Cathode Arc Fault!");
            if (fields[14] == "1") LatchFault("Anode Cable Connection Fault!");
            if (fields[15] == "1") LatchFault("Cathode Cable Connection Fault!");
            if (fields[16] == "1") LatchFault("AC Line Monitor Not Ready (Anode)!");
            if (fields[17] == "1") LatchFault("AC Line Monitor Not Ready (Cathode)!");
            if (fields[18] == "1") LatchFault("DC Rail Monitor Not Ready (Anode)!");
            if (fields[19] == "1") LatchFault("DC Rail Monitor Not Ready (Cathode)!");
            if (fields[20] == "1") LatchFault("Low Voltage Power Supply Fault (Negative 15V)!");
            if (fields[21] == "1") LatchFault("Low Voltage Power Supply Fault (Positive 15V)!");
            if (fields[22] == "1") LatchFault("Watch Dog Fault!");
            if (fields[23] == "1") LatchFault("Board Over Temperature Fault!");
            if (fields[24] == "1") LatchFault("Over Power Fault!");
            if (fields[25] == "1") LatchFault("KV Difference Fault between anode and Cathode!");
            if (fields[26] == "1") LatchFault("mA Difference Fault between Andoe and Cathode!");
            // Field 27, the inverter bit, drives its own latch and label. Clearing it resets only
            // gInvFaultLatch; gFaultLatch waits for the status reply.
            if (fields[27] == "1")
            {
                HVInverter.Text = "HV Inv Not Ready";
                HVInverter.BackColor = Color.Red;
                LatchFault("High Voltage Inverter Not Ready Warning!");
                gInvFaultLatch = true;
            }
            else
            {
                HVInverter.BackColor = Color.GreenYellow;
                HVInverter.Text = resource.GetString("HV Inv Ready");
                gInvFaultLatch = false;
            }
        }

        /// <summary>
        /// Fields 1–3 are kV, mA and filament counts scaled by the A2D factors. At 160 kV, 2048
        /// counts read about 96.0 kV. In fake mode the filament gauge still updates.
        /// </summary>
        private void ParseReadbacks(string[] fields)
        {
            double reading = double.Parse(fields[1]) * gA2D_KVScaleFactor;
            if (!gFakeHVOn && !gFakePrewarnOn)
            {
                GuageKVSetandMonitorA.NumericIndicators[0].Value = reading;
                GuageKVSetandMonitorA.LinearGauges[0].Pointers[0].Value = reading;
                gKVRdbk = reading;
            }
            reading = double.Parse(fields[2]) * gA2D_mAScaleFactor;
            if (!gFakeHVOn && !gFakePrewarnOn)
            {
                GuagemASetandMonitor.NumericIndicators[0].Value = reading;
                GuagemASetandMonitor.LinearGauges[0].Pointers[0].Value = reading;
                gmARdbk = reading;
            }
            reading = double.Parse(fields[3]) * gA2D_FilScaleFactor;
            filamentForm.guage_FilamentLarge.NumericIndicators[0].Value = reading;
            filamentForm.guage_FilamentLarge.LinearGauges[0].Pointers[0].Value = reading;
            gFilRdbk = reading;
        }

        #endregion

        #region User parameters

        /// <summary>
        /// Each config input opens the keypad with its name and a maximum, then resends the whole
        /// parameter set, limits and power commands included, whether or not the value changed.
        /// </summary>
        private void Input_KVOVPercent_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("KV_OV", 100);
            fnUserParameters();
        }

        private void Input_Prewarn_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("PreWarn", 60);
            fnUserParameters();
        }

        private void Input_KVRamp_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("KV_Ramp", 10);
            fnUserParameters();
        }

        private void Input_mARamp_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("mA_Ramp", 10);
            fnUserParameters();
        }

        private void Input_WDTVal_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("WDT", 60);
            fnUserParameters();
        }

        private void Input_ArcCount_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("ARCCount", 10);
            fnUserParameters();
        }

        private void Input_QuenchTime_Click(object sender, EventArgs e)
        {
            // A maximum of 1 here caps the quench time at 1 s, which fnUserParameters sends as
            // 1000 ms.
            EnterKeyPad.CustomizeKeyPad("Quench", 1);
            fnUserParameters();
        }

        private void Input_maxKV_Click(object sender, EventArgs e)
        {
            // Limit inputs set clear_tube_name around the send, so a manual limit edit drops the
            // tube profile name. The int cast truncates, so 160.5 kV becomes a cap of 160.
            EnterKeyPad.CustomizeKeyPad("MaxKV", (int)gUnitMaxKV);
            clear_tube_name = true;
            fnUserParameters();
            clear_tube_name = false;
        }

        private void Input_maxmA_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("MaxmA", (int)gUnitMaxmA);
            clear_tube_name = true;
            fnUserParameters();
            clear_tube_name = false;
        }

        private void Input_LargePowerLimit_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("PowLimLarge", (int)gUnitMaxPower);
            clear_tube_name = true;
            fnUserParameters();
            clear_tube_name = false;
        }

        private void Input_SmallPowerLimit_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("PowLimSmall", (int)gUnitMaxPower);
            clear_tube_name = true;
            fnUserParameters();
            clear_tube_name = false;
        }

        private void Input_LargeFilLimit_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("FilLarge", 6);
            clear_tube_name = true;
            fnUserParameters();
            clear_tube_name = false;
        }

        private void Input_SmallFilLimit_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("FilSmall", 6);
            clear_tube_name = true;
            fnUserParameters();
            clear_tube_name = false;
        }

        private void Input_LargePreheatLimit_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("PreheatLarge", 6);
            clear_tube_name = true;
            fnUserParameters();
            clear_tube_name = false;
        }

        private void Input_SmallPreheatLimit_Click(object sender, EventArgs e)
        {
            EnterKeyPad.CustomizeKeyPad("PreheatSmall", 6);
            clear_tube_name = true;
            fnUserParameters();
            clear_tube_name = false;
        }

        /// <summary>
        /// Queues four commands in order: 09 parameters, 12 filament limits, 13 preheat limits, 97
        /// power limits, plus 96 when clear_tube_name is set. The gauge scales change locally
        /// before the supply confirms anything.
        /// </summary>
        private void fnUserParameters()
        {
            string unused = "";
            int arcQuench = chkbx_ArcQuenchScheme.CheckState == CheckState.Checked ? 1 : 0;
            int filEnable = chkbx_filEnable.CheckState == CheckState.Checked ? 1 : 0;
            double overVoltage = Input_KVOVPercent.Value * 100d;
            double kvRamp = Input_KVRamp.Value * 10d;
            double maRamp = Input_mARamp.Value * 10d;
            double arcCount = Input_ArcCount.Value;
            // Converts seconds to whole milliseconds by truncation: 0.0509 s becomes 50.
            double quenchTime = (int)(Input_QuenchTime.Value * 1000d);
            // Max kV and mA go out as DAC counts. At 160 kV, 100 kV ÷ 0.03907 = 2559.375, which
            // "####" rounds to 2559.
            double maxKV = Input_maxKV.Value / gDAC_KVScaleFactor;
            double maxmA = Input_maxmA.Value / gDAC_mAScaleFactor;
            double prewarn = Input_Prewarn.Value;
            double watchdog = Input_WDTVal.Value;
            UserInteruptCmd = "09,";
            // The slots in this argument list must stay in the positions ParseUserParameters
            // reads, with empty slots at positions 7 and 9.
            CmdArgs = arcQuench + "," + overVoltage.ToString() + "," + kvRamp.ToString() + "," + maRamp.ToString() + ","
                + prewarn.ToString() + "," + arcCount.ToString() + "," + unused + "," + quenchTime.ToString() + "," + unused + ","
                + maxKV.ToString("####") + "," + maxmA.ToString("####") + "," + watchdog.ToString() + "," + filEnable + ",";
            gUserMaxmA = Input_maxmA.Value;
            gUserMaxKV = Input_maxKV.Value;
            UpdateGaugeScales();
            UserCommanded = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
            MessageQue.Enqueue(UserCommanded);

            UserInteruptCmd = "12,";
            double largeFil = Input_LargeFilLimit.Value / gDAC_FilScaleFactor;
            double smallFil = Input_SmallFilLimit.Value / gDAC_FilScaleFactor;
            // "0" rounds to whole counts: a 2.0 A limit ÷ 0.0014652 gives 1365.
            CmdArgs = largeFil.ToString("0") + "," + smallFil.ToString("0") + ",";
            UserCommanded = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
            MessageQue.Enqueue(UserCommanded);

            UserInteruptCmd = "13,";
            double largePreheat = Input_LargePreheatLimit.Value / gDAC_PreheatScaleFactor;
            double smallPreheat = Input_SmallPreheatLimit.Value / gDAC_PreheatScaleFactor;
            CmdArgs = largePreheat.ToString("0") + "," + smallPreheat.ToString("0") + ",";
            UserCommanded = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
            MessageQue.Enqueue(UserCommanded);

            UserInteruptCmd = "97,";
            double largePower = Input_LargePowerLimit.Value;
            double smallPower = Input_SmallPowerLimit.Value;
            // Power limits go out in watts, with no scaling.
            CmdArgs = largePower.ToString("0") + "," + smallPower.ToString("0") + ",";
            UserCommanded = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
            MessageQue.Enqueue(UserCommanded);

            if (clear_tube_name)
            {
                btn_Tube.Text = "(no tube type selected)";
                MessageQue.Enqueue(outputMessage.BuildCommand("96,", "(no tube type selected),"));
            }
        }

        #endregion

        #region IXRVForm

        /// <summary>
        /// Queues command 70 with 1 to turn the filament on or 0 to turn it off.
        /// </summary>
        public void SetFilEnable(bool nFilOn)
        {
            string argument = "0,";
            if (nFilOn)
            {
                argument = "1,";
            }
            MessageQue.Enqueue(outputMessage.BuildCommand("70,", argument));
        }

        /// <summary>
        /// Builds the same 13 command that fnUserParameters sends for preheat limits, but truncates
        /// with an int cast instead of rounding.
        /// </summary>
        public void SetFilament(double nLgFil, double nSmFil)
        {
            UserInteruptCmd = "13,";
            int large = (int)(nLgFil / gDAC_PreheatScaleFactor);
            int small = (int)(nSmFil / gDAC_PreheatScaleFactor);
            CmdArgs = large.ToString("0") + "," + small.ToString("0") + ",";
            UserCommanded = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
            MessageQue.Enqueue(UserCommanded);
        }

        /// <summary>
        /// Clamps to 0..gUserMaxKV, prompting only above the top. In max mA mode, a large spot with
        /// 1000 W at 100 kV gives Round(50000/100)×0.02 = 10.0 mA, which the loop trims to 9.995 so
        /// that kV×mA stays below 1000 W.
        /// </summary>
        public void SetKv(double nKv)
        {
            double maTarget = 0d;
            double currentKv = GuageKVSetandMonitorA.NumericIndicators[1].Value;
            if (nKv > gUserMaxKV)
            {
                TouchMessageBox.Prompt("Max kV limit", "The value (" + nKv.ToString() + ") exceeds the maximum kV for the unit. Value capped at " + gUserMaxKV.ToString());
                nKv = gUserMaxKV;
            }
            else if (nKv < 0d)
            {
                nKv = 0d;
            }
            GuageKVSetandMonitorA.NumericIndicators[1].Value = nKv;
            if (gMaxmA)
            {
                // FilamentType 0 gives a zero target. The loop then drops maTarget to -0.005, and
                // SetmA clamps that to 0.
                switch (FilamentType)
                {
                    case 0:
                        gPowerTarget = 0d;
                        break;
                    case 1:
                        gPowerTarget = Input_SmallPowerLimit.Value * 50d;
                        break;
                    case 2:
                        gPowerTarget = Input_LargePowerLimit.Value * 50d;
                        break;
                }
                if (nKv > 0d)
                {
                    maTarget = Math.Round(gPowerTarget / nKv) * 0.02;
                    while (nKv * maTarget >= gPowerTarget * 0.02)
                    {
                        maTarget -= 0.005;
                    }
                }
                // When kV rises, mA (which falls) is sent first; when kV falls, kV is sent first.
                // Between the two queued commands, kV×mA does not exceed the target.
                if (nKv > currentKv)
                {
                    SetmA(maTarget);
                    Val2Send = (int)(nKv / gDAC_KVScaleFactor);
                    MessageQue.Enqueue(outputMessage.BuildCommand("10,", Val2Send.ToString() + ","));
                }
                else
                {
                    Val2Send = (int)(nKv / gDAC_KVScaleFactor);
                    MessageQue.Enqueue(outputMessage.BuildCommand("10,", Val2Send.ToString() + ","));
                    SetmA(maTarget);
                }
            }
            else
            {
                // The int cast truncates: 80.0 kV at 160 kV full scale is 2047.5 counts and is
                // sent as 2047.
                Val2Send = (int)(nKv / gDAC_KVScaleFactor);
                MessageQue.Enqueue(outputMessage.BuildCommand("10,", Val2Send.ToString() + ","));
            }
        }

        /// <summary>
        /// Clamps to 0..gUserMaxmA, converts the indicator value to DAC counts and queues command
        /// 11. At 30 mA full scale, 5 mA is 682.5 counts and is sent as 682.
        /// </summary>
        public void SetmA(double nmA)
        {
            if (nmA > gUserMaxmA)
            {
                TouchMessageBox.Prompt("Max mA limit", "The value (" + nmA.ToString() + ") exceeds the maximum mA for the unit. Value capped at " + gUserMaxmA.ToString());
                nmA = gUserMaxmA;
            }
            else if (nmA < 0d)
            {
                nmA = 0d;
            }
            GuagemASetandMonitor.NumericIndicators[1].Value = nmA;
            Val2Send = (int)(GuagemASetandMonitor.NumericIndicators[1].Value / gDAC_mAScaleFactor);
            MessageQue.Enqueue(outputMessage.BuildCommand("11,", Val2Send.ToString() + ","));
        }

        public void SetTime(double nMin)
        {
            // Ignored while X-rays are on. The countdown restarts from this set point on the next
            // HV-on status.
            if (!HVEnabled())
            {
                guageSetTime.NumericIndicators[1].Value = nMin;
                guageSetTime.NumericIndicators[0].Value = 0d;
                XrayOnTimer.Enabled = false;
            }
        }

        /// <summary>
        /// These return the set points held in the indicators, while the Rdbk methods return the
        /// last values stored by ParseReadbacks.
        /// </summary>
        public double GetKv()
        {
            return GuageKVSetandMonitorA.NumericIndicators[1].Value;
        }

        public double GetKvRdbk()
        {
            return gKVRdbk;
        }

        public double GetmA()
        {
            return GuagemASetandMonitor.NumericIndicators[1].Value;
        }

        public double GetmARdbk()
        {
            return gmARdbk;
        }

        public double GetTime()
        {
            return guageSetTime.NumericIndicators[1].Value;
        }

        public double GetFilament()
        {
            return gFilRdbk;
        }

        public bool GetFilEnabled()
        {
            return gFilEnabled;
        }

        public bool GetMaxmAMode()
        {
            return gMaxmA;
        }

        public SeasoningProfile GetSeasoningProfile()
        {
            // Null until the Seasoning button, or a Yes in SetSeasoningData, has created a
            // seasoning window.
            if (seasonWindow != null)
            {
                return seasonWindow.GetSeasoningProfile();
            }
            return null;
        }

        public void SetSeasoningProfile(SeasoningProfile newprof)
        {
            if (seasonWindow != null)
            {
                seasonWindow.SetSeasoningProfile(newprof);
            }
        }

        /// <summary>
        /// Called with the result of a seasoning check. SeasoningType.None clears the seasoning
        /// need. Any other type sets it, offers the seasoning window and otherwise the bypass
        /// prompts. A bypass only rewrites the seasoning file here; gSeasoningNeeded stays true
        /// until a later call reports None.
        /// </summary>
        public void SetSeasoningData(DateTime lastRun, SeasoningType type, bool filament_on, int profile_type, bool standby)
        {
            gSeasoningWarningPending = true;
            gLastSeasoningTime = lastRun;
            new_filament_on = filament_on;
            new_standby = standby;
            new_profile_type = profile_type;
            new_type = type;
            if (type != SeasoningType.None)
            {
                gSeasoningNeeded = true;
                messageboxresult = TouchMessageBox.Prompt("Seasoning required!",
                    "Seasoning last done on " + lastRun + "\n" + type + " Seasoning required, would you like to perform it now?",
                    new string[] { "Yes", "No" });
                if (messageboxresult == "Yes")
                {
                    seasonWindow = new TouchSeasoning(this, type, profile_type, filament_on, standby);
                    // Show does not block, so this method finishes while the seasoning window
                    // stays open.
                    seasonWindow.Show();
                }
                else
                {
                    messageboxresult = TouchMessageBox.Prompt("Bypass Seasoning", "Would you like to bypass seasoning?", new string[] { "Yes", "No" });
                    // Keeps asking for a code until one is accepted or the user declines to retry.
                    while (messageboxresult == "Yes")
                    {
                        string code = TouchKeyboard.Prompt("Bypass seasoning", "Please enter the seasoning bypass code:");
                        if (code == PrimaryBypassCode)
                        {
                            // The primary code pushes the seasoning record one day ahead of now.
                            // Dates are written with en-US rules, as UpdateSeasoningFile reads them.
                            season.UpdateSeasoningFile(DateTime.Now.AddDays(1d).ToString(US), filament_on.ToString(), profile_type, standby.ToString());
                            messageboxresult = "";
                        }
                        else if (code == SuperBypassCode)
                        {
                            string bypassUntil = TouchAdvBypass.Prompt().ToString(US);
                            // When the advanced prompt returns today's date at midnight, the
                            // current time is used instead, so the stored moment is no earlier
                            // than now.
                            if (bypassUntil == DateTime.Now.Date.ToString(US))
                            {
                                bypassUntil = DateTime.Now.ToString(US);
                            }
                            season.UpdateSeasoningFile(bypassUntil, filament_on.ToString(), profile_type, standby.ToString());
                            messageboxresult = "";
                        }
                        else
                        {
                            messageboxresult = TouchMessageBox.Prompt("Incorrect Password", "Incorrect password, seasoning not bypassed! Try again?", new string[] { "Yes", "No" });
                        }
                    }
                }
            }
            else
            {
                gSeasoningNeeded = false;
            }
            SeasonCheck();
            gSeasoningWarningPending = false;
        }

        public double GetMaxmA()
        {
            return Input_maxmA.Value;
        }

        public double GetMaxKv()
        {
            return Input_maxKV.Value;
        }

        public double GetLargePowerLimit()
        {
            return Input_LargePowerLimit.Value;
        }

        public void EnableAdvancedSeasonSettings()
        {
        }

        public bool HVEnabled()
        {
            // True only when the last status had HV on and prewarn off; a prewarn status
            // overwrites this label text.
            return SystemStatusLabel.Text == "X-Rays Active!";
        }

        /// <summary>
        /// Queues the same 98 command the countdown sends when it reaches zero.
        /// </summary>
        public void HVOff()
        {
            MessageQue.Enqueue(outputMessage.BuildCommand("98,", "0,"));
        }

        public void SetMaxmAMode(bool enabled)
        {
            gMaxmA = enabled;
            if (gMaxmA)
            {
                btn_mAUp.Enabled = false;
                btn_mADown.Enabled = false;
                btn_MaxmA.BackgroundImage = Properties.Resources.on_62;
                // Re-applies the current kV set point so that the mA set point is recomputed from
                // the power limit at once.
                SetKv(GuageKVSetandMonitorA.NumericIndicators[1].Value);
            }
            else
            {
                btn_mAUp.Enabled = true;
                btn_mADown.Enabled = true;
                btn_MaxmA.BackgroundImage = Properties.Resources.off_62;
            }
        }

        public void SetSeasoningOverride(bool allowhv)
        {
            // While true, step 14 of the poll sequence allows HV and SeasonCheck skips the warm-up
            // check.
            gSeasoningOverride = allowhv;
        }

        public void SetSeasoningWindowOpen(bool open)
        {
            // While true, an HV-on status does not start the exposure countdown.
            gSeasoningWindowOpen = open;
        }

        public DateTime GetLastSeasoningDate()
        {
            return gLastSeasoningTime;
        }

        /// <summary>
        /// Queues command 31, the same fault reset sent by the Reset Faults button.
        /// </summary>
        public void ResetFaults()
        {
            MessageQue.Enqueue(outputMessage.BuildCommand("31"));
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout. Indicator index order matters: in each gauge, [0] is the large
        /// readout and [1] the "Set Point" indicator used elsewhere. Tab order sets the tab
        /// indices, timers are created but not started, and Load is wired to TouchScreen_Load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Dundas.Gauges.WinControl.LinearGauge timeGauge = new Dundas.Gauges.WinControl.LinearGauge();
            Dundas.Gauges.WinControl.LinearPointer timePointer = new Dundas.Gauges.WinControl.LinearPointer();
            Dundas.Gauges.WinControl.LinearScale timeScale = new Dundas.Gauges.WinControl.LinearScale();
            Dundas.Gauges.WinControl.NumericIndicator timeIndicator = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.NumericIndicator timeSetIndicator = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue timeValue = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.CalculatedValueMin timeMin = new Dundas.Gauges.WinControl.CalculatedValueMin();
            Dundas.Gauges.WinControl.CalculatedValueMax timeMax = new Dundas.Gauges.WinControl.CalculatedValueMax();
            Dundas.Gauges.WinControl.LinearGauge kvGauge = new Dundas.Gauges.WinControl.LinearGauge();
            Dundas.Gauges.WinControl.LinearPointer kvPointer = new Dundas.Gauges.WinControl.LinearPointer();
            Dundas.Gauges.WinControl.LinearScale kvScale = new Dundas.Gauges.WinControl.LinearScale();
            Dundas.Gauges.WinControl.NumericIndicator kvIndicator = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.NumericIndicator kvSetIndicator = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue kvValue = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.CalculatedValueMin kvMin = new Dundas.Gauges.WinControl.CalculatedValueMin();
            Dundas.Gauges.WinControl.CalculatedValueMax kvMax = new Dundas.Gauges.WinControl.CalculatedValueMax();
            Dundas.Gauges.WinControl.LinearGauge maGauge = new Dundas.Gauges.WinControl.LinearGauge();
            Dundas.Gauges.WinControl.LinearPointer maPointer = new Dundas.Gauges.WinControl.LinearPointer();
            Dundas.Gauges.WinControl.LinearScale maScale = new Dundas.Gauges.WinControl.LinearScale();
            Dundas.Gauges.WinControl.NumericIndicator maIndicator = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.NumericIndicator maSetIndicator = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue maValue = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.CalculatedValueMin maMin = new Dundas.Gauges.WinControl.CalculatedValueMin();
            Dundas.Gauges.WinControl.CalculatedValueMax maMax = new Dundas.Gauges.WinControl.CalculatedValueMax();
            SimulatorTimer = new Timer(components);
            flashcolor = new Timer(components);
            DemoTmr = new Timer(components);
            tabControl2 = new TabControl();
            tabPage1 = new TabPage();
            btn_MaxmA = new Button();
            btn_mADown = new Button();
            btn_mAUp = new Button();
            btn_kVDown = new Button();
            btn_kVUp = new Button();
            button3 = new Button();
            button2 = new Button();
            button1 = new Button();
            groupBox4 = new GroupBox();
            SystemStatusLabel = new Label();
            SystemStatusPicture = new PictureBox();
            btn_FilamentFocalSpot = new Button();
            guageSetTime = new Dundas.Gauges.WinControl.GaugeContainer();
            GuageKVSetandMonitorA = new Dundas.Gauges.WinControl.GaugeContainer();
            GuagemASetandMonitor = new Dundas.Gauges.WinControl.GaugeContainer();
            tabPage2 = new TabPage();
            chkbx_filEnable = new CheckBox();
            gbSelectedTube = new GroupBox();
            btn_Tube = new Button();
            groupBox44 = new GroupBox();
            Input_SmallPreheatLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            Input_LargePreheatLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            label84 = new Label();
            label85 = new Label();
            groupBox39 = new GroupBox();
            Input_QuenchTime = new NationalInstruments.UI.WindowsForms.NumericEdit();
            groupBox7 = new GroupBox();
            Input_WDTVal = new NationalInstruments.UI.WindowsForms.NumericEdit();
            groupBox17 = new GroupBox();
            label83 = new Label();
            label82 = new Label();
            Input_SmallFilLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            Input_LargeFilLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            chkbx_ArcQuenchScheme = new CheckBox();
            groupBox10 = new GroupBox();
            label81 = new Label();
            label80 = new Label();
            Input_LargePowerLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            Input_SmallPowerLimit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            groupBox34 = new GroupBox();
            Input_KVOVPercent = new NationalInstruments.UI.WindowsForms.NumericEdit();
            groupBox38 = new GroupBox();
            Input_ArcCount = new NationalInstruments.UI.WindowsForms.NumericEdit();
            groupBox41 = new GroupBox();
            Input_maxmA = new NationalInstruments.UI.WindowsForms.NumericEdit();
            groupBox37 = new GroupBox();
            Input_mARamp = new NationalInstruments.UI.WindowsForms.NumericEdit();
            groupBox35 = new GroupBox();
            Input_Prewarn = new NationalInstruments.UI.WindowsForms.NumericEdit();
            groupBox40 = new GroupBox();
            Input_maxKV = new NationalInstruments.UI.WindowsForms.NumericEdit();
            groupBox36 = new GroupBox();
            Input_KVRamp = new NationalInstruments.UI.WindowsForms.NumericEdit();
            tabPage6 = new TabPage();
            reset_hvhours_btn = new Button();
            chk_DoNotShowVideo = new CheckBox();
            btn_Classic = new Button();
            btn_SetupComs = new Button();
            gb_hoursOn = new GroupBox();
            txt_totalHoursOn = new TextBox();
            btn_About = new Button();
            btn_FilamentStatus = new Button();
            btn_SysVoltages = new Button();
            BtnClose = new Button();
            ComsStatusLabel = new ToolStripStatusLabel();
            toolStripStatusLabel10 = new ToolStripStatusLabel();
            toolStripStatusLabel9 = new ToolStripStatusLabel();
            toolStripStatusLabel11 = new ToolStripStatusLabel();
            toolStripStatusLabel3 = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            toolStripStatusLabel4 = new ToolStripStatusLabel();
            toolStripStatusLabel5 = new ToolStripStatusLabel();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripStatusLabel6 = new ToolStripStatusLabel();
            toolStripStatusLabel7 = new ToolStripStatusLabel();
            toolStripStatusLabel8 = new ToolStripStatusLabel();
            PollComsTmr = new Timer(components);
            serialPort1 = new System.IO.Ports.SerialPort(components);
            CommunicationThread = new BackgroundWorker();
            CmdSent = new StatusStrip();
            CommunicationsLBL = new ToolStripStatusLabel();
            IntlkLBL = new ToolStripStatusLabel();
            HVInverter = new ToolStripStatusLabel();
            FaultLBL = new ToolStripStatusLabel();
            XrayOnTimer = new Timer(components);
            tabControl2.SuspendLayout();
            tabPage1.SuspendLayout();
            groupBox4.SuspendLayout();
            ((ISupportInitialize)(SystemStatusPicture)).BeginInit();
            ((ISupportInitialize)(guageSetTime)).BeginInit();
            ((ISupportInitialize)(GuageKVSetandMonitorA)).BeginInit();
            ((ISupportInitialize)(GuagemASetandMonitor)).BeginInit();
            tabPage2.SuspendLayout();
            gbSelectedTube.SuspendLayout();
            groupBox44.SuspendLayout();
            ((ISupportInitialize)(Input_SmallPreheatLimit)).BeginInit();
            ((ISupportInitialize)(Input_LargePreheatLimit)).BeginInit();
            groupBox39.SuspendLayout();
            ((ISupportInitialize)(Input_QuenchTime)).BeginInit();
            groupBox7.SuspendLayout();
            ((ISupportInitialize)(Input_WDTVal)).BeginInit();
            groupBox17.SuspendLayout();
            ((ISupportInitialize)(Input_SmallFilLimit)).BeginInit();
            ((ISupportInitialize)(Input_LargeFilLimit)).BeginInit();
            groupBox10.SuspendLayout();
            ((ISupportInitialize)(Input_LargePowerLimit)).BeginInit();
            ((ISupportInitialize)(Input_SmallPowerLimit)).BeginInit();
            groupBox34.SuspendLayout();
            ((ISupportInitialize)(Input_KVOVPercent)).BeginInit();
            groupBox38.SuspendLayout();
            ((ISupportInitialize)(Input_ArcCount)).BeginInit();
            groupBox41.SuspendLayout();
            ((ISupportInitialize)(Input_maxmA)).BeginInit();
            groupBox37.SuspendLayout();
            ((ISupportInitialize)(Input_mARamp)).BeginInit();
            groupBox35.SuspendLayout();
            ((ISupportInitialize)(Input_Prewarn)).BeginInit();
            groupBox40.SuspendLayout();
            ((ISupportInitialize)(Input_maxKV)).BeginInit();
            groupBox36.SuspendLayout();
            ((ISupportInitialize)(Input_KVRamp)).BeginInit();
            tabPage6.SuspendLayout();
            gb_hoursOn.SuspendLayout();
            CmdSent.SuspendLayout();
            SuspendLayout();
            //
            // SimulatorTimer
            //
            SimulatorTimer.Interval = 1000;
            SimulatorTimer.Tick += new EventHandler(SimulatorTimer_Tick);
            //
            // flashcolor
            //
            flashcolor.Interval = 1000;
            flashcolor.Tick += new EventHandler(flashcolor_Tick);
            //
            // DemoTmr
            //
            DemoTmr.Interval = 10000;
            DemoTmr.Tick += new EventHandler(DemoTmr_Tick);
            //
            // tabControl2
            //
            tabControl2.Controls.Add(tabPage1);
            tabControl2.Controls.Add(tabPage2);
            tabControl2.Controls.Add(tabPage6);
            tabControl2.Font = new Font("Microsoft Sans Serif", 18.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            tabControl2.Location = new Point(3, 12);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new Size(804, 567);
            tabControl2.TabIndex = 14;
            tabControl2.SelectedIndexChanged += new EventHandler(tabControl2_SelectedIndexChanged);
            //
            // tabPage1
            //
            tabPage1.BackColor = Color.FromArgb(100, 120, 132);
            tabPage1.Controls.Add(btn_MaxmA);
            tabPage1.Controls.Add(btn_mADown);
            tabPage1.Controls.Add(btn_mAUp);
            tabPage1.Controls.Add(btn_kVDown);
            tabPage1.Controls.Add(btn_kVUp);
            tabPage1.Controls.Add(button3);
            tabPage1.Controls.Add(button2);
            tabPage1.Controls.Add(button1);
            tabPage1.Controls.Add(groupBox4);
            tabPage1.Controls.Add(btn_FilamentFocalSpot);
            tabPage1.Controls.Add(guageSetTime);
            tabPage1.Controls.Add(GuageKVSetandMonitorA);
            tabPage1.Controls.Add(GuagemASetandMonitor);
            tabPage1.Location = new Point(4, 38);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(796, 525);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Status and Control";
            //
            // btn_MaxmA
            //
            btn_MaxmA.BackgroundImage = Properties.Resources.off_62;
            btn_MaxmA.BackgroundImageLayout = ImageLayout.Center;
            btn_MaxmA.Font = new Font("Microsoft Sans Serif", 12.75F);
            btn_MaxmA.Location = new Point(512, 345);
            btn_MaxmA.Name = "btn_MaxmA";
            btn_MaxmA.Size = new Size(70, 172);
            btn_MaxmA.TabIndex = 286;
            btn_MaxmA.UseVisualStyleBackColor = true;
            btn_MaxmA.Click += new EventHandler(btn_MaxmA_Click);
            //
            // btn_mADown
            //
            btn_mADown.Image = Properties.Resources.down_arrow_73;
            btn_mADown.Location = new Point(512, 258);
            btn_mADown.Name = "btn_mADown";
            btn_mADown.Size = new Size(70, 81);
            btn_mADown.TabIndex = 285;
            btn_mADown.UseVisualStyleBackColor = true;
            btn_mADown.Click += new EventHandler(btn_mADown_Click);
            //
            // btn_mAUp
            //
            btn_mAUp.Image = Properties.Resources.up_arrow_73;
            btn_mAUp.Location = new Point(512, 174);
            btn_mAUp.Name = "btn_mAUp";
            btn_mAUp.Size = new Size(70, 81);
            btn_mAUp.TabIndex = 284;
            btn_mAUp.UseVisualStyleBackColor = true;
            btn_mAUp.Click += new EventHandler(btn_mAUp_Click);
            //
            // btn_kVDown
            //
            btn_kVDown.Image = Properties.Resources.down_arrow_73;
            btn_kVDown.Location = new Point(512, 87);
            btn_kVDown.Name = "btn_kVDown";
            btn_kVDown.Size = new Size(70, 81);
            btn_kVDown.TabIndex = 283;
            btn_kVDown.UseVisualStyleBackColor = true;
            btn_kVDown.Click += new EventHandler(btn_kVDown_Click);
            //
            // btn_kVUp
            //
            btn_kVUp.Image = Properties.Resources.up_arrow_73;
            btn_kVUp.Location = new Point(512, 3);
            btn_kVUp.Name = "btn_kVUp";
            btn_kVUp.Size = new Size(70, 81);
            btn_kVUp.TabIndex = 282;
            btn_kVUp.UseVisualStyleBackColor = true;
            btn_kVUp.Click += new EventHandler(btn_kVUp_Click);
            //
            // button3
            //
            button3.Location = new Point(588, 6);
            button3.Name = "button3";
            button3.Size = new Size(202, 52);
            button3.TabIndex = 281;
            button3.Text = "Reset Faults";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new EventHandler(button3_Click);
            //
            // button2
            //
            button2.Location = new Point(588, 61);
            button2.Name = "button2";
            button2.Size = new Size(202, 52);
            button2.TabIndex = 280;
            button2.Text = "Seasoning";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            //
            // button1
            //
            button1.Location = new Point(588, 116);
            button1.Name = "button1";
            button1.Size = new Size(202, 52);
            button1.TabIndex = 279;
            button1.Text = "Profiles";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click_1);
            //
            // groupBox4
            //
            groupBox4.BackColor = Color.Transparent;
            groupBox4.Controls.Add(SystemStatusLabel);
            groupBox4.Controls.Add(SystemStatusPicture);
            groupBox4.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            groupBox4.ForeColor = Color.Black;
            groupBox4.Location = new Point(586, 345);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(199, 172);
            groupBox4.TabIndex = 278;
            groupBox4.TabStop = false;
            groupBox4.Text = "X-Ray Status";
            //
            // SystemStatusLabel
            //
            SystemStatusLabel.AutoSize = true;
            SystemStatusLabel.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            SystemStatusLabel.ForeColor = Color.Black;
            SystemStatusLabel.Location = new Point(21, 138);
            SystemStatusLabel.Name = "SystemStatusLabel";
            SystemStatusLabel.Size = new Size(126, 25);
            SystemStatusLabel.TabIndex = 1;
            SystemStatusLabel.Text = "X-Rays Off";
            SystemStatusLabel.TextAlign = ContentAlignment.MiddleCenter;
            //
            // SystemStatusPicture
            //
            SystemStatusPicture.InitialImage = null;
            SystemStatusPicture.Location = new Point(49, 40);
            SystemStatusPicture.Name = "SystemStatusPicture";
            SystemStatusPicture.Size = new Size(100, 95);
            SystemStatusPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            SystemStatusPicture.TabIndex = 0;
            SystemStatusPicture.TabStop = false;
            //
            // btn_FilamentFocalSpot
            //
            btn_FilamentFocalSpot.BackColor = Color.Transparent;
            btn_FilamentFocalSpot.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btn_FilamentFocalSpot.Image = Properties.Resources.off_filament1;
            btn_FilamentFocalSpot.Location = new Point(588, 174);
            btn_FilamentFocalSpot.Name = "btn_FilamentFocalSpot";
            btn_FilamentFocalSpot.Size = new Size(202, 165);
            btn_FilamentFocalSpot.TabIndex = 275;
            btn_FilamentFocalSpot.Text = "No Focal Spot";
            btn_FilamentFocalSpot.TextAlign = ContentAlignment.BottomCenter;
            btn_FilamentFocalSpot.UseVisualStyleBackColor = false;
            btn_FilamentFocalSpot.Click += new EventHandler(btn_FilamentFocalSpot_Click);
            //
            // guageSetTime
            //
            guageSetTime.AutoLayout = false;
            guageSetTime.BackColor = Color.Transparent;
            guageSetTime.BackFrame.BackColor = Color.LightGray;
            guageSetTime.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            guageSetTime.BackFrame.BorderWidth = 1;
            guageSetTime.BackFrame.FrameColor = Color.Empty;
            guageSetTime.BackFrame.FrameGradientEndColor = Color.Empty;
            guageSetTime.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            guageSetTime.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            guageSetTime.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            guageSetTime.BackFrame.FrameWidth = 3F;
            guageSetTime.InternalBackgroundPaint = false;
            timeGauge.BackFrame.BackColor = Color.FromArgb(99, 135, 206, 250);
            timeGauge.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            timeGauge.BackFrame.FrameColor = Color.Black;
            timeGauge.BackFrame.FrameGradientEndColor = Color.Black;
            timeGauge.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            timeGauge.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            timeGauge.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Edged;
            timeGauge.BackFrame.FrameWidth = 0F;
            timeGauge.Location.X = 0F;
            timeGauge.Location.Y = 0F;
            timeGauge.Name = "Default";
            timePointer.BorderWidth = 2;
            timePointer.DistanceFromScale = 6F;
            timePointer.FillColor = Color.Black;
            timePointer.FillGradientEndColor = Color.Black;
            timePointer.FillGradientType = Dundas.Gauges.WinControl.GradientType.LeftRight;
            timePointer.Name = "Default";
            timePointer.ShadowOffset = 0F;
            timePointer.SnappingInterval = 100D;
            timePointer.ThermometerBackColor = Color.Empty;
            timePointer.ThermometerBackGradientEndColor = Color.Empty;
            timePointer.Value = 0D;
            timeGauge.Pointers.Add(timePointer);
            timeScale.FillColor = Color.Black;
            timeScale.LabelStyle.DistanceFromScale = 0.5F;
            timeScale.LabelStyle.Font = new Font("Microsoft Sans Serif", 6F);
            timeScale.LabelStyle.FormatString = "#min";
            timeScale.MajorTickMark.BorderWidth = 0;
            timeScale.MajorTickMark.FillColor = Color.Black;
            timeScale.MajorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            timeScale.MajorTickMark.Width = 0.5F;
            timeScale.Maximum = 99.98999786376953D;
            timeScale.MinorTickMark.BorderWidth = 0;
            timeScale.MinorTickMark.FillColor = Color.Black;
            timeScale.MinorTickMark.Length = 10F;
            timeScale.MinorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            timeScale.MinorTickMark.Width = 0.5F;
            timeScale.Name = "Default";
            timeScale.Position = 78F;
            timeScale.ShadowOffset = 0F;
            timeScale.Width = 0.5F;
            timeGauge.Scales.Add(timeScale);
            timeGauge.Size.Height = 100F;
            timeGauge.Size.Width = 100F;
            guageSetTime.LinearGauges.Add(timeGauge);
            guageSetTime.Location = new Point(7, 345);
            guageSetTime.Name = "guageSetTime";
            timeIndicator.BackColor = Color.Transparent;
            timeIndicator.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            timeIndicator.BorderWidth = 0;
            timeIndicator.DecimalColor = Color.Black;
            timeIndicator.DigitColor = Color.Black;
            timeIndicator.Digits = 3;
            timeIndicator.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
            timeIndicator.LedDimColor = Color.FromArgb(20, 0, 0, 0);
            timeIndicator.Location.X = 4.3F;
            timeIndicator.Location.Y = 20F;
            timeIndicator.Name = "Voltage";
            timeIndicator.Parent = "LinearGauges.Default";
            timeIndicator.RefreshRate = 2F;
            timeIndicator.ShowDecimalPoint = true;
            timeIndicator.Size.Height = 53.3F;
            timeIndicator.Size.Width = 90.4F;
            timeIndicator.Value = 0D;
            timeSetIndicator.BackColor = Color.Transparent;
            timeSetIndicator.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            timeSetIndicator.BorderWidth = 0;
            timeSetIndicator.DecimalColor = Color.Black;
            timeSetIndicator.DigitColor = Color.Black;
            timeSetIndicator.Font = new Font("Microsoft Sans Serif", 9.75F);
            timeSetIndicator.FormatString = "Set Point 00.0 #min";
            timeSetIndicator.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
            timeSetIndicator.LedDimColor = Color.FromArgb(20, 0, 0, 0);
            timeSetIndicator.Location.X = 3F;
            timeSetIndicator.Location.Y = 7.2F;
            timeSetIndicator.Name = "MinVoltage";
            timeSetIndicator.Parent = "LinearGauges.Default";
            timeSetIndicator.RefreshRate = 2F;
            timeSetIndicator.ShowDecimalPoint = true;
            timeSetIndicator.ShowLeadingZeros = false;
            timeSetIndicator.ShowSign = Dundas.Gauges.WinControl.ShowSign.NegativeOnly;
            timeSetIndicator.Size.Height = 16F;
            timeSetIndicator.Size.Width = 70F;
            timeSetIndicator.Value = 0D;
            guageSetTime.NumericIndicators.Add(timeIndicator);
            guageSetTime.NumericIndicators.Add(timeSetIndicator);
            guageSetTime.ShadowIntensity = 35F;
            guageSetTime.Size = new Size(500, 174);
            guageSetTime.TabIndex = 266;
            timeMin.BaseValueName = "Default";
            timeMin.Name = "Min1";
            timeMin.Period = 2;
            timeMin.PeriodType = Dundas.Gauges.WinControl.DurationType.Milliseconds;
            timeMax.BaseValueName = "Default";
            timeMax.Name = "Max1";
            timeMax.Period = 2;
            timeMax.PeriodType = Dundas.Gauges.WinControl.DurationType.Milliseconds;
            timeValue.CalculatedValues.Add(timeMin);
            timeValue.CalculatedValues.Add(timeMax);
            timeValue.Name = "Default";
            guageSetTime.Values.Add(timeValue);
            guageSetTime.Click += new EventHandler(guageSetTime_Click);
            //
            // GuageKVSetandMonitorA
            //
            GuageKVSetandMonitorA.AutoLayout = false;
            GuageKVSetandMonitorA.BackColor = Color.Transparent;
            GuageKVSetandMonitorA.BackFrame.BackColor = Color.LightGray;
            GuageKVSetandMonitorA.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            GuageKVSetandMonitorA.BackFrame.BorderWidth = 1;
            GuageKVSetandMonitorA.BackFrame.FrameColor = Color.Empty;
            GuageKVSetandMonitorA.BackFrame.FrameGradientEndColor = Color.Empty;
            GuageKVSetandMonitorA.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            GuageKVSetandMonitorA.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            GuageKVSetandMonitorA.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            GuageKVSetandMonitorA.BackFrame.FrameWidth = 3F;
            GuageKVSetandMonitorA.InternalBackgroundPaint = false;
            kvGauge.BackFrame.BackColor = Color.FromArgb(99, 135, 206, 250);
            kvGauge.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            kvGauge.BackFrame.FrameColor = Color.Black;
            kvGauge.BackFrame.FrameGradientEndColor = Color.Black;
            kvGauge.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            kvGauge.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            kvGauge.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Edged;
            kvGauge.BackFrame.FrameWidth = 0F;
            kvGauge.Location.X = 0F;
            kvGauge.Location.Y = 0F;
            kvGauge.Name = "Default";
            kvPointer.BorderWidth = 2;
            kvPointer.DistanceFromScale = 6F;
            kvPointer.FillColor = Color.Black;
            kvPointer.FillGradientEndColor = Color.Black;
            kvPointer.FillGradientType = Dundas.Gauges.WinControl.GradientType.LeftRight;
            kvPointer.Name = "Default";
            kvPointer.ShadowOffset = 0F;
            kvPointer.SnappingInterval = 1D;
            kvPointer.ThermometerBackColor = Color.Empty;
            kvPointer.ThermometerBackGradientEndColor = Color.Empty;
            kvPointer.Value = 0D;
            kvGauge.Pointers.Add(kvPointer);
            kvScale.FillColor = Color.Black;
            kvScale.LabelStyle.DistanceFromScale = 0.5F;
            kvScale.LabelStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            kvScale.LabelStyle.FormatString = "#KV";
            kvScale.MajorTickMark.BorderWidth = 0;
            kvScale.MajorTickMark.FillColor = Color.Black;
            kvScale.MajorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            kvScale.MajorTickMark.Width = 0.5F;
            kvScale.Maximum = 160D;
            kvScale.MaximumPin.LabelStyle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            kvScale.MaximumPin.Length = 100F;
            kvScale.MinorTickMark.BorderWidth = 0;
            kvScale.MinorTickMark.FillColor = Color.Black;
            kvScale.MinorTickMark.Length = 10F;
            kvScale.MinorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            kvScale.MinorTickMark.Width = 0.5F;
            kvScale.Name = "Default";
            kvScale.Position = 78F;
            kvScale.ShadowOffset = 0F;
            kvScale.Width = 1F;
            kvGauge.Scales.Add(kvScale);
            kvGauge.Size.Height = 100F;
            kvGauge.Size.Width = 100F;
            GuageKVSetandMonitorA.LinearGauges.Add(kvGauge);
            GuageKVSetandMonitorA.Location = new Point(6, 3);
            GuageKVSetandMonitorA.Name = "GuageKVSetandMonitorA";
            kvIndicator.BackColor = Color.Transparent;
            kvIndicator.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            kvIndicator.BorderWidth = 0;
            kvIndicator.DecimalColor = Color.Black;
            kvIndicator.DigitColor = Color.Black;
            kvIndicator.Digits = 4;
            kvIndicator.Font = new Font("Microsoft Sans Serif", 12F);
            kvIndicator.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
            kvIndicator.LedDimColor = Color.FromArgb(20, 0, 0, 0);
            kvIndicator.Location.X = 4.3F;
            kvIndicator.Location.Y = 20F;
            kvIndicator.Minimum = 0D;
            kvIndicator.Name = "Voltage";
            kvIndicator.Parent = "LinearGauges.Default";
            kvIndicator.RefreshRate = 2F;
            kvIndicator.ShowDecimalPoint = true;
            kvIndicator.Size.Height = 53.3F;
            kvIndicator.Size.Width = 90.4F;
            kvIndicator.Value = 0D;
            kvSetIndicator.BackColor = Color.Transparent;
            kvSetIndicator.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            kvSetIndicator.BorderWidth = 0;
            kvSetIndicator.DecimalColor = Color.Black;
            kvSetIndicator.DigitColor = Color.Black;
            kvSetIndicator.Font = new Font("Microsoft Sans Serif", 12F);
            kvSetIndicator.FormatString = "Set Point 000.0 KV";
            kvSetIndicator.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
            kvSetIndicator.LedDimColor = Color.FromArgb(20, 0, 0, 0);
            kvSetIndicator.Location.X = 3F;
            kvSetIndicator.Location.Y = 7.2F;
            kvSetIndicator.Name = "MinVoltage";
            kvSetIndicator.Parent = "LinearGauges.Default";
            kvSetIndicator.RefreshRate = 2F;
            kvSetIndicator.ShowDecimalPoint = true;
            kvSetIndicator.ShowLeadingZeros = false;
            kvSetIndicator.ShowSign = Dundas.Gauges.WinControl.ShowSign.NegativeOnly;
            kvSetIndicator.Size.Height = 16F;
            kvSetIndicator.Size.Width = 70F;
            kvSetIndicator.Value = 0D;
            GuageKVSetandMonitorA.NumericIndicators.Add(kvIndicator);
            GuageKVSetandMonitorA.NumericIndicators.Add(kvSetIndicator);
            GuageKVSetandMonitorA.ShadowIntensity = 35F;
            GuageKVSetandMonitorA.Size = new Size(500, 165);
            GuageKVSetandMonitorA.TabIndex = 261;
            kvMin.BaseValueName = "Default";
            kvMin.Name = "Min1";
            kvMin.Period = 2;
            kvMin.PeriodType = Dundas.Gauges.WinControl.DurationType.Milliseconds;
            kvMin.RefreshRateType = Dundas.Gauges.WinControl.PeriodType.Milliseconds;
            kvMax.BaseValueName = "Default";
            kvMax.Name = "Max1";
            kvMax.Period = 2;
            kvMax.PeriodType = Dundas.Gauges.WinControl.DurationType.Milliseconds;
            kvMax.RefreshRateType = Dundas.Gauges.WinControl.PeriodType.Milliseconds;
            kvValue.CalculatedValues.Add(kvMin);
            kvValue.CalculatedValues.Add(kvMax);
            kvValue.Name = "Default";
            kvValue.Value = 4.107142984867096D;
            GuageKVSetandMonitorA.Values.Add(kvValue);
            GuageKVSetandMonitorA.Click += new EventHandler(GuageKVSetandMonitorA_Click);
            //
            // GuagemASetandMonitor
            //
            GuagemASetandMonitor.AutoLayout = false;
            GuagemASetandMonitor.BackColor = Color.Transparent;
            GuagemASetandMonitor.BackFrame.BackColor = Color.LightGray;
            GuagemASetandMonitor.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            GuagemASetandMonitor.BackFrame.BorderWidth = 1;
            GuagemASetandMonitor.BackFrame.FrameColor = Color.Empty;
            GuagemASetandMonitor.BackFrame.FrameGradientEndColor = Color.Empty;
            GuagemASetandMonitor.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            GuagemASetandMonitor.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            GuagemASetandMonitor.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            GuagemASetandMonitor.BackFrame.FrameWidth = 3F;
            GuagemASetandMonitor.InternalBackgroundPaint = false;
            maGauge.BackFrame.BackColor = Color.FromArgb(99, 135, 206, 250);
            maGauge.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            maGauge.BackFrame.FrameColor = Color.Black;
            maGauge.BackFrame.FrameGradientEndColor = Color.Black;
            maGauge.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            maGauge.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            maGauge.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Edged;
            maGauge.BackFrame.FrameWidth = 0F;
            maGauge.Location.X = 0F;
            maGauge.Location.Y = 0F;
            maGauge.Name = "Default";
            maPointer.BorderWidth = 2;
            maPointer.DistanceFromScale = 6F;
            maPointer.FillColor = Color.Black;
            maPointer.FillGradientEndColor = Color.Black;
            maPointer.FillGradientType = Dundas.Gauges.WinControl.GradientType.LeftRight;
            maPointer.Interactive = true;
            maPointer.Name = "Default";
            maPointer.ShadowOffset = 0F;
            maPointer.SnappingInterval = 100D;
            maPointer.ThermometerBackColor = Color.Empty;
            maPointer.ThermometerBackGradientEndColor = Color.Empty;
            maPointer.Value = 0D;
            maGauge.Pointers.Add(maPointer);
            maScale.FillColor = Color.Black;
            maScale.LabelStyle.DistanceFromScale = 0.5F;
            maScale.LabelStyle.Font = new Font("Microsoft Sans Serif", 6F);
            maScale.LabelStyle.FormatString = "#mA";
            maScale.MajorTickMark.BorderWidth = 0;
            maScale.MajorTickMark.FillColor = Color.Black;
            maScale.MajorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            maScale.MajorTickMark.Width = 0.5F;
            maScale.Maximum = 30D;
            maScale.MinorTickMark.BorderWidth = 0;
            maScale.MinorTickMark.FillColor = Color.Black;
            maScale.MinorTickMark.Length = 10F;
            maScale.MinorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            maScale.MinorTickMark.Width = 0.5F;
            maScale.Name = "Default";
            maScale.Position = 78F;
            maScale.ShadowOffset = 0F;
            maScale.Width = 0.5F;
            maGauge.Scales.Add(maScale);
            maGauge.Size.Height = 100F;
            maGauge.Size.Width = 100F;
            GuagemASetandMonitor.LinearGauges.Add(maGauge);
            GuagemASetandMonitor.Location = new Point(6, 174);
            GuagemASetandMonitor.Name = "GuagemASetandMonitor";
            maIndicator.BackColor = Color.Transparent;
            maIndicator.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            maIndicator.BorderWidth = 0;
            maIndicator.DecimalColor = Color.Black;
            maIndicator.DigitColor = Color.Black;
            maIndicator.Digits = 3;
            maIndicator.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
            maIndicator.LedDimColor = Color.FromArgb(20, 0, 0, 0);
            maIndicator.Location.X = 4.3F;
            maIndicator.Location.Y = 20F;
            maIndicator.Name = "Voltage";
            maIndicator.Parent = "LinearGauges.Default";
            maIndicator.RefreshRate = 2F;
            maIndicator.ShowDecimalPoint = true;
            maIndicator.Size.Height = 53.3F;
            maIndicator.Size.Width = 90.4F;
            maIndicator.Value = 0D;
            maSetIndicator.BackColor = Color.Transparent;
            maSetIndicator.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            maSetIndicator.BorderWidth = 0;
            maSetIndicator.DecimalColor = Color.Black;
            maSetIndicator.DigitColor = Color.Black;
            maSetIndicator.FormatString = "Set Point 00.0 mA";
            maSetIndicator.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Digital7Segment;
            maSetIndicator.LedDimColor = Color.FromArgb(20, 0, 0, 0);
            maSetIndicator.Location.X = 3F;
            maSetIndicator.Location.Y = 7.2F;
            maSetIndicator.Name = "MinVoltage";
            maSetIndicator.Parent = "LinearGauges.Default";
            maSetIndicator.RefreshRate = 2F;
            maSetIndicator.ShowDecimalPoint = true;
            maSetIndicator.ShowLeadingZeros = false;
            maSetIndicator.ShowSign = Dundas.Gauges.WinControl.ShowSign.NegativeOnly;
            maSetIndicator.Size.Height = 16F;
            maSetIndicator.Size.Width = 70F;
            maSetIndicator.Value = 0D;
            GuagemASetandMonitor.NumericIndicators.Add(maIndicator);
            GuagemASetandMonitor.NumericIndicators.Add(maSetIndicator);
            GuagemASetandMonitor.ShadowIntensity = 35F;
            GuagemASetandMonitor.Size = new Size(500, 165);
            GuagemASetandMonitor.TabIndex = 262;
            maMin.BaseValueName = "Default";
            maMin.Name = "Min1";
            maMin.Period = 2;
            maMin.PeriodType = Dundas.Gauges.WinControl.DurationType.Milliseconds;
            maMax.BaseValueName = "Default";
            maMax.Name = "Max1";
            maMax.Period = 2;
            maMax.PeriodType = Dundas.Gauges.WinControl.DurationType.Milliseconds;
            maValue.CalculatedValues.Add(maMin);
            maValue.CalculatedValues.Add(maMax);
            maValue.Name = "Default";
            GuagemASetandMonitor.Values.Add(maValue);
            GuagemASetandMonitor.Click += new EventHandler(GuagemASetandMonitor_Click);
            //
            // tabPage2
            //
            tabPage2.Controls.Add(chkbx_filEnable);
            tabPage2.Controls.Add(gbSelectedTube);
            tabPage2.Controls.Add(groupBox44);
            tabPage2.Controls.Add(groupBox39);
            tabPage2.Controls.Add(groupBox7);
            tabPage2.Controls.Add(groupBox17);
            tabPage2.Controls.Add(chkbx_ArcQuenchScheme);
            tabPage2.Controls.Add(groupBox10);
            tabPage2.Controls.Add(groupBox34);
            tabPage2.Controls.Add(groupBox38);
            tabPage2.Controls.Add(groupBox41);
            tabPage2.Controls.Add(groupBox37);
            tabPage2.Controls.Add(groupBox35);
            tabPage2.Controls.Add(groupBox40);
            tabPage2.Controls.Add(groupBox36);
            tabPage2.Location = new Point(4, 38);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(796, 525);
            tabPage2.TabIndex = 3;
            tabPage2.Text = "User Config";
            tabPage2.UseVisualStyleBackColor = true;
            //
            // chkbx_filEnable
            //
            chkbx_filEnable.AutoSize = true;
            chkbx_filEnable.Enabled = false;
            chkbx_filEnable.Location = new Point(275, 375);
            chkbx_filEnable.Name = "chkbx_filEnable";
            chkbx_filEnable.Size = new Size(208, 33);
            chkbx_filEnable.TabIndex = 257;
            chkbx_filEnable.Text = "filament Enable";
            chkbx_filEnable.UseVisualStyleBackColor = true;
            chkbx_filEnable.Click += new EventHandler(chkbx_filEnable_Click);
            //
            // gbSelectedTube
            //
            gbSelectedTube.Controls.Add(btn_Tube);
            gbSelectedTube.Location = new Point(17, 408);
            gbSelectedTube.Name = "gbSelectedTube";
            gbSelectedTube.Size = new Size(770, 94);
            gbSelectedTube.TabIndex = 256;
            gbSelectedTube.TabStop = false;
            gbSelectedTube.Text = "Selected Tube Profile";
            //
            // btn_Tube
            //
            btn_Tube.Enabled = false;
            btn_Tube.Location = new Point(12, 35);
            btn_Tube.Name = "btn_Tube";
            btn_Tube.Size = new Size(752, 44);
            btn_Tube.TabIndex = 255;
            btn_Tube.Text = "Tube Name Here";
            btn_Tube.UseVisualStyleBackColor = true;
            btn_Tube.Click += new EventHandler(btn_Tube_Click);
            //
            // groupBox44
            //
            groupBox44.Controls.Add(Input_SmallPreheatLimit);
            groupBox44.Controls.Add(Input_LargePreheatLimit);
            groupBox44.Controls.Add(label84);
            groupBox44.Controls.Add(label85);
            groupBox44.ForeColor = SystemColors.ControlText;
            groupBox44.Location = new Point(536, 257);
            groupBox44.Name = "groupBox44";
            groupBox44.Size = new Size(251, 117);
            groupBox44.TabIndex = 246;
            groupBox44.TabStop = false;
            groupBox44.Text = "Preheat Limit";
            //
            // Input_SmallPreheatLimit
            //
            Input_SmallPreheatLimit.CoercionInterval = 0.1D;
            Input_SmallPreheatLimit.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_SmallPreheatLimit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0.0A");
            Input_SmallPreheatLimit.Location = new Point(120, 73);
            Input_SmallPreheatLimit.Name = "Input_SmallPreheatLimit";
            Input_SmallPreheatLimit.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_SmallPreheatLimit.Size = new Size(125, 38);
            Input_SmallPreheatLimit.TabIndex = 240;
            Input_SmallPreheatLimit.TextAlign = HorizontalAlignment.Center;
            Input_SmallPreheatLimit.Value = 2D;
            Input_SmallPreheatLimit.Click += new EventHandler(Input_SmallPreheatLimit_Click);
            //
            // Input_LargePreheatLimit
            //
            Input_LargePreheatLimit.CoercionInterval = 0.1D;
            Input_LargePreheatLimit.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_LargePreheatLimit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0.0A");
            Input_LargePreheatLimit.Location = new Point(120, 33);
            Input_LargePreheatLimit.Name = "Input_LargePreheatLimit";
            Input_LargePreheatLimit.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_LargePreheatLimit.Size = new Size(125, 38);
            Input_LargePreheatLimit.TabIndex = 239;
            Input_LargePreheatLimit.TextAlign = HorizontalAlignment.Center;
            Input_LargePreheatLimit.Value = 2D;
            Input_LargePreheatLimit.Click += new EventHandler(Input_LargePreheatLimit_Click);
            //
            // label84
            //
            label84.AutoSize = true;
            label84.ImeMode = ImeMode.NoControl;
            label84.Location = new Point(17, 33);
            label84.Name = "label84";
            label84.Size = new Size(77, 29);
            label84.TabIndex = 238;
            label84.Text = "Large";
            //
            // label85
            //
            label85.AutoSize = true;
            label85.ImeMode = ImeMode.NoControl;
            label85.Location = new Point(16, 82);
            label85.Name = "label85";
            label85.Size = new Size(78, 29);
            label85.TabIndex = 237;
            label85.Text = "Small";
            //
            // groupBox39
            //
            groupBox39.Controls.Add(Input_QuenchTime);
            groupBox39.ForeColor = SystemColors.ControlText;
            groupBox39.Location = new Point(277, 86);
            groupBox39.Name = "groupBox39";
            groupBox39.Size = new Size(230, 75);
            groupBox39.TabIndex = 250;
            groupBox39.TabStop = false;
            groupBox39.Text = "Quench Time ";
            groupBox39.UseCompatibleTextRendering = true;
            //
            // Input_QuenchTime
            //
            Input_QuenchTime.CoercionInterval = 0.1D;
            Input_QuenchTime.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_QuenchTime.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0.00S");
            Input_QuenchTime.Location = new Point(6, 29);
            Input_QuenchTime.Name = "Input_QuenchTime";
            Input_QuenchTime.Range = new NationalInstruments.UI.Range(0D, 10D);
            Input_QuenchTime.Size = new Size(218, 38);
            Input_QuenchTime.TabIndex = 232;
            Input_QuenchTime.TextAlign = HorizontalAlignment.Center;
            Input_QuenchTime.Value = 0.05D;
            Input_QuenchTime.Click += new EventHandler(Input_QuenchTime_Click);
            //
            // groupBox7
            //
            groupBox7.Controls.Add(Input_WDTVal);
            groupBox7.ForeColor = SystemColors.ControlText;
            groupBox7.Location = new Point(17, 313);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size(227, 89);
            groupBox7.TabIndex = 254;
            groupBox7.TabStop = false;
            groupBox7.Text = "Watch Dog Timer (S)";
            groupBox7.UseCompatibleTextRendering = true;
            //
            // Input_WDTVal
            //
            Input_WDTVal.CoercionInterval = 0.1D;
            Input_WDTVal.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_WDTVal.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0S");
            Input_WDTVal.Location = new Point(6, 35);
            Input_WDTVal.Name = "Input_WDTVal";
            Input_WDTVal.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_WDTVal.Size = new Size(215, 38);
            Input_WDTVal.TabIndex = 232;
            Input_WDTVal.TextAlign = HorizontalAlignment.Center;
            Input_WDTVal.Value = 10D;
            Input_WDTVal.Click += new EventHandler(Input_WDTVal_Click);
            //
            // groupBox17
            //
            groupBox17.Controls.Add(label83);
            groupBox17.Controls.Add(label82);
            groupBox17.Controls.Add(Input_SmallFilLimit);
            groupBox17.Controls.Add(Input_LargeFilLimit);
            groupBox17.ForeColor = SystemColors.ControlText;
            groupBox17.Location = new Point(536, 134);
            groupBox17.Name = "groupBox17";
            groupBox17.Size = new Size(251, 117);
            groupBox17.TabIndex = 247;
            groupBox17.TabStop = false;
            groupBox17.Text = "Filament Limit";
            //
            // label83
            //
            label83.AutoSize = true;
            label83.ImeMode = ImeMode.NoControl;
            label83.Location = new Point(17, 31);
            label83.Name = "label83";
            label83.Size = new Size(77, 29);
            label83.TabIndex = 236;
            label83.Text = "Large";
            //
            // label82
            //
            label82.AutoSize = true;
            label82.ImeMode = ImeMode.NoControl;
            label82.Location = new Point(17, 76);
            label82.Name = "label82";
            label82.Size = new Size(78, 29);
            label82.TabIndex = 235;
            label82.Text = "Small";
            //
            // Input_SmallFilLimit
            //
            Input_SmallFilLimit.CoercionInterval = 0.1D;
            Input_SmallFilLimit.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_SmallFilLimit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0.0A");
            Input_SmallFilLimit.Location = new Point(122, 71);
            Input_SmallFilLimit.Name = "Input_SmallFilLimit";
            Input_SmallFilLimit.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_SmallFilLimit.Size = new Size(125, 38);
            Input_SmallFilLimit.TabIndex = 234;
            Input_SmallFilLimit.TextAlign = HorizontalAlignment.Center;
            Input_SmallFilLimit.Value = 2D;
            Input_SmallFilLimit.Click += new EventHandler(Input_SmallFilLimit_Click);
            //
            // Input_LargeFilLimit
            //
            Input_LargeFilLimit.CoercionInterval = 0.1D;
            Input_LargeFilLimit.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_LargeFilLimit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0.0A");
            Input_LargeFilLimit.Location = new Point(122, 27);
            Input_LargeFilLimit.Name = "Input_LargeFilLimit";
            Input_LargeFilLimit.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_LargeFilLimit.Size = new Size(125, 38);
            Input_LargeFilLimit.TabIndex = 233;
            Input_LargeFilLimit.TextAlign = HorizontalAlignment.Center;
            Input_LargeFilLimit.Value = 2D;
            Input_LargeFilLimit.Click += new EventHandler(Input_LargeFilLimit_Click);
            //
            // chkbx_ArcQuenchScheme
            //
            chkbx_ArcQuenchScheme.AutoSize = true;
            chkbx_ArcQuenchScheme.Enabled = false;
            chkbx_ArcQuenchScheme.ImeMode = ImeMode.NoControl;
            chkbx_ArcQuenchScheme.Location = new Point(277, 330);
            chkbx_ArcQuenchScheme.Name = "chkbx_ArcQuenchScheme";
            chkbx_ArcQuenchScheme.Size = new Size(217, 33);
            chkbx_ArcQuenchScheme.TabIndex = 253;
            chkbx_ArcQuenchScheme.Text = "mA KV Rollback";
            chkbx_ArcQuenchScheme.UseVisualStyleBackColor = true;
            chkbx_ArcQuenchScheme.Click += new EventHandler(chkbx_ArcQuenchScheme_Click);
            //
            // groupBox10
            //
            groupBox10.Controls.Add(label81);
            groupBox10.Controls.Add(label80);
            groupBox10.Controls.Add(Input_LargePowerLimit);
            groupBox10.Controls.Add(Input_SmallPowerLimit);
            groupBox10.ForeColor = SystemColors.ControlText;
            groupBox10.Location = new Point(536, 11);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new Size(251, 117);
            groupBox10.TabIndex = 245;
            groupBox10.TabStop = false;
            groupBox10.Text = "Power Limit";
            //
            // label81
            //
            label81.AutoSize = true;
            label81.ImeMode = ImeMode.NoControl;
            label81.Location = new Point(17, 31);
            label81.Name = "label81";
            label81.Size = new Size(77, 29);
            label81.TabIndex = 235;
            label81.Text = "Large";
            //
            // label80
            //
            label80.AutoSize = true;
            label80.ImeMode = ImeMode.NoControl;
            label80.Location = new Point(20, 79);
            label80.Name = "label80";
            label80.Size = new Size(78, 29);
            label80.TabIndex = 234;
            label80.Text = "Small";
            //
            // Input_LargePowerLimit
            //
            Input_LargePowerLimit.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_LargePowerLimit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0W");
            Input_LargePowerLimit.Location = new Point(122, 26);
            Input_LargePowerLimit.Name = "Input_LargePowerLimit";
            Input_LargePowerLimit.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_LargePowerLimit.Size = new Size(125, 38);
            Input_LargePowerLimit.TabIndex = 233;
            Input_LargePowerLimit.TextAlign = HorizontalAlignment.Center;
            Input_LargePowerLimit.Value = 1000D;
            Input_LargePowerLimit.Click += new EventHandler(Input_LargePowerLimit_Click);
            //
            // Input_SmallPowerLimit
            //
            Input_SmallPowerLimit.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_SmallPowerLimit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0W");
            Input_SmallPowerLimit.Location = new Point(122, 70);
            Input_SmallPowerLimit.Name = "Input_SmallPowerLimit";
            Input_SmallPowerLimit.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_SmallPowerLimit.Size = new Size(125, 38);
            Input_SmallPowerLimit.TabIndex = 232;
            Input_SmallPowerLimit.TextAlign = HorizontalAlignment.Center;
            Input_SmallPowerLimit.Value = 1000D;
            Input_SmallPowerLimit.Click += new EventHandler(Input_SmallPowerLimit_Click);
            //
            // groupBox34
            //
            groupBox34.Controls.Add(Input_KVOVPercent);
            groupBox34.ForeColor = SystemColors.ControlText;
            groupBox34.Location = new Point(17, 11);
            groupBox34.Name = "groupBox34";
            groupBox34.Size = new Size(230, 75);
            groupBox34.TabIndex = 245;
            groupBox34.TabStop = false;
            groupBox34.Text = "KV Over Voltage";
            //
            // Input_KVOVPercent
            //
            Input_KVOVPercent.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_KVOVPercent.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0%");
            Input_KVOVPercent.Location = new Point(6, 31);
            Input_KVOVPercent.Name = "Input_KVOVPercent";
            Input_KVOVPercent.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_KVOVPercent.Size = new Size(218, 38);
            Input_KVOVPercent.TabIndex = 231;
            Input_KVOVPercent.TextAlign = HorizontalAlignment.Center;
            Input_KVOVPercent.Value = 0.87D;
            Input_KVOVPercent.Click += new EventHandler(Input_KVOVPercent_Click);
            //
            // groupBox38
            //
            groupBox38.Controls.Add(Input_ArcCount);
            groupBox38.ForeColor = SystemColors.ControlText;
            groupBox38.Location = new Point(277, 11);
            groupBox38.Name = "groupBox38";
            groupBox38.Size = new Size(230, 75);
            groupBox38.TabIndex = 249;
            groupBox38.TabStop = false;
            groupBox38.Text = "Arc Count";
            //
            // Input_ArcCount
            //
            Input_ArcCount.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_ArcCount.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0");
            Input_ArcCount.Location = new Point(6, 31);
            Input_ArcCount.Name = "Input_ArcCount";
            Input_ArcCount.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_ArcCount.Size = new Size(218, 38);
            Input_ArcCount.TabIndex = 231;
            Input_ArcCount.TextAlign = HorizontalAlignment.Center;
            Input_ArcCount.Value = 1D;
            Input_ArcCount.Click += new EventHandler(Input_ArcCount_Click);
            //
            // groupBox41
            //
            groupBox41.Controls.Add(Input_maxmA);
            groupBox41.ForeColor = SystemColors.ControlText;
            groupBox41.Location = new Point(277, 238);
            groupBox41.Name = "groupBox41";
            groupBox41.Size = new Size(230, 75);
            groupBox41.TabIndex = 252;
            groupBox41.TabStop = false;
            groupBox41.Text = "Max mA";
            groupBox41.UseCompatibleTextRendering = true;
            //
            // Input_maxmA
            //
            Input_maxmA.CoercionInterval = 0.1D;
            Input_maxmA.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_maxmA.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0.0mA");
            Input_maxmA.Location = new Point(6, 31);
            Input_maxmA.Name = "Input_maxmA";
            Input_maxmA.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_maxmA.Size = new Size(218, 38);
            Input_maxmA.TabIndex = 232;
            Input_maxmA.TextAlign = HorizontalAlignment.Center;
            Input_maxmA.Value = 10D;
            Input_maxmA.Click += new EventHandler(Input_maxmA_Click);
            //
            // groupBox37
            //
            groupBox37.Controls.Add(Input_mARamp);
            groupBox37.ForeColor = SystemColors.ControlText;
            groupBox37.Location = new Point(17, 241);
            groupBox37.Name = "groupBox37";
            groupBox37.Size = new Size(230, 72);
            groupBox37.TabIndex = 248;
            groupBox37.TabStop = false;
            groupBox37.Text = "mA Ramp Rate";
            //
            // Input_mARamp
            //
            Input_mARamp.CoercionInterval = 0.1D;
            Input_mARamp.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_mARamp.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0.0Sec");
            Input_mARamp.Location = new Point(12, 28);
            Input_mARamp.Name = "Input_mARamp";
            Input_mARamp.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_mARamp.Size = new Size(212, 38);
            Input_mARamp.TabIndex = 231;
            Input_mARamp.TextAlign = HorizontalAlignment.Center;
            Input_mARamp.Value = 3D;
            Input_mARamp.Click += new EventHandler(Input_mARamp_Click);
            //
            // groupBox35
            //
            groupBox35.Controls.Add(Input_Prewarn);
            groupBox35.ForeColor = SystemColors.ControlText;
            groupBox35.Location = new Point(17, 86);
            groupBox35.Name = "groupBox35";
            groupBox35.Size = new Size(230, 75);
            groupBox35.TabIndex = 246;
            groupBox35.TabStop = false;
            groupBox35.Text = "X-ray Prewarning Time";
            //
            // Input_Prewarn
            //
            Input_Prewarn.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_Prewarn.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0 Sec");
            Input_Prewarn.Location = new Point(6, 29);
            Input_Prewarn.Name = "Input_Prewarn";
            Input_Prewarn.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_Prewarn.Size = new Size(218, 38);
            Input_Prewarn.TabIndex = 231;
            Input_Prewarn.TextAlign = HorizontalAlignment.Center;
            Input_Prewarn.Value = 1D;
            Input_Prewarn.Click += new EventHandler(Input_Prewarn_Click);
            //
            // groupBox40
            //
            groupBox40.Controls.Add(Input_maxKV);
            groupBox40.ForeColor = SystemColors.ControlText;
            groupBox40.Location = new Point(277, 164);
            groupBox40.Name = "groupBox40";
            groupBox40.Size = new Size(230, 75);
            groupBox40.TabIndex = 251;
            groupBox40.TabStop = false;
            groupBox40.Text = "Max KV";
            groupBox40.UseCompatibleTextRendering = true;
            //
            // Input_maxKV
            //
            Input_maxKV.CoercionInterval = 0.1D;
            Input_maxKV.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_maxKV.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0.0KV");
            Input_maxKV.Location = new Point(6, 30);
            Input_maxKV.Name = "Input_maxKV";
            Input_maxKV.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_maxKV.Size = new Size(218, 38);
            Input_maxKV.TabIndex = 232;
            Input_maxKV.TextAlign = HorizontalAlignment.Center;
            Input_maxKV.Value = 100D;
            Input_maxKV.Click += new EventHandler(Input_maxKV_Click);
            //
            // groupBox36
            //
            groupBox36.Controls.Add(Input_KVRamp);
            groupBox36.ForeColor = SystemColors.ControlText;
            groupBox36.Location = new Point(17, 165);
            groupBox36.Name = "groupBox36";
            groupBox36.Size = new Size(230, 75);
            groupBox36.TabIndex = 247;
            groupBox36.TabStop = false;
            groupBox36.Text = "KV Ramp Rate";
            //
            // Input_KVRamp
            //
            Input_KVRamp.CoercionInterval = 0.1D;
            Input_KVRamp.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Input_KVRamp.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("0.0Sec");
            Input_KVRamp.Location = new Point(7, 31);
            Input_KVRamp.Name = "Input_KVRamp";
            Input_KVRamp.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
            Input_KVRamp.Size = new Size(217, 38);
            Input_KVRamp.TabIndex = 231;
            Input_KVRamp.TextAlign = HorizontalAlignment.Center;
            Input_KVRamp.Value = 3D;
            Input_KVRamp.Click += new EventHandler(Input_KVRamp_Click);
            //
            // tabPage6
            //
            tabPage6.Controls.Add(reset_hvhours_btn);
            tabPage6.Controls.Add(chk_DoNotShowVideo);
            tabPage6.Controls.Add(btn_Classic);
            tabPage6.Controls.Add(btn_SetupComs);
            tabPage6.Controls.Add(gb_hoursOn);
            tabPage6.Controls.Add(btn_About);
            tabPage6.Controls.Add(btn_FilamentStatus);
            tabPage6.Controls.Add(btn_SysVoltages);
            tabPage6.Controls.Add(BtnClose);
            tabPage6.Location = new Point(4, 38);
            tabPage6.Name = "tabPage6";
            tabPage6.Size = new Size(796, 525);
            tabPage6.TabIndex = 2;
            tabPage6.Text = "Options";
            tabPage6.UseVisualStyleBackColor = true;
            //
            // reset_hvhours_btn
            //
            reset_hvhours_btn.Location = new Point(636, 394);
            reset_hvhours_btn.Name = "reset_hvhours_btn";
            reset_hvhours_btn.Size = new Size(129, 84);
            reset_hvhours_btn.TabIndex = 277;
            reset_hvhours_btn.Text = "Reset HV On Hours";
            reset_hvhours_btn.UseVisualStyleBackColor = true;
            reset_hvhours_btn.Click += new EventHandler(reset_hvhours_btn_Click);
            //
            // chk_DoNotShowVideo
            //
            chk_DoNotShowVideo.AutoSize = true;
            chk_DoNotShowVideo.Location = new Point(110, 484);
            chk_DoNotShowVideo.Name = "chk_DoNotShowVideo";
            chk_DoNotShowVideo.Size = new Size(296, 33);
            chk_DoNotShowVideo.TabIndex = 276;
            chk_DoNotShowVideo.Text = "Do not show intro video";
            chk_DoNotShowVideo.UseVisualStyleBackColor = true;
            chk_DoNotShowVideo.CheckedChanged += new EventHandler(chk_DoNotShowVideo_CheckedChanged);
            //
            // btn_Classic
            //
            btn_Classic.Location = new Point(272, 391);
            btn_Classic.Name = "btn_Classic";
            btn_Classic.Size = new Size(157, 90);
            btn_Classic.TabIndex = 275;
            btn_Classic.Text = "Switch to classic GUI";
            btn_Classic.UseVisualStyleBackColor = true;
            btn_Classic.Visible = false;
            btn_Classic.Click += new EventHandler(btn_Classic_Click);
            //
            // btn_SetupComs
            //
            btn_SetupComs.Location = new Point(109, 15);
            btn_SetupComs.Name = "btn_SetupComs";
            btn_SetupComs.Size = new Size(578, 80);
            btn_SetupComs.TabIndex = 270;
            btn_SetupComs.Text = "Setup Communications";
            btn_SetupComs.UseVisualStyleBackColor = true;
            btn_SetupComs.Click += new EventHandler(btn_SetupComs_Click);
            //
            // gb_hoursOn
            //
            gb_hoursOn.Controls.Add(txt_totalHoursOn);
            gb_hoursOn.Location = new Point(435, 385);
            gb_hoursOn.Name = "gb_hoursOn";
            gb_hoursOn.Size = new Size(184, 96);
            gb_hoursOn.TabIndex = 274;
            gb_hoursOn.TabStop = false;
            gb_hoursOn.Text = "HV On Hours";
            //
            // txt_totalHoursOn
            //
            txt_totalHoursOn.Location = new Point(17, 37);
            txt_totalHoursOn.Name = "txt_totalHoursOn";
            txt_totalHoursOn.Size = new Size(149, 36);
            txt_totalHoursOn.TabIndex = 0;
            txt_totalHoursOn.TextAlign = HorizontalAlignment.Center;
            txt_totalHoursOn.DoubleClick += new EventHandler(txt_totalHoursOn_DoubleClick);
            //
            // btn_About
            //
            btn_About.Location = new Point(109, 279);
            btn_About.Name = "btn_About";
            btn_About.Size = new Size(578, 80);
            btn_About.TabIndex = 273;
            btn_About.Text = "About";
            btn_About.UseVisualStyleBackColor = true;
            btn_About.Click += new EventHandler(btn_About_Click);
            //
            // btn_FilamentStatus
            //
            btn_FilamentStatus.Location = new Point(109, 191);
            btn_FilamentStatus.Name = "btn_FilamentStatus";
            btn_FilamentStatus.Size = new Size(578, 80);
            btn_FilamentStatus.TabIndex = 272;
            btn_FilamentStatus.Text = "Filament Status";
            btn_FilamentStatus.UseVisualStyleBackColor = true;
            btn_FilamentStatus.Click += new EventHandler(btn_FilamentStatus_Click);
            //
            // btn_SysVoltages
            //
            btn_SysVoltages.Location = new Point(109, 103);
            btn_SysVoltages.Name = "btn_SysVoltages";
            btn_SysVoltages.Size = new Size(578, 80);
            btn_SysVoltages.TabIndex = 271;
            btn_SysVoltages.Text = "System Voltages";
            btn_SysVoltages.UseVisualStyleBackColor = true;
            btn_SysVoltages.Click += new EventHandler(btn_SysVoltages_Click);
            //
            // BtnClose
            //
            BtnClose.Location = new Point(109, 391);
            BtnClose.Name = "BtnClose";
            BtnClose.Size = new Size(157, 90);
            BtnClose.TabIndex = 267;
            BtnClose.Text = "Close Application";
            BtnClose.UseVisualStyleBackColor = true;
            BtnClose.Click += new EventHandler(BtnClose_Click);
            //
            // ComsStatusLabel
            //
            ComsStatusLabel.ActiveLinkColor = Color.Black;
            ComsStatusLabel.BackColor = Color.FromArgb(192, 0, 0);
            ComsStatusLabel.Name = "ComsStatusLabel";
            ComsStatusLabel.Size = new Size(109, 17);
            ComsStatusLabel.Text = "Com Status: Disabled";
            //
            // toolStripStatusLabel10
            //
            toolStripStatusLabel10.BackColor = Color.DarkRed;
            toolStripStatusLabel10.Name = "toolStripStatusLabel10";
            toolStripStatusLabel10.Size = new Size(130, 17);
            toolStripStatusLabel10.Text = "Power Supply: Not Ready";
            //
            // toolStripStatusLabel9
            //
            toolStripStatusLabel9.BackColor = Color.DarkRed;
            toolStripStatusLabel9.Name = "toolStripStatusLabel9";
            toolStripStatusLabel9.Size = new Size(117, 17);
            toolStripStatusLabel9.Text = "Interlock Status: OPEN";
            //
            // toolStripStatusLabel11
            //
            toolStripStatusLabel11.BackColor = Color.GreenYellow;
            toolStripStatusLabel11.Name = "toolStripStatusLabel11";
            toolStripStatusLabel11.Size = new Size(136, 17);
            toolStripStatusLabel11.Text = "Power Supply Faults: None";
            //
            // toolStripStatusLabel3
            //
            toolStripStatusLabel3.BackColor = Color.Transparent;
            toolStripStatusLabel3.ForeColor = SystemColors.ControlText;
            toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            toolStripStatusLabel3.Size = new Size(211, 17);
            toolStripStatusLabel3.Spring = true;
            toolStripStatusLabel3.Text = "Running Program 1";
            //
            // toolStripStatusLabel2
            //
            toolStripStatusLabel2.ActiveLinkColor = Color.Brown;
            toolStripStatusLabel2.BackColor = Color.FromArgb(192, 0, 0);
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new Size(141, 17);
            toolStripStatusLabel2.Text = "Communications: Not Active";
            //
            // toolStripStatusLabel4
            //
            toolStripStatusLabel4.BackColor = Color.FromArgb(192, 0, 0);
            toolStripStatusLabel4.ForeColor = SystemColors.ControlText;
            toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            toolStripStatusLabel4.Size = new Size(211, 17);
            toolStripStatusLabel4.Spring = true;
            toolStripStatusLabel4.Text = "Mains Not Ready";
            //
            // toolStripStatusLabel5
            //
            toolStripStatusLabel5.BackColor = Color.Transparent;
            toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            toolStripStatusLabel5.Size = new Size(211, 17);
            toolStripStatusLabel5.Spring = true;
            toolStripStatusLabel5.Text = "Error";
            //
            // toolStripStatusLabel1
            //
            toolStripStatusLabel1.BackColor = Color.Transparent;
            toolStripStatusLabel1.ForeColor = SystemColors.ControlText;
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(201, 17);
            toolStripStatusLabel1.Spring = true;
            toolStripStatusLabel1.Text = "No Faults Present";
            //
            // toolStripStatusLabel6
            //
            toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            toolStripStatusLabel6.Size = new Size(52, 17);
            toolStripStatusLabel6.Text = "No Errors";
            //
            // toolStripStatusLabel7
            //
            toolStripStatusLabel7.Name = "toolStripStatusLabel7";
            toolStripStatusLabel7.Size = new Size(94, 17);
            toolStripStatusLabel7.Text = "Coms: Established";
            //
            // toolStripStatusLabel8
            //
            toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            toolStripStatusLabel8.Size = new Size(101, 17);
            toolStripStatusLabel8.Text = "HV Inverter: Ready";
            //
            // PollComsTmr
            //
            PollComsTmr.Interval = 250;
            PollComsTmr.Tick += new EventHandler(PollComsTmr_Tick);
            //
            // serialPort1
            //
            serialPort1.ReadTimeout = 200;
            //
            // CommunicationThread
            //
            CommunicationThread.DoWork += new DoWorkEventHandler(CommunicationThread_DoWork);
            //
            // CmdSent
            //
            CmdSent.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            CmdSent.Items.AddRange(new ToolStripItem[] {
                CommunicationsLBL,
                IntlkLBL,
                HVInverter,
                FaultLBL});
            CmdSent.Location = new Point(0, 570);
            CmdSent.Name = "CmdSent";
            CmdSent.Size = new Size(800, 30);
            CmdSent.TabIndex = 15;
            CmdSent.Text = "TX:";
            CmdSent.ItemClicked += new ToolStripItemClickedEventHandler(statusStrip1_ItemClicked_1);
            //
            // CommunicationsLBL
            //
            CommunicationsLBL.AutoSize = false;
            CommunicationsLBL.BackColor = Color.Red;
            CommunicationsLBL.BorderSides = ToolStripStatusLabelBorderSides.All;
            CommunicationsLBL.BorderStyle = Border3DStyle.RaisedOuter;
            CommunicationsLBL.Name = "CommunicationsLBL";
            CommunicationsLBL.Size = new Size(120, 25);
            CommunicationsLBL.Text = "Coms: Not Active";
            CommunicationsLBL.Click += new EventHandler(CommunicationsLBL_Click);
            //
            // IntlkLBL
            //
            IntlkLBL.BackColor = Color.Red;
            IntlkLBL.BorderSides = ToolStripStatusLabelBorderSides.All;
            IntlkLBL.BorderStyle = Border3DStyle.RaisedOuter;
            IntlkLBL.Name = "IntlkLBL";
            IntlkLBL.Size = new Size(102, 25);
            IntlkLBL.Text = "Intlk Stat: Open";
            //
            // HVInverter
            //
            HVInverter.AutoSize = false;
            HVInverter.BackColor = Color.Red;
            HVInverter.BorderSides = ToolStripStatusLabelBorderSides.All;
            HVInverter.BorderStyle = Border3DStyle.RaisedOuter;
            HVInverter.Name = "HVInverter";
            HVInverter.Size = new Size(170, 25);
            HVInverter.Text = "HV Inverter: Not Ready";
            HVInverter.Click += new EventHandler(HVInverter_Click);
            //
            // FaultLBL
            //
            FaultLBL.ActiveLinkColor = Color.DarkRed;
            FaultLBL.BackColor = Color.Red;
            FaultLBL.BorderSides = ToolStripStatusLabelBorderSides.All;
            FaultLBL.BorderStyle = Border3DStyle.RaisedOuter;
            FaultLBL.Name = "FaultLBL";
            FaultLBL.Size = new Size(393, 25);
            FaultLBL.Spring = true;
            FaultLBL.Text = "Fault: No Coms";
            FaultLBL.DoubleClick += new EventHandler(FaultLBL_DoubleClick);
            //
            // XrayOnTimer
            //
            XrayOnTimer.Interval = 6000;
            XrayOnTimer.Tick += new EventHandler(XrayOnTimer_Tick);
            //
            // TouchScreen
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            ClientSize = new Size(800, 600);
            Controls.Add(CmdSent);
            Controls.Add(tabControl2);
            FormBorderStyle = FormBorderStyle.None;
            Name = "TouchScreen";
            StartPosition = FormStartPosition.Manual;
            Text = "XRV Touch Screen Controller APP";
            Load += new EventHandler(TouchScreen_Load);
            tabControl2.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((ISupportInitialize)(SystemStatusPicture)).EndInit();
            ((ISupportInitialize)(guageSetTime)).EndInit();
            ((ISupportInitialize)(GuageKVSetandMonitorA)).EndInit();
            ((ISupportInitialize)(GuagemASetandMonitor)).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            gbSelectedTube.ResumeLayout(false);
            groupBox44.ResumeLayout(false);
            groupBox44.PerformLayout();
            ((ISupportInitialize)(Input_SmallPreheatLimit)).EndInit();
            ((ISupportInitialize)(Input_LargePreheatLimit)).EndInit();
            groupBox39.ResumeLayout(false);
            ((ISupportInitialize)(Input_QuenchTime)).EndInit();
            groupBox7.ResumeLayout(false);
            ((ISupportInitialize)(Input_WDTVal)).EndInit();
            groupBox17.ResumeLayout(false);
            groupBox17.PerformLayout();
            ((ISupportInitialize)(Input_SmallFilLimit)).EndInit();
            ((ISupportInitialize)(Input_LargeFilLimit)).EndInit();
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            ((ISupportInitialize)(Input_LargePowerLimit)).EndInit();
            ((ISupportInitialize)(Input_SmallPowerLimit)).EndInit();
            groupBox34.ResumeLayout(false);
            ((ISupportInitialize)(Input_KVOVPercent)).EndInit();
            groupBox38.ResumeLayout(false);
            ((ISupportInitialize)(Input_ArcCount)).EndInit();
            groupBox41.ResumeLayout(false);
            ((ISupportInitialize)(Input_maxmA)).EndInit();
            groupBox37.ResumeLayout(false);
            ((ISupportInitialize)(Input_mARamp)).EndInit();
            groupBox35.ResumeLayout(false);
            ((ISupportInitialize)(Input_Prewarn)).EndInit();
            groupBox40.ResumeLayout(false);
            ((ISupportInitialize)(Input_maxKV)).EndInit();
            groupBox36.ResumeLayout(false);
            ((ISupportInitialize)(Input_KVRamp)).EndInit();
            tabPage6.ResumeLayout(false);
            tabPage6.PerformLayout();
            gb_hoursOn.ResumeLayout(false);
            gb_hoursOn.PerformLayout();
            CmdSent.ResumeLayout(false);
            CmdSent.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
