namespace XRV
{
    partial class TouchMessageBox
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
            this.lbl_msgText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_msgText
            // 
            this.lbl_msgText.Location = new System.Drawing.Point(12, 9);
            this.lbl_msgText.Name = "lbl_msgText";
            this.lbl_msgText.Size = new System.Drawing.Size(360, 176);
            this.lbl_msgText.TabIndex = 0;
            this.lbl_msgText.Text = "MessageText";
            this.lbl_msgText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TouchMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 262);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_msgText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TouchMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MessageBox";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
