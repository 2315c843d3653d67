/*
 * Touch panel form that toggles the filament through the parent form passed to its constructor and
 * hides itself on Close.
 */
using System;
using System.Windows.Forms;
using Dundas.Gauges.WinControl;


namespace XRV
{
    public partial class TouchFilament : Form
    {
        IXRVForm parentForm;

        public TouchFilament(IXRVForm nParent)
        {
            InitializeComponent();
            BackColor = TouchScreen.globalFormColor;
            parentForm = nParent;

        }

        private void btn_FilOnOffControl_Click(object sender, EventArgs e)
        {
            // The comparison is case-sensitive, so the designer's initial "Off" tag counts as off
            // and the first press enables the filament.
            if (btn_FilOnOffControl.Tag.ToString() != "on")
            {
                btn_FilOnOffControl.Tag = "on";
                parentForm.SetFilEnable(true);
            }
            else
            {
                btn_FilOnOffControl.Tag = "off";
                parentForm.SetFilEnable(false);
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Hiding keeps this instance alive for reuse.
            Hide();
        }
    }
}
