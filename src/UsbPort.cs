/*
 * Wraps a HID device object to move protocol packets as strings. Write turns each byte into one
 * char and sends the string as a report. Read joins reports until the text ends with the protocol
 * end char, trying at most twice. It copies each char back into the caller's buffer and returns
 * the count.
 */
using System;
using usbNet;

public class UsbPort
{
    private usbDll usb;

    public UsbPort()
    {
        try
        {
            usb = new usbDllClass();
        }
        catch (Exception exception)
        {
            System.Windows.Forms.MessageBox.Show(exception.ToString());
        }
    }

    public void usbConnect() 
    {
        usb.FindTheHid();
    }

    public void Write(Byte[] buffer, int offset, int count)
    {
        string theData=null;
        // Each byte becomes the char with the same value, so 0x41 becomes 'A'.
        for (int x=offset;x<offset+count;x++)
        theData+=Convert.ToChar(buffer[x]);
        try
        {
            usb.WriteReport(ref theData);

        }
        catch (Exception err)
        {
            Console.WriteLine(err.Message);
        }
    }

    public int Read(Byte[] buffer)
    {
        string theData = null;
        int counter=0;
        try
        {
            do
            {
                theData+=usb.ReadReport();
                counter++;
            } while (!theData.EndsWith(Convert.ToString((char)XRV.PowerSupply.ProtocolType.EndChar)) && counter < 2);
            counter = 0;
            for (counter = 0; counter < theData.Length; counter++)
            {
                // The cast keeps only the low 8 bits of each char.
                buffer[counter] = (byte)theData[counter];
            }
        }
		catch
		{
              // Any failure here, including a caller buffer that is too short, triggers a fresh
              // device search, and no bytes are counted as read.
              usbConnect();
              counter = 0;
		}
        return counter;
    }
}
