/*
 * Startup and polling for the main form that talks to the power supply. On load the EULA dialog
 * runs, and if it is accepted a saved settings file opens the communication link and enables the
 * CommandPoller timer. After that the background worker starts. Each tick sends either a command
 * waiting in MessageQue or the next command in a fixed status rotation, reads any reply into
 * ParseCommand, and counts toward a no-response prompt. Button, switch and tab events build
 * commands into MessageQue, and they start the timer in a one-shot mode when it is stopped.
 */
using System;
using System.Text;
using System.Windows.Forms;//for message boxes
using System.Resources;
using System.Threading;
using System.IO;

namespace XRV
{
    public partial class XRVMainForm : System.Windows.Forms.Form, IXRVForm
    {
        /// <summary>
        /// For the three Chinese culture names and ru-RU, sets three dial captions from resources.
        /// Any other UI culture is forced to en-US on the current thread. The control sizes below
        /// are applied in every case.
        /// </summary>
        private void DetermineCulture()
        {
            // The match is on the exact culture name string, so other names such as zh-HK or plain
            // zh go to the en-US branch.
            if ((System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW") ||
                (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-CHS") ||
                (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-CN"))
            // Traditional Chinese - Taiwan; "Chinese (traditional, Taiwan)"
            {

                Dial_SetKV.Caption = resource.GetString("KV Setpoint");
                Dial_SetmA.Caption = resource.GetString("mA Setpoint");
                Dial_ExpoTime.Caption = resource.GetString("Time Interval (minutes)");

            }
            else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "ru-RU")
            {
                Dial_SetKV.Caption = resource.GetString("KV Setpoint");
                Dial_SetmA.Caption = resource.GetString("mA Setpoint");
                Dial_ExpoTime.Caption = resource.GetString("Time Interval (minutes)");
            }
            else
            {
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            }
            // These are fixed pixel sizes for the feedback displays, set after the culture choice
            // whatever branch ran.
            MSSD_KV_Fdbk.Height = 36;
            MSSD_KV_Fdbk.Width = 207;
            MSSD_mAFdBk.Width = 207;
            MSSD_ExpoTime.Height = 36;
            MSSD_ExpoTime.Height = 36;
            MSSD_ExpoTime.Width = 207;
            MSSD_FilFdBk.Width = 225;
            MSSD_FilFdBk.Height = 39;

            MSSD_mAAnodeFdBk.Width = 225;
            MSSD_mAAnodeFdBk.Height = 39;

            MSSD_KVProgFdBk.Width = 225;
            MSSD_KVProgFdBk.Height = 39;

            MSSD_LimitProgFdBk.Width = 225;
            MSSD_LimitProgFdBk.Height = 39;

            MSSD_mAProgFdBk.Width = 225;
            MSSD_mAProgFdBk.Height = 39;

            MSSD_PreheatProgFdBk.Width = 225;
            MSSD_PreheatProgFdBk.Height = 39;

            mssd_Pos15.Width = 124;
            mssd_Pos15.Height = 22;

            mssd_Neg15.Width = 124;
            mssd_Neg15.Height = 22;

            mssd_KVmonCath.Width = 124;
            mssd_KVmonCath.Height = 22;

            mssd_ACLineCath.Width = 124;
            mssd_ACLineCath.Height = 22;

            mssd_DCRailCath.Width = 124;
            mssd_DCRailCath.Height = 22;

            mssd_KVmonAnode.Width = 124;
            mssd_KVmonAnode.Height = 22;

            mssd_ACRailAnode.Width = 124;
            mssd_ACRailAnode.Height = 22;

            mssd_DCRailAnode.Width = 124;
            mssd_DCRailAnode.Height = 22;

            mssd_Temperature.Width = 80;
            mssd_Temperature.Height = 28;
        }

        /// <summary>
        /// Shows the EULA modally and keeps the answer in gUserAcceptedEULA. Only an accepted EULA
        /// goes on to GetComType, so a declined one never opens a link or enables the poller.
        /// </summary>
        private void GetEULAStatus()
        {
            EULA_Form.ShowDialog();
            // The result is read from the dialog before it is disposed on the next line.
            gUserAcceptedEULA = EULA_Form.Val2Return;
            EULA_Form.Dispose();
            if (!gUserAcceptedEULA)
            {
                // Declining disposes the main form itself.
                Dispose();
            }
            else
            {
                GetComType();
            }
        }
        /// <summary>
        /// Reads ComType.dat from the working directory and opens the link it describes. The first
        /// line is the link type. SERIAL is followed by port, baud, data bits, parity and stop
        /// bits. ETHERNET is followed by port name and IP address. USB reads nothing more. Any
        /// other type leaves the poller disabled.
        /// </summary>
        private void GetComType()
        {
            if (File.Exists("ComType.dat"))
            {
                //The file exists go get the port name if it is not serial then get the IP address

                FileInfo fi = new FileInfo("ComType.dat");
                // OpenText is outside the try, so an error opening the file is not handled by the
                // catch below.
                StreamReader sr = fi.OpenText();
                try
                {
                    // On an empty file ReadLine returns null, and the ToString call on the next
                    // line throws into the catch, which shows the settings message.
                    UserSettings.ComType = sr.ReadLine();

                    if (UserSettings.ComType.ToString() == "SERIAL")
                    {
                        UserSettings.Portname = sr.ReadLine();
                        UserSettings.baud = sr.ReadLine();
                        UserSettings.dataBits = sr.ReadLine();
                        UserSettings.parity = sr.ReadLine();
                        UserSettings.stopBits = sr.ReadLine();
                    }


                    // Serial and USB keep the poller's existing interval. Only Ethernet sets it
                    // explicitly.
                    if (UserSettings.ComType == "SERIAL")
                    {
                        Coms.OpenComLink(UserSettings.ComType, UserSettings.baud, UserSettings.Portname,
                                                       UserSettings.parity, UserSettings.stopBits, UserSettings.dataBits, UserSettings.IPAddress);
                        toolStripStatusLabel1.Text = UserSettings.Portname + ',' + UserSettings.baud + ',' + UserSettings.parity + ',' + UserSettings.dataBits + ',' + UserSettings.stopBits;
                        this.ComPortSelected = true;
                        CommandPoller.Enabled = true;

                    }
                    else if (UserSettings.ComType == "USB")
                    {
                        // A new UsbPort is created before the link is opened for USB.
                        usbComms = new UsbPort();
                        Coms.OpenComLink(UserSettings.ComType, UserSettings.baud, UserSettings.Portname,
                                                       UserSettings.parity, UserSettings.stopBits, UserSettings.dataBits, UserSettings.IPAddress);
                        toolStripStatusLabel1.Text = UserSettings.ComType;
                        this.ComPortSelected = true;
                        CommandPoller.Enabled = true;

                    }
                    else if (UserSettings.ComType == "ETHERNET")
                    {

                        // For Ethernet the port name and IP address are read here, after the type
                        // check, because they follow the type line in the file.
                        ComPortSelected = true;

                        UserSettings.Portname = sr.ReadLine();
                        UserSettings.IPAddress = sr.ReadLine();
                        Coms.OpenComLink(UserSettings.ComType, UserSettings.baud, UserSettings.Portname,
                                                       UserSettings.parity, UserSettings.stopBits, UserSettings.dataBits, UserSettings.IPAddress);
                        toolStripStatusLabel1.Text = UserSettings.ComType;
                        // At 250 ms the 20-tick no-response limit in CommandPoller_Tick is 5
                        // seconds.
                        CommandPoller.Interval = 250;
                        CommandPoller.Enabled = true;
                    }

                }
                catch
                {
                    // Any exception in the try, including one thrown by OpenComLink, lands here.
                    // ComPortSelected and the poller are then left as set before the failure.
                    MessageBox.Show(resource.GetString("Can't read Comport settings file!. Try resetting the com Port from the Edit menu."), resource.GetString("XRV Communication Settings"));
                }

                // This runs after the catch as well, because the catch does not rethrow.
                sr.Close();
            }

            else
            {
                // With no settings file the Communications tab is shown so the link can be set up.
                // The poller stays off.
                tabcontrol1.SelectTab(this.Communications);


            }
        }
        /// <summary>
        /// The EULA and link setup run on the UI thread before the background worker is started
        /// with the argument true.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            GetEULAStatus();
            CommunicationThread.RunWorkerAsync(true);
        }

        private void Faults_Enter(object sender, EventArgs e)
        {

        }

        private void textBox4_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox6_TextChanged(object sender, EventArgs e)
        {

        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void switchArray1_ValuesChanged(object sender, EventArgs e)
        {

        }


        private void serialPortToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {

        }
        private string String(double value)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Runs on each timer tick. It sends at most one command, reads one reply, handles the
        /// one-shot stop, checks the no-response count, and drives the seasoning label blink.
        /// Queued commands always go before the status rotation, which only advances on ticks when
        /// MessageQue is empty.
        /// </summary>
        public void CommandPoller_Tick(object sender, EventArgs e)
        {
            byte[] message = new byte[1];
            string ReceivedData;


            if (MessageQue.Count == 0)
            {
                // check for a restart restart at the begining
                if (gRestartGUI)
                {
                    // A GUI restart makes the rotation begin again at state 0.
                    updateState = 0;
                    gRestartGUI = false;

                }
                // States 0 to 6 run once after a start or restart. States 7 to 15 then repeat.
                // Example: 0,1,…,15,7,8,…,15,7,… Any value outside 0 to 15 jumps to 7 and sends
                // nothing that tick.
                switch (updateState)
                {
                    case 0:
                        message = outputMessage.BuildCommand("31");
                        updateState++;
                        break;
                    case 1:
                        message = outputMessage.BuildCommand("28");

                        updateState++;
                        break;
                    case 2:
                        message = outputMessage.BuildCommand("26");
                        updateState++;
                        break;
                    case 3:
                        message = outputMessage.BuildCommand("23");
                        updateState++;
                        break;
                    case 4:
                        message = outputMessage.BuildCommand("43");
                        updateState++;
                        break;
                    case 5:
                        message = outputMessage.BuildCommand("38");
                        updateState++;
                        break;
                    case 6:
                        message = outputMessage.BuildCommand("27");
                        updateState++;
                        break;
                    case 7:
                        message = outputMessage.BuildCommand("22");
                        updateState++;
                        break;
                    case 8:
                        message = outputMessage.BuildCommand("19");
                        updateState++;
                        break;
                    case 9:
                        message = outputMessage.BuildCommand("68");
                        updateState++;
                        break;
                    case 10:
                        message = outputMessage.BuildCommand("69");
                        if (!gUserConfigActive)
                        {
                            updateState++;
                        }
                        else
                        {
                            // While the user configuration tab is active the loop shortens to
                            // states 7 to 10.
                            updateState = 7;
                        }
                        break;
                    case 11:
                        message = outputMessage.BuildCommand("27");
                        updateState++;
                        break;
                    case 12:
                        message = outputMessage.BuildCommand("38");
                        updateState++;
                        break;
                    case 13:
                        message = outputMessage.BuildCommand("44");
                        updateState++;
                        break;
                    case 14:
                        message = outputMessage.BuildCommand("71,", "0,");
                        updateState++;
                        break;
                    case 15:
                        message = outputMessage.BuildCommand("21");
                        updateState = 7;
                        break;

                    default:
                        updateState = 7;
                        break;
                }

            }
            else
            {
                try
                {
                    // If the item is not a byte array, the cast throws and the message box shows.
                    // message then stays one byte, so nothing is sent this tick.
                    message = (byte[])MessageQue.Dequeue();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // A one-byte array marks "nothing to send". It is the initial value and is restored
            // after each send, so the default case and a failed dequeue transmit nothing.
            if (message.Length > 1)
            {
                Coms.Transmitter(this.UserSettings.ComType, message);
                DisplayCommand(message, "TX");
                // CmdArgs is cleared after every send so arguments from one command do not carry
                // into the next built command.
                CmdArgs = "";
                message = new byte[1];
            }

            // gTimeout grows on every tick, whether or not a reply arrived, and is cleared when the
            // prompt below opens. At the 250 ms Ethernet interval, 20 ticks is 5 seconds.
            gTimeout++;
            // The receiver is polled on every tick, whether or not a command went out. An empty
            // string means no data.
            ReceivedData = Coms.Receiver(UserSettings.ComType);
            if (ReceivedData != "")
            {
                ParseCommand(ReceivedData);
            }
            //if one command was sent from anywhere kill the timer
            if (gSendOnlyOneCmd && (MessageQue.Count == 0))
            {
                // In one-shot mode the timer stops on the tick that sends the last queued command.
                // Only the reply this same Receiver call picked up is parsed.
                gSendOnlyOneCmd = false;
                CommandPoller.Stop();
            }
            // Handle no response
            if ((gTimeout >= 20))
            {
                {
                    // The timer is disabled before the modal prompt so further ticks do not fire
                    // while the box is open.
                    CommandPoller.Enabled = false;
                    gTimeout = 0;
                    // With an empty hardware type no prompt is shown, and the poller stays
                    // disabled.
                    if (Coms.GetHardwareType() != "")
                    {
                        messageboxresult = MessageBox.Show("The power supply is not responding to commands. Would you like to try and re-establish communications?", "XRV Communications", MessageBoxButtons.YesNo);
                        // The DialogResult is compared by its name. Yes closes and reopens the
                        // link with the saved settings and re-enables polling. No leaves polling
                        // off.
                        if (messageboxresult.ToString() == "Yes")
                        {
                            Coms.closeConnection();
                            Coms.OpenComLink(UserSettings.ComType, UserSettings.baud, UserSettings.Portname,
                                                           UserSettings.parity, UserSettings.stopBits, UserSettings.dataBits, UserSettings.IPAddress);
                            CommandPoller.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show("To Re-Establish Coms at a later point click on the Options tab, select Communications and click \"Reestablish Communications\"");
                        }
                    }
                }
            }
            // blink_ctr counts ticks between visibility changes for the seasoning label. Visible
            // turns hidden for 2 ticks, and hidden turns visible for 8 ticks. At 250 ms that is
            // 0.5 s off and 2 s on. The label only changes while btn_StartSeasoning is disabled,
            // but the counter reloads either way.
            blink_ctr--;
            if (blink_ctr == 0)
            {// start the blink process
                if (seasoning_inprogress_tb.Visible)
                {
                    if (!btn_StartSeasoning.Enabled) seasoning_inprogress_tb.Visible = false;
                    blink_ctr = 2;
                }
                else
                {
                    if (!btn_StartSeasoning.Enabled) seasoning_inprogress_tb.Visible = true;
                    blink_ctr = 8;
                }
            }
        }
        /// <summary>
        /// Shared click handler. It finds the sender's name and runs the matching helper, then
        /// enqueues a command built from whatever UserInteruptCmd and CmdArgs hold after that
        /// helper returns. If the poller is stopped, it then starts it for one pass.
        /// </summary>
        private void fnAllButtonsClicks(object sender, EventArgs e)
        {
            byte[] message = new byte[1];
            bool enqueue = true;
            String sender_name = "";

            string sender_type;
            // Dispatch is on the runtime type's full name. A sender of any other type keeps an
            // empty name and reaches the default warning.
            sender_type=sender.GetType().ToString();
            enqueue=true;
            if(sender_type=="NationalInstruments.UI.WindowsForms.Switch")
            {
                NationalInstruments.UI.WindowsForms.Switch my_sender = (NationalInstruments.UI.WindowsForms.Switch)sender;
                sender_name=my_sender.Name;
            }
            else if(sender_type=="System.Windows.Forms.Button")
            {
                Button my_sender =(Button) sender;
                sender_name=my_sender.Name;
            }
            else if(sender_type=="System.Windows.Forms.TabControl")
            {
                // For tab changes the name comes from the selected tab rather than the sender.
                // Only the two configuration tabs queue anything.
                sender_name=tabcontrol1.SelectedTab.Name;
                if((sender_name!="FactoryConfigs")&&(sender_name!="UserConfigs")) enqueue=false;
                if(sender_name=="UserConfigs")
                {
                    // gUserConfigActive changes the poll rotation at state 10, and it is set here
                    // before any password check.
                    gUserConfigActive=true;
                }
                else gUserConfigActive=false;

            }

            if (enqueue)
            {
                switch (sender_name)
                
                {
                    case "btn_SimulateArc":                        
                        // This is the one case that sets the command code directly instead of
                        // through a helper.
                        UserInteruptCmd = "34";
                       
                        message = outputMessage.BuildCommand(UserInteruptCmd);
                        MessageQue.Enqueue(message);
                        break;
                    case "btn_ReqKVSet":
                        fnKVSetPoint_Click();
                        message = outputMessage.BuildCommand(UserInteruptCmd);
                        MessageQue.Enqueue(message);
                        break;

                    case "btn_LrgSmlFilControl":
                        fnLrgSmlFilControl_Click();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        break;
                    case "btn_FilOnOffControl":
                        fnFilOnOffControl_Click();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        break;
                    case "btn_PowerLimit":
                        fnPowerLimit_Click();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        // After a limit command with a blank tube name, a second command with
                        // placeholder tube text is queued and the button label is updated. The
                        // flag is cleared so this happens once.
                        if (blank_tube_name)
                        {
                            this.loadTubeBtn.Text = "(no tube type selected)";
                            blank_tube_name = false;
                            MessageQue.Enqueue(outputMessage.BuildCommand("96,", "(no tube type selected),"));
                        }
                        break;
                    case "btn_PreheatLimit":
                        fnPreheatLimit_Click();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        if (blank_tube_name)
                        {
                            this.loadTubeBtn.Text = "(no tube type selected)";
                            blank_tube_name = false;
                            MessageQue.Enqueue(outputMessage.BuildCommand("96,", "(no tube type selected),"));
                        }
                        break;
                    case "btn_PowerFilLimitSettings":
                        fnFilLimit_Click();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        if (blank_tube_name)
                        {
                            this.loadTubeBtn.Text = "(no tube type selected)";
                            blank_tube_name = false;
                            MessageQue.Enqueue(outputMessage.BuildCommand("96,", "(no tube type selected),"));
                        }
                        break;
                    case "btn_FilParamters":
                        fnFilParamters();
                        message = outputMessage.BuildCommand(UserInteruptCmd);
                        MessageQue.Enqueue(message);
                        break;
                    case "btn_IndiviFaults":
                        fnIndiviFaults();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        break;
                    case "btn_Refresh":
                        fnReqUserConfig();
                        message = outputMessage.BuildCommand(UserInteruptCmd);
                        MessageQue.Enqueue(message);
                        break;
                    case "btn_ECRMode":
                        fnECRMode();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        break;

                    case "btn_KVSet":
                        //See if the Max mA button is Checked

                        if (btn_MaxmA.Value)
                        {
                            // When Max mA is on, nothing is queued unless fnMaxmA returns true.
                            // The mA command is queued before the KV command, so it is sent first.
                            if (fnMaxmA())
                            {
                                fnmASet();
                                message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                                MessageQue.Enqueue(message);

                                fnKVSet();
                                message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                                MessageQue.Enqueue(message);
                            }

                        }
                        else
                        {
                            fnKVSet();
                            message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                            MessageQue.Enqueue(message);
                        }//else



                        break;

                    case "btn_DisableFaults":
                        fnDisableFaults();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        break;
                    case "btn_UserParamters":
                        fnUserParamters_Click();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        if (blank_tube_name)
                        {
                            this.loadTubeBtn.Text = "(no tube type selected)";
                            MessageQue.Enqueue(outputMessage.BuildCommand("96,", "(no tube type selected),"));
                            blank_tube_name = false;
                        }
                        break;
                    case "FactoryConfigs":
                        // The factory configuration command is queued only when fnFactoryConfigs
                        // returns true.
                        if (fnFactoryConfigs(sender_name))
                        {
                            message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                            MessageQue.Enqueue(message);
                        }
                        break;
                    case "UserConfigs":
                        // A correct password only reveals the user configuration group boxes. No
                        // command is queued for this tab.
                        if (fnUserConfigs(sender_name))
                        {
                        }
                        break;
                    case "btn_mASet":
                        fnmASet();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);
                        break;
                    case "btn_ExposureTimeSet":
                        // No command is queued here for the exposure time button.
                        fnExposureTimeSet();
                        break;
                    case "btn_HVControl":
                        fnHVControl();
                        message = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                        MessageQue.Enqueue(message);

                        // After the HV command is queued, an active seasoning run is marked as
                        // interrupted and stopped. Otherwise, with exposure enabled and the HV
                        // switch now off, the exposure timer is stopped.
                        if (gSeasoningActive)
                        {
                            gExpoTimeInterupted = true;
                            fn_StopSeasoning();
                        }
                        else
                        {
                            if (btn_ExpoEnable.Value && (!btn_HVControl.Value) && (!gSeasoningActive)) tmr_ExposureTime.Enabled = false;
                            else if (btn_ExpoEnable.Value && (btn_HVControl.Value) && (!gSeasoningActive))
                            {
                            }
                        }

                        break;

                    case "btn_ResetFaults":
                        fnResetFaults_Click();
                        message = outputMessage.BuildCommand(UserInteruptCmd);
                        MessageQue.Enqueue(message);
                        break;

                    default:
                        // Names with no case, including the empty name from an unknown sender
                        // type, send nothing and show this warning.
                        MessageBox.Show(resource.GetString("Warning! No message Sent."), resource.GetString("XRV Communication Settings"));
                        break;



                }// switch

                //Wake up thread to get hardware response to command.
                if (!CommandPoller.Enabled)
                {
                    // When the poller was off, it runs in one-shot mode and stops once MessageQue
                    // drains. When it is already running, queued commands simply go out on the
                    // following ticks.
                    gSendOnlyOneCmd = true;
                    CommandPoller.Start(); // a send is going to be made. so you can start polling  
                }

            }
        }
        /// <summary>
        /// Asks for the user configuration password and shows the two group boxes only on a match
        /// with the UserConfigPassword app setting. The boxes are hidden first, so they stay hidden
        /// on a wrong entry. A failed attempt is written to the log, and no dialog is shown.
        /// </summary>
        private bool fnUserConfigs(String Button)
        {
            string tempString = "";
            groupBox42.Visible = false;
            groupBox43.Visible = false;

            tempString = InputBox(resource.GetString("This is a password restricted area! Enter a Password to gain access:"), resource.GetString("User Configuration Password Requested"), "*******");
            // The password is a setting (XRV.exe.config).
            if (tempString == System.Configuration.ConfigurationManager.AppSettings["UserConfigPassword"])
            {
                groupBox42.Visible = true;
                groupBox43.Visible = true;
                return true;
            }
            else
            {
                groupBox42.Visible = false;
                groupBox43.Visible = false;
                errorlogger.WriteInfoToFile(resource.GetString("Invalid Password please try again"));
                return false;

            }

        }
        public void UserClicks(string CommandClicked)
        {
        }
        /// <summary>
        /// Writes to the log only while gAllreadyNotified is false, and then sets it, so repeated
        /// calls produce a single entry until the flag is cleared.
        /// </summary>
        public void fn_TellUser(string message)
        {
            if (!gAllreadyNotified)
            {
                errorlogger.WriteInfoToFile(message);
                gAllreadyNotified = true;
            }
        }
    }
}
