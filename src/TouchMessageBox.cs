/*
 * Shows a modal dialog with a large-font message and one button per supplied string, and returns
 * the text of the clicked button. Prompt builds the form and blocks in ShowDialog until a click
 * stores that button's text and closes the form. It then disposes the form and returns the stored
 * text, which stays the empty string if the dialog closes without a click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace XRV
{
    public partial class TouchMessageBox : Form
    {
        Label lbl_msgText;
        Button[] Buttons;
        private string response;

        public TouchMessageBox(string caption, string message, string[] buttonstrings)
        {
            InitializeComponent();
            this.Text = caption;
            lbl_msgText.Text = message;
            lbl_msgText.Font = new System.Drawing.Font(FontFamily.GenericSansSerif, 18.75F);
            BackColor = TouchScreen.globalFormColor;

            int buttons = buttonstrings.Length;
            Buttons = new Button[buttons];
            // Integer division, so with 3 buttons the width is 360/3 - 2*2 = 116 pixels; an empty
            // array throws DivideByZeroException here.
            int buttonWidth = (360 / buttons) - (2 * (buttons - 1));

            for (int i = 0; i < buttons; i++)
            {
                Buttons[i] = new Button();
                Buttons[i].Size = new System.Drawing.Size(buttonWidth, 50);
                Buttons[i].Font = new System.Drawing.Font(FontFamily.GenericSansSerif, 18.75F);
                Buttons[i].Text = buttonstrings[i];
                // Buttons are spaced 2 pixels apart, so a width of 116 gives x positions 12, 130
                // and 248.
                Buttons[i].Location = new Point(12 + (i * (2 + buttonWidth)), 200);
                Buttons[i].Visible = true;
                Buttons[i].UseVisualStyleBackColor = true;
                Buttons[i].Click += new EventHandler(TouchMessageBox_Click);
                this.Controls.Add(Buttons[i]);
            }

            response = "";
        }

        private void TouchMessageBox_Click(object sender, EventArgs e)
        {
            Button clicked = (Button)sender;
            response = clicked.Text;
            // Closing ends the modal ShowDialog call in Prompt, which then reads response.
            this.Close();
        }

        public static string Prompt(string message)
        {
            return Prompt("Message", message, new string[]{"OK"});
        }

        public static string Prompt(string caption, string message)
        {
            return Prompt(caption, message, new string[] { "OK" });
        }

        public static string Prompt(string caption, string message, string[] buttons)
        {
            TouchMessageBox messageBox = new TouchMessageBox(caption, message, buttons);
            messageBox.ShowDialog();
            messageBox.Dispose();
            // response is a plain string field, so it can still be read after Dispose.
            return messageBox.response;
        }
    }
}
