/*
 * Modal one-day calendar for the seasoning bypass. Prompt creates the picker, shows it, reads the
 * selected date and disposes it.
 */
using System;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// Modal date picker for the super bypass: seasoning counts as done until the chosen date.
    /// </summary>
    public class TouchAdvBypass : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbl_Message;
        private MonthCalendar calendar;
        /// <summary>
        /// The only button, with DialogResult OK, so the dialog offers no cancel. Prompt reads the
        /// date whatever the result.
        /// </summary>
        private Button btn_OK;

        public TouchAdvBypass()
        {
            InitializeComponent();
            BackColor = TouchScreen.globalFormColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_Message = new System.Windows.Forms.Label();
            this.calendar = new System.Windows.Forms.MonthCalendar();
            this.btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Message
            // 
            this.lbl_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.lbl_Message.Location = new System.Drawing.Point(12, 9);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(460, 40);
            this.lbl_Message.TabIndex = 0;
            this.lbl_Message.Text = "Bypass seasoning until:";
            this.lbl_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calendar
            // 
            this.calendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.calendar.Location = new System.Drawing.Point(12, 55);
            this.calendar.MaxSelectionCount = 1;
            this.calendar.Name = "calendar";
            this.calendar.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_OK.Location = new System.Drawing.Point(12, 380);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(460, 60);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // TouchAdvBypass
            // 
            this.ClientSize = new System.Drawing.Size(484, 452);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this.calendar);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TouchAdvBypass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bypass seasoning";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns the chosen day at midnight; with no other choice that is today.
        /// </summary>
        public static DateTime Prompt()
        {
            TouchAdvBypass picker = new TouchAdvBypass();
            picker.ShowDialog();
            // Read before Dispose. Date drops any time part, so the result is midnight of the
            // chosen day.
            DateTime chosen = picker.calendar.SelectionStart.Date;
            picker.Dispose();
            return chosen;
        }
    }
}
