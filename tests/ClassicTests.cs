using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using PowerSupplyStandIn;
using Teroid.MultiSegmentDisplay;
using XRV;
using Xunit;

// The classic window's jobs (C1..C10 in JOBS.md), each through the real XRVMainForm started with
// Classic.dat and talking to the power-supply stand-in, then the rules those jobs rest on.
public class ClassicTests : IDisposable
{
    XRVMainForm form;
    readonly List<System.Windows.Forms.Timer> operators = new List<System.Windows.Forms.Timer>();
    readonly List<string> answered = new List<string>();
    readonly List<string> unexpected = new List<string>();

    /// <summary>
    /// The stand-in, on the small focal spot: at start the window then has no focal spot change
    /// to send (a change from the switch's initial position sends 32 and its reply opens a message
    /// box). A dialog nobody expected is closed after a few seconds and fails the test.
    /// </summary>
    Unit Supply()
    {
        Unit supply = Harness.Supply();
        supply.LargeFilament = false;
        Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
        System.Windows.Forms.Timer sweeper = new System.Windows.Forms.Timer { Interval = 200 };
        sweeper.Tick += delegate
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
            {
                if (!seen.ContainsKey(dialog))
                    seen[dialog] = DateTime.Now;
                else if (DateTime.Now - seen[dialog] > TimeSpan.FromSeconds(5))
                {
                    unexpected.Add(Says(dialog));
                    Harness.Click((Control)(dialog.CancelButton ?? dialog.AcceptButton));
                }
            }
        };
        operators.Add(sweeper);
        sweeper.Start();
        return supply;
    }

    static string SeasonedAgo(double hours)
    {
        return "Seasoning.dat=" + DateTime.Now.AddHours(-hours).ToString(new CultureInfo("en-US")) + ",True,1,False";
    }

    public void Dispose()
    {
        foreach (System.Windows.Forms.Timer timer in operators)
            timer.Dispose();
        if (form != null)
            form.Dispose();
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        Assert.Empty(unexpected);
    }

    T F<T>(string name)
    {
        return Harness.Field<T>(form, name);
    }

    /// <summary>
    /// Shows the classic window as Program does, answering the licence with I Accept.
    /// </summary>
    void Show()
    {
        form = new XRVMainForm();
        Harness.Click<EULA>("I Accept");
        form.Show();
    }

    /// <summary>
    /// Starts in a folder linked to the unit over Ethernet (or as the extra files say) and waits
    /// for the start-up queries (28 and 27 fill the user maximum kV) and the first status (22,
    /// which confirms one focal spot).
    /// </summary>
    void Start(Unit supply, params string[] files)
    {
        Harness.LinkedFolder(supply, new[] { "Classic.dat" }.Concat(files).ToArray());
        Show();
        Ready(supply);
    }

    void Ready(Unit supply)
    {
        Assert.True(Harness.Pump(() => F<NumericEdit>("Input_maxKV").Value == supply.MaxKV
            && (Lit("led_SmallFilConfirm") || Lit("led_LargeFilConfirm"))));
    }

    /// <summary>
    /// The operator: answers the next program dialog that matches by clicking the button.
    /// </summary>
    void Answer(Func<Form, bool> which, string button, Action<Form> before = null)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
            {
                Button target = dialog.Visible && which(dialog) ? Harness.Find<Button>(dialog, b => b.Text == button) : null;
                if (target != null)
                {
                    timer.Stop();
                    if (before != null)
                        before(dialog);
                    answered.Add(Says(dialog));
                    Harness.Click(target);
                    return;
                }
            }
        };
        operators.Add(timer);
        timer.Start();
    }

    static string Says(Form dialog)
    {
        return dialog.GetType().Name == "MessageBoxForm" ? Harness.Field<string>(dialog, "msgbox_text") : dialog.Text;
    }

    void Message(string text, string button)
    {
        Answer(f => f.GetType().Name == "MessageBoxForm" && Says(f).Contains(text), button);
    }

    void Input(string reply)
    {
        Harness.Click<InputBoxDialog>("OK", box => box.DefaultValue = reply);
    }

    /// <summary>
    /// Answers Mono's file dialog: goes to the file's folder (its last folder may be gone), types
    /// the name and clicks Save or Open.
    /// </summary>
    void ChooseFile(string button, string path)
    {
        Answer(f => f.GetType().Name == "DialogForm", button, f =>
        {
            object view = typeof(FileDialog).GetField("mwfFileView", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(Harness.Field<object>(f, "owner"));
            view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) })
                .Invoke(view, new object[] { null, Path.GetDirectoryName(path) });
            Harness.Find<ComboBox>(f, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown)
                .Text = Path.GetFileName(path);
        });
    }

    bool Answered(string text)
    {
        return answered.Any(a => a.Contains(text));
    }

    /// <summary>
    /// The operator clicks a button or a switch, on its own tab; a disabled one cannot be clicked.
    /// </summary>
    void Press(string name)
    {
        Control control = F<Control>(name);
        Assert.True(control.Enabled, name + " is disabled");
        for (Control parent = control.Parent; parent != null; parent = parent.Parent)
        {
            TabPage page = parent as TabPage;
            if (page != null && F<TabControl>("tabcontrol1").SelectedTab != page)
                F<TabControl>("tabcontrol1").SelectedTab = page;
        }
        Harness.Click(control);
    }

    void Menu(string name)
    {
        F<ToolStripMenuItem>(name).PerformClick();
    }

    bool Lit(string led)
    {
        return F<Led>(led).Value;
    }

    string Shows(string display)
    {
        return F<MultiSegmentDisplay>(display).DisplayText;
    }

    /// <summary>
    /// What the window shows as sent (its TX status text) from now on.
    /// </summary>
    List<string> Sent()
    {
        List<string> sent = new List<string>();
        ToolStripStatusLabel tx = F<ToolStripStatusLabel>("toolStripStatusLabel2");
        tx.TextChanged += delegate { sent.Add(tx.Text); };
        return sent;
    }

    bool Logged(string text)
    {
        return F<ListBox>("ErrorList").Items.Cast<object>().Any(item => item.ToString().StartsWith(text));
    }

    // C1 Start: the licence is asked at every start; I Decline closes the window, I Accept opens
    // the link saved in ComType.dat, and without that file the Communications tab is shown.
    [Fact]
    public void StartAsksTheLicenceThenOpensTheSavedLink()
    {
        Unit supply = Supply();
        Harness.Folder("Classic.dat", SeasonedAgo(0));
        form = new XRVMainForm();
        Harness.Click<EULA>("I Decline");
        try { form.Show(); } catch (ObjectDisposedException) { }
        Assert.True(form.IsDisposed);

        Show();
        Assert.Same(F<TabPage>("Communications"), F<TabControl>("tabcontrol1").SelectedTab);
        Assert.False(F<System.Windows.Forms.Timer>("CommandPoller").Enabled);
        form.Dispose();

        Start(supply);
        Assert.True(Harness.Pump(() => form.Text.Contains("XRV160P600") && Lit("led_PowerOn")));
        Assert.Equal("ETHERNET", F<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
    }

    // C2 Communications tab: RS-232 settings are saved and the failed open is reported, USB and
    // Ethernet are saved and reach the unit, the firmware baud rate goes out as 07, and the error
    // log lists errors (also in data_log.txt) until Clear.
    [Fact]
    public void CommunicationsTabSavesEachLink()
    {
        Unit supply = Supply();
        Harness.Folder("Classic.dat", SeasonedAgo(0));
        Show();
        F<RadioButton>("radiobtn_Rs232").Checked = true;
        // The machine's ports are listed; this one cannot be opened.
        ListBox ports = F<ListBox>("list_Rs232");
        ports.Items.Add("/dev/xrv-missing");
        ports.SelectedIndex = ports.Items.Count - 1;
        F<ListBox>("list_Baudrate").SelectedIndex = 1;
        F<ListBox>("list_DataBits").SelectedIndex = 2;
        F<ListBox>("list_Parity").SelectedIndex = 1;
        F<ListBox>("list_StopBits").SelectedIndex = 1;
        Message("There was a problem connecting to /dev/xrv-missing", "OK");
        Press("btn_SaveCom");
        Assert.True(Answered("There was a problem connecting"));
        Assert.Equal(new[] { "SERIAL", "/dev/xrv-missing", "115200", "8", "NONE", "One" }, File.ReadAllLines("ComType.dat"));

        ToolStripStatusLabel rx = F<ToolStripStatusLabel>("toolStripStatusLabel3");
        F<RadioButton>("radiobtn_USB").Checked = true;
        Assert.Equal(new[] { "USB" }, File.ReadAllLines("ComType.dat"));
        Assert.True(Harness.Pump(() => rx.Text.StartsWith("RX22,")));

        F<RadioButton>("radiobtn_Ethernet").Checked = true;
        F<TextBox>("txt_IPaddress").Text = "127.0.0.1";
        F<TextBox>("txt_PortNumber").Text = supply.EthernetPort.ToString();
        Press("btn_saveEthernet");
        Assert.Equal(new[] { "ETHERNET", supply.EthernetPort.ToString(), "127.0.0.1" }, File.ReadAllLines("ComType.dat"));
        // Unchecking USB on the way neither saves nor opens it again.
        Assert.True(F<RadioButton>("radiobtn_Ethernet").Checked && F<TextBox>("txt_IPaddress").Enabled);
        rx.Text = "";
        Assert.True(Harness.Pump(() => rx.Text.StartsWith("RX22,")));

        Input("9600");
        Message("Once you click ok, you will loose communications", "OK");
        Message("Baud rate Change successful", "OK");
        Menu("changeFirmwareBaudRateToolStripMenuItem");
        Assert.True(Harness.Pump(() => Answered("Baud rate Change successful")));

        supply.Execute("fault 3");
        Assert.True(Harness.Pump(() => Logged("Over Voltage Fault!")));
        Assert.Same(F<TabPage>("Status"), F<TabControl>("tabcontrol1").SelectedTab);
        Assert.Contains("Over Voltage Fault!", File.ReadAllText("data_log.txt"));
        Press("btn_ClearErrors");
        Assert.Empty(F<ListBox>("ErrorList").Items);
    }

    // C3 Main control: values typed into the numeric edits and turned on the knobs are sent with
    // Set (0 kV as 0), max mA fills in the mA for the power limit, the HV switch sends 98, a timed
    // exposure counts down and switches HV off, Simulate Arc (34) and Reset Faults (31) reach the
    // unit, Request reads the kV program back, and a silent unit raises the lost-comms prompt (USB
    // link).
    [Fact]
    public void MainControlDrivesTheUnit()
    {
        Unit supply = Supply();
        Start(supply, "ComType.dat=USB");
        List<string> sent = Sent();
        Press("btn_KVSet");
        Assert.True(Harness.Pump(() => sent.Any(t => t.Contains("10,0,"))));
        F<NumericEdit>("Input_KVSet").Value = 120;
        Press("btn_KVSet");
        F<NumericEdit>("Input_mASet").Value = 2;
        Press("btn_mASet");
        Assert.True(Harness.Pump(() => supply.KVSet == 3071 && supply.mASet == 2048));

        F<Knob>("Dial_SetKV").Value = 100;
        Press("btn_KVSet");
        Assert.True(Harness.Pump(() => supply.KVSet == 2559));
        Press("btn_MaxmA");
        Press("btn_KVSet");
        // The small focal spot's 300 W at 100 kV, less 0.2 mA.
        Assert.True(Harness.Pump(() => supply.mASet == 2867));

        Press("btn_HVControl");
        Assert.True(Harness.Pump(() => supply.HVOn && Lit("led_XrayStat1")));
        Press("btn_ExpoEnable");
        F<NumericEdit>("Input_ExpoTime").Value = 2;
        Press("btn_ExposureTimeSet");
        Assert.True(Harness.Pump(() => Shows("MSSD_ExpoTime") == "1 S"));
        Assert.True(Harness.Pump(() => !supply.HVOn && !F<Switch>("btn_HVControl").Value));

        Press("btn_SimulateArc");
        Assert.True(Harness.Pump(() => supply.Faults[12] && Lit("led_ArcAnode")));
        Press("btn_ResetFaults");
        Assert.True(Harness.Pump(() => !supply.Faults[12] && !Lit("led_ArcAnode")));
        Press("btn_ReqKVSet");
        Assert.True(Harness.Pump(() => Shows("MSSD_KVProg") == "100KV"));

        supply.Stop();
        Message("The power supply is not responding", "Yes");
        Assert.True(Harness.Pump(() => Answered("The power supply is not responding")));
        // After Yes the link is reopened and the silent ticks are counted afresh.
        answered.Clear();
        Message("The power supply is not responding", "No");
        Message("To Re-Establish Coms", "OK");
        Assert.False(Harness.Pump(() => answered.Count > 0, 1500));
    }

    // C4 Status, faults and misc info: LEDs, readbacks, monitors, scalings and versions follow the
    // unit; an open interlock and a fault raised at the unit light up and clear again.
    [Fact]
    public void StatusAndInfoFollowTheUnit()
    {
        Unit supply = Supply();
        Start(supply, "ComType.dat=USB");
        Assert.True(Harness.Pump(() => F<TextBox>("txt_DSP_PartNum").Text == "DSP5009-3" && F<TextBox>("txt_FPGA_BuildNum").Text == "R2.01"
            && Shows("mssd_Pos15") == "15" && Shows("mssd_Neg15") == "-15" && Shows("mssd_Temperature") == "35"));
        Assert.Equal("0.03907 V/bit", F<TextBox>("txt_KVDACScalings").Text);
        Assert.Equal("0.04689 V/bit", F<TextBox>("txt_KVADScalings").Text);
        supply.Execute("on");
        Assert.True(Harness.Pump(() => Lit("led_XrayStat1") && F<PictureBox>("WarningPic").Visible
            && Shows("MSSD_KV_Fdbk").StartsWith("80.0")));
        Assert.True(Lit("led_SupplyReady") && !Lit("led_InternalIntlk"));

        supply.Execute("open 2");
        supply.Execute("fault 24");
        Assert.True(Harness.Pump(() => Lit("led_Intlk2") && Lit("led_intlks") && Lit("led_OP") && Lit("led_PSFault1")
            && !Lit("led_XrayStat1")));
        Assert.False(Lit("led_Intlk1") || Lit("led_SupplyReady") || Lit("led_OV"));
        supply.Execute("close 2");
        supply.Execute("clear");
        Assert.True(Harness.Pump(() => !Lit("led_Intlk2") && !Lit("led_intlks") && !Lit("led_OP") && !Lit("led_PSFault1")
            && Lit("led_SupplyReady")));
    }

    // C5 Filament local control: focal spot (32), filament on/off (70) and ECR mode (33) reach
    // the unit and its status comes back.
    [Fact]
    public void FilamentControlsReachTheUnit()
    {
        Unit supply = Supply();
        Start(supply, "ComType.dat=USB");
        Assert.True(Harness.Pump(() => Lit("led_SmallFilConfirm") && F<Switch>("btn_FilOnOffControl").Value));
        Message("Please re-enter values for KV and mA.", "OK");
        Press("btn_LrgSmlFilControl");
        Assert.True(Harness.Pump(() => supply.LargeFilament && Lit("led_LargeFilConfirm") && Answered("Please re-enter")));
        Press("btn_FilOnOffControl");
        Assert.True(Harness.Pump(() => !supply.FilamentOn && !Lit("led_filenable")));
        Press("btn_ECRMode");
        Assert.True(Harness.Pump(() => supply.ECRMode && Lit("led_ECRModeStat")));
    }

    // C6 User configs: the password from the settings opens the tab; user parameters and the
    // power, filament and preheat limits are sent, Refresh reads them back, a tube profile from
    // the Tube Data folder loads and sends its limits, and Reset Hours sends 30.
    [Fact]
    public void UserConfigsSendLimitsAndLoadTubes()
    {
        Unit supply = Supply();
        Harness.LinkedFolder(supply, "Classic.dat");
        Directory.CreateDirectory("Tube Data");
        File.WriteAllText("Tube Data/tubes.ini", "[Tube160]\nbipolar = no\nmaxkv = 150\nmaxma = 3.5\nsmallfocus = 250\nlargefocus = 550\n"
            + "smallmax = 2.5\nlargemax = 3.5\nsmallpreheat = 1.2\nlargepreheat = 1.5\n");
        Show();
        Ready(supply);
        Input("useraccess");
        F<TabControl>("tabcontrol1").SelectedTab = F<TabPage>("UserConfigs");
        Assert.True(F<GroupBox>("groupBox42").Visible && F<GroupBox>("groupBox43").Visible);

        F<NumericEdit>("Input_maxKV").Value = 150;
        Press("btn_UserParamters");
        F<NumericEdit>("Input_LargePowerLimit").Value = 500;
        Press("btn_PowerLimit");
        F<NumericEdit>("Input_LargeFilLimit").Value = 3.5;
        Press("btn_PowerFilLimitSettings");
        F<NumericEdit>("Input_LargePreheatLimit").Value = 1.5;
        Press("btn_PreheatLimit");
        Assert.True(Harness.Pump(() => supply.UserParameters[9] == "3839" && supply.Limits[0] == 500 && supply.Limits[2] == 2389
            && supply.Limits[4] == 1024));
        supply.UserParameters[4] = "7";
        Press("btn_Refresh");
        Assert.True(Harness.Pump(() => F<NumericEdit>("Input_Prewarn").Value == 7));

        Harness.Click<TouchLoad>("Load", load => Harness.Field<ListBox>(load, "listProfiles").SelectedIndex = 0);
        Press("loadTubeBtn");
        Assert.True(Harness.Pump(() => supply.TubeName == "Tube160" && supply.Limits[0] == 550 && supply.Limits[1] == 250
            && supply.UserParameters[10] == "3583" && supply.Limits[3] == 1706 && supply.Limits[5] == 819));

        supply.Execute("on");
        Thread.Sleep(20);
        supply.Execute("off");
        Assert.True(supply.Hours > 0);
        Input("useraccess");
        Press("reset_hours_btn");
        Assert.True(Harness.Pump(() => supply.Hours == 0));
    }

    // C7 Factory configs: the password goes to the unit (36) and its acceptance opens the panel;
    // a model and polarity program the board (37, 93, 08, 39), individual fault checks go out as
    // 35, global fault checking is disabled with 29 only when the warning is answered Yes, and a
    // custom board is programmed from the prompts' defaults.
    [Fact]
    public void FactoryConfigsProgramTheBoard()
    {
        Unit supply = Supply();
        Start(supply);
        Input("factory");
        F<TabControl>("tabcontrol1").SelectedTab = F<TabPage>("FactoryConfigs");
        Assert.True(Harness.Pump(() => F<Panel>("panel_factoryconfigs").Visible));

        F<ListBox>("list_UnitModels").SelectedIndex = 3;
        F<ListBox>("list_Polarity").SelectedIndex = 1;
        Message("You are about to program the control board", "Yes");
        Message("You have successfully programmed the XRV", "OK");
        Press("btn_ProgramBoard");
        Assert.True(Harness.Pump(() => supply.Model == "XRV225N6750" && supply.MaxKV == 225 && supply.MaxmA == 30 && !supply.Bipolar));

        F<CheckBox>("chk_LVPS").Checked = true;
        F<CheckBox>("chk_maDiff").Checked = true;
        Press("btn_IndiviFaults");
        Assert.True(Harness.Pump(() => F<ToolStripStatusLabel>("toolStripStatusLabel2").Text.Contains("35,1,0,0,0,0,0,0,0,1,")));
        Message("You have chosen to disable Fault checking", "Yes");
        Press("btn_DisableFaults");
        Assert.True(Harness.Pump(() => Logged("Global Faults Enabled/disabled")));

        // Reinstated, then No at the next warning keeps fault checking on. Each reply is logged,
        // which shows the Status tab, so the password is asked again on the way back.
        TabControl tabs = F<TabControl>("tabcontrol1");
        List<string> sent = Sent();
        Input("factory");
        Message("Fault checking will be reinstated", "OK");
        Press("btn_DisableFaults");
        Assert.True(Harness.Pump(() => tabs.SelectedTab.Name == "Status"));
        Input("factory");
        Message("You have chosen to disable Fault checking", "No");
        Press("btn_DisableFaults");
        Assert.True(Harness.Pump(() => tabs.SelectedTab.Name == "Status"));
        Assert.True(sent.Last(t => t.Contains("29,")).Contains("29,0") && !F<Switch>("btn_DisableFaults").Value);

        // A custom board with every prompt at its default: the empty wattage takes max kV times max mA.
        Input("factory");
        tabs.SelectedTab = F<TabPage>("FactoryConfigs");
        supply.Model = "";
        F<ListBox>("list_UnitModels").SelectedIndex = 5;
        Message("You are about to program the control board", "Yes");
        Message("Entering Custom Configuration Mode", "OK");
        for (int prompt = 0; prompt < 6; prompt++)
            Harness.Click<InputBoxDialog>("OK");
        Message("You have successfully programmed the XRV", "OK");
        Press("btn_ProgramBoard");
        Assert.True(Harness.Pump(() => supply.Model == "XRV225N6750"));
    }

    // C8 Seasoning: a due daily seasoning locks the HV controls and the other periods and shows
    // the recorded profile type (linear); exponential recalculates it; a created grid is saved and
    // opened again as a profile file (mA capped at the user maximum), then runs row by row through
    // the exposure timer with HV on and the filament off (not asked for during seasoning); the
    // completed run is recorded in Seasoning.dat and hands control back.
    [Fact]
    public void SeasoningRunsTheCreatedProfile()
    {
        Unit supply = Supply();
        supply.Limits[1] = 600;
        Message("Daily seasoning required", "OK");
        Start(supply, SeasonedAgo(9));
        Assert.True(Harness.Pump(() => Answered("Daily seasoning required")));
        Assert.Same(F<TabPage>("Seasoning"), F<TabControl>("tabcontrol1").SelectedTab);
        Assert.False(F<GroupBox>("box_HVControl").Enabled);
        F<RadioButton>("radio_WeeklySeasoning").PerformClick();
        Assert.True(F<RadioButton>("radio_DailySeasoning").Checked && !F<RadioButton>("radio_WeeklySeasoning").Checked);
        DataGridView grid = F<DataGridView>("SeasoningGrid");
        Assert.True(grid.Rows.Count == 41 && (string)grid[1, 1].Value == "82.00" && F<CheckBox>("cb_daily_lin").Checked);
        F<CheckBox>("cb_daily_exp").Checked = true;
        Assert.True(grid.Rows.Count == 41 && (string)grid[1, 1].Value == "94.50" && !F<CheckBox>("cb_daily_lin").Checked);

        Input("two");
        Press("btn_createDailyProf");
        Assert.Equal(41, grid.Rows.Count);
        Input("2");
        Message("The seasoning grid has been populated", "OK");
        Press("btn_createDailyProf");
        Assert.Equal(2, grid.Rows.Count);
        grid[1, 1].Value = 20;
        string file = Path.Combine(Environment.CurrentDirectory, "daily.txt");
        ChooseFile("Save", file);
        Press("btn_saveDailyProf");
        Assert.Equal("1,2,", File.ReadLines(file).First());
        F<CheckBox>("cb_daily_lin").Checked = true;
        ChooseFile("Open", file);
        Message("Some out of range entries were limited to max values", "OK");
        Press("btn_openDailyProf");
        Assert.True(grid.Rows.Count == 2 && (string)grid[1, 1].Value == "20.00" && (string)grid[2, 1].Value == "4.00");

        Message("Small Filament selected", "Yes");
        Press("btn_StartSeasoning");
        Assert.True(Harness.Pump(() => supply.HVOn && supply.KVSet == 256 && supply.mASet == 4095 && !supply.FilamentOn));
        Assert.True(Harness.Pump(() => supply.KVSet == 512 && supply.HVOn));
        Assert.True(Harness.Pump(() => !supply.HVOn && Logged("Seasoning was successfully completed.")));
        Assert.StartsWith(DateTime.Now.ToString("M/d/yyyy", CultureInfo.InvariantCulture), File.ReadAllText("Seasoning.dat"));
        Assert.Equal("PASSED", F<TextBox>("txt_SeasoningStatus").Text);
        Assert.True(F<GroupBox>("box_HVControl").Enabled);
    }

    // C9 One-shot profiles: created from the dials and saved to a file, then opened again; both
    // send the kV, mA and time.
    [Fact]
    public void OneShotProfileIsSavedOpenedAndSent()
    {
        Unit supply = Supply();
        Start(supply);
        string folder = Environment.CurrentDirectory;
        Message("Set each of the dials", "OK");
        Menu("createAOneShotProfileToolStripMenuItem");
        Assert.True(F<Button>("btn_SaveOneShot").Visible && F<Switch>("btn_ExpoEnable").Value);
        F<NumericEdit>("Input_KVSet").Value = 90;
        F<NumericEdit>("Input_mASet").Value = 1.5;
        F<NumericEdit>("Input_ExpoTime").Value = 12;
        ChooseFile("Save", Path.Combine(folder, "shot.osp"));
        Press("btn_SaveOneShot");
        Assert.Equal(new[] { "90", "1.5", "12" }, File.ReadAllLines(Path.Combine(folder, "shot.osp")));
        Assert.True(Harness.Pump(() => supply.KVSet == 2303 && supply.mASet == 1536));

        File.WriteAllLines(Path.Combine(folder, "other.osp"), new[] { "100", "2", "20" });
        ChooseFile("Open", Path.Combine(folder, "other.osp"));
        Menu("openAOneShotProfileToolStripMenuItem");
        Assert.True(Harness.Pump(() => supply.KVSet == 2559 && supply.mASet == 2048 && Shows("MSSD_ExpoTime") == "20"));
    }

    // C10 Menus: auto update off and on, restart GUI (start-up queries again), Russian and
    // English, About, and Exit (HV off and the window closes). Switching to the touch screen
    // restarts the process, so it is left to use.
    [Fact]
    public void MenusToggleRestartTranslateAboutAndExit()
    {
        Unit supply = Supply();
        Start(supply);
        ToolStripMenuItem update = F<ToolStripMenuItem>("disableAutoUpdateToolStripMenuItemToolStripMenuItem");
        Menu("disableAutoUpdateToolStripMenuItemToolStripMenuItem");
        Assert.False(F<System.Windows.Forms.Timer>("CommandPoller").Enabled);
        Assert.Equal("Click to Re-enable Auto Update Mode", update.Text);
        Menu("russianToolStripMenuItem");
        Menu("disableAutoUpdateToolStripMenuItemToolStripMenuItem");
        Assert.True(F<System.Windows.Forms.Timer>("CommandPoller").Enabled);
        Assert.Equal("Нажмите, чтобы отключить режим автообновления", update.Text);
        Menu("englishToolStripMenuItem");
        Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);

        supply.Model = "XRV225P900";
        Menu("reStartGUIToolStripMenuItem");
        Assert.True(Harness.Pump(() => form.Text.Contains("XRV225P900")));

        Menu("aboutToolStripMenuItem");
        Assert.True(F<AboutBox1>("About").Visible);
        Harness.Click<AboutBox1>("OK");
        Assert.True(Harness.Pump(() => !F<AboutBox1>("About").Visible));

        Press("btn_HVControl");
        Assert.True(Harness.Pump(() => supply.HVOn));
        Menu("exitToolStripMenuItem");
        Assert.True(Harness.Pump(() => form.IsDisposed && !supply.HVOn));
    }

    // The 22 status fields and each of the 27 fault bits of reply 68 light their own LED only; a
    // fault is logged once until the unit acknowledges Reset Faults (31).
    [Fact]
    public void StatusAndFaultFieldsLightTheirOwnLeds()
    {
        Harness.Folder();
        form = new XRVMainForm();
        string[] faults = { "led_FilSelectionFault", "led_TempApproach", "led_OV", "led_UV", "led_OC", "led_UC", "led_AnodeTemp",
            "led_CathodeTemp", "led_AnodeInvFault", "led_CathodeInvFault", "led_FilFault", "led_ArcAnode", "led_ArcCathode",
            "led_AnodeCableConnect", "led_CathodeCableConnect", "led_AnodeACLineMonFault", "led_CathodeACLineFault",
            "led_AnodeDCRailMon", "led_CathodeDCRailMon", "led_LVPSNeg15", "led_LVPSPOS15", "led_WatchDogFault", "led_OT",
            "led_OP", "led_KVDiff", "led_mADiff", "led_InverterFault" };
        for (int bit = 1; bit <= faults.Length; bit++)
        {
            form.ParseCommand("68" + string.Concat(Enumerable.Range(1, 27).Select(i => i == bit ? ",1" : ",0")));
            Assert.Equal(new[] { faults[bit - 1] }, faults.Where(Lit).ToArray());
        }
        Assert.True(Lit("led_HVInvReady"));
        // Over temperature is told again when it comes on; the others wait for 31.
        Assert.Equal(new[] { "Filament Selection Fault!", "Over Temperature Fault!" },
            F<ListBox>("ErrorList").Items.Cast<string>().Select(s => s.Substring(0, s.IndexOf('!') + 1)));
        form.ParseCommand("31,$");
        form.ParseCommand("68,0,0,1" + string.Concat(Enumerable.Repeat(",0", 24)));
        Assert.True(Logged("Over Voltage Fault!"));

        string[] status = { "led_XrayStat1", "led_Intlk1", "led_Intlk2", "led_ECRModeStat", "led_PSFault1", "led_filenable",
            "led_Prewarn", "led_LargeFilConfirm", "led_SmallFilConfirm", "led_SupplyReady", "led_InternalIntlk" };
        form.ParseCommand("22,1,1,1,0,0,0,1,0,0,0,1,0,0,0,0,1,1");
        Assert.Equal(new[] { "led_XrayStat1", "led_filenable", "led_SmallFilConfirm", "led_SupplyReady" },
            status.Where(Lit).ToArray());
        form.ParseCommand("22,0,0,1,1,1,1,0,0,1,1,0,0,0,0,0,0,0");
        Assert.Equal(new[] { "led_Intlk1", "led_ECRModeStat", "led_PSFault1", "led_Prewarn", "led_LargeFilConfirm", "led_InternalIntlk" },
            status.Where(Lit).ToArray());
        Assert.True(Lit("led_intlks") && !F<PictureBox>("WarningPic").Visible);
        Assert.Equal("Local Mode Enabled", F<ToolStripStatusLabel>("toolStripStatusLabel5").Text);
    }

    // A fault in mid-run stops the due seasoning as failed at its row, still due with HV locked;
    // the next start offers to resume and, on Yes, runs again from that row to the end, where
    // standby keeps HV on.
    [Fact]
    public void SeasoningResumesFromTheFailedRow()
    {
        Unit supply = Supply();
        supply.Limits[1] = 600;
        Message("Daily seasoning required", "OK");
        Start(supply, "ComType.dat=USB", SeasonedAgo(9));
        F<TabControl>("tabcontrol1").SelectedTab = F<TabPage>("Seasoning");
        F<RadioButton>("radio_DailySeasoning").PerformClick();
        Input("3");
        Message("The seasoning grid has been populated", "OK");
        Press("btn_createDailyProf");
        DataGridView grid = F<DataGridView>("SeasoningGrid");
        grid[1, 1].Value = 20;
        grid[1, 2].Value = 30;
        grid[3, 1].Value = 3;
        Message("Small Filament selected", "Yes");
        Press("btn_StartSeasoning");
        Assert.True(Harness.Pump(() => supply.KVSet == 512 && supply.HVOn));
        supply.Execute("fault 3");
        Assert.True(Harness.Pump(() => Logged("Seasoning stopped at Row 2 ")));
        F<RadioButton>("radio_WeeklySeasoning").PerformClick();
        Assert.False(F<RadioButton>("radio_WeeklySeasoning").Checked || F<GroupBox>("box_HVControl").Enabled);

        supply.Execute("clear");
        supply.KVSet = 0;
        F<CheckBox>("chk_StandbyEnb").Checked = true;
        Message("Small Filament selected", "Yes");
        Message("An error occured during the last seasoning attempt (Step  2)", "Yes");
        Press("btn_StartSeasoning");
        Assert.True(Harness.Pump(() => supply.KVSet != 0));
        Assert.Equal(512, supply.KVSet);
        Assert.True(Harness.Pump(() => supply.KVSet == 768));
        // Standby leaves HV on at the first row's setting.
        Assert.True(Harness.Pump(() => Logged("Seasoning was successfully completed.") && supply.KVSet == 256 && supply.HVOn));
    }

    // Bypass passwords from the settings: a wrong one keeps the lock, primaryuser lifts it,
    // superuser opens the last-seasoning calendar, where a future date is refused and today's
    // date is recorded in Seasoning.dat.
    [Fact]
    public void BypassPasswordsAndCalendarDate()
    {
        Unit supply = Supply();
        Message("Daily seasoning required", "OK");
        Start(supply, SeasonedAgo(9));
        Assert.True(Harness.Pump(() => Answered("Daily seasoning required")));
        Input("wrong");
        Message("Invalid Password! Seasoning required", "No");
        Message("INVALID PASSWORD!", "OK");
        Press("btn_Bypass");
        Assert.True(Answered("INVALID PASSWORD!") && !F<GroupBox>("box_HVControl").Enabled);
        Input("primaryuser");
        Press("btn_Bypass");
        Assert.True(F<GroupBox>("box_HVControl").Enabled);
        F<RadioButton>("radio_WeeklySeasoning").PerformClick();
        Assert.True(F<RadioButton>("radio_WeeklySeasoning").Checked);

        Input("superuser");
        Message("Access Granted", "OK");
        Press("btn_Bypass");
        Assert.True(F<GroupBox>("box_date").Visible);
        MonthCalendar calendar = F<MonthCalendar>("monthCalendar1");
        MethodInfo select = typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.Instance | BindingFlags.NonPublic);
        Message("cannot be set to date in the future", "OK");
        select.Invoke(calendar, new object[] { new DateRangeEventArgs(DateTime.Today.AddDays(2), DateTime.Today.AddDays(2)) });
        Assert.True(Answered("cannot be set to date in the future"));
        select.Invoke(calendar, new object[] { new DateRangeEventArgs(DateTime.Today, DateTime.Today) });
        Assert.StartsWith(DateTime.Now.ToString("M/d/yyyy", CultureInfo.InvariantCulture), File.ReadAllText("Seasoning.dat"));
        Assert.Equal("PASSED", F<TextBox>("txt_SeasoningStatus").Text);
    }
}
