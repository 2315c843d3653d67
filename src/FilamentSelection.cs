using System;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// Modal focal spot choice. The touch screen reads FilamentSelected after ShowDialog and
    /// clears it. There is no Cancel: closed without a choice, the touch screen sends nothing.
    /// </summary>
    public class FilamentSelection : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button btn_Large;
        private Button btn_Small;
        public string FilamentSelected = "";

        public FilamentSelection(TouchScreen iSim)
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
            this.btn_Large = new System.Windows.Forms.Button();
            this.btn_Small = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_Large
            // 
            this.btn_Large.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Large.Location = new System.Drawing.Point(12, 12);
            this.btn_Large.Name = "btn_Large";
            this.btn_Large.Size = new System.Drawing.Size(175, 100);
            this.btn_Large.TabIndex = 0;
            this.btn_Large.Text = "Large";
            this.btn_Large.UseVisualStyleBackColor = true;
            this.btn_Large.Click += new System.EventHandler(this.btn_Filament_Click);
            // 
            // btn_Small
            // 
            this.btn_Small.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Small.Location = new System.Drawing.Point(197, 12);
            this.btn_Small.Name = "btn_Small";
            this.btn_Small.Size = new System.Drawing.Size(175, 100);
            this.btn_Small.TabIndex = 1;
            this.btn_Small.Text = "Small";
            this.btn_Small.UseVisualStyleBackColor = true;
            this.btn_Small.Click += new System.EventHandler(this.btn_Filament_Click);
            // 
            // FilamentSelection
            // 
            this.ClientSize = new System.Drawing.Size(384, 124);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Large);
            this.Controls.Add(this.btn_Small);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FilamentSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Focal spot";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The button's own text, "Large" or "Small", is the selection. Close ends ShowDialog
        /// without disposing, so the touch screen shows the same form again (Hide would leave
        /// the touch screen disabled under Mono).
        /// </summary>
        private void btn_Filament_Click(object sender, EventArgs e)
        {
            FilamentSelected = ((Button)sender).Text;
            Close();
        }
    }
}
