using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// One-shot profiles of the classic window. A profile is a text file of three lines: kV, mA
    /// and exposure time, written and read with the invariant culture.
    /// </summary>
    public class OneShotProfile
    {
        ErrorLogger LoggingFile;
        XRVMainForm MainForm;
        const string FileFilter = "One shot profiles (*.osp)|*.osp|All files (*.*)|*.*";

        public OneShotProfile(ErrorLogger iwritefile, XRVMainForm iMainForm)
        {
            LoggingFile = iwritefile;
            MainForm = iMainForm;
        }

        /// <summary>
        /// Puts a saved profile on the kV, mA and time dials. Cancelling or a bad file leaves the
        /// dials as they were.
        /// </summary>
        public void OpenOneShotProfile()
        {
            using (OpenFileDialog openFile = new OpenFileDialog())
            {
                openFile.Filter = FileFilter;
                if (openFile.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    string[] lines = File.ReadAllLines(openFile.FileName);
                    // All three values are parsed before any dial moves.
                    double kv = double.Parse(lines[0], CultureInfo.InvariantCulture);
                    double ma = double.Parse(lines[1], CultureInfo.InvariantCulture);
                    double time = double.Parse(lines[2], CultureInfo.InvariantCulture);
                    MainForm.SetKv(kv);
                    MainForm.SetmA(ma);
                    MainForm.SetTime(time);
                }
                catch (Exception ex)
                {
                    LoggingFile.WriteInfoToFile("One shot profile " + openFile.FileName + " could not be opened: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the kV, mA and time dial settings to a file the user picks.
        /// </summary>
        public void StoreOneShotProfile()
        {
            using (SaveFileDialog saveFile = new SaveFileDialog())
            {
                saveFile.Filter = FileFilter;
                saveFile.DefaultExt = "osp";
                if (saveFile.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    File.WriteAllLines(saveFile.FileName, new string[] {
                        MainForm.GetKv().ToString("R", CultureInfo.InvariantCulture),
                        MainForm.GetmA().ToString("R", CultureInfo.InvariantCulture),
                        MainForm.GetTime().ToString("R", CultureInfo.InvariantCulture) });
                }
                catch (Exception ex)
                {
                    LoggingFile.WriteInfoToFile("One shot profile " + saveFile.FileName + " could not be saved: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The tmr_OneShotProfile tick: ends the window for saving a one-shot profile.
        /// </summary>
        public void DisableSaveOneShot()
        {
            MainForm.tmr_OneShotProfile.Stop();
            MainForm.btn_SaveOneShot.Visible = false;
        }
    }
}
