using System.Windows.Forms;
using System.Resources;

namespace XRV
{
    /// <summary>
    /// One step is the same index across stepNum, kVSteps, maSteps and seconds.
    /// </summary>
    public class SeasoningProfile
    {
        public int steps;  // steps in this profile
        public double[] stepNum;
        public double[] kVSteps;
        public double[] maSteps;
        public double[] seconds;  // dwell time in seconds
        public bool filamentOn;  // needed for 160kV filament preheating, this profile uses the filament
        public int profile_type;  // Powers on or seasoning
        public bool standby;  // standby power option

        // constructor that sizes the step arrays for the given number of steps
        public SeasoningProfile(int nsteps)
        {
            // All four arrays get nsteps entries. Zero gives empty arrays, and a negative count
            // throws OverflowException.
            stepNum = new double[nsteps];
            kVSteps = new double[nsteps];
            maSteps = new double[nsteps];
            seconds = new double[nsteps];
            filamentOn = false;
            steps = nsteps;

            profile_type = 0;  // default - normal profile
            standby = false;
        }
    }
}
