/*
 * Runs a seasoning step table against the parent form. On Load the window marks itself open and
 * asks Seasoning to select the table for its period; SetSeasoningProfile then stores the table and
 * lists its rows. Start rebuilds the table, sets the override and filament, loads step 1 and
 * starts a one-second timer. Each tick shows the readback, waits until X-rays first come on, then
 * counts the step down. It fails the run if X-rays drop, and on completion records the run and
 * turns X-rays off unless in standby. Stop and closing end a running run and turn X-rays off.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace XRV
{
	/// <summary>
	/// Modeless touch window that runs a seasoning step table. A step's seconds count down only
	/// while X-rays are on; X-rays dropping mid-run fail the run.
	/// </summary>
	public class TouchSeasoning : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbl_Status;
		private System.Windows.Forms.ListView listSteps;
		private System.Windows.Forms.Label lbl_Readback;
		private System.Windows.Forms.Button btn_Start;
		private System.Windows.Forms.Button btn_Stop;
		private System.Windows.Forms.Button btn_Close;
		private System.Windows.Forms.Timer stepTimer;

		private IXRVForm parentForm;
		private Seasoning season;
		private SeasoningType type;
		/// <summary>
		/// Passed to SelectSeasonProfile as the flags profileType != 3 and profileType == 2, and
		/// written unchanged into the seasoning record.
		/// </summary>
		private int profileType;
		private bool filamentOn;
		private bool standby;
		private SeasoningProfile profile;
		private int row;
		/// <summary>
		/// Seconds left in the current step; lowered by one only on ticks with X-rays on.
		/// </summary>
		private double remaining;
		private bool xraysSeen;
		private string period;

		public TouchSeasoning(IXRVForm nParent, SeasoningType nType, int nProfileType, bool nFilamentOn, bool nStandby)
		{
			InitializeComponent();
			this.BackColor = TouchScreen.globalFormColor;
			parentForm = nParent;
			type = nType;
			profileType = nProfileType;
			filamentOn = nFilamentOn;
			standby = nStandby;
			// Only SelectSeasonProfile and UpdateSeasoningFile are used on this object.
			season = new Seasoning(null, nParent);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lbl_Status = new System.Windows.Forms.Label();
			this.listSteps = new System.Windows.Forms.ListView();
			this.lbl_Readback = new System.Windows.Forms.Label();
			this.btn_Start = new System.Windows.Forms.Button();
			this.btn_Stop = new System.Windows.Forms.Button();
			this.btn_Close = new System.Windows.Forms.Button();
			this.stepTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lbl_Status
			// 
			this.lbl_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
			this.lbl_Status.Location = new System.Drawing.Point(12, 10);
			this.lbl_Status.Name = "lbl_Status";
			this.lbl_Status.Size = new System.Drawing.Size(770, 35);
			this.lbl_Status.Text = "Press Start, then turn X-rays on";
			// 
			// listSteps
			// 
			this.listSteps.Columns.Add("Step", 120);
			this.listSteps.Columns.Add("kV", 200);
			this.listSteps.Columns.Add("mA", 200);
			this.listSteps.Columns.Add("Seconds", 200);
			this.listSteps.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
			this.listSteps.FullRowSelect = true;
			this.listSteps.HideSelection = false;
			this.listSteps.Location = new System.Drawing.Point(12, 50);
			this.listSteps.MultiSelect = false;
			this.listSteps.Name = "listSteps";
			this.listSteps.Size = new System.Drawing.Size(770, 395);
			this.listSteps.TabIndex = 0;
			this.listSteps.View = System.Windows.Forms.View.Details;
			// 
			// lbl_Readback
			// 
			this.lbl_Readback.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
			this.lbl_Readback.Location = new System.Drawing.Point(12, 455);
			this.lbl_Readback.Name = "lbl_Readback";
			this.lbl_Readback.Size = new System.Drawing.Size(770, 35);
			this.lbl_Readback.Text = "Readback:";
			// 
			// btn_Start
			// 
			this.btn_Start.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
			this.btn_Start.Location = new System.Drawing.Point(12, 510);
			this.btn_Start.Name = "btn_Start";
			this.btn_Start.Size = new System.Drawing.Size(175, 50);
			this.btn_Start.TabIndex = 1;
			this.btn_Start.Text = "Start";
			this.btn_Start.UseVisualStyleBackColor = true;
			this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
			// 
			// btn_Stop
			// 
			this.btn_Stop.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
			this.btn_Stop.Location = new System.Drawing.Point(212, 510);
			this.btn_Stop.Name = "btn_Stop";
			this.btn_Stop.Size = new System.Drawing.Size(175, 50);
			this.btn_Stop.TabIndex = 2;
			this.btn_Stop.Text = "Stop";
			this.btn_Stop.UseVisualStyleBackColor = true;
			this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
			// 
			// btn_Close
			// 
			this.btn_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
			this.btn_Close.Location = new System.Drawing.Point(607, 510);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(175, 50);
			this.btn_Close.TabIndex = 3;
			this.btn_Close.Text = "Close";
			this.btn_Close.UseVisualStyleBackColor = true;
			this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
			// 
			// stepTimer
			// 
			this.stepTimer.Interval = 1000;
			this.stepTimer.Tick += new System.EventHandler(this.stepTimer_Tick);
			// 
			// TouchSeasoning
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(794, 572);
			this.ControlBox = false;
			this.Controls.Add(this.lbl_Status);
			this.Controls.Add(this.listSteps);
			this.Controls.Add(this.lbl_Readback);
			this.Controls.Add(this.btn_Start);
			this.Controls.Add(this.btn_Stop);
			this.Controls.Add(this.btn_Close);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "TouchSeasoning";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Seasoning";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.TouchSeasoning_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TouchSeasoning_FormClosed);
			this.ResumeLayout(false);

		}
		#endregion

		public SeasoningProfile GetSeasoningProfile()
		{
			return profile;
		}

		public void SetSeasoningProfile(SeasoningProfile newprof)
		{
			profile = newprof;
			listSteps.Items.Clear();
			// List rows share indexes with the steps, so SetStep can select row i for step i.
			for (int i = 0; i < profile.steps; i++)
			{
				listSteps.Items.Add(new ListViewItem(new string[] { (i + 1).ToString(), profile.kVSteps[i].ToString("0.0"),
					profile.maSteps[i].ToString("0.00"), profile.seconds[i].ToString("0") }));
			}
		}

		private void TouchSeasoning_Load(object sender, EventArgs e)
		{
			// Runs at Show, after the caller has stored this window, so the profile that
			// SelectSeasonProfile hands to the form is forwarded here. A window opened with no
			// period due (the Seasoning button) gets the daily table.
			parentForm.SetSeasoningWindowOpen(true);
			// Weekly and Monthly keep their own names; every other type runs the daily table.
			period = (type == SeasoningType.Monthly || type == SeasoningType.Weekly) ? type.ToString() : "Daily";
			this.Text = period + " Seasoning";
			season.SelectSeasonProfile(period, profileType != 3, profileType == 2);
		}

		private void btn_Start_Click(object sender, EventArgs e)
		{
			// A running timer means a run is in progress, so a second Start is ignored. Start also
			// does nothing without a table or with zero steps.
			if (stepTimer.Enabled || profile == null || profile.steps == 0)
				return;
			// The table is built again from the unit's limits as they are now; the window may
			// have opened before the unit's first replies.
			season.SelectSeasonProfile(period, profileType != 3, profileType == 2);
			// Reset before SetStep, which reads profile.seconds[row].
			row = 0;
			xraysSeen = false;
			// The override is set before any setpoint changes. EndRun clears it on every ending
			// path.
			parentForm.SetSeasoningOverride(true);
			parentForm.SetFilEnable(filamentOn);
			SetStep();
			btn_Start.Enabled = false;
			stepTimer.Start();
		}

		private void SetStep()
		{
			remaining = profile.seconds[row];
			parentForm.SetKv(profile.kVSteps[row]);
			parentForm.SetmA(profile.maSteps[row]);
			listSteps.Items[row].Selected = true;
			listSteps.EnsureVisible(row);
		}

		private void stepTimer_Tick(object sender, EventArgs e)
		{
			lbl_Readback.Text = "Readback: " + parentForm.GetKvRdbk().ToString("0.0") + " kV   " + parentForm.GetmARdbk().ToString("0.00") + " mA";
			// The timer keeps ticking while it waits, so the readback stays current.
			if (!parentForm.HVEnabled())
			{
				// Before X-rays first come on the run waits; once they were on, a drop fails it.
				if (xraysSeen)
					EndRun("FAILED: X-rays off at step " + (row + 1));
				else
					lbl_Status.Text = "Turn X-rays on to start step 1";
				return;
			}
			xraysSeen = true;
			remaining--;
			// Short-circuit: row advances only once the step's time is used up. For a 2-second
			// step, tick one leaves 1; tick two leaves 0 and moves row on, ending the run if that
			// was the last step. A 0-second step still uses one tick.
			if (remaining <= 0 && ++row >= profile.steps)
			{
				EndRun("Seasoning complete");
				// The fixed en-US culture keeps the timestamp format independent of the machine.
				// Only a completed run is recorded; stopped or failed runs are not.
				season.UpdateSeasoningFile(DateTime.Now.ToString(new CultureInfo("en-US")), filamentOn.ToString(), profileType, standby.ToString());
				// In standby, X-rays stay on after completion.
				if (!standby)
					parentForm.HVOff();
				return;
			}
			if (remaining <= 0)
				SetStep();
			lbl_Status.Text = "Step " + (row + 1) + " of " + profile.steps + ": " + remaining + " s left";
		}

		private void EndRun(string status)
		{
			// EndRun leaves X-rays as they are; Stop switches them off itself, and a failure means
			// they are already off.
			stepTimer.Stop();
			parentForm.SetSeasoningOverride(false);
			lbl_Status.Text = status;
			btn_Start.Enabled = true;
		}

		private void btn_Stop_Click(object sender, EventArgs e)
		{
			// With no run active nothing happens, so closing an idle window leaves X-rays
			// untouched.
			if (!stepTimer.Enabled)
				return;
			EndRun("Stopped at step " + (row + 1));
			parentForm.HVOff();
		}

		private void btn_Close_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void TouchSeasoning_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Closing mid-run stops it and switches X-rays off before the parent is told the
			// window is closed.
			btn_Stop_Click(sender, e);
			parentForm.SetSeasoningWindowOpen(false);
		}
	}
}
