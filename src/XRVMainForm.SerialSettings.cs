/*
 * Declares a delegate type that passes one string to a command parser, plus a holder of connection
 * settings whose values are all kept as strings.
 */
using System.IO.Ports;

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using System.Net;


namespace XRV
{
    public partial class XRVMainForm: Form, IXRVForm
    {
        #region delegates

        public delegate void parseCommandDelegate(string data);
        #endregion
     
    }

    #region Serial config
    /// <summary>
    /// Values such as baud and stop bits are stored as text, and no parsing happens here.
    /// </summary>
    class SerialSettings
    {
        public string ComType;
        public string SerialComs;
        public string baud;
        public string dataBits;
        public string parity;
        public string stopBits;
        public string Portname;
        public string IPAddress;


    }
    #endregion

}
