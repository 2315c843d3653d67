/*
 * Builds the command codes and argument strings sent to the supply, keeps the numeric inputs
 * within fixed ranges, counts down exposures that can step through seasoning grid rows, programs
 * the control board with a model configuration, and sets up the serial, USB or Ethernet link. Most
 * builders send nothing: they set the shared fields UserInteruptCmd and CmdArgs, and the caller
 * passes them to outputMessage.BuildCommand and MessageQue. Because each builder overwrites those
 * fields, each enqueue has to follow its own builder, as tmr_ExposureTime_Tick does. Link setup
 * writes the chosen link to ComType.dat, opens it with Coms.OpenComLink, sets ComPortSelected and
 * restarts CommandPoller. Board programming bypasses the queue and pairs each Coms.Transmitter
 * call with a Coms.Receiver call.
 */
namespace XRV
{
    using NationalInstruments.UI;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Timers;
    using System.IO.Ports;
    using System.IO;

    public partial class XRVMainForm : Form, IXRVForm
    {

        /// <summary>
        /// Refills the baud list with the same five rates for any FirmwareRev. A prompt entry sits
        /// at index 0, which the selection handlers and btn_SaveCom_Click treat as no choice.
        /// </summary>
        private void FirmwareSoftwareCompatability(int FirmwareRev)
        {
            list_Baudrate.Items.Clear();
            list_Baudrate.Items.Add(resource.GetString("Select a Baud Rate"));
            list_Baudrate.Items.Add("9600");
            list_Baudrate.Items.Add("19200");
            list_Baudrate.Items.Add("38400");
            list_Baudrate.Items.Add("57600");
            list_Baudrate.Items.Add("115200");
        }
        //This is called from the main form can restrict or allow certain funtionality of the gui
        public void fn_GiveUserControl(bool TrueFalse)
        {
            if (TrueFalse)
                box_HVControl.Enabled = true;
            else if(!TrueFalse)
                box_HVControl.Enabled = false;
        }

        /// <summary>
        /// Shows a sent or received command on the status bar. Only the characters before the end
        /// Coms.LocateEndOfCommand reports are shown, so bytes after the command end stay hidden. A
        /// direction other than exactly "TX" or "RX" updates neither label.
        /// </summary>
        public void DisplayCommand(byte[] command, string RecieveOrTransmit)
        {
            string commandText;
            int length = 0;
            char[] chars;
            ASCIIEncoding ascii = new ASCIIEncoding();
            commandText = "";
            
            // ASCII decoding gives one char per byte, so chars[i] lines up with command[i]. The
            // loop below therefore needs the reported end to be no larger than the array length.
            chars = ascii.GetChars(command);
            length = Coms.LocateEndOfCommand(command);
            
              
            for (int i = 0; i < length;i++)
            {
                commandText = commandText +chars[i];    
            }
            if (RecieveOrTransmit == "TX")
            {
                this.toolStripStatusLabel2.Text = resource.GetString("TX") + commandText;
            }
            else if (RecieveOrTransmit == "RX")
            {
                this.toolStripStatusLabel3.Text = resource.GetString("RX") + commandText;
            }
        }

        /// <summary>
        /// Toggles the poller. UpdateTimerEnable records whether CommandPoller is running, and the
        /// menu text always names what the next click will do.
        /// </summary>
        public void disableAutoUpdateToolStripMenuItemToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (!UpdateTimerEnable)
            {
                CommandPoller.Start();
                disableAutoUpdateToolStripMenuItemToolStripMenuItem.Text = resource.GetString("Click to Disable Auto Update Mode");
                UpdateTimerEnable = true;
            }
            else if (UpdateTimerEnable)
            {
                CommandPoller.Stop();
                disableAutoUpdateToolStripMenuItemToolStripMenuItem.Text = resource.GetString("Click to Re-enable Auto Update Mode");
                UpdateTimerEnable = false;
            }

        }
        private void enableWatchdogToolStripMenuItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void comPort1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void btn_Clear_Click(object sender, EventArgs e)
        {
        }

        private void textBox10_TextChanged(object sender, EventArgs e)
        {

        }

        private void CommunicationThread_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Builds the kV setpoint command "10,". The argument is in DAC counts, the dial value
        /// divided by gDAC_KVScaleFactor. Only the shared fields are set; nothing is queued here.
        /// </summary>
        private void fnKVSet()
        {
            UserInteruptCmd = "10,";
            double KVValue = 0.0;

            // The "0" format rounds to a whole number with no decimals, for example 1234.6
            // becomes "1235", and 0 kV is sent as "0".
            KVValue = Dial_SetKV.Value / gDAC_KVScaleFactor;
            CmdArgs = KVValue.ToString("0") + ",";
        }

        /// <summary>
        /// Sets the mA dial to the highest current the power limit allows at the present kV. The
        /// large power limit is used when the large filament is confirmed or neither is; the small
        /// limit is used only when the small filament alone is confirmed. Below 100 kV the kV dial
        /// is raised to 100, the mA dial is left as it was, and false is returned.
        /// </summary>
        private bool fnMaxmA()
        {
            double tempmaxmA = 0.0;

            if (Dial_SetKV.Value >= 100)
            {
                if (led_LargeFilConfirm.Value)
                {
                    tempmaxmA = Input_LargePowerLimit.Value / Dial_SetKV.Value;
                }
                else if (led_SmallFilConfirm.Value)
                {
                    tempmaxmA = Input_SmallPowerLimit.Value / Dial_SetKV.Value;
                }
                else
                {
                    tempmaxmA = Input_LargePowerLimit.Value / Dial_SetKV.Value;
                }
                //slight undervalue to prevent rounding errors
                tempmaxmA -= 0.2;
                //set default max if power limit value sent by generator is greater than unit spec
                if (tempmaxmA > gUnitMaxmA) tempmaxmA = gUnitMaxmA;
                Dial_SetmA.Value = tempmaxmA;

                return true;
            }
            else
            {
                Dial_SetKV.Value = 100;
                return false;
            }
        }

        /// <summary>
        /// Builds the mA setpoint command "11,". The argument is the dial value divided by
        /// gDAC_mAScaleFactor.
        /// </summary>
        private void fnmASet()
        {
            double mASetValue = 0.0;

            UserInteruptCmd = "11,";

            mASetValue = Dial_SetmA.Value / gDAC_mAScaleFactor;

            //added to by pass the 1 format
            if (mASetValue == 0)
            {
                CmdArgs = mASetValue.ToString() + ",";
            }
            else
            {
                CmdArgs = mASetValue.ToString("####") + ",";
            }
        }

        /// <summary>
        /// Builds the HV on/off command "98,". While the inverter fault LED is lit, the button is
        /// forced off, gAllreadyNotified is cleared and the user is warned, so "0," is sent
        /// whatever was requested.
        /// </summary>
        public void fnHVControl()
        {
            UserInteruptCmd = "98,";
            if (led_InverterFault.Value)
            {
                btn_HVControl.Value = false;
                gAllreadyNotified = false;
                fn_TellUser(resource.GetString("High Voltage Inverter Not Ready Warning!"));
            }

            // bool.ToString gives "True" or "False", so on maps to "1," and off to "0,". The
            // filament on/off and large/small builders use the same pattern.
            CmdArgs = btn_HVControl.Value.ToString();

            if (CmdArgs == "True")
            {
                CmdArgs = "1,";
            }
            else
            {
                CmdArgs = "0,";
            }
        }

        // This function creates the update message for the kv setpoint
        private void fnKVSetPoint_Click()
        {
            // Sets only the code, with no trailing comma. CmdArgs is not touched here, and the
            // same holds for the other code-only builders "31", "27" and "38".
            UserInteruptCmd = "14";
        }
        private void fnResetFaults_Click()
        {
            UserInteruptCmd = "31";
        }

        private void reStartGUIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With a link already chosen, only updateState is reset to 0. Without one, GetComType
            // runs instead.
            if (ComPortSelected == true)
            {
                updateState = 0;
            }
            else GetComType();
        }

        /// <summary>
        /// Builds "09," with thirteen comma-terminated fields in this order: arc quench flag, kV
        /// overvoltage, kV ramp, mA ramp, prewarn, arc count, empty, quench time, empty, max kV,
        /// max mA, watchdog value, filament enable flag. Each checkbox becomes 1 when checked and 0
        /// otherwise.
        /// </summary>
        private void fnUserParamters_Click()
        {
            double KVOVSendPercent;
            double KVRampSend;
            double mARampSend;
            double ArcCount;
            double QuenchTimearc;
            double MaxKVSend;
            double MaxmASend;
            double PreWarnSend;
            double WDTvalSend;
            // EncryptCardSend is never assigned anything else, so the seventh and ninth fields are
            // always empty, as in ",,".
            string EncryptCardSend = "";
            int arcqueenchschme, fileenable;


            if (chkbx_ArcQuenchScheme.CheckState == CheckState.Checked) arcqueenchschme = 1; else arcqueenchschme = 0;
            if (chkbx_filEnable.CheckState == CheckState.Checked) fileenable = 1; else fileenable = 0;

            // Scaling to supply units: 1.1 becomes 110, and a ramp of 2.5 becomes 25. Max kV and
            // max mA are divided by their DAC factors and rounded to whole counts. The other
            // fields use plain ToString and keep any decimals.
            KVOVSendPercent = Input_KVOVPercent.Value * 100;
            KVRampSend = Input_KVRamp.Value * 10;
            mARampSend = Input_mARamp.Value * 10;
            ArcCount = Input_ArcCount.Value;
            QuenchTimearc = Input_QuenchTime.Value;
            MaxKVSend = Input_maxKV.Value / gDAC_KVScaleFactor;
            MaxmASend = Input_maxmA.Value / gDAC_mAScaleFactor;
            PreWarnSend = Input_Prewarn.Value;
            WDTvalSend = Input_WDTVal.Value;

            UserInteruptCmd = "09,";
            CmdArgs = arcqueenchschme.ToString() + "," +
                KVOVSendPercent.ToString() + "," +
                KVRampSend.ToString() + "," +
                mARampSend.ToString() + "," +
                PreWarnSend.ToString() + "," +
                ArcCount.ToString() + "," +
                EncryptCardSend + "," +
                QuenchTimearc.ToString() + "," +
                EncryptCardSend + "," +
                MaxKVSend.ToString("0") + "," +
                MaxmASend.ToString("0") + "," +
                WDTvalSend.ToString() + "," +
                fileenable.ToString() + ",";

            // The setpoint dial ranges then follow the max inputs, so the dials can't be set past
            // the limits just sent.
            Dial_SetmA.Range = new Range(0, Input_maxmA.Value);
            Dial_SetKV.Range = new Range(0, Input_maxKV.Value);
        }

        /// <summary>
        /// Builds "97," with the large and then the small power limit, rounded to whole numbers.
        /// Unlike the filament and preheat limits, these are not divided by a DAC factor.
        /// </summary>
        private void fnPowerLimit_Click()
        {
            UserInteruptCmd = "97,";
            CmdArgs = Input_LargePowerLimit.Value.ToString("0") + "," + Input_SmallPowerLimit.Value.ToString("0") + ",";
        }

        /// <summary>
        /// Builds "12," with the large and then the small filament limit in DAC counts, each
        /// divided by gDAC_FilScaleFactor and rounded to a whole number.
        /// </summary>
        private void fnFilLimit_Click()
        {
            UserInteruptCmd = "12,";
            double Largelimit = Input_LargeFilLimit.Value / gDAC_FilScaleFactor;
            double Smalllimit = Input_SmallFilLimit.Value / gDAC_FilScaleFactor;
            CmdArgs = Largelimit.ToString("0") + "," + Smalllimit.ToString("0") + ",";
        }

        /// <summary>
        /// Builds "13," with the large and then the small preheat limit, each divided by
        /// gDAC_PreheatScaleFactor and rounded to a whole number.
        /// </summary>
        private void fnPreheatLimit_Click()
        {
            UserInteruptCmd = "13,";
            double LargePreheatlimit = Input_LargePreheatLimit.Value / gDAC_PreheatScaleFactor;
            double SmallPreheatlimit = Input_SmallPreheatLimit.Value / gDAC_PreheatScaleFactor;
            CmdArgs = LargePreheatlimit.ToString("0") + "," + SmallPreheatlimit.ToString("0") + ",";
        }

        public void fnReqUserConfig()
        {
            UserInteruptCmd = "27";
        }
        private void fnFilParamters()
        {
            UserInteruptCmd = "38";
        }

        /// <summary>
        /// Builds "70," with "1," for the filament button on and "0," for off.
        /// </summary>
        private void fnFilOnOffControl_Click()
        {
            UserInteruptCmd = "70,";
            CmdArgs = btn_FilOnOffControl.Value.ToString();
            if (CmdArgs == "True")
            {
                CmdArgs = "1,";
            }
            else
            {
                CmdArgs = "0,";
            }

        }

        /// <summary>
        /// Loads the countdown from the exposure dial. A nonzero value arms the countdown and shows
        /// it. Zero marks the timer unused, clears gExpoTimerUsed and gExpoTimeInterupted, and
        /// shows "N/U". This method neither enables tmr_ExposureTime nor changes UserInteruptCmd or
        /// CmdArgs.
        /// </summary>
        private void fnExposureTimeSet()
        {
            double hVExpTime = Dial_ExpoTime.Value;

            // OrigExpoTime always takes the dial value, zero included.
            OrigExpoTime = hVExpTime;

            if (hVExpTime != 0)
            {
                gExposureTime = hVExpTime;
                gExpoTimerUsed = true;
                MSSD_ExpoTime.DisplayText = gExposureTime.ToString();
            }
            else if (hVExpTime == 0)
            {
                gExpoTimerUsed = false;
                gExpoTimeInterupted = false;
                gExposureTime = 0;
                MSSD_ExpoTime.DisplayText = "N/U";
            }

        }
        private void Input_ExpoTime_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Rounds the exposure input to a whole number, for example 12.6 becomes 13, and then
            // copies it to the dial.
            string newvalue = Input_ExpoTime.Value.ToString("0");
            Input_ExpoTime.Value = double.Parse(newvalue);
            Dial_ExpoTime.Value = Input_ExpoTime.Value;
        }
        private void Input_mASet_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // The "0.#" format keeps at most one decimal, for example 12.34 becomes 12.3 and 12.0
            // becomes "12". The rounded value is written back and copied to the mA dial.
            string newvalue = Input_mASet.Value.ToString("0.#");
            Input_mASet.Value = double.Parse(newvalue);
            Dial_SetmA.Value = Input_mASet.Value;
        }

        private void tmr_ExposureTime_Tick(object sender, EventArgs e)
        {
            // Each tick lowers the countdown by one and shows it with " S". While the count is
            // above zero, nothing else happens.
            gExposureTime--;
            MSSD_ExpoTime.DisplayText = gExposureTime.ToString() + " S";
            //function for exposure timer - decrement remaining timer and update display

            if ((gExposureTime <= 0) && (!gSeasoningActive))
            {
                tmr_ExposureTime.Enabled = false;
                gExpoTimerUsed = false;
                btn_HVControl.Value = false;
                fnExposureTimeSet();
            }
            else if (gSeasoningActive)
            {
                if (gExposureTime <= 0)
                {
                    // During seasoning, gCurrentRow is the next grid row to load, and row
                    // gCurrentRow - 1 is the one that just finished. So this branch expects
                    // gCurrentRow to be at least 1, and it runs while rows remain below
                    // gNumOfRows.
                    if (gCurrentRow < gNumOfRows)
                    {
                        try
                        {
                            SeasoningGrid.Rows[gCurrentRow - 1].Selected = false;
                            SeasoningGrid.Rows[gCurrentRow].Selected = true;
                            SeasoningGrid.FirstDisplayedScrollingRowIndex = gCurrentRow;
                            SetDialsTo = TubeSeasoning.GetSeasoningValue(gCurrentRow);

                            // SetDialsTo holds kV, mA and time at indexes 0, 1 and 2. kV and mA
                            // are capped at the unit maximums, for example a row asking 180 kV on
                            // a 160 kV unit sets 160. The time is not capped.
                            if (SetDialsTo[0] > GetMaxKv())
                            {
                                Dial_SetKV.Value = GetMaxKv();
                            }

                            else Dial_SetKV.Value = SetDialsTo[0];

                            if (SetDialsTo[1] > GetMaxmA())
                            {
                                Dial_SetmA.Value = GetMaxmA();
                            }

                            else Dial_SetmA.Value = SetDialsTo[1];

                            Dial_ExpoTime.Value = SetDialsTo[2];
                        }
                        catch (Exception f)
                        {
                            // An exception while loading the row is reported here. The commands
                            // below are still queued with whatever dial values were set.
                            MessageBox.Show("Exposure timer encountered exception: " + f.ToString());
                        }

                        // The builders are called in the order mA, kV, exposure time, and each
                        // enqueue follows the builder before it. fnExposureTimeSet also reloads
                        // the countdown with the new row's time.
                        fnmASet();
                        MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
                        fnKVSet();
                        MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
                        fnExposureTimeSet();
                        MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
                        // The row advances only after queueing, so the next time the count reaches
                        // zero the following row loads.
                        gCurrentRow++;
                    }
                    else
                    {
                        // When no rows remain, standby sets the dials back to row 0's kV and mA,
                        // without the maximum caps, and queues them before seasoning stops.
                        if (chk_StandbyEnb.Checked)
                        {
                            SetDialsTo = TubeSeasoning.GetSeasoningValue(0);
                            Dial_SetKV.Value = SetDialsTo[0];
                            Dial_SetmA.Value = SetDialsTo[1];
                            fnmASet();
                            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
                            fnKVSet();
                            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
                        }
                        fn_StopSeasoning();
                    }
                }
            }
        }

        private void btn_MaxmA_StateChanged(object sender, ActionEventArgs e)
        {
            // While the max-mA button is on, groupBox13 is disabled. Turning the button off
            // enables the group again.
            if (btn_MaxmA.Value)
            {
                groupBox13.Enabled = false;
            }
            else
            {
                groupBox13.Enabled = true;
            }
        }

        private void Input_KVSet_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Rounds the kV input to one decimal, for example 120.46 becomes 120.5, and copies it
            // to the kV dial.
            string newvalue = Input_KVSet.Value.ToString("0.#");
            Input_KVSet.Value = double.Parse(newvalue);
            Dial_SetKV.Value = Input_KVSet.Value;
        }

        private void Input_Prewarn_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Rounds prewarn to a whole number and caps it at 30, for example 45 becomes 30.
            string newvalue = Input_Prewarn.Value.ToString("0");
            if (double.Parse(newvalue) <= 30)
            { Input_Prewarn.Value = double.Parse(newvalue); }
            else { Input_Prewarn.Value = 30; }
        }

        private void Input_KVRamp_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Rounds to one decimal. A value above 30 is replaced by 10, not by 30, so 35 becomes
            // 10 while 30 stays 30. The mA ramp below follows the same rule.
            string newvalue = Input_KVRamp.Value.ToString("0.#");
            if (double.Parse(newvalue) <= 30)
            { Input_KVRamp.Value = double.Parse(newvalue); }
            else { Input_KVRamp.Value = 10; }
        }

        private void Input_mARamp_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            string newvalue = Input_mARamp.Value.ToString("0.#");
            if (double.Parse(newvalue) <= 30)
            { Input_mARamp.Value = double.Parse(newvalue); }
            else { Input_mARamp.Value = 10; }
        }

        private void Input_QuenchTime_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Rounds the quench time to one decimal and caps it at 5000.
            string newvalue = Input_QuenchTime.Value.ToString("0.#");
            if (double.Parse(newvalue) <= 5000)
            { Input_QuenchTime.Value = double.Parse(newvalue); }
            else { Input_QuenchTime.Value = 5000; }
        }

        private void Input_maxKV_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            string newvalue = Input_maxKV.Value.ToString("0.#");

            // Rounds to one decimal and caps at gUnitMaxKV. fnUserParamters_Click later uses this
            // value for the kV dial range.
            if (double.Parse(newvalue) <= gUnitMaxKV)
                Input_maxKV.Value = double.Parse(newvalue);
            else Input_maxKV.Value = gUnitMaxKV;
        }

        private void Input_maxmA_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            string newvalue = Input_maxmA.Value.ToString("0.#");

            // Rounds to one decimal and caps at gUnitMaxmA. The mA dial range follows this value
            // when the user parameters are built.
            if (double.Parse(newvalue) <= gUnitMaxmA)
                Input_maxmA.Value = double.Parse(newvalue);
            else Input_maxmA.Value = gUnitMaxmA;
        }

        private void Input_LargeFilLimit_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Filament limits are rounded to one decimal and capped at 6, for example 7.25 becomes
            // 6. The small filament limit follows the same rule.
            string newvalue = Input_LargeFilLimit.Value.ToString("0.#");
            if (double.Parse(newvalue) <= 6)
            { Input_LargeFilLimit.Value = double.Parse(newvalue); }
            else { Input_LargeFilLimit.Value = 6; }
        }

        private void Input_SmallFilLimit_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            string newvalue = Input_SmallFilLimit.Value.ToString("0.#");
            if (double.Parse(newvalue) <= 6)
            { Input_SmallFilLimit.Value = double.Parse(newvalue); }
            else { Input_SmallFilLimit.Value = 6; }
        }

        private void Input_LargePreheatLimit_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            // Preheat limits use the same rule: one decimal and a cap of 6, for both large and
            // small.
            string newvalue = Input_LargePreheatLimit.Value.ToString("0.#");
            if (double.Parse(newvalue) <= 6)
            { Input_LargePreheatLimit.Value = double.Parse(newvalue); }
            else { Input_LargePreheatLimit.Value = 6; }
        }

        private void Input_SmallPreheatLimit_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            string newvalue = Input_SmallPreheatLimit.Value.ToString("0.#");
            if (double.Parse(newvalue) <= 6)
            { Input_SmallPreheatLimit.Value = double.Parse(newvalue); }
            else { Input_SmallPreheatLimit.Value = 6; }
        }

        private void fnLrgSmlFilControl_Click()
        {
            // Builds "32," with "1," for the large/small filament button on and "0," for off.
            UserInteruptCmd = "32,";
            CmdArgs = btn_LrgSmlFilControl.Value.ToString();
            if (CmdArgs == "True")
            {
                CmdArgs = "1,";
            }
            else
            {
                CmdArgs = "0,";
            }
        }

        private void btn_ExpoEnable_StateChanged(object sender, ActionEventArgs e)
        {
            // Turning exposure off stops the countdown timer and shows "N/U", but gExposureTime
            // keeps its value. Turning it on only enables the group; the countdown is not started
            // here.
            if (btn_ExpoEnable.Value)
            {
                Box_ExpoTime.Enabled = true;
            }
            else
            {
                gExpoTimerUsed = false;
                tmr_ExposureTime.Enabled = false;
                Box_ExpoTime.Enabled = false;
                MSSD_ExpoTime.DisplayText = "N/U";
            }
        }

        private void btn_ProgramBoard_Click(object sender, EventArgs e)
        {
            messageboxresult = MessageBox.Show(resource.GetString("You are about to program the control board with the above configurations." +
            "Performing this action will erase all stored information. Are you sure you want to continue?"), resource.GetString("XRV Programming"),
            MessageBoxButtons.YesNo);

            // DialogResult.Yes converts to the text "Yes", so only a Yes answer programs the
            // board.
            if ((messageboxresult).ToString() == "Yes")
            {
                string returnedCmd; //this variable is used for checking if command was received by the power supply
                int MaxKV;
                int Max_mA, PowerValue, controlscheme;
                string E_Input, UnitModel, PolarityLetter, X_Num, MeasW, MaxEntry, SMAXKV, SMAXmA;

                int index = this.list_UnitModels.SelectedIndex;
                controlscheme = this.list_Polarity.SelectedIndex;

                // Index 0 of both lists is the prompt entry. Both a model and a polarity must be
                // chosen before anything is sent.
                if (index >= 1 && controlscheme >= 1)
                {
                    //select firmware revision for generator
                    byte[] command = outputMessage.BuildCommand(("37"));
                    // Every exchange sends, shows the command, and waits on Coms.Receiver before
                    // the next one. The order is 37, then 93, 08 and 39. Each reply replaces the
                    // last in returnedCmd.
                    Coms.Transmitter(UserSettings.ComType, command);
                    DisplayCommand(command, "TX");
                    returnedCmd = Coms.Receiver(UserSettings.ComType);

                    if (list_UnitModels.SelectedItem.ToString() != resource.GetString("Other"))
                    {

                        //send unit model number XRV-100, XRV-160, XRV-150, XRV-225
                        //the string needs to have a comma at the end because of the firmware expecting a unit with serial number also
                        UnitModel = list_UnitModels.SelectedItem.ToString() + ",";

                        //selecting the correct kV/mA and power settings
                        if (list_UnitModels.SelectedIndex == 1 || list_UnitModels.SelectedIndex == 2)
                        {
                            SMAXKV = ",160,30,";
                            SMAXmA = ",4800,";
                        }
                        else
                        {
                            SMAXKV = ",225,30,";
                            SMAXmA = ",6750,";
                        }
                        //the polarity selection appends 0 for the first entry, otherwise 1
                        if (list_Polarity.SelectedIndex == 1)
                        {
                            SMAXKV += "0,";
                        }
                        else
                        {
                            SMAXKV += "1,";
                        }

                        // The "93," code carries its own comma. For "08" and "39" the comma comes
                        // at the start of the argument strings instead.
                        command = outputMessage.BuildCommand("93,", UnitModel);
                        Coms.Transmitter(UserSettings.ComType, command);
                        DisplayCommand(command, "TX");
                        returnedCmd = Coms.Receiver(UserSettings.ComType);

                        command = outputMessage.BuildCommand("08", SMAXKV);
                        Coms.Transmitter(UserSettings.ComType, command);
                        DisplayCommand(command, "TX");
                        returnedCmd = Coms.Receiver(UserSettings.ComType);

                        command = outputMessage.BuildCommand("39", SMAXmA);
                        Coms.Transmitter(UserSettings.ComType, command);
                        DisplayCommand(command, "TX");
                        returnedCmd = Coms.Receiver(UserSettings.ComType);

                        MessageBox.Show(resource.GetString("You have successfully programmed the XRV, please enter the User config area and Save all parameters in that screen. An error will occur if this step is skipped."), resource.GetString("XRV Programming"));
                    }

                    //custom generator configuration
                    //user enters the configuration information of their generator
                    else
                    {
                        MessageBox.Show(resource.GetString("Entering Custom Configuration Mode"), resource.GetString("XRV Programming"));
                        // In custom mode, each value comes from a prompt with a default: 225 for
                        // kV, 30 for mA, and 0 and N for polarity.
                        MaxEntry = InputBox(resource.GetString("Enter the Units max KV value. For example, for a 225 KV unit simply enter 225."), resource.GetString("Max KV Requested"), "225");

                        // An empty or non-numeric entry becomes 0.
                        int.TryParse(MaxEntry, out MaxKV);

                        MaxEntry = InputBox(resource.GetString("Enter the Units max ma value. For example, for a 50 mA unit simply enter 50."), resource.GetString("Max mA Requested"), "30");

                        int.TryParse(MaxEntry, out Max_mA);

                        // The power field is mA times kV, for example 30 × 225 = 6750, which sends
                        // "6750,". Entries that failed to parse leave a 0 in the product.
                        PowerValue = Max_mA * MaxKV;
                        SMAXmA = PowerValue.ToString() + ",";
                        // The polarity answers are used exactly as typed. E_Input becomes the
                        // fourth kV field, for example ",225,30,0,", and PolarityLetter goes into
                        // the model name.
                        E_Input = InputBox(resource.GetString("Enter a 0 for Unipolar or a 1 for Bipolar."), resource.GetString("Polarity Selection"), "0");

                        PolarityLetter = InputBox(resource.GetString("Enter a N for a Negative or a P for Positive Supply."), resource.GetString("Polarity Selection"), "N");

                        SMAXKV = "," + MaxKV.ToString() + "," + Max_mA.ToString() + "," + E_Input + ",";

                        MeasW = InputBox(resource.GetString("Enter the Units Wattage required.For example enter 4500 for 4500 Watts."), resource.GetString("Wattage Requested"), "");
                        // An empty or non-numeric wattage takes the power field, max kV times max
                        // mA, as the listed models do.
                        double Watts;
                        if (!double.TryParse(MeasW, out Watts)) MeasW = PowerValue.ToString();
                        // The wattage is left-padded with zeros to four characters, for example
                        // "450" becomes "0450" and a power value of "0" becomes "0000". Four or
                        // more characters are kept as they are.
                        if (MeasW.Length == 3) MeasW = "0" + MeasW;
                        else if (MeasW.Length == 2) MeasW = "00" + MeasW;
                        else if (MeasW.Length == 1) MeasW = "000" + MeasW;

                        X_Num = InputBox(resource.GetString("Enter an X number for the unit. For example X3922. If no X number exists then simply click ok"), ("X Number Requested"), "");

                        // For example, 225 kV, P, "6750" and no X number give "XRV225P6750,".
                        UnitModel = "XRV" + MaxKV.ToString() + PolarityLetter + MeasW + X_Num + ",";

                        // Both power limit inputs are capped at the entered wattage. MeasW always
                        // parses here, because it either passed TryParse or is an integer string
                        // with leading zeros.
                        this.Input_LargePowerLimit.Range = new Range(0.0, Double.Parse(MeasW));
                        this.Input_SmallPowerLimit.Range = new Range(0.0, Double.Parse(MeasW));

                        command = outputMessage.BuildCommand("93,", UnitModel);
                        Coms.Transmitter(UserSettings.ComType, command);
                        DisplayCommand(command, "TX");
                        returnedCmd = Coms.Receiver(UserSettings.ComType);

                        command = outputMessage.BuildCommand("08", SMAXKV);
                        Coms.Transmitter(UserSettings.ComType, command);
                        DisplayCommand(command, "TX");
                        returnedCmd = Coms.Receiver(UserSettings.ComType);

                        // In this branch SMAXmA has no leading comma, so the comma sits on the
                        // "39," code.
                        command = outputMessage.BuildCommand("39,", SMAXmA);
                        Coms.Transmitter(UserSettings.ComType, command);
                        DisplayCommand(command, "TX");
                        returnedCmd = Coms.Receiver(UserSettings.ComType);

                        MessageBox.Show(resource.GetString("You have successfully programmed the XRV, please enter the User config area and Save all parameters in that screen. An error will occur if this step is skipped."));
                    }
                }
                else //(if the user hasn't selected one of the correct parameters)
                {
                    // When both choices are missing, both messages appear, polarity first.
                    if (controlscheme < 1) MessageBox.Show(resource.GetString("Please select a Polarity"), resource.GetString("XRV Programming"));

                    if (index < 1) MessageBox.Show(resource.GetString("Please select a model type"), resource.GetString("XRV Programming"));
                }
            }
        }

        private void ethernetToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        public bool fnFactoryConfigs(string TabSelected)
        {
            // With a link chosen, a non-empty password builds "36," with the password as its
            // argument and returns true. True means only that the command was built. An empty
            // password is logged and returns false.
            if (ComPortSelected == true)
            {
                panel_factoryconfigs.Visible = false;

                string CalPassword = InputBox(resource.GetString("This is a password restricted area! Enter a Password to gain access:"), resource.GetString("Factory Configuration Password Requested"), "");

                if (CalPassword != "")
                {
                    UserInteruptCmd = "36,";
                    CmdArgs = CalPassword + ",";

                    return true;
                }
                else
                {
                    errorlogger.WriteInfoToFile(resource.GetString("Invalid Password please try again"));
                    return false;
                }

            }
            else if (TabSelected != "Communications")
            {
                errorlogger.WriteInfoToFile(resource.GetString("Communications Selection Error. Please goto the Communications Tab and select a port."));
                return false;
            }
            else return false;
        }

        /// <summary>
        /// Shows a modal prompt. The response is read after ShowDialog returns and before Close,
        /// and the typed text or the default comes back unchanged.
        /// </summary>
        public string InputBox(string prompt, string title, string defaultValue)
        {
            InputBoxDialog NewDialog = new InputBoxDialog();

            NewDialog.FormPrompt = prompt;
            NewDialog.FormCaption = title;
            NewDialog.DefaultValue = defaultValue;
            NewDialog.ShowDialog();

            string InputResult = NewDialog.InputResponse;
            NewDialog.Close();

            return InputResult;
        }

        private void errorlistboxform_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void radiobtn_Rs232_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking RS-232 for another link leaves that link's button and the lists alone.
            if (!radiobtn_Rs232.Checked) return;
            radiobtn_Ethernet.Checked = false;
            radiobtn_USB.Checked = false;

            // collect list of com ports and display to user
            System.Array list = SerialPort.GetPortNames();
            int comLength = list.Length;

            list_Rs232.Items.Clear();
            list_Rs232.Items.Add(resource.GetString("Select a Com port"));

            for (int i = 0; i < comLength; i++)
                list_Rs232.Items.Add(list.GetValue(i));

            list_Rs232.Enabled = true;

            // Polling stays off while a serial port is being chosen. btn_SaveCom_Click turns it
            // back on.
            CommandPoller.Enabled = false;

            // Without a saved ComType.dat, only 115200 is offered. When the file exists, the baud
            // list is left as it was.
            if (!(System.IO.File.Exists("ComType.dat")))
            {

                list_Baudrate.Items.Clear();
                list_Baudrate.Items.Add(resource.GetString("Select a Baud Rate"));
                list_Baudrate.Items.Add("115200");
            }
        }
        private void btn_SaveCom_Click(object sender, EventArgs e)
        {
            // The port list is refilled with nothing chosen each time RS-232 is picked, so nothing
            // is saved until every list has a real entry.
            if (list_Rs232.SelectedIndex < 1 || list_Baudrate.SelectedIndex < 1 || list_DataBits.SelectedIndex < 1 ||
                list_Parity.SelectedIndex < 1 || list_StopBits.SelectedIndex < 1) return;
            // ComType.dat is overwritten, not appended. Its layout is six lines: link type, port,
            // baud, data bits, parity and stop bits.
            StreamWriter UserDefaultPortInfo = new
            StreamWriter("ComType.dat", false);

            UserSettings.ComType = "SERIAL";
            UserSettings.Portname = this.list_Rs232.SelectedItem.ToString();
            UserSettings.baud = this.list_Baudrate.SelectedItem.ToString();
            UserSettings.dataBits = this.list_DataBits.SelectedItem.ToString();
            UserSettings.parity = this.list_Parity.SelectedItem.ToString();
            UserSettings.stopBits = this.list_StopBits.SelectedItem.ToString();

            UserDefaultPortInfo.WriteLine(UserSettings.ComType);
            UserDefaultPortInfo.WriteLine(UserSettings.Portname);
            UserDefaultPortInfo.WriteLine(UserSettings.baud);
            UserDefaultPortInfo.WriteLine(UserSettings.dataBits);
            UserDefaultPortInfo.WriteLine(UserSettings.parity);
            UserDefaultPortInfo.WriteLine(UserSettings.stopBits);
            UserDefaultPortInfo.Close();
            // All settings are passed to OpenComLink, including whatever IPAddress was last set.
            Coms.OpenComLink(UserSettings.ComType,
                UserSettings.baud, UserSettings.Portname,
                UserSettings.parity, UserSettings.stopBits,
                UserSettings.dataBits, UserSettings.IPAddress);
            this.toolStripStatusLabel1.Text = (UserSettings.Portname) + ',' + (UserSettings.baud) + ',' +
                                        (UserSettings.parity) + ',' + (UserSettings.dataBits) + ',' +
                                        (UserSettings.stopBits);

            ComPortSelected = true;
            // Serial and USB links poll every 125 ms; Ethernet polls every 250 ms.
            CommandPoller.Interval = 125;
            CommandPoller.Enabled = true;
        }

        /// <summary>
        /// Maps the chosen rate to a firmware code, from 1 for 9600 through 5 for 115200. Any other
        /// text also sends 5. Unlike most builders here, this one queues the command itself, after
        /// the warning is dismissed.
        /// </summary>
        private void fn_ChangeFwBaudRate(string UsersBaudRateSelected)
        {
            MessageBox.Show("Warning! Once you click ok, you will loose communications with the power supply. To Re-establish communications, goto the COMS tab and re-enter the desired baud rate.");

            UserInteruptCmd = "07,";
            if (UsersBaudRateSelected=="9600")
            {
                CmdArgs = "1,";
            }
            else if (UsersBaudRateSelected=="19200")
            {
                CmdArgs = "2,";
            }
            else if (UsersBaudRateSelected=="38400")
            {
                CmdArgs = "3,";
            }
            else if (UsersBaudRateSelected=="57600")
            {
                CmdArgs = "4,";
            }
            else if (UsersBaudRateSelected=="115200")
            {
                CmdArgs = "5,";
            }
            else
            {
                CmdArgs = "5,";
            }
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));



        }
        private void list_Rs232_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The serial lists unlock in a chain as each gets a real entry: port, then baud, data
            // bits, parity, stop bits and finally Save. Choosing a prompt entry again does not
            // lock later lists, which is why btn_SaveCom_Click rechecks every list.
            if (list_Rs232.SelectedIndex >= 1)
                list_Baudrate.Enabled = true;
        }

        private void list_Baudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (list_Baudrate.SelectedIndex >= 1)
                list_DataBits.Enabled = true;
        }

        private void list_DataBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (list_DataBits.SelectedIndex >= 1)
                list_Parity.Enabled = true;
        }

        private void list_Parity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (list_Parity.SelectedIndex >= 1)
                list_StopBits.Enabled = true;
        }

        private void list_StopBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            if (list_StopBits.SelectedIndex >= 1)
                btn_SaveCom.Enabled = true;
        }


        private void radiobtn_USB_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking USB saves and opens it; this also runs when another link unchecks it.
            if (!radiobtn_USB.Checked) return;
            radiobtn_Ethernet.Checked = false;
            radiobtn_Rs232.Checked = false;

            // For USB the file holds a single line, "USB". The other UserSettings values are
            // passed to OpenComLink unchanged from before.
            StreamWriter UserDefaultPortInfo = new StreamWriter("ComType.dat", false);

            UserSettings.ComType = "USB";

            UserDefaultPortInfo.WriteLine(UserSettings.ComType);
            UserDefaultPortInfo.Close();
            Coms.OpenComLink(UserSettings.ComType,
                UserSettings.baud, UserSettings.Portname,
                UserSettings.parity, UserSettings.stopBits,
                UserSettings.dataBits, UserSettings.IPAddress);
            toolStripStatusLabel1.Text = UserSettings.ComType;

            ComPortSelected = true;
            CommandPoller.Interval = 125;
            CommandPoller.Enabled = true;
        }

        private void btn_saveEthernet_Click(object sender, EventArgs e)
        {
            // Saving Ethernet unchecks the other two links. Their handlers return early on
            // uncheck, so they don't overwrite the file.
            radiobtn_USB.Checked = false;
            radiobtn_Rs232.Checked = false;

            StreamWriter UserDefaultPortInfo = new StreamWriter("ComType.dat", false);

            UserSettings.ComType = "ETHERNET";
            // Portname holds the port number text for Ethernet. The file's layout is three lines:
            // type, port and IP address, taken as typed.
            UserSettings.Portname = this.txt_PortNumber.Text;
            UserSettings.IPAddress = this.txt_IPaddress.Text;

            UserDefaultPortInfo.WriteLine(UserSettings.ComType);
            UserDefaultPortInfo.WriteLine(UserSettings.Portname);
            UserDefaultPortInfo.WriteLine(UserSettings.IPAddress);

            UserDefaultPortInfo.Close();
            Coms.OpenComLink(UserSettings.ComType,
                UserSettings.baud, UserSettings.Portname,
                UserSettings.parity, UserSettings.stopBits,
                UserSettings.dataBits, UserSettings.IPAddress);
            toolStripStatusLabel1.Text = UserSettings.ComType;

            ComPortSelected = true;
            CommandPoller.Interval = 250;
            CommandPoller.Enabled = true;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShutdownSupply();
            // One poll tick sends the queued HV-off command before the link closes with the window.
            CommandPoller_Tick(this, EventArgs.Empty);
            Close();
        }

        public void ShutdownSupply()
        {
            // Exiting switches the high voltage button off before the window closes.
            this.btn_HVControl.Value = false;
        }

        private void btn_ClearErrors_Click(object sender, EventArgs e)
        {
            ErrorList.Items.Clear();
        }
    }
}
