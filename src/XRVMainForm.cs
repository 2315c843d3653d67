/*
 * Declares the application's main Windows Forms window, which also implements IXRVForm. It holds
 * public scaling and limit values, state flags, a message queue and one field per designer
 * control. The constructor first runs InitializeComponent and then DetermineCulture. It then
 * builds the helper objects inside one try block, handing the one shared ErrorLogger and this form
 * to Communications, Seasoning and OneShotProfile so they all reach the same error list and the
 * form's public members. Last, it picks a tube data folder, creates TubeData from it and sets a
 * placeholder on the tube button. Field initializers, such as the ResourceManager and the queue,
 * run before all of that.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Text;
using NationalInstruments.UI;

namespace XRV
{
	public partial class XRVMainForm : System.Windows.Forms.Form, IXRVForm
	{
		/// <summary>
		/// Starts as DialogResult.None, the enum's default value, until a dialog result is stored
		/// here.
		/// </summary>
		private System.Windows.Forms.DialogResult messageboxresult;
		/// <summary>
		/// Created third in the constructor's try block with an empty string, so it stays null if
		/// the InputBoxDialog or ErrorLogger constructor throws first.
		/// </summary>
		private CommandBuilder outputMessage;
		/// <summary>
		/// Receives errorlogger, the CommandPoller timer, tabcontrol1 and this form; it is created
		/// after errorlogger in the same try block, so if the logger's constructor throws, this
		/// stays null as well.
		/// </summary>
		private Communications Coms;
		/// <summary>
		/// Built with no arguments; like every helper in the try block, it stays null if any
		/// statement before it there throws.
		/// </summary>
		private SerialSettings UserSettings;
		/// <summary>
		/// A single instance, built from ErrorList and tabcontrol1 and then passed to
		/// Communications, Seasoning and OneShotProfile, so all three hold the same logger
		/// reference.
		/// </summary>
		private ErrorLogger errorlogger;
		/// <summary>
		/// The constructor does not create this one, so it holds null until something assigns it.
		/// </summary>
		private UsbPort usbComms;
		/// <summary>
		/// Receives errorlogger and this form, so through that reference it can reach every public
		/// field and control declared here.
		/// </summary>
		private Seasoning TubeSeasoning;
		/// <summary>
		/// First object built in the try block; if its constructor throws, none of the helpers
		/// after it are created.
		/// </summary>
		private InputBoxDialog inputBox;
		/// <summary>
		/// Given this form, through which the public gUserAcceptedEULA flag below can be read or
		/// set.
		/// </summary>
		private EULA EULA_Form;
		private AboutBox1 About;
		/// <summary>
		/// Created last in the try block with errorlogger and this form, so a failure in any
		/// earlier helper constructor leaves it null.
		/// </summary>
		private OneShotProfile OneShot;
		/// <summary>
		/// Assigned after the try block, so it is set even when a helper constructor failed, unless
		/// TubeData's own constructor throws, which no handler here catches.
		/// </summary>
		private TubeData tubeData;
		public double temp = 0.0;

		// ESCALING VARIABLES
		public double gDAC_KVScaleFactor;
		/// <summary>
		/// Like the one above, these scale factors have no initializer and so start at 0.0; being
		/// public, any class holding this form can set or read them.
		/// </summary>
		public double gDAC_mAScaleFactor;
		public double gDAC_FilScaleFactor;
		public double gDAC_PreheatScaleFactor;
		public double gA2D_KVScaleFactor;
		public double gA2D_mAScaleFactor;
		public double gA2D_FilScaleFactor;
		public double gA2D_PreheatScaleFactor;
		/// <summary>
		/// The gUnit limits and the gUser limits further down are separate fields, and all of them
		/// start at 0.0 until assigned.
		/// </summary>
		public double gUnitMaxKV;
		public double gUnitMaxmA;
		public double gMaxPowerFactor;
		public double gUnitMaxPower;
		public double gUserMaxKV;
		public double gUserMaxmA;
		/// <summary>
		/// Integer revision with no initializer, so it reads 0 until set.
		/// </summary>
		public int FirmwareRev;
		/// <summary>
		/// A string with no initializer, so it is null, not empty, until a polarity is stored.
		/// </summary>
		public string gUnitPolarity;
		/// <summary>
		/// Both are explicitly null at start, so code reading them must allow for there being no
		/// pending command and no arguments.
		/// </summary>
		public string UserInteruptCmd = null;
		public string CmdArgs = null;
		/// <summary>
		/// Both start at 0 and are private, unlike most numeric fields here, so only this form's
		/// own code can change them.
		/// </summary>
		private double gExposureTime = 0;
		private double OrigExpoTime = 0;
		public int updateState = 0; // 0 is configuration update, uses setpoint cmds, 1 = monitor, status update, and A2D cmds
		/// <summary>
		/// These row counters start at 0 and are public, so a class given this form can read or
		/// advance them.
		/// </summary>
		public int gNumOfRows = 0;
		public int gCurrentRow = 0;
		public int gCurrentRowError = 0;
		private bool UpdateTimerEnable = true; // "always true" - can be changed in advanced settings
		/// <summary>
		/// Public counter that starts at 4.
		/// </summary>
		public int blink_ctr = 4; // led blinking control
		private bool gExpoTimerUsed = false;  // this is a work-a-round so that expo time can be tracked
		private bool gExpoTimeInterupted = false; // used for expo timer monitoring
		/// <summary>
		/// Starts false and is public; EULA_Form receives this form in the constructor, so it can
		/// read or change the flag.
		/// </summary>
		public bool gUserAcceptedEULA = false;
		private bool ComPortSelected = false; // when the GUI starts up, it looks for the last serial 
		// port that was used, if not found, this var is set to false and the user is directed to the 
		// Communications on first use only
		private bool gSeasoningActive = false; // this means that the seasoning procedure has started
		private bool gSendOnlyOneCmd = false; // this is so that various setpoint cmds don't get strung together from the CMD queue
														  	// in a load file, it is possible variable lengths of 0, 1, and 2 bytes will be requested to load, but some liberties have been taken
														  // here in its implementation. the only exception where a string of cmds are passed is when a user config is being loaded, or 
														  	// when a new unit is being pulled, to load the default config

		private bool gAllreadyNotified = false; 	// this is used for user notification PopupMessageBox" 
		/// <summary>
		/// Starts true, while gRestartGUI and gUpdating below start false.
		/// </summary>
		private bool gGuiJustStarted = true; 	// initializing boolean
		private bool gRestartGUI = false; // used for restarting gui
		private bool gUpdating = false; // used for firmware update
		/// <summary>
		/// A non-generic Queue stores items as object in first-in, first-out order, so each
		/// dequeued item must be cast back to its own type; it starts empty.
		/// </summary>
		private Queue MessageQue = new Queue();
		/// <summary>
		/// ASCIIEncoding maps each character to one byte and turns any character above 127 into
		/// '?'; for example, the text "5é" encodes to the two bytes 0x35 and 0x3F.
		/// </summary>
		private ASCIIEncoding MainEncoder = new ASCIIEncoding();
		public bool gFilEnabled = false; 
		/// <summary>
		/// Starts as the text "None" rather than null.
		/// </summary>
		private string gWarmUpRequired = "None";
		/// <summary>
		/// gTimeout starts at 0, while fil_pu_state on the next line starts true.
		/// </summary>
		private int gTimeout = 0;
		private bool fil_pu_state = true;
		public bool gUnitBipolar = false; // used for multiple board configurations 
											// typically, a single board has a single polarity, in a 
											// bipolar unit, the board will be set to a certain polarity in the HV chamber.  
											// this means that a special command will be sent to the lower board, using the 
											// board address parameter.  The board ID byte will address a board in the chain, 
											//beginning with the FIL/CATH/ANODE board = 0x1 and the uppermost board, (HV INVERTER in 
											// a standard configuration = 0x02.  So the DSP will forward the messages to the lower 
											// board, which has to be addressed in the command string
		private double[] SetDialsTo = new double[3];

		// seasoning variables
		private bool blank_tube_name = false;

		/// <summary>
		/// Starts false, as does gallowEntry below.
		/// </summary>
		private bool gUserConfigActive = false; 

		private bool gallowEntry = false; // used for user config load ,must use the LockUserInputs 
		// prior to issuing the Config.FetchData, and UnLockUserInputs after the Fetch is complete.

		public bool daily_def_chk = false;
		/// <summary>
		/// Like daily_def_chk above, the weekly and monthly check flags start false and are public.
		/// </summary>
		public bool weekly_def_chk = false;
		public bool monthly_def_chk = false;

		public bool daily_lin_exp = false; // used for tracking profile type
		public bool weekly_lin_exp = false;
		public bool monthly_lin_exp = false;
		/// <summary>
		/// Starts at 0, which is not one of the three codes listed in the comment that follows.
		/// </summary>
		private int profile_type = 0; // used for tracking profiles -- 3 types: customized profiles (1), linear ramp profiles (2), and 
											//  exponential ramp profiles (3)

		public string daily_location = @"C:\Seasoning_Profiles\Daily";
		/// <summary>
		/// Absolute paths on drive C; this one and the monthly path end with a backslash, while
		/// daily_location above does not.
		/// </summary>
		public string weekly_location = @"C:\Seasoning_Profiles\Weekly\";
		public string monthly_location = @"C:\Seasoning_Profiles\Monthly\";

		/// <summary>
		/// A WinForms timer, so its Tick events run on the UI thread; the constructor hands it to
		/// Communications.
		/// </summary>
		private System.Windows.Forms.Timer CommandPoller;
		/// <summary>
		/// Public SerialPort, reachable from any class that holds this form.
		/// </summary>
		public System.IO.Ports.SerialPort serialPort1;
		/// <summary>
		/// Menu items, like every control declared below, have no initializer in this class body,
		/// so each is null until InitializeComponent assigns it.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem variousControlToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem disableAutoUpdateToolStripMenuItemToolStripMenuItem;
		/// <summary>
		/// Public, unlike the status labels after it, so classes holding this form can write text
		/// to it and reach statusStrip1.
		/// </summary>
		public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		public System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
		private System.Windows.Forms.GroupBox groupBox3;
		private NationalInstruments.UI.WindowsForms.Thermometer thermometer1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.GroupBox groupBox18;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay4;
		private NationalInstruments.UI.WindowsForms.NumericEdit numericEdit2;
		private NationalInstruments.UI.WindowsForms.Knob knob2;
		private System.Windows.Forms.TabPage MainControl;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label12;
		private NationalInstruments.UI.WindowsForms.Led led_SmallFilConfirm;
		private NationalInstruments.UI.WindowsForms.Led led_LargeFilConfirm;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label9;
		private NationalInstruments.UI.WindowsForms.Led led_filenable;
		private NationalInstruments.UI.WindowsForms.Led led_XrayStat1;
		private System.Windows.Forms.Label label16;
		private NationalInstruments.UI.WindowsForms.Led led_Prewarn;
		private System.Windows.Forms.Label label11;
		private NationalInstruments.UI.WindowsForms.Led led_Intlk1;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox Box_ExpoTime;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.GroupBox groupBox15;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_KV_Fdbk;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.GroupBox groupBox14;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_mAFdBk;
		private System.Windows.Forms.TabPage Status;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label1;
		private NationalInstruments.UI.WindowsForms.Led led_PowerOn;
		private System.Windows.Forms.Label label2;
		private NationalInstruments.UI.WindowsForms.Led led_xraystat2;
		private NationalInstruments.UI.WindowsForms.Led led_SupplyReady;
		private NationalInstruments.UI.WindowsForms.Led led_UC;
		private NationalInstruments.UI.WindowsForms.Led led_OC;
		private NationalInstruments.UI.WindowsForms.Led led_TempApproach;
		private NationalInstruments.UI.WindowsForms.Led led_FilOn;
		private System.Windows.Forms.Label label3;
		private NationalInstruments.UI.WindowsForms.Led led_Prewarn2;
		private System.Windows.Forms.Label label4;
		private NationalInstruments.UI.WindowsForms.Led led_PSFault2;
		private System.Windows.Forms.Label label5;
		private NationalInstruments.UI.WindowsForms.Led led_UV;
		private System.Windows.Forms.Label label6;
		private NationalInstruments.UI.WindowsForms.Led led_intlks;
		private NationalInstruments.UI.WindowsForms.Led led_OP;
		private NationalInstruments.UI.WindowsForms.Led led_OV;
		private NationalInstruments.UI.WindowsForms.Led led_ArcAnode;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private NationalInstruments.UI.WindowsForms.Led led_FilFault;
		private NationalInstruments.UI.WindowsForms.Led led_ArcCathode;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private NationalInstruments.UI.WindowsForms.Led led_InverterFault;
		private NationalInstruments.UI.WindowsForms.Led led_KVDiff;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		private NationalInstruments.UI.WindowsForms.Led led_mADiff;
		private NationalInstruments.UI.WindowsForms.Led led_OT;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.TabPage FilamentLocalControl;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.PictureBox WarningPic;
		private System.Windows.Forms.Label label32;
		/// <summary>
		/// A BackgroundWorker runs its DoWork handler on a thread pool thread, so controls must not
		/// be touched directly there; ProgressChanged and RunWorkerCompleted are raised on the
		/// creating thread when it has a synchronization context.
		/// </summary>
		private System.ComponentModel.BackgroundWorker CommunicationThread;
		private NationalInstruments.UI.WindowsForms.Led led_Intlk2;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TabPage UserConfigs;
		private System.Windows.Forms.GroupBox groupBox20;
		private System.Windows.Forms.TabPage FactoryConfigs;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_FilFdBk;
		private System.Windows.Forms.GroupBox groupBox28;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_PreheatProgFdBk;
		private System.Windows.Forms.GroupBox groupBox27;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_LimitProgFdBk;
		private System.Windows.Forms.GroupBox groupBox26;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_mAProgFdBk;
		private System.Windows.Forms.GroupBox groupBox19;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_KVProgFdBk;
		private System.Windows.Forms.GroupBox grpbx_Local;
		private System.Windows.Forms.GroupBox groupBox29;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_mAAnodeFdBk;
		private System.Windows.Forms.Button btn_ResetFaults;
		private System.Windows.Forms.Label label23;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay12;
		private System.Windows.Forms.Label label22;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay11;
		private System.Windows.Forms.Label label21;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay10;
		private System.Windows.Forms.Label label20;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay9;
		private System.Windows.Forms.Label label19;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay8;
		private System.Windows.Forms.Label label18;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay7;
		private System.Windows.Forms.GroupBox groupBox31;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.GroupBox groupBox32;
		private System.Windows.Forms.GroupBox groupBox33;
		private NationalInstruments.UI.WindowsForms.Led led_FilSelectionFault;
		private NationalInstruments.UI.WindowsForms.Led led_CathodeTemp;
		private System.Windows.Forms.Label label67;
		private NationalInstruments.UI.WindowsForms.Led led_CathodeInvFault;
		private System.Windows.Forms.Label label68;
		private NationalInstruments.UI.WindowsForms.Led led_CathodeCableConnect;
		private System.Windows.Forms.Label label70;
		private NationalInstruments.UI.WindowsForms.Led led_CathodeACLineFault;
		private System.Windows.Forms.Label label72;
		private NationalInstruments.UI.WindowsForms.Led led_CathodeDCRailMon;
		private System.Windows.Forms.Label label74;
		private NationalInstruments.UI.WindowsForms.Led led_WatchDogFault;
		private System.Windows.Forms.Label label78;
		private NationalInstruments.UI.WindowsForms.Led led_LVPSPOS15;
		private System.Windows.Forms.Label label77;
		private NationalInstruments.UI.WindowsForms.Led led_LVPSNeg15;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.GroupBox groupBox34;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_KVOVPercent;
		private System.Windows.Forms.GroupBox groupBox35;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_Prewarn;
		private System.Windows.Forms.GroupBox groupBox39;
		private System.Windows.Forms.GroupBox groupBox38;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_ArcCount;
		private System.Windows.Forms.GroupBox groupBox37;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_mARamp;
		private System.Windows.Forms.GroupBox groupBox36;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_KVRamp;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_QuenchTime;
		private System.Windows.Forms.GroupBox groupBox42;
		private System.Windows.Forms.Button btn_UserParamters;
		private System.Windows.Forms.ToolStripMenuItem reStartGUIToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox43;
		private System.Windows.Forms.Button btn_PowerFilLimitSettings;
		private System.Windows.Forms.Button btn_PowerLimit;
		private System.Windows.Forms.Button btn_PreheatLimit;
		private System.Windows.Forms.GroupBox groupBox44;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.Label label81;
		private System.Windows.Forms.Label label80;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_SmallFilLimit;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_LargeFilLimit;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_SmallPreheatLimit;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_LargePreheatLimit;
		private System.Windows.Forms.Label label84;
		private System.Windows.Forms.Label label85;
		private System.Windows.Forms.Label label83;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Button btn_Refresh;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label17;
		private NationalInstruments.UI.WindowsForms.Switch btn_LrgSmlFilControl;
		private System.Windows.Forms.Label label33;
		private NationalInstruments.UI.WindowsForms.Switch btn_FilOnOffControl;
		private System.Windows.Forms.Label lbl_EcrModeStat;
		private NationalInstruments.UI.WindowsForms.Led led_ECRModeStat;
		private System.Windows.Forms.Button btn_FilParamters;
		private System.Windows.Forms.TabPage MiscInfo;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.Label label63;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay mssd_Neg15;
		private System.Windows.Forms.Label label64;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay mssd_Pos15;
		private System.Windows.Forms.GroupBox UnitScalings;
		private System.Windows.Forms.GroupBox groupBox25;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txt_FilADScalings;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox txt_maADScalings;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox txt_PreheatADScalings;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.TextBox txt_KVADScalings;
		private System.Windows.Forms.GroupBox groupBox24;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txt_FilDACScalings;
		private System.Windows.Forms.TextBox txt_mADACScalings;
		private System.Windows.Forms.TextBox txt_PreheatScalings;
		private System.Windows.Forms.TextBox txt_KVDACScalings;
		private System.Windows.Forms.GroupBox groupBox2;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay mssd_Temperature;
		private System.Windows.Forms.Label label43;
		private NationalInstruments.UI.WindowsForms.Thermometer thermometer2;
		private NationalInstruments.UI.WindowsForms.Led led_AnodeDCRailMon;
		private System.Windows.Forms.Label label75;
		private NationalInstruments.UI.WindowsForms.Led led_AnodeACLineMonFault;
		private System.Windows.Forms.Label label73;
		private NationalInstruments.UI.WindowsForms.Led led_AnodeCableConnect;
		private System.Windows.Forms.Label label71;
		private NationalInstruments.UI.WindowsForms.Led led_AnodeInvFault;
		private System.Windows.Forms.Label label69;
		private NationalInstruments.UI.WindowsForms.Led led_AnodeTemp;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.TabPage ShowErrors;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.PictureBox pictureBox5;
		/// <summary>
		/// A separate WinForms timer from CommandPoller and tmr_OneShotProfile; each has its own
		/// interval and Tick handler.
		/// </summary>
		private System.Windows.Forms.Timer tmr_ExposureTime;
		private System.Windows.Forms.GroupBox groupBox16;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_ExpoTime;
		private System.Windows.Forms.GroupBox groupBox23;
		private NationalInstruments.UI.WindowsForms.Switch btn_MaxmA;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.Label label24;
		private NationalInstruments.UI.WindowsForms.Led led_InternalIntlk;
		private System.Windows.Forms.Label label86;
		private System.Windows.Forms.GroupBox groupBox45;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.TextBox txt_DSP_PartNum;
		private System.Windows.Forms.Label label90;
		private System.Windows.Forms.TextBox txt_FPGA_BuildNum;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.TextBox txt_FPGA_PartNum;
		private System.Windows.Forms.Label label89;
		private System.Windows.Forms.TextBox txt_DSP_Build;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.GroupBox groupBox46;
		private System.Windows.Forms.Button btn_ProgramBoard;
		private System.Windows.Forms.ListBox list_UnitModels;
		private System.Windows.Forms.ListBox list_Polarity;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel panel_factoryconfigs;
		/// <summary>
		/// Passed together with tabcontrol1 to the ErrorLogger constructor, so it must already be
		/// assigned when that call runs.
		/// </summary>
		private System.Windows.Forms.ListBox ErrorList;
		/// <summary>
		/// Shares its name with the Communications type; in the constructor's new
		/// Communications(...), C# resolves the name as a type, so the helper class is built and
		/// this tab page is left alone.
		/// </summary>
		private System.Windows.Forms.TabPage Communications;
		private System.Windows.Forms.GroupBox groupBox47;
		private System.Windows.Forms.RadioButton radiobtn_Rs232;
		private System.Windows.Forms.ListBox list_Rs232;
		private System.Windows.Forms.RadioButton radiobtn_Ethernet;
		private System.Windows.Forms.RadioButton radiobtn_USB;
		private System.Windows.Forms.ListBox list_Baudrate;
		private System.Windows.Forms.ListBox list_DataBits;
		private System.Windows.Forms.Button btn_SaveCom;
		private System.Windows.Forms.ListBox list_StopBits;
		private System.Windows.Forms.ListBox list_Parity;
		private System.Windows.Forms.GroupBox groupBox49;
		private System.Windows.Forms.Label label93;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.TextBox txt_IPaddress;
		private System.Windows.Forms.TextBox txt_PortNumber;
		private System.Windows.Forms.GroupBox groupBox48;
		private System.Windows.Forms.Button btn_saveEthernet;
		private System.Windows.Forms.Button btn_ClearErrors;
		private NationalInstruments.UI.WindowsForms.Led led_PSFault1;
		private System.Windows.Forms.Label label15;
		private NationalInstruments.UI.WindowsForms.Switch btn_DisableFaults;
		private System.Windows.Forms.GroupBox groupBox50;
		private System.Windows.Forms.Label label95;
		private System.Windows.Forms.Label label94;
		private System.Windows.Forms.GroupBox groupBox51;
		private System.Windows.Forms.CheckBox chk_WatchDog;
		private System.Windows.Forms.CheckBox chk_FilFault;
		private System.Windows.Forms.CheckBox chk_LVPS;
		private System.Windows.Forms.CheckBox chk_UnderKV;
		private System.Windows.Forms.CheckBox chk_CableConnect;
		private System.Windows.Forms.CheckBox chk_OvrKV;
		private System.Windows.Forms.CheckBox chk_CurrentSense;
		private System.Windows.Forms.Button btn_IndiviFaults;
		private System.Windows.Forms.GroupBox groupBox52;
		private System.Windows.Forms.Label label96;
		private System.Windows.Forms.Label label97;
		private NationalInstruments.UI.WindowsForms.Switch btn_ECRMode;
		/// <summary>
		/// The same name clash as the Communications tab: new Seasoning(...) in the constructor
		/// names the type, not this TabPage.
		/// </summary>
		private System.Windows.Forms.TabPage Seasoning;
		private System.Windows.Forms.Label label59;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay mssd_DCRailAnode;
		private System.Windows.Forms.Label label99;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay mssd_ACRailAnode;
		private System.Windows.Forms.Label label98;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay mssd_KVmonAnode;
		private System.Windows.Forms.Label label62;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay mssd_DCRailCath;
		private System.Windows.Forms.Label label61;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay mssd_ACLineCath;
		private System.Windows.Forms.Label label60;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay mssd_KVmonCath;
		private System.Windows.Forms.GroupBox groupBox55;
		private System.Windows.Forms.GroupBox groupBox56;
		private System.Windows.Forms.GroupBox groupBox57;
		private NationalInstruments.UI.WindowsForms.Led led_HVInvReady;
		private System.Windows.Forms.Label lbl_HVReady;
		private System.Windows.Forms.CheckBox chk_KvDiff;
		private System.Windows.Forms.CheckBox chk_maDiff;
		/// <summary>
		/// This control and the public ones after it can be reached through any reference to this
		/// form, such as the references Seasoning, EULA and OneShotProfile receive.
		/// </summary>
		public System.Windows.Forms.GroupBox groupBox5;
		public System.Windows.Forms.Button btn_ExposureTimeSet;
		public System.Windows.Forms.Button btn_KVSet;
		public System.Windows.Forms.Button btn_mASet;
		public System.Windows.Forms.GroupBox box_UserControls;
		/// <summary>
		/// Public, so a class given this form can read or fill its rows.
		/// </summary>
		public System.Windows.Forms.DataGridView SeasoningGrid;
		public System.Windows.Forms.RadioButton radio_WeeklySeasoning;
		public System.Windows.Forms.RadioButton radio_DailySeasoning;
		public System.Windows.Forms.RadioButton radio_MonthlySeasoning;
		public System.Windows.Forms.MenuStrip menuStrip1;
		public System.Windows.Forms.Button btn_StartSeasoning;
		public System.Windows.Forms.GroupBox groupBox53;
		public System.Windows.Forms.GroupBox groupBox54;
		public System.Windows.Forms.GroupBox groupBox10;
		public System.Windows.Forms.GroupBox groupBox40;
		public System.Windows.Forms.GroupBox groupBox41;
		public System.Windows.Forms.Label label100;
		private System.Windows.Forms.GroupBox groupBox59;
		public System.Windows.Forms.Label label102;
		public System.Windows.Forms.TextBox txt_LastSeasoning;
		public System.Windows.Forms.Label label105;
		public System.Windows.Forms.TextBox txt_TimeSinceLastSeason;
		public System.Windows.Forms.Label label106;
		public System.Windows.Forms.TextBox txt_SeasoningStatus;
		public System.Windows.Forms.Button btn_Bypass;
		public System.Windows.Forms.GroupBox box_date;
		public System.Windows.Forms.CheckBox chk_FilOnDuringSeasoning;
		public System.Windows.Forms.GroupBox box_AdvancedSeasonSettings;
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		private System.Windows.Forms.GroupBox grpbx_Remote;
		private System.Windows.Forms.Button btn_ReqKVSet;
		private System.Windows.Forms.GroupBox groupBox21;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay1;
		private System.Windows.Forms.GroupBox groupBox58;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay2;
		private System.Windows.Forms.GroupBox groupBox60;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay MSSD_KVProg;
		private System.Windows.Forms.GroupBox groupBox61;
		private Teroid.MultiSegmentDisplay.MultiSegmentDisplay multiSegmentDisplay5;
		private System.Windows.Forms.ToolStripMenuItem changeFirmwareBaudRateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingCommunicationsDemoToolStripMenuItem;
		private System.Windows.Forms.CheckBox chkbx_ArcQuenchScheme;
		private System.Windows.Forms.Button btn_SimulateArc;
		private System.Windows.Forms.ToolStripMenuItem oneShotSetupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openAOneShotProfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem createAOneShotProfileToolStripMenuItem;
		/// <summary>
		/// Given to both ErrorLogger and Communications in the constructor, so both refer to this
		/// one tab control.
		/// </summary>
		public System.Windows.Forms.TabControl tabcontrol1;
		public System.Windows.Forms.Button btn_SaveOneShot;
		/// <summary>
		/// Public, so any class given this form, OneShotProfile among them, can start or stop it.
		/// </summary>
		public System.Windows.Forms.Timer tmr_OneShotProfile;
		public System.Windows.Forms.GroupBox box_HVControl;
		private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem russianToolStripMenuItem;
		public System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.ToolStripMenuItem switchToTouchscreenGUIToolStripMenuItem;
		private System.Windows.Forms.CheckBox chkbx_filEnable;
		private System.Windows.Forms.TextBox seasoning_inprogress_tb;
		private System.Windows.Forms.Label seasoning_blink_lbl;
		private System.Windows.Forms.Button btn_saveMonthlyProf;
		private System.Windows.Forms.Button btn_createMonthlyProf;
		private System.Windows.Forms.Button btn_saveWeeklyProf;
		private System.Windows.Forms.Button btn_createWeeklyProf;
		private System.Windows.Forms.Button btn_saveDailyProf;
		private System.Windows.Forms.Button btn_createDailyProf;
		private System.Windows.Forms.GroupBox groupBox63;
		private System.Windows.Forms.GroupBox groupBox62;
		private System.Windows.Forms.GroupBox groupBox30;
		private System.Windows.Forms.CheckBox cb_daily_exp;
		public System.Windows.Forms.CheckBox cb_daily_lin;
		private System.Windows.Forms.CheckBox cb_weekly_exp;
		public System.Windows.Forms.CheckBox cb_weekly_lin;
		private System.Windows.Forms.CheckBox cb_monthly_exp;
		public System.Windows.Forms.CheckBox cb_monthly_lin;
		private System.Windows.Forms.CheckBox cb_daily_cust;
		private System.Windows.Forms.CheckBox cb_weekly_cust;
		private System.Windows.Forms.CheckBox cb_monthly_cust;
		private System.Windows.Forms.DataGridViewTextBoxColumn step;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.CheckBox chk_StandbyEnb;
		/// <summary>
		/// Its text is replaced by a placeholder at the end of the constructor, overriding any text
		/// set in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Button loadTubeBtn;
		private System.Windows.Forms.GroupBox groupBox64;
		private System.Windows.Forms.Label label101;
		private System.Windows.Forms.Button reset_hours_btn;
		private System.Windows.Forms.TextBox txt_totalHoursOn;
		private System.Windows.Forms.Button btn_openDailyProf;
		private System.Windows.Forms.Button btn_openMonthlyProf;
		private System.Windows.Forms.Button btn_openWeeklyProf;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_ExpoTime;
		private NationalInstruments.UI.WindowsForms.Knob Dial_ExpoTime;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_KVSet;
		private NationalInstruments.UI.WindowsForms.Knob Dial_SetKV;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_mASet;
		private NationalInstruments.UI.WindowsForms.Knob Dial_SetmA;
		private NationalInstruments.UI.WindowsForms.Switch btn_HVControl;
		private NationalInstruments.UI.WindowsForms.Switch btn_ExpoEnable;
		private NationalInstruments.UI.WindowsForms.Led led_Seasoning;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_maxKV;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_maxmA;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_LargePowerLimit;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_SmallPowerLimit;
		private NationalInstruments.UI.WindowsForms.NumericEdit Input_WDTVal;
		/// <summary>
		/// Explicitly null here; it stays null unless InitializeComponent assigns a container.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// As a field initializer this runs before the constructor body. It looks up resources
		/// named XRV.resources.strings in the executing assembly, and a missing resource shows up
		/// only when a string is requested, as MissingManifestResourceException.
		/// </summary>
		ResourceManager resource = new ResourceManager("XRV.resources.strings", System.Reflection.Assembly.GetExecutingAssembly());
	
		/// <summary>
		/// The order is: controls, then culture, then helpers that are given controls, then tube
		/// data, with the tube button text last.
		/// </summary>
		public XRVMainForm()
		{
			// Runs first because ErrorList, tabcontrol1, CommandPoller and loadTubeBtn have no
			// initializer in this class and would still be null when passed on or used below.
			InitializeComponent();
			// Runs after the controls exist and before any helper object is created.
			DetermineCulture(); // determines what language package, if any is in place. Default is English
			// One try block covers all nine helper constructors. The first one that throws skips
			// the rest, leaving them null, and construction still goes on after the message.
			try 
			{
				inputBox = new InputBoxDialog();
				// Gets ErrorList and tabcontrol1 from this form; the later helpers take this
				// instance instead of building their own.
				errorlogger = new ErrorLogger(ErrorList, tabcontrol1);
				outputMessage = new CommandBuilder("");
				Coms = new Communications(errorlogger, CommandPoller, tabcontrol1, this);
				UserSettings = new SerialSettings();
				// Seasoning and OneShotProfile below receive the same errorlogger as
				// Communications, plus this form.
				TubeSeasoning = new Seasoning(errorlogger, this);
				EULA_Form = new EULA(this);
				About = new AboutBox1();
				OneShot = new OneShotProfile(errorlogger, this);
			} 
			catch (Exception e)
			{
				// Exception.ToString gives the type, message and stack trace; the box is modal,
				// and after it closes construction moves on to the tube data lookup.
				MessageBox.Show(e.ToString());
			}
			
			// A relative path with a trailing backslash, resolved against the process's current
			// directory rather than the executable's folder.
			string libLoc = @".\Tube Data\";
			if (Directory.Exists(libLoc))
			{
				// Used when the folder exists under the current directory; the relative text is
				// passed to TubeData as it is.
				tubeData = new TubeData(libLoc);
			}
			else
			{
				// Goes two levels up from the current directory: C:\App\bin\Debug gives C:\App,
				// and the next line turns that into C:\App\Tube Data. At a drive root, or one
				// level below it, GetParent returns null and the ToString call throws outside the
				// try block.
				libLoc = (Directory.GetParent(Directory.GetParent(Directory.GetCurrentDirectory()).ToString()).ToString());
				// Appended without a trailing backslash, unlike the first path above, which ends
				// in one.
				libLoc += @"\Tube Data";
				// This second path is not checked with Directory.Exists before TubeData receives
				// it.
				tubeData = new TubeData(libLoc);
			}
			// Set outside the try block, so it runs even when a helper constructor failed.
			loadTubeBtn.Text = "(no tube type selected)";
		}



		/// <summary>
		/// Private method with an empty body; calling it changes nothing, and the constructor does
		/// not call it.
		/// </summary>
		private void DeterminScreenResolution() 
		{ 
		}
	}
}
