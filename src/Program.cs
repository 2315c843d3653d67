using System;
using System.Windows.Forms;
using System.IO;

namespace XRV
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Controller.dat selects the touch screen with the intro. It wins when Classic.dat is
            // also present. With neither file, the touch screen starts without the intro.
            if (File.Exists(".\\Controller.dat"))
            {
                if (!File.Exists(".\\skip_intro.dat"))
                {
                    try
                    {
                        // The intro runs its own message loop to the end, and only then does the
                        // touch screen start.
                        Application.Run(new FlashFile());
                    }
                    catch (Exception introError)
                    {
                        Console.WriteLine(introError.Message);

                        // If the no-intro movie exists, the user is asked whether to skip the
                        // intro. Otherwise the skip file is created without asking.
                        if (File.Exists(Application.StartupPath + "\\gui_800_600_no_intro.swf"))
                        {
                            string answer = TouchMessageBox.Prompt("Flash Player Error",
                                "Flash Player does not appear to be installed, the intro screen requires Flash to be displayed. Would you like to skip the intro screen for future launches?",
                                new string[] { "Yes", "No" });

                            if (answer == "Yes")
                                CreateSkipIntroFile();
                        }
                        else
                        {
                            CreateSkipIntroFile();
                        }
                    }
                }

                // The touch screen runs whether the intro worked or failed.
                try
                {
                    Application.Run(new TouchScreen());
                }
                catch (Exception ex)
                {
                    // The crash is shown in a dialog rather than ending the process unreported.
                    MessageBox.Show("Controller touch screen crashed:\n" + ex.Message + "\n" + ex.StackTrace);
                }
            }
            else if (File.Exists(".\\Classic.dat"))
            {
                try
                {
                    Application.Run(new XRVMainForm());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Main form crashed:\n" + ex.Message + "\n" + ex.StackTrace);
                }
            }
            else
            {
                try
                {
                    Application.Run(new TouchScreen());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Touch screen crashed:\n" + ex.Message + "\n" + ex.StackTrace);
                }
            }
        }

        // marks the intro screen to be skipped on later launches
        static void CreateSkipIntroFile()
        {
            if (!File.Exists(".\\skip_intro.dat"))
                File.Create(".\\skip_intro.dat").Close();
        }
    }
}
