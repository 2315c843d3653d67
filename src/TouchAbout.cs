/*
 * Shows unit identification and the program version as seven caption and read-only text box rows
 * built by AddRow. The constructor fills only the version, from Application.ProductVersion. The
 * other boxes are public so code outside the form writes the unit's replies into them. Because
 * Close only hides the form, values already written stay on the same instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// The unit's model, X-number and DSP/FPGA versions, filled in by the touch screen from
    /// replies 26, 23 and 43, and the program's version. Close only hides it, so the touch screen
    /// keeps filling the same form.
    /// </summary>
    public class TouchAbout : Form
    {
        private System.ComponentModel.IContainer components = null;
        public TextBox txtModelNumber;
        public TextBox txt_Xnum;
        /// <summary>
        /// The only caption kept in a field, so it can be changed from outside the form.
        /// </summary>
        public Label lbl_Xnum;
        public TextBox txt_dspPartNumber;
        public TextBox txt_dspRev;
        public TextBox txt_fpgaPartNumber;
        public TextBox txt_fpgaRev;
        private TextBox txt_Version;
        private Button btn_Close;

        public TouchAbout()
        {
            InitializeComponent();
            BackColor = TouchScreen.globalFormColor;
            txt_Version.Text = Application.ProductVersion;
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
            this.btn_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.txtModelNumber = AddRow(new Label(), "Model:", 0);
            this.txt_Xnum = AddRow(this.lbl_Xnum = new Label(), "X-number:", 1);
            this.txt_dspPartNumber = AddRow(new Label(), "DSP part number:", 2);
            this.txt_dspRev = AddRow(new Label(), "DSP revision:", 3);
            this.txt_fpgaPartNumber = AddRow(new Label(), "FPGA part number:", 4);
            this.txt_fpgaRev = AddRow(new Label(), "FPGA revision:", 5);
            this.txt_Version = AddRow(new Label(), "GUI version:", 6);
            // 
            // btn_Close
            // 
            this.btn_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Close.Location = new System.Drawing.Point(12, 372);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(560, 55);
            this.btn_Close.TabIndex = 14;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // TouchAbout
            // 
            this.ClientSize = new System.Drawing.Size(584, 439);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TouchAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Adds one caption and its read-only text box as row number row.
        /// </summary>
        private TextBox AddRow(Label label, string caption, int row)
        {
            TextBox box = new TextBox();
            label.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            // Each box is set 2 pixels lower than its caption: row 3 gives a label at y 162 and a
            // box at y 164.
            label.Location = new Point(12, 12 + row * 50);
            label.Size = new Size(240, 40);
            label.Text = caption;
            label.TextAlign = ContentAlignment.MiddleLeft;
            box.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            box.Location = new Point(262, 14 + row * 50);
            box.ReadOnly = true;
            box.TabStop = false;
            box.Size = new Size(310, 40);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Hide keeps the form and its text, so the same instance can be shown again without
            // refilling.
            Hide();
        }
    }
}
