using System;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// Modal one-line prompt. Set the caption, prompt and default text, call ShowDialog, then read
    /// InputResponse.
    /// </summary>
    public partial class InputBoxDialog : Form
    {
        public InputBoxDialog()
        {
            InitializeComponent();
        }

        public string FormCaption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string FormPrompt
        {
            get { return lbl_Prompt.Text; }
            set { lbl_Prompt.Text = value; }
        }

        /// <summary>
        /// The text box starts with this text, selected so that typing replaces it.
        /// </summary>
        public string DefaultValue
        {
            get { return txt_Input.Text; }
            set
            {
                txt_Input.Text = value;
                txt_Input.SelectAll();
            }
        }

        /// <summary>
        /// The text entered when OK closed the dialog; "" when it was cancelled.
        /// </summary>
        public string InputResponse
        {
            get
            {
                if (DialogResult == DialogResult.OK)
                    return txt_Input.Text;
                return "";
            }
        }
    }
}
