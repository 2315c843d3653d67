/*
 * Keeps named exposure programs as lines of a text file and shows them in a list box. The
 * constructor fills the list from the file, shows the dialog modally and disposes it once
 * ShowDialog returns, so creating the object is the whole interaction. Save reads the touch
 * screen's kV, mA and time through its getters. Load sends a stored line back through its setters
 * and closes the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// The operator's exposure programs: Save stores the touch screen's kV, mA and time under a
    /// name, Load sends a stored one back. Constructing it shows it (modal).
    /// </summary>
    public class ProfileDialog : Form
    {
        /// <summary>
        /// One program per line, "kV,mA,time,name"; the name comes last so it may hold commas.
        /// </summary>
        private const string ProfileFile = "ExposureProfiles.txt";
        private System.ComponentModel.IContainer components = null;
        private ListBox listProfiles;
        private Button btn_Save;
        private Button btn_Load;
        private Button btn_Close;
        private TouchScreen MainTouchForm;

        public ProfileDialog(TouchScreen iSim)
        {
            InitializeComponent();
            MainTouchForm = iSim;
            BackColor = TouchScreen.globalFormColor;
            // The relative file name resolves against the working directory. With no file the list
            // starts empty, and the first Save creates the file.
            if (File.Exists(ProfileFile))
                listProfiles.Items.AddRange(File.ReadAllLines(ProfileFile));
            ShowDialog();
            Dispose();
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
            this.listProfiles = new System.Windows.Forms.ListBox();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_Load = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listProfiles
            // 
            this.listProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
            this.listProfiles.FormattingEnabled = true;
            this.listProfiles.Location = new System.Drawing.Point(12, 15);
            this.listProfiles.Name = "listProfiles";
            this.listProfiles.Size = new System.Drawing.Size(770, 460);
            this.listProfiles.TabIndex = 0;
            this.listProfiles.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.listProfiles_Format);
            // 
            // btn_Save
            // 
            this.btn_Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Save.Location = new System.Drawing.Point(12, 505);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(250, 55);
            this.btn_Save.TabIndex = 1;
            this.btn_Save.Text = "Save current";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Load
            // 
            this.btn_Load.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Load.Location = new System.Drawing.Point(272, 505);
            this.btn_Load.Name = "btn_Load";
            this.btn_Load.Size = new System.Drawing.Size(250, 55);
            this.btn_Load.TabIndex = 2;
            this.btn_Load.Text = "Load";
            this.btn_Load.UseVisualStyleBackColor = true;
            this.btn_Load.Click += new System.EventHandler(this.btn_Load_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
            this.btn_Close.Location = new System.Drawing.Point(532, 505);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(250, 55);
            this.btn_Close.TabIndex = 3;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // ProfileDialog
            // 
            this.ClientSize = new System.Drawing.Size(794, 572);
            this.ControlBox = false;
            this.Controls.Add(this.listProfiles);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_Load);
            this.Controls.Add(this.btn_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProfileDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Profiles";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Stores the current setpoints under name, replacing a program of the same name, and
        /// rewrites the file.
        /// </summary>
        internal void SaveProfile(string name)
        {
            // "R" keeps every digit, so loading sends the very values that were saved.
            string line = MainTouchForm.GetKv().ToString("R") + "," + MainTouchForm.GetmA().ToString("R") + ","
                + MainTouchForm.GetTime().ToString("R") + "," + name;
            // Walks backwards so RemoveAt does not shift entries that are still to be checked. The
            // split limit of four keeps a name with commas whole: "50,1.07,2,a,b" gives the name
            // "a,b".
            for (int i = listProfiles.Items.Count - 1; i >= 0; i--)
            {
                if (listProfiles.Items[i].ToString().Split(new char[] { ',' }, 4)[3] == name)
                    listProfiles.Items.RemoveAt(i);
            }
            // The new line goes last, so a replaced program moves to the end of the list before
            // the file is rewritten from the whole list.
            listProfiles.Items.Add(line);
            string[] lines = new string[listProfiles.Items.Count];
            listProfiles.Items.CopyTo(lines, 0);
            File.WriteAllLines(ProfileFile, lines);
        }

        internal void LoadProfile(string line)
        {
            // Only the first three fields are read, in kV, mA, time order, so commas in the name
            // have no effect here.
            string[] fields = line.Split(',');
            MainTouchForm.SetKv(double.Parse(fields[0]));
            MainTouchForm.SetmA(double.Parse(fields[1]));
            MainTouchForm.SetTime(double.Parse(fields[2]));
        }

        /// <summary>
        /// Shows a stored line as "name:  50.0 kV, 1.07 mA, 2.0 min".
        /// </summary>
        private void listProfiles_Format(object sender, ListControlConvertEventArgs e)
        {
            // Only the shown text changes; Items keep the raw line that Save and Load split.
            // "0.0#" prints 50 as "50.0" and 1.07 as "1.07".
            string[] fields = e.ListItem.ToString().Split(new char[] { ',' }, 4);
            e.Value = fields[3] + ":  " + double.Parse(fields[0]).ToString("0.0#") + " kV, "
                + double.Parse(fields[1]).ToString("0.0#") + " mA, " + double.Parse(fields[2]).ToString("0.0#") + " min";
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            string name = TouchKeyboard.Prompt("Save profile", "Please enter a name for the profile:");
            // Prompt returns null on Cancel; null or an empty name leaves both list and file
            // unchanged.
            if (!string.IsNullOrEmpty(name))
                SaveProfile(name);
        }

        private void btn_Load_Click(object sender, EventArgs e)
        {
            if (listProfiles.SelectedItem == null)
                return;
            LoadProfile(listProfiles.SelectedItem.ToString());
            // Close ends ShowDialog, and the constructor then disposes the form.
            Close();
        }
    }
}
