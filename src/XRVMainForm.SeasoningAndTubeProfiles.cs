/*
 * Drives the tube seasoning and tube profile part of the main form: it shows whether seasoning is
 * due, edits the seasoning profile grid, loads tube limits chosen on the touch screen, and queues
 * device commands. Requests to the device are never sent directly; each is built with
 * outputMessage.BuildCommand and added to MessageQue. The seasoning grid is shared by
 * SetSeasoningProfile, GetSeasoningProfile, the three create handlers and the cell handlers, all
 * using the same column layout: step number, kV, mA, seconds. The nine profile checkboxes act as
 * three groups of three, each group keeping at most one box checked and telling TubeSeasoning
 * which profile was picked.
 */
using System;
using System.IO;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using System.Timers;
using Timer = System.Threading.Timer;

namespace XRV
{
    public partial class XRVMainForm : System.Windows.Forms.Form, IXRVForm
    {
        #region Public Interface Methods
        /// <summary>
        /// Updates the seasoning status panel: disables every profile checkbox and create or save
        /// button, then re-enables only the set for the due seasoning type. The filament_on and
        /// standby arguments are not read here. A profile_type of 1, 2 or 3 checks the lin, exp or
        /// cust box; any other value leaves the boxes as they were.
        /// </summary>
        public void SetSeasoningData(DateTime lastRun, SeasoningType type, bool filament_on, int profile_type, bool standby)
        {
            txt_LastSeasoning.Text = lastRun.ToString();
            // Elapsed time is shown in days to four decimals: a last run 36 hours ago gives
            // TotalDays 1.5 and the text "1.5000 Days". The format has no digit before the point,
            // so 6 hours shows ".2500 Days".
            TimeSpan span=(DateTime.Now-lastRun);
            txt_TimeSinceLastSeason.Text = string.Format("{0:.0000}", span.TotalDays) + " Days";
            // All boxes and buttons are disabled before the switch so that only the due group ends
            // up usable; a None result leaves every one of them disabled.
            cb_daily_lin.Enabled = false;
            cb_daily_exp.Enabled = false;
            cb_daily_cust.Enabled = false;
            cb_weekly_lin.Enabled = false;
            cb_weekly_exp.Enabled = false;
            cb_weekly_cust.Enabled = false;
            cb_monthly_lin.Enabled = false;
            cb_monthly_exp.Enabled = false;
            cb_monthly_cust.Enabled = false;
            btn_createMonthlyProf.Enabled = false;
            btn_createWeeklyProf.Enabled = false;
            btn_createDailyProf.Enabled = false;
            btn_saveMonthlyProf.Enabled = false;
            btn_saveWeeklyProf.Enabled = false;
            btn_saveDailyProf.Enabled = false;

            switch (type)
            {
                case SeasoningType.Monthly:
                    txt_SeasoningStatus.ForeColor = Color.Red;
                    txt_SeasoningStatus.Text = resource.GetString("Monthly Seasoning Required");
                    radio_MonthlySeasoning.Checked = true;
                    cb_monthly_lin.Enabled = true;
                    cb_monthly_exp.Enabled = true;
                    cb_monthly_cust.Enabled = true;
                    if (profile_type == 1)
                    {
                        // Checking a box raises its CheckedChanged handler, which calls
                        // TubeSeasoning.SelectSeasonProfile and unchecks the other two. The
                        // handler does nothing if the box was already checked, because no change
                        // occurs.
                        cb_monthly_lin.Checked = true;
                    }
                    else if (profile_type == 2)
                    {
                        cb_monthly_exp.Checked = true;
                    }
                    else if (profile_type == 3)
                    {
                        cb_monthly_cust.Checked = true;
                    }
                    btn_createMonthlyProf.Enabled = true;
                    btn_saveMonthlyProf.Enabled = true;
                    led_Seasoning.Value=true;
                    fn_GiveUserControl(false);
                    break;
                case SeasoningType.Weekly:
                    txt_SeasoningStatus.ForeColor = Color.Red;
                    txt_SeasoningStatus.Text = resource.GetString("Weekly Seasoning Required");
                    radio_WeeklySeasoning.Checked = true;
                    cb_weekly_lin.Enabled = true;
                    cb_weekly_exp.Enabled = true;
                    cb_weekly_cust.Enabled = true;
                    if (profile_type == 1)
                    {
                        cb_weekly_lin.Checked = true;
                    }
                    else if (profile_type == 2)
                    {
                        cb_weekly_exp.Checked = true;
                    }
                    else if (profile_type == 3)
                    {
                        cb_weekly_cust.Checked = true;
                    }
                    btn_createWeeklyProf.Enabled = true;
                    btn_saveWeeklyProf.Enabled = true;
                    led_Seasoning.Value = true;
                    fn_GiveUserControl(false);
                    break;
                case SeasoningType.Daily:
                    txt_SeasoningStatus.ForeColor = Color.Red;
                    txt_SeasoningStatus.Text = resource.GetString("Daily Seasoning Required");
                    radio_DailySeasoning.Checked = true;
                    cb_daily_lin.Enabled = true;
                    cb_daily_exp.Enabled = true;
                    cb_daily_cust.Enabled = true;
                    if (profile_type == 1)
                    {
                        cb_daily_lin.Checked = true;
                    }
                    else if (profile_type == 2)
                    {
                        cb_daily_exp.Checked = true;
                    }
                    else if (profile_type == 3)
                    {
                        cb_daily_cust.Checked = true;
                    }
                    btn_createDailyProf.Enabled = true;
                    btn_saveDailyProf.Enabled = true;
                    led_Seasoning.Value = true;
                    fn_GiveUserControl(false);
                    break;
                // With no seasoning due, all three radio buttons are cleared and the status uses
                // the fixed text "PASSED" rather than a resource string.
                case SeasoningType.None:
                    txt_SeasoningStatus.ForeColor = Color.Green;
                    txt_SeasoningStatus.Text = "PASSED";
                    radio_DailySeasoning.Checked = false;
                    radio_WeeklySeasoning.Checked = false;
                    radio_MonthlySeasoning.Checked = false;
                    led_Seasoning.Value = false;
                    fn_GiveUserControl(true);
                    break;
            }
         }

        /// <summary>
        /// Shows the date box and enables the advanced settings; nothing in this class hides or
        /// disables them again.
        /// </summary>
        public void EnableAdvancedSeasonSettings()
        {
            box_date.Visible = true;
            box_AdvancedSeasonSettings.Enabled = true;
        }
        /// <summary>
        /// Replaces every grid row with the profile's steps, one row per step, writing the columns
        /// in the order GetSeasoningProfile reads them back.
        /// </summary>
        public void SetSeasoningProfile(SeasoningProfile newprof)
        {
            // gUpdating is true for the whole time the grid is being refilled and is cleared only
            // after the last row is written.
            gUpdating = true;

            SeasoningGrid.Rows.Clear();
            SeasoningGrid.Rows.Add(newprof.steps);

            for (int i = 0; i < newprof.steps; i++)
            {
                SeasoningGrid.Rows[i].Cells[0].Value = newprof.stepNum[i].ToString();
                // "N2" uses the current culture, so 1234.5 kV shows as "1,234.50"; double.Parse in
                // GetSeasoningProfile accepts group separators by default, so the value reads back
                // unchanged.
                SeasoningGrid.Rows[i].Cells[1].Value = newprof.kVSteps[i].ToString("N2");
                SeasoningGrid.Rows[i].Cells[2].Value = newprof.maSteps[i].ToString("N2");
                SeasoningGrid.Rows[i].Cells[3].Value = newprof.seconds[i].ToString();
            }

            gUpdating = false;

        }

        /// <summary>
        /// These three getters read the live input controls, so CellEndEdit clamps against whatever
        /// limits are on screen at that moment.
        /// </summary>
        public double GetLargePowerLimit()
        {
            return Input_LargePowerLimit.Value;
        }

        public double GetMaxmA()
        {
            return Input_maxmA.Value;
        }
        public double GetMaxKv()
        {
            return Input_maxKV.Value;
        }
        /// <summary>
        /// Builds a new profile from the grid, one step per row, by turning each cell's value into
        /// text and parsing it back. Cells filled by the create handlers hold ints and cells filled
        /// by SetSeasoningProfile hold strings; both parse the same way.
        /// </summary>
        public SeasoningProfile GetSeasoningProfile()
        {
            SeasoningProfile prof = new SeasoningProfile(SeasoningGrid.Rows.Count);

            for (int i = 0; i < prof.steps; i++)
            {
                prof.stepNum[i] = double.Parse(SeasoningGrid.Rows[i].Cells[0].Value.ToString());
                prof.kVSteps[i] = double.Parse(SeasoningGrid.Rows[i].Cells[1].Value.ToString());
                prof.maSteps[i] = double.Parse(SeasoningGrid.Rows[i].Cells[2].Value.ToString());
                // Seconds are parsed as a whole number; CheckKey limits typing in this column to
                // digits for that reason.
                prof.seconds[i] = int.Parse(SeasoningGrid.Rows[i].Cells[3].Value.ToString());
            }
            // The filament flag is taken from the checkbox at read time, not from the grid.
            prof.filamentOn = chk_FilOnDuringSeasoning.Checked;

            return prof;
        }

        /// <summary>
        /// The high-voltage state is taken from the X-ray status LED on the form rather than
        /// queried from the device.
        /// </summary>
        public bool HVEnabled()
        {
            return led_XrayStat1.Value;
        }
        public double GetKvRdbk()
        {
            return 0.0;
        }
        #endregion

        public double GetmARdbk()
        {
            return 0.0;
        }

        /// <summary>
        /// Queues command "98," with argument "0,"; it only takes effect once the queue is sent.
        /// </summary>
        public void HVOff()
        {
            MessageQue.Enqueue(outputMessage.BuildCommand("98,", "0,"));
        }

        #region Form Events
        /// <summary>
        /// Deletes .\Classic.dat, resolved against the current working directory, and then restarts
        /// the application, so the next start runs without that file.
        /// </summary>
        void btn_Touch_Click(object sender, EventArgs e)
        {
            if (File.Exists(".\\Classic.dat"))
            {
                File.Delete(".\\Classic.dat");
            }
            Application.Restart();
        }
        /// <summary>
        /// The max-mA mode is held only in the btn_MaxmA control; the getter and setter below read
        /// and write that value.
        /// </summary>
        public void SetMaxmAMode(bool enabled)
        {
            btn_MaxmA.Value = enabled;
        }
        public bool GetMaxmAMode()
        {
            return btn_MaxmA.Value;
        }
        public void SetSeasoningOverride(bool allowhv)
        {
        }
        public void SetSeasoningWindowOpen(bool open)
        {
        }
        public DateTime GetLastSeasoningDate()
        {
            return DateTime.Now;
        }
        /// <summary>
        /// Queues the bare command "31" with no argument.
        /// </summary>
        public void ResetFaults()
        {
            MessageQue.Enqueue(outputMessage.BuildCommand("31"));
        }
        #endregion

        /// <summary>
        /// Stores the warm-up check result as text in gWarmUpRequired.
        /// </summary>
        public void SeasonCheck()
        {
            gWarmUpRequired=TubeSeasoning.WarmUpCheck().ToString();
        }

        #region Seasoning Events
        private void radio_MonthlySeasoning_CheckedChanged(object sender, EventArgs e)
        {
            btn_StartSeasoning.Enabled = true;
        }

        private void radio_CustomProfile_CheckedChanged(object sender, EventArgs e)
        {
            btn_StartSeasoning.Enabled = true;
        }

        private void btn_saveDailyProf_Click(object sender, EventArgs e)
        {
            TubeSeasoning.StoreSeasoningFile(daily_location);
        }

        private void btn_saveWeeklyProf_Click(object sender, EventArgs e)
        {
            TubeSeasoning.StoreSeasoningFile(weekly_location);
        }

        private void btn_saveMonthlyProf_Click(object sender, EventArgs e)
        {
            TubeSeasoning.StoreSeasoningFile(monthly_location);
        }

        /// <summary>
        /// Builds a blank daily profile. It selects the daily radio button, asks for a step count
        /// with "10" suggested, and fills each row with step i+1, 10 kV, 5 mA and 1 second. A reply
        /// of "250" is capped to 100 rows.
        /// </summary>
        private void btn_createDailyProf_Click(object sender, EventArgs e)
        {
            string header = "Daily Seasoning Profile";
            radio_DailySeasoning.Checked = true;
            radio_WeeklySeasoning.Checked = false;
            radio_MonthlySeasoning.Checked = false;
            string steps = InputBox(resource.GetString("How many Steps would you like to perform?"), header, "10");

            // An empty reply, or one that is not a whole number above zero, skips the rebuild and
            // leaves the grid as it was.
            int numsteps;
            if (Int32.TryParse(steps, out numsteps) && numsteps > 0)
            {
                //Max rows is 100
                if (numsteps > 100)
                    numsteps = 100;

                //Clear the grid
                SeasoningGrid.Rows.Clear();
                //Add in the new number of rows
                SeasoningGrid.RowCount = numsteps;
                // Populate the grid with "generic" values
                for (int i = 0; i < numsteps; i++)
                {
                    // The filled values do not go through the kV and mA clamp in
                    // SeasoningGrid_CellEndEdit, which runs only when a user finishes editing a
                    // cell.
                    SeasoningGrid[0, i].Value = i + 1;   
                    SeasoningGrid[1, i].Value = 10;
                    SeasoningGrid[2, i].Value = 5;
                    SeasoningGrid[3, i].Value = 1;
                }

                MessageBox.Show(resource.GetString("The seasoning grid has been populated with generic values. Please modify each of these fields with desired values")
                    , resource.GetString("Seasoning Information"));
            }
        }

        /// <summary>
        /// Same as the daily builder, but the weekly radio button is selected; a reply of "0", a
        /// negative number or text leaves the grid unchanged.
        /// </summary>
        private void btn_createWeeklyProf_Click(object sender, EventArgs e)
        {
            string header = "Weekly Seasoning Profile";
            radio_DailySeasoning.Checked = false;
            radio_WeeklySeasoning.Checked = true;
            radio_MonthlySeasoning.Checked = false;
            string steps = InputBox(resource.GetString("How many Steps would you like to perform?"), header, "10");

            int numsteps;
            if (Int32.TryParse(steps, out numsteps) && numsteps > 0)
            {
                //Max rows is 100
                if (numsteps > 100)
                    numsteps = 100;

                //Clear the grid
                SeasoningGrid.Rows.Clear();
                //Add in the new number of rows
                SeasoningGrid.RowCount = numsteps;
                // Populate the grid with "generic" values
                for (int i = 0; i < numsteps; i++)
                {
                    SeasoningGrid[0, i].Value = i + 1;
                    SeasoningGrid[1, i].Value = 10;
                    SeasoningGrid[2, i].Value = 5;
                    SeasoningGrid[3, i].Value = 1;
                }

                MessageBox.Show(resource.GetString("The seasoning grid has been populated with generic values. Please modify each of these fields with desired values")
                    , resource.GetString("Seasoning Information"));
            }
        }

        /// <summary>
        /// Same as the daily builder, but the monthly radio button is selected; replies above 100
        /// are capped to 100 rows.
        /// </summary>
        private void btn_createMonthlyProf_Click(object sender, EventArgs e)
        {
            string header = "Monthly Seasoning Profile";
            radio_DailySeasoning.Checked = false;
            radio_WeeklySeasoning.Checked = false;
            radio_MonthlySeasoning.Checked = true;
            string steps = InputBox(resource.GetString("How many Steps would you like to perform?"), header, "10");

            int numsteps;
            if (Int32.TryParse(steps, out numsteps) && numsteps > 0)
            {
                //Max rows is 100
                if (numsteps > 100)
                    numsteps = 100;

                //Clear the grid
                SeasoningGrid.Rows.Clear();
                //Add in the new number of rows
                SeasoningGrid.RowCount = numsteps;
                // Populate the grid with "generic" values
                for (int i = 0; i < numsteps; i++)
                {
                    SeasoningGrid[0, i].Value = i + 1;
                    SeasoningGrid[1, i].Value = 10;
                    SeasoningGrid[2, i].Value = 5;
                    SeasoningGrid[3, i].Value = 1;
                }

                MessageBox.Show(resource.GetString("The seasoning grid has been populated with generic values. Please modify each of these fields with desired values")
                    , resource.GetString("Seasoning Information"));
            }
        }

        /// <summary>
        /// DataGridView reuses one editing control across cells, so the key filter is attached when
        /// the seconds column (index 3) opens and removed for every other column. Without the
        /// removal, digit-only typing would carry over into the kV and mA cells. Removing a handler
        /// that is not attached does nothing, and attaching it more than once does not change the
        /// result, because CheckKey sets Handled the same way each time.
        /// </summary>
        private void SeasoningGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            string col = SeasoningGrid.CurrentCell.ColumnIndex.ToString();
            if (col == "3")
            {
                e.Control.KeyPress += new KeyPressEventHandler(CheckKey);
            }
            else
            {
                e.Control.KeyPress -= new KeyPressEventHandler(CheckKey);
            }
        }

        //A simple test to only allow positive integers
        private void CheckKey(object sender, KeyPressEventArgs e)
        {
            //only want numbers 0->9, and backspace to correct them
            bool disallowedchar = true;
            // Minus signs and decimal points are rejected, so the seconds value stays a
            // non-negative whole number for int.Parse.
            if (((e.KeyChar >= 48) && (e.KeyChar <= 57)) || (e.KeyChar == '\b'))
            {
                disallowedchar = false;
            }

            if (disallowedchar == true)
            {
                // Handled = true discards the keystroke before it reaches the cell.
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Each group of three checkboxes behaves like a radio set. Checking one tells
        /// TubeSeasoning which profile was chosen and unchecks the other two; their own handlers
        /// then do nothing, because they only act when checked. Unchecking the chosen box directly
        /// leaves the group empty and calls nothing.
        /// </summary>
        private void cb_daily_lin_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_daily_lin.Checked == true)
            {
                // The lin, exp and cust boxes pass the flag pairs (true, false), (true, true) and
                // (false, true); the same pattern repeats for the weekly and monthly groups.
                TubeSeasoning.SelectSeasonProfile("Daily", true, false);
                cb_daily_exp.Checked = false;
                cb_daily_cust.Checked = false;
            }
        }

        private void cb_daily_exp_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_daily_exp.Checked == true)
            {
                TubeSeasoning.SelectSeasonProfile("Daily", true, true);
                cb_daily_lin.Checked = false;
                cb_daily_cust.Checked = false;
            }
        }

        private void cb_daily_cust_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_daily_cust.Checked == true)
            {
                TubeSeasoning.SelectSeasonProfile("Daily", false, true);            
                cb_daily_lin.Checked = false;
                cb_daily_exp.Checked = false;
            }
        }

        /// <summary>
        /// Weekly version of the one-of-three selection; it passes "Weekly" with the same flag
        /// pairs.
        /// </summary>
        private void cb_weekly_lin_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_weekly_lin.Checked == true)
            {
                TubeSeasoning.SelectSeasonProfile("Weekly", true, false);
                cb_weekly_exp.Checked = false;
                cb_weekly_cust.Checked = false;
            }
        }

        private void cb_weekly_exp_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_weekly_exp.Checked == true)
            {
                TubeSeasoning.SelectSeasonProfile("Weekly", true, true);
                cb_weekly_lin.Checked = false;
                cb_weekly_cust.Checked = false;
            }
        }

        private void cb_weekly_cust_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_weekly_cust.Checked == true)
            {
                TubeSeasoning.SelectSeasonProfile("Weekly", false, true);
                cb_weekly_lin.Checked = false;
                cb_weekly_exp.Checked = false;
            }
        }

        /// <summary>
        /// Monthly version of the one-of-three selection; it passes "Monthly" with the same flag
        /// pairs.
        /// </summary>
        private void cb_monthly_lin_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_monthly_lin.Checked == true)
            {
                TubeSeasoning.SelectSeasonProfile("Monthly", true, false);
                cb_monthly_exp.Checked = false;
                cb_monthly_cust.Checked = false;
            }
        }

        private void cb_monthly_exp_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_monthly_exp.Checked == true)
            {
                TubeSeasoning.SelectSeasonProfile("Monthly", true, true);
                cb_monthly_lin.Checked = false;
                cb_monthly_cust.Checked = false;
            }
        }

        private void cb_monthly_cust_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_monthly_cust.Checked == true)
            {
                TubeSeasoning.SelectSeasonProfile("Monthly", false, true);
                cb_monthly_lin.Checked = false;
                cb_monthly_exp.Checked = false;
            }
        }

        /// <summary>
        /// After an edit, a kV cell above the Max kV input or an mA cell above the Max mA input is
        /// replaced with that limit. With Max kV at 50, typing 60 leaves 50. Values below the
        /// limit, and the step and seconds columns, are parsed but kept as typed.
        /// </summary>
        private void SeasoningGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double val = double.Parse(SeasoningGrid[e.ColumnIndex,e.RowIndex].Value.ToString());
            if (e.ColumnIndex==1)
            {
                if (val>GetMaxKv())
                {
                    // CurrentCell is the cell whose edit just ended, so writing to it replaces the
                    // value that was parsed above.
                    SeasoningGrid.CurrentCell.Value = GetMaxKv();
                }
            }
            if (e.ColumnIndex == 2)
            {
                if (val > GetMaxmA())
                {
                    SeasoningGrid.CurrentCell.Value = GetMaxmA();
                }
            }
        }        
        #endregion

        #region Touch Screen Events
        /// <summary>
        /// Command "96," is queued with the chosen name ahead of the limits, and only when a
        /// profile of the unit's polarity was chosen.
        /// </summary>
        private void btn_tube_load(object sender, EventArgs e)
        {
            // The initial one-byte array is replaced by each BuildCommand result before it is
            // queued.
            byte[] cmd = new byte[1];
            // Nothing happens on an empty choice or on a list entry that starts with "=".
            string prompt = TouchLoad.Prompt(tubeData.GetTubes());

            if (prompt != "" && !prompt.StartsWith("="))
            {
                Tube tube_choosen = tubeData.GetTube(prompt);
                // On a polarity mismatch no command is queued and no input changes; only a message
                // explains which side is bipolar.
                if (tube_choosen.bipolar==gUnitBipolar)
                {
                    MessageQue.Enqueue(outputMessage.BuildCommand("96,", prompt + ","));
                    // Each of max kV, max mA and both power limits is capped to the unit's limit,
                    // with a message, before it is written to its input. For example, a tube max
                    // of 160 kV on a 130 kV unit shows the message and sets Input_maxKV to 130.
                    // Filament and preheat limits are copied without a cap.
                    if (tube_choosen.maxKV > gUnitMaxKV)
                    {
                        TouchMessageBox.Prompt("Tube profile Max KV: " + tube_choosen.maxKV + " KV exceeds units max KV, value capped at: " + gUnitMaxKV);
                        tube_choosen.maxKV = gUnitMaxKV;
                    }
                    Input_maxKV.Value = tube_choosen.maxKV;
                    if (tube_choosen.maxMA > gUnitMaxmA)
                    {
                        TouchMessageBox.Prompt("Tube profile Max mA: " + tube_choosen.maxMA + " mA exceeds units max mA, value capped at: " + gUnitMaxmA + " mA");
                        tube_choosen.maxMA = gUnitMaxmA;
                    }
                    Input_maxmA.Value = tube_choosen.maxMA;
                    if (tube_choosen.smallFocus > gUnitMaxPower)
                    {
                        TouchMessageBox.Prompt("Tube profile Max Small Power: " + tube_choosen.smallFocus + " W exceeds units max power, value capped at: " + gUnitMaxPower + " W");
                        tube_choosen.smallFocus = gUnitMaxPower;
                    }
                    Input_SmallPowerLimit.Value = tube_choosen.smallFocus;
                    if (tube_choosen.largeFocus > gUnitMaxPower)
                    {
                        TouchMessageBox.Prompt("Tube profile Max Large Power: " + tube_choosen.largeFocus + " W exceeds units max power, value capped at: " + gUnitMaxPower + " W");
                        tube_choosen.largeFocus = gUnitMaxPower;
                    }
                    Input_LargePowerLimit.Value = tube_choosen.largeFocus;
                    Input_SmallFilLimit.Value = tube_choosen.smallMax;
                    Input_LargeFilLimit.Value = tube_choosen.largeMax;
                    Input_SmallPreheatLimit.Value = tube_choosen.smallPreheat;
                    Input_LargePreheatLimit.Value = tube_choosen.largePreheat;

                    // Each fn call is followed at once by a build from the shared UserInteruptCmd
                    // and CmdArgs fields, so the commands are queued in the order user parameters,
                    // power limit, filament limit, then preheat limit.
                    fnUserParamters_Click();
                    cmd = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                    MessageQue.Enqueue(cmd);
                    fnPowerLimit_Click();
                    cmd = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                    MessageQue.Enqueue(cmd);
                    fnFilLimit_Click();
                    cmd = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                    MessageQue.Enqueue(cmd);
                    fnPreheatLimit_Click();
                    cmd = outputMessage.BuildCommand(UserInteruptCmd, CmdArgs);
                    MessageQue.Enqueue(cmd);
                }
                else
                {
                    if (tube_choosen.bipolar)
                    {
                        TouchMessageBox.Prompt("Polarity mismatch!", "Selected tube profile is bipolar, power supply is unipolar!");
                    }
                    else
                    {
                        TouchMessageBox.Prompt("Polarity mismatch!", "Selected tube profile is unipolar, power supply is bipolar!");
                    }
                }
                // The button label shows the chosen name whether or not the polarity matched.
                loadTubeBtn.Text = "Load Tube Profile [" + prompt + "]";
            }
        }

        /// <summary>
        /// Queues command "30" only when the typed text equals the UserConfigPassword app setting;
        /// any other reply does nothing and shows no message.
        /// </summary>
        public void reset_hours_btn_Click(object sender, EventArgs e)
        {
            string userInput = "";
            userInput = InputBox("Enter passsword", "", "");

            if (userInput == System.Configuration.ConfigurationManager.AppSettings["UserConfigPassword"])
            {
                MessageQue.Enqueue(outputMessage.BuildCommand("30"));
            }
        }
        #endregion

        private void Input_SmallPowerLimit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
        {

        }

        /// <summary>
        /// Moving focus into any of the eight limit inputs sets blank_tube_name to true.
        /// </summary>
        private void Input_maxKV_Enter(object sender, EventArgs e)
        {
            blank_tube_name = true;
        }

        private void Input_maxmA_Enter(object sender, EventArgs e)
        {
            blank_tube_name = true;
        }

        private void Input_LargePowerLimit_Enter(object sender, EventArgs e)
        {
            blank_tube_name = true;
        }

        private void Input_SmallPowerLimit_Enter(object sender, EventArgs e)
        {
            blank_tube_name = true;
        }

        private void Input_LargeFilLimit_Enter(object sender, EventArgs e)
        {
            blank_tube_name = true;
        }

        private void Input_SmallFilLimit_Enter(object sender, EventArgs e)
        {
            blank_tube_name = true;
        }

        private void Input_LargePreheatLimit_Enter(object sender, EventArgs e)
        {
            blank_tube_name = true;
        }

        private void Input_SmallPreheatLimit_Enter(object sender, EventArgs e)
        {
            blank_tube_name = true;
        }

        /// <summary>
        /// The three open handlers pass the matching daily, weekly or monthly location field to
        /// TubeSeasoning.OpenSeasoningFile; the save handlers above use the same fields with
        /// StoreSeasoningFile.
        /// </summary>
        private void btn_openDailyProf_Click(object sender, EventArgs e)
        {
            TubeSeasoning.OpenSeasoningFile(daily_location);
        }

        private void btn_openWeeklyProf_Click(object sender, EventArgs e)
        {
            TubeSeasoning.OpenSeasoningFile(weekly_location);
        }

        private void btn_openMonthlyProf_Click(object sender, EventArgs e)
        {
            TubeSeasoning.OpenSeasoningFile(monthly_location);
        }
        #region DISPOSE
        protected override void Dispose(bool disposing)
        {
            // The connection is closed on every Dispose call, whatever the value of disposing, and
            // before the form's components and base resources are released.
            Coms.closeConnection();
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
