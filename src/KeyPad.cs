/*
 * Shows a numeric keypad dialog and turns the typed value into a setting on the touch screen. A
 * CustomizeKeyPad call sets the caption from the key and range, clears the entry and shows the
 * form modally. On OK, ApplyEntry parses the text, caps it to the range and routes it by key to a
 * touch screen setter or input field. One instance is reused, so each showing starts from a
 * cleared entry.
 */
using System;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// Modal numeric keypad. The touch screen keeps one and shows it for each setpoint and
    /// configuration value; OK puts the entry where the key says.
    /// </summary>
    public class KeyPad : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbl_Caption;
        private TextBox txt_Entry;
        private Button btn_OK;
        private Button btn_Cancel;
        /// <summary>
        /// The touch screen whose setters and input fields ApplyEntry writes; the keypad keeps no
        /// value of its own after it closes.
        /// </summary>
        private TouchScreen MainTouchForm;

        public KeyPad(TouchScreen iSim)
        {
            InitializeComponent();
            MainTouchForm = iSim;
            BackColor = TouchScreen.globalFormColor;
            // The four strings are the rows of keys that type into txt_Entry.
            TouchKeyboard.AddKeys(this, txt_Entry, new string[] { "789", "456", "123", ".0\b" }, 12, 110, 90);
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
            this.lbl_Caption = new System.Windows.Forms.Label();
            this.txt_Entry = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Caption
            // 
            this.lbl_Caption.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lbl_Caption.Location = new System.Drawing.Point(12, 9);
            this.lbl_Caption.Name = "lbl_Caption";
            this.lbl_Caption.Size = new System.Drawing.Size(290, 50);
            this.lbl_Caption.TabIndex = 0;
            this.lbl_Caption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_Entry
            // 
            this.txt_Entry.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F);
            this.txt_Entry.Location = new System.Drawing.Point(12, 62);
            this.txt_Entry.Name = "txt_Entry";
            this.txt_Entry.Size = new System.Drawing.Size(290, 44);
            this.txt_Entry.TabIndex = 1;
            this.txt_Entry.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btn_OK
            // 
            this.btn_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_OK.Location = new System.Drawing.Point(12, 486);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(140, 60);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Cancel.Location = new System.Drawing.Point(162, 486);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(140, 60);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // KeyPad
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(314, 558);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Caption);
            this.Controls.Add(this.txt_Entry);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "KeyPad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enter value";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public void CustomizeKeyPad(string key, int max)
        {
            // The int range widens to double, and the caption gets no current value.
            ShowKeyPad(key, max, "");
        }

        /// <summary>
        /// The current setpoint is shown in the caption; the entry still starts empty.
        /// </summary>
        public void CustomizeKeyPad(string key, double max, double current)
        {
            ShowKeyPad(key, max, " (now " + current.ToString("0.##") + ")");
        }

        /// <summary>
        /// OK and Cancel end ShowDialog through their DialogResult; Hide would leave the touch
        /// screen disabled under Mono. The form is only closed, not disposed, so it is reused.
        /// </summary>
        private void ShowKeyPad(string key, double max, string now)
        {
            Text = key;
            // With key "KV", max 160 and current 80.5, the caption reads "KV: 0 to 160 (now
            // 80.5)"; "0.##" drops trailing zeros and shows at most two decimals.
            lbl_Caption.Text = key + ": 0 to " + max.ToString("0.##") + now;
            // Cleared because the form is reused, so the last entry would otherwise show again.
            txt_Entry.Text = "";
            ActiveControl = txt_Entry;
            if (ShowDialog() == DialogResult.OK)
            {
                ApplyEntry(key, max, txt_Entry.Text);
            }
        }

        /// <summary>
        /// Puts the typed value, capped to 0..max, where the key says, in the units the target
        /// holds. The KV_OV entry is a percentage and Input_KVOVPercent holds a fraction (87 →
        /// 0.87). Anything that is not a number, an empty entry included, changes nothing.
        /// </summary>
        internal void ApplyEntry(string key, double max, string entry)
        {
            double value;
            if (!double.TryParse(entry, out value))
                return;
            // Out-of-range numbers are clamped, not rejected: with max 100, "120" becomes 100 and
            // "-5" becomes 0.
            value = Math.Max(0d, Math.Min(max, value));
            // Keys are matched exactly and case-sensitively; a key with no case drops the value
            // without notice.
            switch (key)
            {
                case "KV": MainTouchForm.SetKv(value); break;
                case "mA": MainTouchForm.SetmA(value); break;
                case "Time": MainTouchForm.SetTime(value); break;
                case "KV_OV": MainTouchForm.Input_KVOVPercent.Value = value / 100d; break;
                case "PreWarn": MainTouchForm.Input_Prewarn.Value = value; break;
                case "KV_Ramp": MainTouchForm.Input_KVRamp.Value = value; break;
                case "mA_Ramp": MainTouchForm.Input_mARamp.Value = value; break;
                case "WDT": MainTouchForm.Input_WDTVal.Value = value; break;
                case "ARCCount": MainTouchForm.Input_ArcCount.Value = value; break;
                case "Quench": MainTouchForm.Input_QuenchTime.Value = value; break;
                case "MaxKV": MainTouchForm.Input_maxKV.Value = value; break;
                case "MaxmA": MainTouchForm.Input_maxmA.Value = value; break;
                case "PowLimLarge": MainTouchForm.Input_LargePowerLimit.Value = value; break;
                case "PowLimSmall": MainTouchForm.Input_SmallPowerLimit.Value = value; break;
                case "FilLarge": MainTouchForm.Input_LargeFilLimit.Value = value; break;
                case "FilSmall": MainTouchForm.Input_SmallFilLimit.Value = value; break;
                case "PreheatLarge": MainTouchForm.Input_LargePreheatLimit.Value = value; break;
                case "PreheatSmall": MainTouchForm.Input_SmallPreheatLimit.Value = value; break;
            }
        }
    }
}
