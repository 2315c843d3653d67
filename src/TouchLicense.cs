/*
 * Read-only, scrolling display of the licence text taken from the program's resources, with one
 * button that closes the window.
 */
using System;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// The licence text (resource String1, also shown by EULA) for the View License button.
    /// </summary>
    public class TouchLicense : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txt_License;
        private Button btn_Close;

        public TouchLicense()
        {
            InitializeComponent();
            BackColor = TouchScreen.globalFormColor;
            txt_License.Text = Properties.Resources.String1;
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
            this.txt_License = new System.Windows.Forms.TextBox();
            this.btn_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txt_License
            // 
            this.txt_License.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.txt_License.Location = new System.Drawing.Point(12, 12);
            this.txt_License.Multiline = true;
            this.txt_License.Name = "txt_License";
            this.txt_License.ReadOnly = true;
            this.txt_License.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_License.Size = new System.Drawing.Size(770, 480);
            this.txt_License.TabIndex = 0;
            // 
            // btn_Close
            // 
            this.btn_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Close.Location = new System.Drawing.Point(307, 505);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(175, 55);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // TouchLicense
            // 
            this.ClientSize = new System.Drawing.Size(794, 572);
            this.ControlBox = false;
            this.Controls.Add(this.txt_License);
            this.Controls.Add(this.btn_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TouchLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Close ends the window whether it was opened with Show or ShowDialog.
            Close();
        }
    }
}
