using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using XRV;
using Xunit;

// A test double of the window the parts talk to: fixed limits, and a record of what they hand it.
public class FakeForm : IXRVForm
{
    /// <summary>
    /// The profile numbers in the tests below follow from these limits.
    /// </summary>
    public double PowerLimit = 600, MaxKv = 160, MaxmA = 3;
    public DateTime LastRun;
    public SeasoningType Type;
    public bool Filament, Standby;
    public int ProfileType;
    public SeasoningProfile Profile;
    /// <summary>
    /// Concurrent, because replies can be parsed off the test thread while the test reads the
    /// queue.
    /// </summary>
    public ConcurrentQueue<string> Parsed = new ConcurrentQueue<string>();

    public void SetSeasoningData(DateTime lastRun, SeasoningType type, bool filament_on, int profile_type, bool standby)
    {
        LastRun = lastRun;
        Type = type;
        Filament = filament_on;
        ProfileType = profile_type;
        Standby = standby;
    }
    public void SetSeasoningProfile(SeasoningProfile profile) { Profile = profile; }
    public SeasoningProfile GetSeasoningProfile() { return Profile; }
    public double GetLargePowerLimit() { return PowerLimit; }
    public double GetMaxKv() { return MaxKv; }
    public double GetMaxmA() { return MaxmA; }
    public void ParseCommand(string data) { Parsed.Enqueue(data); }

    public void EnableAdvancedSeasonSettings() { }
    public void ResetFaults() { }
    public void SeasonCheck() { }
    public void HVOff() { }
    public void SetKv(double nKv) { }
    public void SetmA(double nmA) { }
    public void SetTime(double nMin) { }
    public void SetFilEnable(bool nFilOn) { }
    public void SetFilament(double nLgFil, double nSmFil) { }
    public void SetMaxmAMode(bool enabled) { }
    public void SetSeasoningOverride(bool allowhv) { }
    public void SetSeasoningWindowOpen(bool open) { }
    public double GetKv() { return 0; }
    public double GetKvRdbk() { return 0; }
    public double GetmA() { return 0; }
    public double GetmARdbk() { return 0; }
    public double GetTime() { return 0; }
    public double GetFilament() { return 0; }
    public bool GetFilEnabled() { return false; }
    public bool GetMaxmAMode() { return false; }
    public bool HVEnabled() { return false; }
    public DateTime GetLastSeasoningDate() { return LastRun; }
}

// T9/C8 rest on these: the warm-up periods, the profile calculators, profile files and the record.
public class SeasoningTests
{
    static readonly CultureInfo US = new CultureInfo("en-US");

    [Fact]
    public void WarmUpCheckPicksTheLongestPeriodDue()
    {
        // The folder is empty, so there is no record and the default one is written.
        Harness.Folder();
        FakeForm form = new FakeForm();
        Seasoning season = new Seasoning(null, form);

        // First start: the default record is written and read back whole (2008: monthly, linear).
        Assert.Equal(SeasoningType.Monthly, season.WarmUpCheck());
        Assert.Equal(new DateTime(2008, 1, 1, 12, 0, 0), form.LastRun);
        Assert.True(form.Filament);
        Assert.False(form.Standby);
        Assert.Equal(1, form.ProfileType);
        // 142 steps is the monthly linear profile.
        Assert.Equal(142, form.Profile.steps);

        var cases = new[] {
            Tuple.Create(new TimeSpan(7, 59, 0), SeasoningType.None),
            Tuple.Create(TimeSpan.FromHours(8), SeasoningType.Daily),
            Tuple.Create(new TimeSpan(6, 23, 59, 0), SeasoningType.Daily),
            Tuple.Create(TimeSpan.FromDays(7), SeasoningType.Weekly),
            Tuple.Create(new TimeSpan(29, 23, 59, 0), SeasoningType.Weekly),
            Tuple.Create(TimeSpan.FromDays(30), SeasoningType.Monthly) };
        foreach (var c in cases)
        {
            // The en-US string drops milliseconds, so the stored time is up to a second earlier
            // and the elapsed time never falls short. The exact 8 h, 7 d and 30 d cases therefore
            // land on their boundary, which shows each boundary is inclusive. The cases just under
            // a boundary are a minute short, so test run time cannot carry them across.
            File.WriteAllText("Seasoning.dat", (DateTime.Now - c.Item1).ToString(US) + ",True,1,False");
            Assert.Equal(c.Item2, season.WarmUpCheck());
            Assert.Equal(c.Item2, form.Type);
        }
    }

    [Fact]
    public void ProfilesClimbToMaxKvWithCurrentUnderPowerAndMaxmA()
    {
        Harness.Folder();
        // Full power current 0.99 * 600 W / 160 kV = 3.7125 mA is clipped to 3 mA; half of it is not.
        FakeForm form = new FakeForm();
        Seasoning season = new Seasoning(null, form);
        // Half of 3.7125 mA, which is below the 3 mA limit and so is not clipped.
        const double half = 1.85625;

        season.SelectSeasonProfile("Daily", true, false);
        SeasoningProfile p = form.Profile;
        // Daily linear has 41 steps from half of max kV, 80 to 160, rising 2 kV per step. stepNum
        // counts from 1.
        Assert.Equal(41, p.steps);
        Assert.Equal(41, p.stepNum[40]);
        Assert.Equal(30, p.seconds[0]);
        Assert.Equal(80, p.kVSteps[0], 6);
        Assert.Equal(160, p.kVSteps[40], 6);
        Assert.Equal(3, p.maSteps[0]);
        Assert.True(p.filamentOn);

        // Raised so the full current of 3.7125 mA is not clipped, then restored at once for the
        // later profiles.
        form.MaxmA = 4;
        season.SelectSeasonProfile("Weekly", true, false);
        p = form.Profile;
        Assert.Equal(60, p.steps);
        Assert.Equal(60, p.seconds[59]);
        Assert.Equal(160, p.kVSteps[59], 6);
        Assert.Equal(3.7125, p.maSteps[59], 6);
        form.MaxmA = 3;

        // Exponential: half current up to 70% of the steps, then full; kV rises to just under max.
        season.SelectSeasonProfile("Weekly", true, true);
        p = form.Profile;
        Assert.Equal(60, p.steps);
        Assert.Equal(80, p.kVSteps[0], 6);
        Assert.InRange(p.kVSteps[59], 159.9, 160);
        Assert.True(p.kVSteps[30] > p.kVSteps[29]);
        // 70% of 60 is 42, so index 42 is the last step at half current and 43 the first at full.
        Assert.Equal(half, p.maSteps[42], 6);
        Assert.Equal(3, p.maSteps[43]);

        season.SelectSeasonProfile("Monthly", true, false);
        p = form.Profile;
        Assert.Equal(142, p.steps);
        Assert.Equal(60, p.seconds[0]);
        // Monthly starts at 30% of max kV: 0.3 * 160 = 48.
        Assert.Equal(48, p.kVSteps[0], 6);
        Assert.InRange(p.kVSteps[141], 159.8, 160);
        // Here half current lasts to index 118, beyond 70% of the 142 steps.
        Assert.Equal(half, p.maSteps[118], 6);
        Assert.Equal(3, p.maSteps[119]);

        season.SelectSeasonProfile("Monthly", true, true);
        p = form.Profile;
        Assert.Equal(150, p.steps);
        Assert.Equal(48, p.kVSteps[0], 6);
        // A linear rise of 160 * 0.7 / 150 ≈ 0.747 kV per step from 48. At index 89 that is about
        // 114.45, and index 90 repeats it.
        Assert.Equal(48 + 89 * 160 * .7 / 150, p.kVSteps[89], 6);
        Assert.Equal(p.kVSteps[89], p.kVSteps[90], 6);
        Assert.InRange(p.kVSteps[149], 159.9, 160);
        // Half current lasts to index 135 of 150, that is 90% of the steps.
        Assert.Equal(half, p.maSteps[135], 6);
        Assert.Equal(3, p.maSteps[136]);
    }

    [Fact]
    public void ProfileFilesRoundTripAndAreClampedToTheLimits()
    {
        Harness.Folder();
        FakeForm form = new FakeForm();
        Seasoning season = new Seasoning(null, form);
        form.Profile = new SeasoningProfile(2) { filamentOn = true };
        form.Profile.stepNum = new double[] { 1, 2 };
        form.Profile.kVSteps = new double[] { 50.5, 120 };
        form.Profile.maSteps = new double[] { 1.25, 2 };
        form.Profile.seconds = new double[] { 30, 45 };
        // Written and read back on a machine whose decimal separator is the comma (wide limits, so
        // that a misread value shows in the profile and not as a clamp notice).
        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        form.MaxKv = form.MaxmA = 1000;
        season.StoreSeasoningProfile("profile.txt");
        form.Profile = null;

        Assert.True(season.OpenSeasoningProfile("profile.txt"));
        // Thread culture outlives the test, so it is set back right away.
        System.Threading.Thread.CurrentThread.CurrentCulture = US;
        // Limits are restored before the clamp case, so it clamps to 160 kV and 3 mA.
        form.MaxKv = 160;
        form.MaxmA = 3;
        Assert.Equal(2, form.Profile.steps);
        Assert.Equal(new double[] { 1, 2 }, form.Profile.stepNum);
        Assert.Equal(new double[] { 50.5, 120 }, form.Profile.kVSteps);
        Assert.Equal(new double[] { 1.25, 2 }, form.Profile.maSteps);
        Assert.Equal(new double[] { 30, 45 }, form.Profile.seconds);
        Assert.True(form.Profile.filamentOn);

        // Over the limits: clamped, with a notice.
        File.WriteAllText("over.txt", "1,2,\r\n200,100,\r\n1,9,\r\n30,30,\r\n0\r\n");
        // Armed before the open to dismiss the clamp notice. Any visible Form with an OK button
        // matches.
        Harness.Click<Form>("OK");
        // Rows are step numbers, kV, mA and seconds, followed by the filament flag. Here 200 kV
        // becomes 160, 9 mA becomes 3, and 0 turns the filament off.
        Assert.True(season.OpenSeasoningProfile("over.txt"));
        Assert.Equal(new double[] { 160, 100 }, form.Profile.kVSteps);
        Assert.Equal(new double[] { 1, 3 }, form.Profile.maSteps);
        Assert.False(form.Profile.filamentOn);

        // A blank file is refused and nothing reaches the form.
        File.WriteAllText("blank.txt", "");
        // Cleared so that a leftover profile cannot pass the null check.
        form.Profile = null;
        Harness.Click<TouchMessageBox>("OK");
        Assert.False(season.OpenSeasoningProfile("blank.txt"));
        Assert.Null(form.Profile);
    }

    [Fact]
    public void UpdateWritesTheRecordThatWarmUpCheckReadsBack()
    {
        Harness.Folder("Seasoning.dat=" + DateTime.Now.AddDays(-8).ToString(US) + ",True,1,False");
        FakeForm form = new FakeForm();
        Seasoning season = new Seasoning(null, form);
        Assert.Equal(SeasoningType.Weekly, season.WarmUpCheck());

        string now = DateTime.Now.ToString(US);
        // The arguments are stored as given, joined by commas: date, filament, profile type,
        // standby.
        season.UpdateSeasoningFile(now, "False", 2, "True");
        Assert.Equal(now + ",False,2,True", File.ReadAllText("Seasoning.dat"));
        // A fresh record means no warm-up is due, and the form receives it at once.
        Assert.Equal(SeasoningType.None, form.Type);
        Assert.Equal(DateTime.Parse(now, US), form.LastRun);

        Assert.Equal(SeasoningType.None, season.WarmUpCheck());
        Assert.False(form.Filament);
        Assert.True(form.Standby);
        Assert.Equal(2, form.ProfileType);
    }
}
