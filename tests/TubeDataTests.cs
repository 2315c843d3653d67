/*
 * Checks that TubeData merges bracketed sections from every file in a folder into named tubes,
 * reading keys in any letter case, and that a value that won't parse stops only the file holding
 * it.
 */
using System.IO;
using System.Linq;
using XRV;
using Xunit;

// T7 rests on this: tube profiles read from the user's files in the Tube Data folder.
public class TubeDataTests
{
    [Fact]
    public void TubesGatherKeysOfEitherNameFromEveryFile()
    {
        Harness.Folder();
        Directory.CreateDirectory("Tube Data");
        // Keys vary in case and spelling: smallPowerLimit and smallFocus both fill smallFocus,
        // smallFilLimit and smallMax both fill smallMax, and values carry stray tabs and spaces.
        File.WriteAllText("Tube Data/a.ini", "=Comet=\r\n[MXR-160]\r\nmaxKV = 160\r\nMAXMA=\t4.5\r\nBipolar = Yes \t\r\n"
            + "smallPowerLimit = 800\r\nLargePowerLimit = 1800\r\nsmallFilLimit = 2.5\r\nlargefillimit = 3.5\r\n\r\n"
            + "[MXR-225]\r\nmaxkv = 225\r\nbipolar = TRUE\r\nsmallfocus = 640\r\nlargeFocus = 1600\r\nsmallMax = 2.1\r\nLARGEMAX = 3.1\r\n");
        // The .txt file is read too, its MXR-160 section adds preheat values to the one from
        // a.ini, and the later of two bipolar keys wins.
        File.WriteAllText("Tube Data/b.txt", "[MXR-160]\r\nsmallpreheat = 1.2\r\nlargePreheat = 1.4\r\n[MXR-100]\r\nbipolar = true\r\nbipolar = off\r\n");

        TubeData data = new TubeData(".\\Tube Data\\");
        Assert.Equal(new[] { "=Comet=", "MXR-100", "MXR-160", "MXR-225" }, data.GetTubes().OrderBy(t => t, System.StringComparer.Ordinal));
        Tube small = data.GetTube("MXR-160");
        Assert.Equal(160, small.maxKV);
        Assert.Equal(4.5, small.maxMA);
        Assert.True(small.bipolar);
        Assert.Equal(800, small.smallFocus);
        Assert.Equal(1800, small.largeFocus);
        Assert.Equal(2.5, small.smallMax);
        Assert.Equal(3.5, small.largeMax);
        Assert.Equal(1.2, small.smallPreheat);
        Assert.Equal(1.4, small.largePreheat);
        Tube large = data.GetTube("MXR-225");
        Assert.Equal(225, large.maxKV);
        Assert.Equal(640, large.smallFocus);
        Assert.Equal(1600, large.largeFocus);
        Assert.Equal(2.1, large.smallMax);
        Assert.Equal(3.1, large.largeMax);
        Assert.True(large.bipolar);
        // MXR-225 sets no maxMA key, so it stays 0.
        Assert.Equal(0, large.maxMA);
        Assert.False(data.GetTube("MXR-100").bipolar);
    }

    [Fact]
    public void ABadLineEndsOnlyItsOwnFile()
    {
        Harness.Folder();
        Directory.CreateDirectory("Tube Data");
        File.WriteAllText("Tube Data/a.ini", "[A]\r\nmaxKV = 100\r\nmaxmA = lots\r\n[B]\r\nmaxKV = 50\r\n");
        File.WriteAllText("Tube Data/c.ini", "[C]\r\nmaxKV = 70\r\n");

        // Answers the message box that the bad maxmA value raises while the constructor loads.
        Harness.Click<TouchMessageBox>("OK");
        TubeData data = new TubeData(".\\Tube Data\\");
        // B comes after the bad line in a.ini and is lost, while A keeps its earlier maxKV and C
        // still loads from its own file.
        Assert.Equal(new[] { "A", "C" }, data.GetTubes().OrderBy(t => t, System.StringComparer.Ordinal));
        Assert.Equal(100, data.GetTube("A").maxKV);
        Assert.Equal(70, data.GetTube("C").maxKV);
    }
}
