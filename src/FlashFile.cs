/*
 * Plays the intro movie in a borderless, maximized black window. The constructor loads the movie
 * and starts it at once, and the FSCommand handler closes the window when the movie asks to quit.
 */
using System.IO;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// Full-screen intro movie, run by Program.Main before the touch screen. The movie ends with
    /// the FSCommand "quit", which closes the window. A movie that cannot be played throws out of
    /// the constructor to Program.Main, which offers to skip the intro.
    /// </summary>
    public class FlashFile : Form
    {
        private System.ComponentModel.IContainer components = null;
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;

        public FlashFile()
        {
            InitializeComponent();
            // The path is built from the startup folder, not the working directory, so the movie
            // file must sit beside the executable.
            axShockwaveFlash1.LoadMovie(0, Path.Combine(Application.StartupPath, "gui_800_600.swf"));
            axShockwaveFlash1.Play();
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
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
            this.SuspendLayout();
            // 
            // axShockwaveFlash1
            // 
            this.axShockwaveFlash1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.TabIndex = 0;
            this.axShockwaveFlash1.FSCommand += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEventHandler(this.axShockwaveFlash1_FSCommand);
            // 
            // FlashFile
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.axShockwaveFlash1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FlashFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XRV";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void axShockwaveFlash1_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
        {
            // Any other command text is ignored, so the window stays open until the movie sends
            // quit.
            if (e.command == "quit")
            {
                Close();
            }
        }
    }
}
