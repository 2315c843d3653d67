using System;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// The classic window's licence agreement, shown modally at every start. There is no
    /// remembered acceptance.
    /// </summary>
    public partial class EULA : Form
    {
        public EULA(XRVMainForm iMainForm)
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only when I Accept closed the dialog; I Decline leaves it false. Read it before
        /// Dispose.
        /// </summary>
        public bool Val2Return
        {
            get { return DialogResult == DialogResult.OK; }
        }
    }
}
