namespace XRV
{
    partial class TouchEULA
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_Agree = new System.Windows.Forms.Button();
            this.btn_Disagree = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.chk_AlwaysAccept = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::XRV.Properties.Resources.license_agreement1;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(10, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(537, 173);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // btn_Agree
            // 
            this.btn_Agree.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Agree.Location = new System.Drawing.Point(10, 247);
            this.btn_Agree.Name = "btn_Agree";
            this.btn_Agree.Size = new System.Drawing.Size(267, 50);
            this.btn_Agree.TabIndex = 14;
            this.btn_Agree.Text = "I Agree";
            this.btn_Agree.UseVisualStyleBackColor = true;
            this.btn_Agree.Click += new System.EventHandler(this.btn_Agree_Click);
            // 
            // btn_Disagree
            // 
            this.btn_Disagree.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Disagree.Location = new System.Drawing.Point(280, 247);
            this.btn_Disagree.Name = "btn_Disagree";
            this.btn_Disagree.Size = new System.Drawing.Size(267, 50);
            this.btn_Disagree.TabIndex = 15;
            this.btn_Disagree.Text = "I Disagree";
            this.btn_Disagree.UseVisualStyleBackColor = true;
            this.btn_Disagree.Click += new System.EventHandler(this.btn_Disagree_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.button1.Location = new System.Drawing.Point(10, 191);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(537, 50);
            this.button1.TabIndex = 16;
            this.button1.Text = "View License";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chk_AlwaysAccept
            // 
            this.chk_AlwaysAccept.AutoSize = true;
            this.chk_AlwaysAccept.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.chk_AlwaysAccept.Location = new System.Drawing.Point(52, 303);
            this.chk_AlwaysAccept.Name = "chk_AlwaysAccept";
            this.chk_AlwaysAccept.Size = new System.Drawing.Size(452, 33);
            this.chk_AlwaysAccept.TabIndex = 17;
            this.chk_AlwaysAccept.Text = "Always accept the license agreement";
            this.chk_AlwaysAccept.UseVisualStyleBackColor = true;
            this.chk_AlwaysAccept.CheckedChanged += new System.EventHandler(this.chk_AlwaysAccept_CheckedChanged);
            // 
            // TouchEULA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 345);
            this.ControlBox = false;
            this.Controls.Add(this.chk_AlwaysAccept);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btn_Disagree);
            this.Controls.Add(this.btn_Agree);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TouchEULA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XRV Controller End User License Agreement (EULA)";
            this.Load += new System.EventHandler(this.TouchEULA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btn_Agree;
        private System.Windows.Forms.Button btn_Disagree;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox chk_AlwaysAccept;
    }
}
