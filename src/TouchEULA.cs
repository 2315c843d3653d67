/*
 * A modal license dialog that reports whether the user agreed. Prompt shows the form, reads Agreed
 * after ShowDialog returns, disposes the form and returns the flag. Agreeing sets Agreed and
 * closes the form, while disagreeing closes it with Agreed still false. The "always accept" choice
 * is stored only as whether eula_always.dat exists in the current directory, and each agreement
 * updates it. View License opens a separate modal form.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace XRV
{
    public partial class TouchEULA : Form
    {
        /// <summary>
        /// Only the I Agree handler sets this, so every other way of closing the dialog leaves it
        /// false.
        /// </summary>
        public bool Agreed = false;
        public TouchEULA()
        {
            InitializeComponent();
        }

        private void TouchEULA_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btn_Down_Click(object sender, EventArgs e)
        {

        }

        private void btn_Up_Click(object sender, EventArgs e)
        {

        }

        private void btn_Agree_Click(object sender, EventArgs e)
        {
            if (chk_AlwaysAccept.Checked)
            {
                // File.Create returns an open stream, and closing it at once leaves an empty
                // marker file without holding a lock.
                if (!File.Exists(".\\eula_always.dat"))
                    File.Create(".\\eula_always.dat").Close();
            }
            else {
                // Agreeing with the box unchecked removes any earlier always-accept marker.
                if (File.Exists(".\\eula_always.dat"))
                    File.Delete(".\\eula_always.dat");
            }

            Agreed = true;
            // Closing the modal form ends ShowDialog, returning control to Prompt.
            this.Close();
        }

        public static bool Prompt()
        {
            TouchEULA eula = new TouchEULA();
            eula.ShowDialog();
            // The flag is copied before Dispose so the result does not depend on the disposed
            // form.
            bool agreed = eula.Agreed;
            eula.Dispose();
            return agreed;
        }

        private void btn_Disagree_Click(object sender, EventArgs e)
        {
            
            this.Close();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            TouchLicense refform = new TouchLicense();
            refform.ShowDialog();
        }

        private void chk_AlwaysAccept_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
