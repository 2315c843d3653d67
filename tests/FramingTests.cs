/*
 * Tests how commands are framed, how received bytes are reassembled and split, and how replies are
 * checked and stripped on each link. The byte-level tests build frames with CommandBuilder and
 * compare their fields, or pass them to XRV.Buffer and Communications directly. The link tests
 * open Communications against Harness.Supply or a local TcpListener acting as the unit. For the
 * USB link, the port is taken from the XRV_USB_PORT environment variable, set before OpenComLink.
 * Ethernet replies arrive on a receive thread and are read from FakeForm.Parsed while Harness.Pump
 * runs the message loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using XRV;
using Xunit;

// P1 Framing: CommandBuilder frames, what Buffer makes of the bytes that come back, and how
// Communications checks and strips replies on each link (USB and Ethernet to the stand-in).
public class FramingTests
{
    /// <summary>
    /// Joins the first aLength bytes of a with the first bLength bytes of b, so a test can feed
    /// Buffer one chunk that crosses a frame boundary.
    /// </summary>
    static byte[] Concat(byte[] a, int aLength, byte[] b, int bLength)
    {
        byte[] joined = new byte[aLength + bLength];
        System.Array.Copy(a, joined, aLength);
        System.Array.Copy(b, 0, joined, aLength, bLength);
        return joined;
    }

    [Fact]
    public void BuiltFrameCarriesPayloadAndChecksum()
    {
        byte[] frame = new CommandBuilder("").BuildCommand("98,", "1,");
        Assert.Equal(XRV.PowerSupply.ProtocolType.OutBufferSize, frame.Length);
        Assert.Equal("\u000298,1,", Encoding.ASCII.GetString(frame, 0, 6));
        int sum = 0;
        foreach (char c in "98,1,") sum += c;
        // For "98,1," the codes are 57+56+44+49+44 = 250; 0x100-250 = 6, masked to 6, with 0x40
        // set gives 0x46.
        Assert.Equal(((0x100 - sum) & 0x3F) | 0x40, frame[6]);
        // ETX follows the checksum, and zero padding fills the rest of OutBufferSize.
        Assert.Equal(3, frame[7]);
        Assert.Equal(0, frame[8]);
    }

    [Fact]
    public void BufferJoinsSplitReplyAndSplitsTwoReplies()
    {
        CommandBuilder builder = new CommandBuilder("");
        byte[] first = builder.BuildCommand("22");
        byte[] second = builder.BuildCommand("19");
        XRV.Buffer buffer = new XRV.Buffer();

        // Frame "22" is five bytes: STX, '2', '2', checksum, ETX. Its first three bytes hold no
        // ETX, so remove has no complete frame yet.
        buffer.add(first, 3);
        Assert.Null(buffer.remove());
        byte[] rest = new byte[2];
        System.Array.Copy(first, 3, rest, 0, 2);
        // The last two bytes of the first frame plus all five of the second make seven bytes,
        // which complete both frames in one add.
        buffer.add(Concat(rest, 2, second, 5), 7);

        byte[] one = buffer.remove();
        byte[] two = buffer.remove();
        Assert.Equal("\u000222", Encoding.ASCII.GetString(one, 0, 3));
        // The removed frame ends with ETX at index 4 followed by zero, as a built frame does.
        Assert.Equal(3, one[4]);
        Assert.Equal(0, one[5]);
        Assert.True(buffer.testData(one));
        Assert.Equal("\u000219", Encoding.ASCII.GetString(two, 0, 3));
        Assert.Null(buffer.remove());
    }

    [Fact]
    public void BufferTestRejectsTwoStartsBeforeAnEnd()
    {
        // A second STX arriving before any ETX makes the frame invalid.
        Assert.False(new XRV.Buffer().testData(new byte[] { 2, 0x32, 2, 0x32, 3 }));
    }

    [Fact]
    public void IntegrityChecksTheBuiltFrameAndItsEnd()
    {
        Communications coms = new Communications(null, null, null, null);
        byte[] frame = new CommandBuilder("").BuildCommand("10,", "2048,");
        // Index 1 skips STX, and the payload "10,2048," is 8 long, so the checksum sits at 9 and
        // ETX at 10. LocateEndOfCommand returns 11, the byte count through ETX.
        int checksumAt = 1 + "10,2048,".Length;
        Assert.True(coms.MessageIntegrity(Encoding.ASCII.GetChars(frame), checksumAt));
        Assert.Equal(checksumAt + 2, coms.LocateEndOfCommand(frame));
        // An all-zero buffer has no ETX, and the result is 0.
        Assert.Equal(0, coms.LocateEndOfCommand(new byte[XRV.PowerSupply.ProtocolType.OutBufferSize]));

        byte[] corrupted = (byte[])frame.Clone();
        // Index 4 is the '2' of 2048, so the stored checksum no longer matches.
        corrupted[4] = (byte)'1';
        Assert.False(coms.MessageIntegrity(Encoding.ASCII.GetChars(corrupted), checksumAt));
        byte[] badStart = (byte[])frame.Clone();
        // The checksum still matches, but a frame without STX is rejected.
        badStart[0] = (byte)'1';
        Assert.False(coms.MessageIntegrity(Encoding.ASCII.GetChars(badStart), checksumAt));
    }

    [Fact]
    public void StripKeepsTheEthernetPayloadAndDropsTheSerialChecksum()
    {
        Communications coms = new Communications(null, null, null, null);
        byte[] framed = new CommandBuilder("").BuildCommand("22,1,0");
        Assert.Equal("22,1,0", coms.StripCommand(Encoding.ASCII.GetChars(framed), "USB"));
        Assert.Equal("22,1,0", coms.StripCommand(Encoding.ASCII.GetChars(framed), "SERIAL"));
        byte[] ethernet = new byte[XRV.PowerSupply.ProtocolType.InBufferSize];
        // The Ethernet form here has STX and ETX but no checksum byte, in an InBufferSize buffer,
        // and yields the same payload.
        Encoding.ASCII.GetBytes("\u000222,1,0\u0003").CopyTo(ethernet, 0);
        Assert.Equal("22,1,0", coms.StripCommand(Encoding.ASCII.GetChars(ethernet), "ETHERNET"));
    }

    [Fact]
    public void UsbReceiverReturnsTheUnitsReplyStripped()
    {
        var supply = Harness.Supply();
        Communications coms = new Communications(null, null, null, null);
        // The USB link connects to the port that Harness.Supply put in XRV_USB_PORT.
        coms.OpenComLink("USB", "", "", "", "", "", "");
        coms.Transmitter("USB", new CommandBuilder("").BuildCommand("22"));
        Assert.Equal(supply.Reply("22"), coms.Receiver("USB"));
    }

    [Fact]
    public void UsbReceiverRefusesABadChecksum()
    {
        TcpListener device = new TcpListener(IPAddress.Loopback, 0);
        device.Start();
        try
        {
            // The variable must be set before OpenComLink so the USB link connects to this
            // listener.
            Environment.SetEnvironmentVariable("XRV_USB_PORT", ((IPEndPoint)device.LocalEndpoint).Port.ToString());
            Communications coms = new Communications(null, null, null, null);
            coms.OpenComLink("USB", "", "", "", "", "", "");
            using (Socket unit = device.AcceptSocket())
            {
                byte[] reply = new CommandBuilder("").BuildCommand("22,0,1,1");
                reply[4] = (byte)'1';
                // Only the bytes through ETX are sent, not the padding.
                unit.Send(reply, coms.LocateEndOfCommand(reply), SocketFlags.None);
                // A reply that fails its checksum comes back as an empty string.
                Assert.Equal("", coms.Receiver("USB"));
            }
        }
        finally
        {
            device.Stop();
        }
    }

    [Fact]
    public void EthernetRepliesReachParseCommandStripped()
    {
        var supply = Harness.Supply();
        FakeForm form = new FakeForm();
        Communications coms = new Communications(null, null, null, form);
        // An address left empty is reported as a failed connection, and a good one then opens.
        Harness.Click<System.Windows.Forms.Form>("OK");
        coms.OpenComLink("ETHERNET", "", supply.EthernetPort.ToString(), "", "", "", "");
        coms.OpenComLink("ETHERNET", "", supply.EthernetPort.ToString(), "", "", "", "127.0.0.1");
        try
        {
            coms.Transmitter("ETHERNET", new CommandBuilder("").BuildCommand("22"));
            coms.Transmitter("ETHERNET", new CommandBuilder("").BuildCommand("14"));
            // Parsed is filled from the receive thread, so the message loop is pumped until both
            // replies arrive or eight seconds pass.
            Assert.True(Harness.Pump(() => form.Parsed.Count == 2));
            Assert.Equal(new[] { supply.Reply("22"), supply.Reply("14") }, form.Parsed);
        }
        finally
        {
            coms.closeConnection();
        }
    }

    [Fact]
    public void EthernetDropsAFrameWithTwoStartsAndReadsOn()
    {
        TcpListener unit = new TcpListener(IPAddress.Loopback, 0);
        unit.Start();
        FakeForm form = new FakeForm();
        // Without an error log, as the touch screen makes it.
        Communications coms = new Communications(null, null, null, form);
        coms.OpenComLink("ETHERNET", "", ((IPEndPoint)unit.LocalEndpoint).Port.ToString(), "", "", "", "127.0.0.1");
        Socket peer = unit.AcceptSocket();
        try
        {
            // The second frame is longer than the input buffer.
            peer.Send(Encoding.ASCII.GetBytes("\u000222,1\u000219,5\u0003\u0002" + new string('1', 130) + "\u0003\u000214,2048\u0003"));
            Assert.True(Harness.Pump(() => form.Parsed.Count > 0));
            // The frame with two starts and the over-long frame are both dropped, and reading
            // continues, so only the last frame reaches ParseCommand.
            Assert.Equal(new[] { "14,2048" }, form.Parsed);
        }
        finally
        {
            coms.closeConnection();
            peer.Close();
            unit.Stop();
        }
    }

    [Fact]
    public void EthernetThreadEndsWhenTheLinkIsReopenedOrClosedByTheUnit()
    {
        TcpListener unit = new TcpListener(IPAddress.Loopback, 0);
        unit.Start();
        string port = ((IPEndPoint)unit.LocalEndpoint).Port.ToString();
        Communications coms = new Communications(null, null, null, new FakeForm());
        coms.OpenComLink("ETHERNET", "", port, "", "", "", "127.0.0.1");
        // recThread is private and is read by reflection so the test can join it.
        Thread first = Harness.Field<Thread>(coms, "recThread");
        Socket old = unit.AcceptSocket();
        try
        {
            // As the classic window's Save does with a link already open.
            coms.OpenComLink("ETHERNET", "", port, "", "", "", "127.0.0.1");
            // A readable socket that then receives zero bytes means the reopen closed the old
            // connection.
            Assert.True(old.Poll(2000000, SelectMode.SelectRead) && old.Receive(new byte[1]) == 0);
            Assert.True(first.Join(2000));
            // The unit closing the new link ends its thread too.
            Thread next = Harness.Field<Thread>(coms, "recThread");
            unit.AcceptSocket().Close();
            Assert.True(next.Join(2000));
        }
        finally
        {
            // Aborts the first thread in case it is still running when an assertion fails.
            first.Abort();
            coms.closeConnection();
            old.Close();
            unit.Stop();
        }
    }
}
