/*
 * Drives the power supply's fault-checking, ECR, seasoning-run, warm-up bypass, one-shot profile
 * and command-interface controls from the main form. Fault, ECR and dial handlers stage a command
 * code in UserInteruptCmd and its arguments in CmdArgs. Where this file sends them, it enqueues a
 * MessageQue entry built from that pair right after the staging call, so the two fields are shared
 * scratch state that must be read before the next staging call. A seasoning run starts in
 * btn_StartSeasoning_Click with the first or resumed grid row, LoadSeasoningProfile sends a given
 * row and advances gCurrentRow, and fn_StopSeasoning ends the run by writing a completion record
 * or saving the failed position in gCurrentRowError. gWarmUpRequired decides which seasoning
 * period may be picked; a completed run or a primary bypass clears it to None.
 */
#define VO
#define DIAGNOSTICS
#define SERIAL_PORT

using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using System.Diagnostics;
using System.Resources;
using System.Globalization;

namespace XRV
{
    public partial class XRVMainForm : Form, IXRVForm
    {
        /// <summary>
        /// Disables the necessary fault checks so that the power supply does not throw any faults and interupts control from the host software
        /// </summary>
        private void fnDisableFaults()
        {

            // A true btn_DisableFaults.Value means the switch now asks for fault checking to be
            // off, so the warning is shown before anything is staged.
            if (btn_DisableFaults.Value)
            {
                messageboxresult = MessageBox.Show(resource.GetString("You have chosen to disable Fault checking which may result in damaging surrounding equipment and/or bodily harm. Please exercise extreme caution when using the Power supply in this mode."), resource.GetString("Global Faults"), System.Windows.Forms.MessageBoxButtons.YesNo);
                // No puts the switch back, so fault checking stays enabled.
                btn_DisableFaults.Value = messageboxresult == DialogResult.Yes;
                CmdArgs = btn_DisableFaults.Value ? "1" : "0";
            }
            else
            {
                messageboxresult = MessageBox.Show(resource.GetString("Fault checking will be reinstated"), resource.GetString("Global Faults"), System.Windows.Forms.MessageBoxButtons.OK);
                // Turning the switch off needs no confirmation; the OK dialog only informs, and
                // the argument here is 0 whatever the user clicks.
                CmdArgs = "0";
            }
            // This only stages command 29 and its argument. Nothing is enqueued here. The argument
            // follows the button state as the dialog leaves it.
            UserInteruptCmd = "29,";
        }

        #region Individual Fault checks

        /// <summary>
        /// A checked box means checking for that fault is switched off, which is why its caption
        /// reads Disabled; fnIndiviFaults sends 1 for a checked box. The other caption handlers
        /// below follow the same rule.
        /// </summary>
        private void chk_LVPS_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_LVPS.Checked)
            {
                chk_LVPS.Text = resource.GetString("LVPS Fault Checking Disabled");
            }
            else
            {
                chk_LVPS.Text = resource.GetString("LVPS Fault Checking Enabled");
            }
        }

        private void chk_WatchDog_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_WatchDog.Checked)
            {
                chk_WatchDog.Text = resource.GetString("Watchdog Fault Checking Disabled");
            }
            else
            {
                chk_WatchDog.Text = resource.GetString("Watchdog Fault Checking Enabled");
            }
        }

        private void chk_CurrentSense_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_CurrentSense.Checked)
            {
                chk_CurrentSense.Text = resource.GetString("Current Sense Fault Checking Disabled");
            }
            else
            {
                chk_CurrentSense.Text = resource.GetString("Current Sense Checking Enabled");
            }
        }

        private void chk_CableConnect_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_CableConnect.Checked)
            {
                chk_CableConnect.Text = resource.GetString("Cable Connect Fault Checking Disabled");
            }
            else
            {
                chk_CableConnect.Text = resource.GetString("Cable Connect Checking Enabled");
            }
        }

        private void chk_OvrKV_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_OvrKV.Checked)
            {
                chk_OvrKV.Text = resource.GetString("Over KV Fault Checking Disabled");
            }
            else
            {
                chk_OvrKV.Text = resource.GetString("Over KV Checking Enabled");
            }
        }

        private void chk_UnderKV_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_UnderKV.Checked)
            {
                chk_UnderKV.Text = resource.GetString("Under KV Fault Checking Disabled");
            }
            else
            {
                chk_UnderKV.Text = resource.GetString("Under KV Checking Enabled");
            }
        }

        private void chk_FilFault_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_FilFault.Checked)
            {
                chk_FilFault.Text = resource.GetString("Filament Fault Checking Disabled");
            }
            else
            {
                chk_FilFault.Text = resource.GetString("Filament Checking Enabled");
            }
        }

        #endregion

        /// <summary>
        /// Disables only the certain faults that the user selects
        /// </summary>
        private void fnIndiviFaults()
        {
            // Stages command 35, then builds one comma-terminated flag per box in a fixed order
            // that the argument positions depend on: LVPS, watchdog, current sense, cable connect,
            // over kV, under kV, filament, kV difference, mA difference. With only the watchdog
            // and filament boxes checked, CmdArgs becomes 0,1,0,0,0,0,1,0,0, with a trailing
            // comma.
            UserInteruptCmd = "35,";

            // Comparing the CheckState name means an Indeterminate box counts as unchecked and
            // sends 0.
            if ((chk_LVPS.CheckState).ToString() == "Checked")
            {
                // The first flag is assigned rather than appended, so it discards whatever CmdArgs
                // held from an earlier command.
                CmdArgs = "1,";
            }
            else
            {
                CmdArgs = "0,";
            }

            if ((chk_WatchDog.CheckState).ToString() == "Checked")
            {
                CmdArgs = CmdArgs + "1,";
            }
            else
            {
                CmdArgs = CmdArgs + "0,";
            }

            if ((chk_CurrentSense.CheckState).ToString() == "Checked")
            {
                CmdArgs = CmdArgs + "1,";
            }
            else
            {
                CmdArgs = CmdArgs + "0,";
            }

            if ((chk_CableConnect.CheckState).ToString() == "Checked")
            {
                CmdArgs = CmdArgs + "1,";
            }
            else
            {
                CmdArgs = CmdArgs + "0,";
            }

            if ((chk_OvrKV.CheckState).ToString() == "Checked")
            {
                CmdArgs = CmdArgs + "1,";
            }
            else
            {
                CmdArgs = CmdArgs + "0,";
            }

            if ((chk_UnderKV.CheckState).ToString() == "Checked")
            {
                CmdArgs = CmdArgs + "1,";
            }
            else
            {
                CmdArgs = CmdArgs + "0,";
            }

            if ((chk_FilFault.CheckState).ToString() == "Checked")
            {
                CmdArgs = CmdArgs + "1,";
            }
            else
            {
                CmdArgs = CmdArgs + "0,";
            }

            if ((chk_KvDiff.CheckState).ToString() == "Checked")
            {
                CmdArgs = CmdArgs + "1,";
            }
            else
            {
                CmdArgs = CmdArgs + "0,";
            }

            if ((chk_maDiff.CheckState).ToString() == "Checked")
            {
                CmdArgs = CmdArgs + "1,";
            }
            else
            {
                CmdArgs = CmdArgs + "0,";
            }


        }
        /// <summary>
        /// Sens the command to the power supply to turn on and off the ECR Mode
        /// </summary>
        private void fnECRMode()
        {
            // Stages command 33 with 1 when btn_ECRMode is on and 0 otherwise; like
            // fnDisableFaults, it sends nothing itself.
            if (btn_ECRMode.Value)
            {
                CmdArgs = "1,";
            }
            else
            {
                CmdArgs = "0,";
            }

            UserInteruptCmd = "33,";
        }

        /// <summary>
        /// Disables the Ethernet IP Address and Port Number settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radiobtn_Ethernet_CheckedChanged(object sender, EventArgs e)
        {
            // The address, port and save controls are editable only while Ethernet is the chosen
            // link. The handler also runs when the button is unchecked, and that greys them out
            // again.
            if (radiobtn_Ethernet.Checked)
            {
                txt_IPaddress.Enabled = true;
                txt_PortNumber.Enabled = true;
                btn_saveEthernet.Enabled = true;
            }
            else
            {
                txt_IPaddress.Enabled = false;
                txt_PortNumber.Enabled = false;
                btn_saveEthernet.Enabled = false;
            }
        }

        /// <summary>
        /// Manages the different states between what SeasoningCycles are selected and what needs to be run based on the SeasoningProfile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void radio_DailySeasoning_Click(object sender, EventArgs e)
        {

            // A pending warm-up for another period blocks this choice. With gWarmUpRequired set to
            // Weekly, for example, clicking Daily only unticks it again. None lets any period be
            // picked.
            if (gWarmUpRequired == "None" || gWarmUpRequired == "Daily")
            {
                // Only this period's profile boxes and file buttons stay usable, and the other
                // periods' boxes are unticked, so fn_StopSeasoning later finds a profile type only
                // among the selected period's boxes.
                radio_DailySeasoning.Checked = true;
                radio_WeeklySeasoning.Checked = false;
                radio_MonthlySeasoning.Checked = false;
                cb_daily_lin.Enabled = true;
                cb_daily_exp.Enabled = true;
                cb_daily_cust.Enabled = true;
                cb_weekly_lin.Enabled = false;
                cb_weekly_lin.Checked = false;
                cb_weekly_exp.Enabled = false;
                cb_weekly_exp.Checked = false;
                cb_weekly_cust.Enabled = false;
                cb_weekly_cust.Checked = false;
                cb_monthly_lin.Enabled = false;
                cb_monthly_lin.Checked = false;
                cb_monthly_exp.Enabled = false;
                cb_monthly_exp.Checked = false;
                cb_monthly_cust.Enabled = false;
                cb_monthly_cust.Checked = false;
                btn_openDailyProf.Enabled = true;
                btn_saveDailyProf.Enabled = true;
                btn_createDailyProf.Enabled = true;
                btn_openWeeklyProf.Enabled = false;
                btn_saveWeeklyProf.Enabled = false;
                btn_createWeeklyProf.Enabled = false;
                btn_openMonthlyProf.Enabled = false;
                btn_saveMonthlyProf.Enabled = false;
                btn_createMonthlyProf.Enabled = false;
            }
            else
            {
                // Clears the clicked button so that a blocked period does not appear selected.
                radio_DailySeasoning.Checked = false;
            }
        }
        public void radio_WeeklySeasoning_Click(object sender, EventArgs e)
        {
            // Uses the same gating and layout as radio_DailySeasoning_Click, with Weekly as the
            // allowed period.
            if (gWarmUpRequired == "None" || gWarmUpRequired == "Weekly")
            {

                radio_DailySeasoning.Checked = false;
                radio_WeeklySeasoning.Checked = true;
                radio_MonthlySeasoning.Checked = false;
                cb_daily_lin.Enabled = false;
                cb_daily_lin.Checked = false;
                cb_daily_exp.Enabled = false;
                cb_daily_exp.Checked = false;
                cb_daily_cust.Enabled = false;
                cb_daily_cust.Checked = false;
                cb_weekly_lin.Enabled = true;
                cb_weekly_exp.Enabled = true;
                cb_weekly_cust.Enabled = true;
                cb_monthly_lin.Enabled = false;
                cb_monthly_lin.Checked = false;
                cb_monthly_exp.Enabled = false;
                cb_monthly_exp.Checked = false;
                cb_monthly_cust.Enabled = false;
                cb_monthly_cust.Checked = false;
                btn_openDailyProf.Enabled = false;
                btn_saveDailyProf.Enabled = false;
                btn_createDailyProf.Enabled = false;
                btn_openWeeklyProf.Enabled = true;
                btn_saveWeeklyProf.Enabled = true;
                btn_createWeeklyProf.Enabled = true;
                btn_openMonthlyProf.Enabled = false;
                btn_saveMonthlyProf.Enabled = false;
                btn_createMonthlyProf.Enabled = false;
            }
            else
            {
                radio_WeeklySeasoning.Checked = false;
            }
        }

        public void radio_MonthlySeasoning_Click(object sender, EventArgs e)
        {
            // Uses the same gating and layout as the daily handler, with Monthly as the allowed
            // period.
            if (gWarmUpRequired == "None" || gWarmUpRequired == "Monthly")
            {
                radio_DailySeasoning.Checked = false;
                radio_WeeklySeasoning.Checked = false;
                radio_MonthlySeasoning.Checked = true;
                cb_daily_lin.Enabled = false;
                cb_daily_lin.Checked = false;
                cb_daily_exp.Enabled = false;
                cb_daily_exp.Checked = false;
                cb_daily_cust.Enabled = false;
                cb_daily_cust.Checked = false;
                cb_weekly_lin.Enabled = false;
                cb_weekly_lin.Checked = false;
                cb_weekly_exp.Enabled = false;
                cb_weekly_exp.Checked = false;
                cb_weekly_cust.Enabled = false;
                cb_weekly_cust.Checked = false;
                cb_monthly_lin.Enabled = true;
                cb_monthly_exp.Enabled = true;
                cb_monthly_cust.Enabled = true;
                btn_openDailyProf.Enabled = false;
                btn_saveDailyProf.Enabled = false;
                btn_createDailyProf.Enabled = false;
                btn_openWeeklyProf.Enabled = false;
                btn_saveWeeklyProf.Enabled = false;
                btn_createWeeklyProf.Enabled = false;
                btn_openMonthlyProf.Enabled = true;
                btn_saveMonthlyProf.Enabled = true;
                btn_createMonthlyProf.Enabled = true;
            }
            else
            {
                radio_MonthlySeasoning.Checked = false;
            }
        }

        public void radio_CustomProfile_Click(object sender, EventArgs e)
        {
            // Unticks all three periods. A custom run therefore gets no period label when it
            // starts, and fn_StopSeasoning writes no completion record for it.
            radio_DailySeasoning.Checked = false;
            radio_WeeklySeasoning.Checked = false;
            radio_MonthlySeasoning.Checked = false;
            string MyCaption = "Custom Seasoning Profile";
            // InputBox gives an empty string when cancelled. That, or an answer that is not a whole
            // number above zero, leaves the grid untouched.
            string strSteps = InputBox(resource.GetString("How many Steps would you like to perform?"), MyCaption, "10");
            int Steps;
            if (int.TryParse(strSteps, out Steps) && Steps > 0)
            {
                // Caps the grid at 100 rows, so an answer of 250 gives steps 1 to 100.
                if (Steps > 100)
                {
                    Steps = 100;
                }
                // Clearing first drops any earlier profile; RowCount then creates exactly Steps
                // rows to fill.
                SeasoningGrid.Rows.Clear();
                SeasoningGrid.RowCount = Steps;

                for (int it = 0; it < Steps; ++it)
                {
                    // Column 0 holds the 1-based step number. Columns 1 to 3 hold kV, mA and time,
                    // the indexes LoadSeasoningProfile reads back.
                    SeasoningGrid[0, it].Value = it + 1;
                    SeasoningGrid[1, it].Value = 10; //KV value
                    SeasoningGrid[2, it].Value = 5;    //mA value
                    SeasoningGrid[3, it].Value = 1; //Time value
                }
                MessageBox.Show(resource.GetString("The seasoning grid has been populated with generic values. Please modify each of these fields with desired values"), resource.GetString("Seasoning Information"));
            }
        }

        private void btn_StartSeasoning_Click(object sender, EventArgs e)
        {
            // A false btn_LrgSmlFilControl is treated as the small filament. Declining the warning
            // returns before any state changes.
            if (!btn_LrgSmlFilControl.Value)
            {
                messageboxresult = MessageBox.Show("Small Filament selected ! Would you like to continue?","Small Filament Warning",  System.Windows.Forms.MessageBoxButtons.YesNo);

                if (messageboxresult == DialogResult.No)
                {
                    return;
                }
            }

            if (radio_DailySeasoning.Checked)
            {
                // Only the daily run stores the current profile to lastrun.txt before starting.
                TubeSeasoning.StoreSeasoningProfile("lastrun.txt");
                seasoning_inprogress_tb.Text = "Running Daily Seasoning";
            }

            if (radio_WeeklySeasoning.Checked)
            {
                seasoning_inprogress_tb.Visible = true;
                seasoning_inprogress_tb.Text = "Running Weekly Seasoning";
            }

            if (radio_MonthlySeasoning.Checked)
            {
                seasoning_inprogress_tb.Text = "Running Monthtly Seasoning";
            }

            //Disable UserControl during seasoning
            btn_StartSeasoning.Enabled = false;

            // The row count is captured once at the start and used by the deselect loop below.
            gNumOfRows = SeasoningGrid.Rows.Count;

            //Deselect all rows
            for (int it = 0; it < gNumOfRows; ++it)
            {
                SeasoningGrid.Rows[it].Selected = false;
            }

            // gCurrentRowError is nonzero only after fn_StopSeasoning saw an interrupted exposure.
            // It then holds gCurrentRow from that moment, which had already moved one past the row
            // being run.
            if (gCurrentRowError != 0)
            {
                messageboxresult = System.Windows.Forms.MessageBox.Show(resource.GetString("An error occured during the last seasoning attempt (Step")+ "  " + gCurrentRowError + resource.GetString(")! Would you like to continue from the last step completed?"), resource.GetString("Seasoning Interupted"), System.Windows.Forms.MessageBoxButtons.YesNo);

                if (messageboxresult == DialogResult.Yes)
                {
                    if (gCurrentRowError != 0)
                    {
                        // Subtracting one goes back to the row that was running. A failure during
                        // the third row leaves gCurrentRow and gCurrentRowError at 3, the message
                        // shows Step 3, and the run resumes at index 2.
                        SetDialsTo = TubeSeasoning.GetSeasoningValue(gCurrentRowError - 1);
                        gCurrentRow = gCurrentRowError - 1;
                        
                    }
                    else
                    {
                        SetDialsTo = TubeSeasoning.GetSeasoningValue(gCurrentRowError);
                        gCurrentRow = gCurrentRowError;
                    }

                    // Cleared so that the next start does not ask again and a later completed stop
                    // does not look like a failure.
                    gCurrentRowError = 0;
                }
                else if (messageboxresult == DialogResult.No)
                {
                    //start seasoning at beggining 
                    gCurrentRowError = 0;
                    // fn_StopSeasoning left gCurrentRow at 0, so this starts at the first row.
                    SetDialsTo = TubeSeasoning.GetSeasoningValue(gCurrentRow);
                }
            }
            else
            {
                gCurrentRowError = 0;
                // Starts from gCurrentRow, which fn_StopSeasoning leaves at 0 after every run.
                SetDialsTo = TubeSeasoning.GetSeasoningValue(gCurrentRow);
            }

            try
            {
                // SetDialsTo holds kV, mA and time at indexes 0, 1 and 2. kV and mA above the
                // supply's maximum are clamped, so a row asking 70 kV with a limit of 60 sets 60,
                // while time is used as given.
                if (SetDialsTo[0] > GetMaxKv())
                {
                    Dial_SetKV.Value = GetMaxKv();
                }
                else
                {
                    Dial_SetKV.Value = SetDialsTo[0];
                }

                if (SetDialsTo[1] > GetMaxmA())
                {
                    Dial_SetmA.Value = GetMaxmA();
                }
                else
                {
                    Dial_SetmA.Value = SetDialsTo[1];
                }

                Dial_ExpoTime.Value = SetDialsTo[2];
            }
            catch(Exception ex)
            {
                MessageBox.Show("Seasoning start encountered an exception: "+ex.ToString());
                // Nothing is sent and high voltage stays off when the first row cannot be set.
                btn_StartSeasoning.Enabled = true;
                seasoning_inprogress_tb.Visible = false;
                return;
            }

            // Each enqueue sends the pair that the preceding set call left in UserInteruptCmd and
            // CmdArgs, so a set call and its enqueue must stay adjacent. The settings go out in
            // mA, kV, time order.
            fnmASet();
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
            fnKVSet();
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
            fnExposureTimeSet();
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));

            // Highlights the row just sent, before gCurrentRow moves on.
            SeasoningGrid.Rows[gCurrentRow].Selected = true;


            // The state-changed handlers in this file pass programmatic changes of these switches
            // to fnAllButtonsClicks, so these assignments act like presses of the switches.
            btn_ExpoEnable.Value = true;
            btn_HVControl.Value = true;
            // gCurrentRow now points at the next row to send. The failure bookkeeping in
            // fn_StopSeasoning and the resume step above rely on this.
            gCurrentRow++;

            // The filament is switched on for the run only when chk_FilOnDuringSeasoning asks for
            // it; otherwise it is explicitly switched off.
            if (chk_FilOnDuringSeasoning.Checked)
            {
                btn_FilOnOffControl.Value = true;
            }
            else
            {
                btn_FilOnOffControl.Value = false;
            }

            gSeasoningActive = true;
            fn_GiveUserControl(true);
        }

        /// <summary>
        /// Stops the seasoning cycle
        /// </summary>
        private void fn_StopSeasoning()
        {
            // Stays 0 when no box of the selected period is ticked.
            int profiletype = 0;
            //Enable UserControl after seasoning
            btn_StartSeasoning.Enabled = true;

            string filstatus = "";
            string standbystatus = "";
            // Filament and standby states are written into the seasoning record as the strings
            // True and False.
            if (GetFilEnabled())
            {
                filstatus = "True";
            }
            else
            {
                filstatus = "False";
            }
            if (chk_StandbyEnb.Checked) 
            {
                standbystatus = "True";
            }
            else
            {
                standbystatus = "False";
            }

            CultureInfo ci;
            // gExpoTimeInterupted marks an exposure that ended early. That path logs the stopping
            // row and keeps it for a resume instead of writing a completion record.
            if (gExpoTimeInterupted)
            {
                MSSD_ExpoTime.DisplayText = "FAILED!";
                //log file write
                errorlogger.WriteInfoToFile(resource.GetString("Seasoning stopped at Row") + " " + gCurrentRow + " " + resource.GetString("in the seasoning profile."));

                // Saves the row position for the resume prompt in btn_StartSeasoning_Click before
                // gCurrentRow is reset below.
                gCurrentRowError = gCurrentRow;

                gExpoTimeInterupted = false;
                // A due warm-up stays due, and high voltage stays locked until it is run or bypassed.
                fn_GiveUserControl(gWarmUpRequired == "None");
            }
            else
            {
                //write to log that the seasoning was complete
                ci = new CultureInfo("en-US");

                // The record uses the current time in en-US format, so it has the same date layout
                // whatever the machine's culture. Only the ticked period writes a record, with
                // type 1, 2 or 3 for the first ticked of its lin, exp and cust boxes.
                if (radio_DailySeasoning.Checked)
                {
                    if (cb_daily_lin.Checked)
                        profiletype = 1;
                    else if (cb_daily_exp.Checked)
                        profiletype = 2;
                    else if (cb_daily_cust.Checked)
                        profiletype = 3;
                    TubeSeasoning.UpdateSeasoningFile(DateTime.Now.ToString(ci.DateTimeFormat), filstatus, profiletype, standbystatus);
                }

                if (radio_WeeklySeasoning.Checked)
                {
                    if (cb_weekly_lin.Checked)
                        profiletype = 1;
                    else if (cb_weekly_exp.Checked)
                        profiletype = 2;
                    else if (cb_weekly_cust.Checked)
                        profiletype = 3;
                    TubeSeasoning.UpdateSeasoningFile(DateTime.Now.ToString(ci.DateTimeFormat), filstatus, profiletype, standbystatus);
                }

                if (radio_MonthlySeasoning.Checked)
                {
                    if (cb_monthly_lin.Checked)
                        profiletype = 1;
                    else if (cb_monthly_exp.Checked)
                        profiletype = 2;
                    else if (cb_monthly_cust.Checked)
                        profiletype = 3;
                    TubeSeasoning.UpdateSeasoningFile(DateTime.Now.ToString(ci.DateTimeFormat), filstatus, profiletype, standbystatus);
                }

                // After the log entry, the form switches to the ShowErrors tab.
                errorlogger.WriteInfoToFile(resource.GetString("Seasoning was successfully completed."));
                tabcontrol1.SelectTab(ShowErrors); 
                MSSD_ExpoTime.DisplayText = "COMPLETE";

                TubeSeasoning.WarmUpCheck();
                // gCurrentRow is one past the last row sent, so gCurrentRow - 1 is the index of
                // the final step.
                SeasoningGrid.Rows[gCurrentRow - 1].Selected = false; //deselect last step 
            }

            gSeasoningActive = false;

            // With standby enabled, high voltage is left on after the run; otherwise it is
            // switched off.
            if (!chk_StandbyEnb.Checked)
            {
                btn_HVControl.Value = false;
            }
            btn_ExpoEnable.Value = false;
            EnableDisableUserControl(true);
            // Resetting to 0 makes the next start begin at the first row unless the resume prompt
            // moves it.
            gCurrentRow = 0;
            gExpoTimerUsed = false;
            tmr_ExposureTime.Enabled = false;
            seasoning_inprogress_tb.Visible = false;
            // Only a completed run clears the warm-up requirement, so every seasoning radio button
            // can be picked again. A failed run has left its row in gCurrentRowError.
            if (gCurrentRowError == 0) gWarmUpRequired = "None";

        }

        /// <summary>
        /// Load the Seasoning Profile
        /// </summary>
        /// <param name="NumberOfRows"></param>
        /// <param name="CurrentRowNum"></param>
        private void LoadSeasoningProfile(int NumberOfRows, int CurrentRowNum)
        {
            // Sends row CurrentRowNum and advances gCurrentRow. With 10 rows, calls with 0 to 9
            // send a row, and a call with 10 sends nothing and ends the run through
            // fn_StopSeasoning. A number above NumberOfRows does neither.
            if (CurrentRowNum < NumberOfRows)
            {
                try
                {
                    SeasoningGrid.Rows[CurrentRowNum].Selected = true;

                    // Cells are read by column index: 2 for mA, 1 for kV and 3 for time. An empty
                    // cell, or text that is not a number, throws before anything is queued.
                    Dial_SetmA.Value = double.Parse(SeasoningGrid[2, CurrentRowNum].Value.ToString());
                    Dial_SetKV.Value = double.Parse(SeasoningGrid[1, CurrentRowNum].Value.ToString());
                    Dial_ExpoTime.Value = double.Parse(SeasoningGrid[3, CurrentRowNum].Value.ToString());

                    fnmASet();
                    MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
                    fnKVSet();
                    MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
                    fnExposureTimeSet();
                    MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));

                    // An exception skips this step, so gCurrentRow stays on the row that failed to
                    // load.
                    gCurrentRow++;

                }
                catch(Exception ex)
                {
                    MessageBox.Show("Seasoning load encountered an excpetion: "+ex.ToString());
                }
            }
            if (CurrentRowNum == NumberOfRows)
            {
                fn_StopSeasoning();
            }

        }
        /// <summary>
        /// Disables or enables the user control when seasoning is active
        /// </summary>
        /// <param name="Value"></param>
        private void EnableDisableUserControl(bool Value)
        {
        }

        /// <summary>
        /// Allows the user to change the polling rate 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void changePollRateToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changes the state of the HighVoltage radio button 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btn_HVControl_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            // Only programmatic changes, matched by the action's name, are passed to
            // fnAllButtonsClicks, with null event arguments. Other actions do nothing here.
            if (e.Action.ToString() == "Programmatic")
            {
                fnAllButtonsClicks(sender, null);
            }
        }

        /// <summary>
        /// Prompts the user to enter the bypass password
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btn_Bypass_Click(object sender, EventArgs e)
        {
            fn_Bypass();
        }
        /// <summary>
        /// Prompts the user to enter the password that will bypass the monthly seasoning profile
        /// </summary>
        public void fn_Bypass()
        {
            string passwordtype = "";
            // A return of primaryuser clears the warm-up lock and superuser unlocks the last-run
            // date controls; any other value gets the invalid-password message.
            passwordtype = TubeSeasoning.BypassSeasoningPassword();

            if (passwordtype == "primaryuser")
            {
                // Clearing gWarmUpRequired lets every seasoning period be chosen again, and user
                // control is given back.
                gWarmUpRequired = "None";
                fn_GiveUserControl(true);
            }
            else if (passwordtype == "superuser")
            {
                MessageBox.Show(resource.GetString("Access Granted, Use the Calander box to modify the last time which seasoning was completed."), resource.GetString("Seasoning Super User Profile"));
                // The calendar lets the last completion date be rewritten through
                // monthCalendar1_DateSelected.
                box_date.Visible = true;
                box_AdvancedSeasonSettings.Enabled = true;
            }
            else
            {
                MessageBox.Show(resource.GetString("INVALID PASSWORD!"), resource.GetString("Seasoning Password Error"));
            }
        }

        /// <summary>
        /// Used to change the state of the filament
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_FilOnOffControl_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            // Uses the same forwarding rule as btn_HVControl_StateChanged.
            if (e.Action.ToString() == "Programmatic")
            {

                fnAllButtonsClicks(sender, null);
            }
        }
        /// <summary>
        /// Controls the filament size selected from the XRV interface
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_LrgSmlFilControl_StateChanged(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            if (e.Action.ToString() == "Programmatic")
            {

                fnAllButtonsClicks(sender, null);
            }
        }

        /// <summary>
        /// On the Seasoning tab when the seasoning cycle is active this function is called to make sure that the user does not enter any
        /// invalid characters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SeasoningGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The current cell is parsed again after every edit. An emptied cell or non-numeric
            // text makes ToString or double.Parse throw, and the cell is reset to 0. That reset
            // raises this event once more, but 0 parses, so the cycle stops there.
            if (SeasoningGrid.CurrentRow != null)
            {
                double tempTest = 0.0;
                try
                {
                    tempTest = double.Parse(SeasoningGrid.CurrentCell.Value.ToString());
                    if (!gUpdating)
                    {
                    }
                }
                catch
                {
                    SeasoningGrid.CurrentCell.Value = 0;
                    MessageBox.Show(resource.GetString("Invalid Character Entered, please try again"), resource.GetString("Illegal Character"));
                }
            }
        }
        /// <summary>
        /// Controls the date that the seasoning was run 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
           //Localization date formatting
            string filstatus = "";
            string standbystatus = "";
            // The filament and standby flags are recorded with the chosen date in the same way
            // fn_StopSeasoning records them.
            if (GetFilEnabled())
            {
                filstatus = "True";
            }
            else
            {
                filstatus = "False";
            }
            if (chk_StandbyEnb.Checked)
            {
                standbystatus = "True";
            }
            else
            {
                standbystatus = "False";
            }
            CultureInfo ci;
            // CompareTo gives less than 1 when the chosen day is not later than now. Today and
            // past days are accepted, and future days get the error message.
            if (e.Start.Date.CompareTo(DateTime.Now) < 1)
            {
                ci = new CultureInfo("en-US");

                // Picking today stores the current time. A past day stores that day at midnight.
                // Both are written in en-US format.
                if (e.Start.Date == DateTime.Now.Date)
                {
                    TubeSeasoning.UpdateSeasoningFile(DateTime.Now.ToString(ci.DateTimeFormat), filstatus, profile_type, standbystatus);
                }
                else
                {
                    TubeSeasoning.UpdateSeasoningFile(e.Start.Date.ToString(ci.DateTimeFormat), filstatus, profile_type, standbystatus);
                }

                // gWarmUpRequired is recomputed from the rewritten date through WarmUpCheck, which
                // changes which seasoning periods can be picked.
                gWarmUpRequired = TubeSeasoning.WarmUpCheck().ToString();
            }
            else
            {
                MessageBox.Show(resource.GetString("Date entered cannot be set to date in the future. Enter a valid Date"), resource.GetString("Seasoning Error"));
            }

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About.Show();
        }

        private void box_HVControl_Enter(object sender, EventArgs e)
        {

        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

        private void groupBox55_Enter(object sender, EventArgs e)
        {

        }

        private void Input_KVOVPercent_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // Caps the percentage at 110: entering 125 sets 110, while 105 is written back
            // unchanged.
            string temp = Input_KVOVPercent.Value.ToString();

            if (double.Parse(temp) <= 110)
            {
                Input_KVOVPercent.Value = double.Parse(temp);
            }
            else
            {
                Input_KVOVPercent.Value = 110;
            }
        }

        private void Input_ArcCount_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
            // Rounds to a whole count through the 0 format and caps it at 100, so 57.6 becomes 58
            // and 140 becomes 100.
            string temp = Input_ArcCount.Value.ToString("0");

            if (double.Parse(temp) <= 100)
            {
                Input_ArcCount.Value = double.Parse(temp);
            }
            else
            {
                Input_ArcCount.Value = 100;
            }
        }

        private void Input_LargePowerLimit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {
        }

        private void changeFirmwareBaudRateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string str = "Not Set";

            // The list is rebuilt on each use, with a prompt line first and then the five accepted
            // rates.
            list_Baudrate.Items.Clear();
            list_Baudrate.Items.Add(resource.GetString("Select a Baud Rate"));
            list_Baudrate.Items.Add ("9600");
            list_Baudrate.Items.Add("19200");
            list_Baudrate.Items.Add("38400");
            list_Baudrate.Items.Add("57600");
            list_Baudrate.Items.Add("115200");

            // Loops only while the answer is invalid. A cancelled prompt returns an empty string
            // and ends the loop, and an accepted rate calls fn_ChangeFwBaudRate once and ends it.
            while (str.Equals("Not Set"))
            {
                str = InputBox("To change the firmware's baud rate enter one of the following baud rate options: 9600, 19200,38400, 57600 Or 115200", "XRV Baud Rate", "115200");
                if (str.Equals(""))
                {
                    //do nothing since cancel was pressed on the input box
                }
                else if (str.Equals("9600") || str.Equals("19200") || str.Equals("38400") || str.Equals("57600") || str.Equals("115200"))
                {
                    fn_ChangeFwBaudRate(str);
                }
                else
                {
                    // Resetting str to Not Set is what keeps the loop prompting.
                    str = "Not Set";
                    MessageBox.Show("Invalid Data Entered, please re-enter!");
                }
            }
        }

        private void settingCommunicationsDemoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filePath = "C:/XRV_Demo_Video.exe";
            ProcessStartInfo Info = new ProcessStartInfo(@"C:/Program Files/Windows Media Player/wmplayer.exe", filePath);
            // Launches the file at filePath through Process.Start.
            System.Diagnostics.Process.Start(filePath);
        }

        private void chkbx_ArcQuenchScheme_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbx_ArcQuenchScheme.CheckState == CheckState.Checked)
                chkbx_ArcQuenchScheme.Text = "mA/KV Roll Back Enabled";
            else
                chkbx_ArcQuenchScheme.Text = "mA/KV Roll Back Disabled";
        }

        /// <summary>
        /// Opens a seasoning profile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OpenSeasonFile_Click(object sender, EventArgs e)
        {
            // Both file buttons use daily_location whichever period is selected.
            TubeSeasoning.OpenSeasoningFile(daily_location);
        }

        private void btn_SaveSeasonFile_Click(object sender, EventArgs e)
        {
            TubeSeasoning.StoreSeasoningFile(daily_location);
        }

        private void openAOneShotProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            // After the load, the three dial settings are sent in mA, kV, time order, and each
            // enqueue takes the pair its set call staged.
            OneShot.OpenOneShotProfile();

            fnmASet();
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
            fnKVSet();
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
            fnExposureTimeSet();
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
        }

        private void createAOneShotProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts tmr_OneShotProfile, whose tick calls OneShot.DisableSaveOneShot. It also
            // shows the save button and switches to the first tab so the dials can be set.
            tmr_OneShotProfile.Enabled = true;
            btn_SaveOneShot.Visible = true;
            tabcontrol1.SelectTab(0);
            btn_ExpoEnable.Value = true;
            MessageBox.Show("Set each of the dials to the desired setting and then click the Save One Shot Settings Button", "XRV Information");
            
        }

        private void btn_SaveOneShot_Click(object sender, EventArgs e)
        {
            // Stores the profile first, then sends the three dial settings in mA, kV, time order.
            OneShot.StoreOneShotProfile();
            fnmASet();
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
            fnKVSet();
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
            fnExposureTimeSet();
            MessageQue.Enqueue(outputMessage.BuildCommand(UserInteruptCmd, CmdArgs));
        }


        private void tmr_OneShotProfile_Tick(object sender, EventArgs e)
        {
            OneShot.DisableSaveOneShot();
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Englishe
            CultureInfo ci = new CultureInfo("en-US");
            // Changes only the UI culture of the calling thread; text already on the form's
            // controls stays as it is.
            Thread.CurrentThread.CurrentUICulture = ci;

        }
        private void russianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Russian
            CultureInfo ci = new CultureInfo("ru-RU");
            Thread.CurrentThread.CurrentUICulture = ci;

        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// This function is called when the Daily Seasoning is checked 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radio_DailySeasoning_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on ticking and on unticking, so either change enables the Start button.
            btn_StartSeasoning.Enabled = true;
        }
        /// <summary>
        /// This functions is called when the Weekly Seasoning is checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radio_WeeklySeasoning_CheckedChanged(object sender, EventArgs e)
        {
            btn_StartSeasoning.Enabled = true;
        }

        private void SeasoningGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        #region API to Command Interface

        /// <summary>
        /// Enqueues command 70 directly instead of staging it, with argument 1 when nFilOn is true
        /// and 0 otherwise.
        /// </summary>
        public void SetFilEnable(bool nFilOn)
        {
            string args = "0,";
            if(nFilOn)
                args = "1,";

            MessageQue.Enqueue(outputMessage.BuildCommand("70,", args));
        }
        public void SetFilament(double nLgFil, double nSmFil){}
        public void SetKv(double nKv)
        {
            // These setters only move the dials; unlike SetFilEnable, nothing is enqueued here.
            Dial_SetKV.Value = nKv;
        }
        public void SetmA(double nmA)
        {
            Dial_SetmA.Value = nmA;
        }
        public void SetTime(double nMin)
        {
            try
            {
                // Any exception from setting the dial is shown in a message box and does not reach
                // the caller. The kV and mA setters have no such guard.
                Dial_ExpoTime.Value = nMin;
            }
            catch(Exception ex)
            {
                MessageBox.Show("Function SetTime encountered an exception: " + ex.ToString());
            }
        }
        public double GetKv()
        {
            return Dial_SetKV.Value;
        }
        public double GetmA()
        {
            return Dial_SetmA.Value;
        }
        public double GetTime()
        {
            return Dial_ExpoTime.Value;
        }
        public double GetFilament()
        {
            return 0;
        }
        public bool GetFilEnabled()
        {
            // True exactly when the filament switch is on. fn_StopSeasoning and the calendar
            // handler record this as the filament status.
            if (btn_FilOnOffControl.Value)
                return true;

            return false;
        }
        #endregion
    }
}
