namespace XRV
{
    partial class EULA
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_License = new System.Windows.Forms.TextBox();
            this.btn_Accept = new System.Windows.Forms.Button();
            this.btn_Decline = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txt_License
            // 
            this.txt_License.BackColor = System.Drawing.SystemColors.Window;
            this.txt_License.Location = new System.Drawing.Point(12, 12);
            this.txt_License.Multiline = true;
            this.txt_License.Name = "txt_License";
            this.txt_License.ReadOnly = true;
            this.txt_License.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_License.Size = new System.Drawing.Size(460, 280);
            this.txt_License.TabIndex = 2;
            this.txt_License.Text = global::XRV.Properties.Resources.String1;
            // 
            // btn_Accept
            // 
            this.btn_Accept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Accept.Location = new System.Drawing.Point(276, 304);
            this.btn_Accept.Name = "btn_Accept";
            this.btn_Accept.Size = new System.Drawing.Size(95, 27);
            this.btn_Accept.TabIndex = 0;
            this.btn_Accept.Text = "I Accept";
            this.btn_Accept.UseVisualStyleBackColor = true;
            // 
            // btn_Decline
            // 
            this.btn_Decline.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Decline.Location = new System.Drawing.Point(377, 304);
            this.btn_Decline.Name = "btn_Decline";
            this.btn_Decline.Size = new System.Drawing.Size(95, 27);
            this.btn_Decline.TabIndex = 1;
            this.btn_Decline.Text = "I Decline";
            this.btn_Decline.UseVisualStyleBackColor = true;
            // 
            // EULA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Decline;
            this.ClientSize = new System.Drawing.Size(484, 363);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Decline);
            this.Controls.Add(this.btn_Accept);
            this.Controls.Add(this.txt_License);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "EULA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XRV End User License Agreement";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txt_License;
        private System.Windows.Forms.Button btn_Accept;
        private System.Windows.Forms.Button btn_Decline;
    }
}
