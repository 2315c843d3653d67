using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PowerSupplyStandIn;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Shared by the tests: one power-supply stand-in on free loopback ports, a fresh working folder
// per test, a message pump for the windows and an operator that answers modal prompts.
static class Harness
{
    static Unit unit;

    /// <summary>
    /// The stand-in, reset to its power-on state.
    /// </summary>
    public static Unit Supply()
    {
        if (unit != null)
            unit.Stop();
        unit = new Unit(0, 0);
        unit.Start();
        Environment.SetEnvironmentVariable("XRV_USB_PORT", unit.UsbPort.ToString());
        return unit;
    }

    /// <summary>
    /// Makes a new empty working folder the current directory and writes the given files into
    /// it, each as "name" or "name=content" ("\n" separates lines).
    /// </summary>
    public static string Folder(params string[] files)
    {
        string folder = Path.Combine(Path.GetTempPath(), "xrv-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.CurrentDirectory = folder;
        foreach (string file in files)
        {
            int equals = file.IndexOf('=');
            File.WriteAllText(equals < 0 ? file : file.Substring(0, equals), equals < 0 ? "" : file.Substring(equals + 1));
        }
        return folder;
    }

    /// <summary>
    /// A folder where the program starts without prompts: licence always accepted, a recent
    /// seasoning record and the Ethernet link pointed at the stand-in.
    /// </summary>
    public static string LinkedFolder(Unit supply, params string[] more)
    {
        return Folder(new[] {
            "eula_always.dat",
            "Seasoning.dat=" + DateTime.Now.ToString(new System.Globalization.CultureInfo("en-US")) + ",True,1,False",
            "ComType.dat=ETHERNET\n" + supply.EthernetPort + "\n127.0.0.1\n" }.Concat(more).ToArray());
    }

    /// <summary>
    /// Runs the message loop until the condition holds; false when it has not held in time.
    /// </summary>
    public static bool Pump(Func<bool> condition, int milliseconds = 8000)
    {
        DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
        while (DateTime.Now < until)
        {
            Application.DoEvents();
            if (condition())
                return true;
            Thread.Sleep(10);
        }
        return false;
    }

    /// <summary>
    /// The operator: clicks the first button with the given text on the next window of type T
    /// that opens (modal windows run their own loop, so this works from inside it).
    /// </summary>
    public static void Click<T>(string buttonText, Action<T> before = null) where T : Form
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += delegate
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            Button button = form == null ? null : Find<Button>(form, c => c.Text == buttonText);
            if (button != null)
            {
                timer.Stop();
                if (before != null)
                    before(form);
                button.PerformClick();
            }
        };
        timer.Start();
    }

    /// <summary>
    /// A touch on a control that has no PerformClick (gauges, inputs, switches, the movie).
    /// </summary>
    public static void Click(Control control)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
    }

    public static C Find<C>(Control parent, Func<C, bool> match) where C : Control
    {
        foreach (Control child in parent.Controls)
        {
            C found = child as C;
            if (found != null && match(found))
                return found;
            found = Find(child, match);
            if (found != null)
                return found;
        }
        return null;
    }

    /// <summary>
    /// A private field of a window (its controls and state are private to it).
    /// </summary>
    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }
}
