/*
 * Appends timestamped error messages to data_log.txt in the working directory and mirrors each one
 * into a list box, then switches a tab control to its third tab. The constructor writes a header
 * and closes the file, and each later message reopens the file in append mode, so no handle stays
 * open between calls. Calls made off the UI thread are re-posted to the list box's thread.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace XRV
{
    public class ErrorLogger
    {
        StreamWriter LoggingFile;
        ListBox errorlistboxform;
        TabControl tabcontroler;
        public delegate void WriteInfoToFileDelegate(string ErrorMessage);

        public ErrorLogger(ListBox i_errorlistboxform,TabControl i_tabcontrol)
        {
            LoggingFile = new StreamWriter("data_log.txt",true);
            LoggingFile.WriteLine(DateTime.Now.ToString());
            LoggingFile.WriteLine(" Renlarix High Voltage Error Logging File ");
            LoggingFile.WriteLine("--------------------------------------------------------------");
            LoggingFile.Close();
            errorlistboxform = i_errorlistboxform;
            tabcontroler = i_tabcontrol;
            
        }

        public void WriteInfoToFile(string ErrorMessage)
        {
            try
            {
                if (this.errorlistboxform.InvokeRequired)
                {
                    object[] args = { ErrorMessage };
                    // BeginInvoke queues this same method on the UI thread and returns at once, so
                    // the write happens later and the queued call takes the else branch.
                    this.errorlistboxform.BeginInvoke(new WriteInfoToFileDelegate(WriteInfoToFile), args);

                }
                else
                {
                    LoggingFile = new StreamWriter("data_log.txt", true);
                    LoggingFile.WriteLine(ErrorMessage + " " + DateTime.Now.ToString());
                    errorlistboxform.Items.Add(ErrorMessage + " " + DateTime.Now.ToString());
                    LoggingFile.Close();
                    // Index 2 is zero-based and selects the third tab.
                    tabcontroler.SelectTab(2);
                }
            }
            catch (Exception errorvalue)
            {
                // Any failure here, including file I/O, is shown in a message box instead of being
                // logged.
                MessageBox.Show(errorvalue.Message);
            }
        }
    }
}
