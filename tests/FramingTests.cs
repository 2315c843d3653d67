using System.Text;
using XRV;
using Xunit;

// P1 Framing: CommandBuilder frames and what Buffer makes of the bytes that come back.
public class FramingTests
{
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
        Assert.Equal(((0x100 - sum) & 0x3F) | 0x40, frame[6]);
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

        buffer.add(first, 3);
        Assert.Null(buffer.remove());
        byte[] rest = new byte[2];
        System.Array.Copy(first, 3, rest, 0, 2);
        buffer.add(Concat(rest, 2, second, 5), 7);

        byte[] one = buffer.remove();
        byte[] two = buffer.remove();
        Assert.Equal("\u000222", Encoding.ASCII.GetString(one, 0, 3));
        Assert.Equal(3, one[4]);
        Assert.Equal(0, one[5]);
        Assert.True(buffer.testData(one));
        Assert.Equal("\u000219", Encoding.ASCII.GetString(two, 0, 3));
        Assert.Null(buffer.remove());
    }

    [Fact]
    public void BufferTestRejectsTwoStartsBeforeAnEnd()
    {
        Assert.False(new XRV.Buffer().testData(new byte[] { 2, 0x32, 2, 0x32, 3 }));
    }
}
