/*
 * Drives the touch-screen gauges with made-up values. SetFakeValues loads one of two sets of kV,
 * mA and time set-points into indicator 1 of each gauge and its pointer. TimerTicked, given a tick
 * number, ramps the readings in indicator 0 from those set-points, shows an over-voltage fault at
 * tick 10, halves the readings at ticks 11 and 12, and zeroes them at tick 13, where it turns
 * SimulatorTimer off. The ramp fields carry over between ticks, so tick 1 must run before the ramp
 * steps.
 */
using XRV;

namespace XRV
{
    class Simulator4Controller
    {
        TouchScreen MainTouchForm;

        /// <summary>
        /// These hold the targets and per-tick steps worked out at tick 1 and reused by every later
        /// ramp tick. After tick 1, mAVal2Ramp holds the mA step rather than the mA target.
        /// </summary>
        public double KVVal2Ramp = 0;
        public double mAVal2Ramp = 0;
        public double KVRampRate = 0;
        public double mARampRate = 0;
        public double timerVal = 0;

        public Simulator4Controller(TouchScreen iSim)
        {
            MainTouchForm = iSim;
        }

        public void FakeRamp()
        {
            // Sets the kV and mA readings straight to 121.2 and 20.5, with no ramp.
            MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value = 121.2;
            MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value = 20.5;
        }

        public void SetFakeValues(int whichval2load)
        {
            // A value of 1 loads 50, 15 and 10 into the kV, mA and time gauges, and any other
            // value loads 121, 30 and 59. Each pointer is copied from its indicator so the bar and
            // the number agree.
            if (whichval2load == 1)
            {
                MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[1].Value = 50;
                MainTouchForm.GuageKVSetandMonitorA.LinearGauges[0].Pointers[0].Value = MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[1].Value;
                MainTouchForm.GuagemASetandMonitor.NumericIndicators[1].Value = 15;
                MainTouchForm.GuagemASetandMonitor.LinearGauges[0].Pointers[0].Value = MainTouchForm.GuagemASetandMonitor.NumericIndicators[1].Value;
                MainTouchForm.guageSetTime.NumericIndicators[1].Value = 10;
                MainTouchForm.guageSetTime.LinearGauges[0].Pointers[0].Value = MainTouchForm.guageSetTime.NumericIndicators[1].Value;
            }
            else
            {
                MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[1].Value = 121;
                MainTouchForm.GuageKVSetandMonitorA.LinearGauges[0].Pointers[0].Value = MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[1].Value;
                MainTouchForm.GuagemASetandMonitor.NumericIndicators[1].Value = 30;
                MainTouchForm.GuagemASetandMonitor.LinearGauges[0].Pointers[0].Value = MainTouchForm.GuagemASetandMonitor.NumericIndicators[1].Value;
                MainTouchForm.guageSetTime.NumericIndicators[1].Value = 59;
                MainTouchForm.guageSetTime.LinearGauges[0].Pointers[0].Value = MainTouchForm.guageSetTime.NumericIndicators[1].Value;
            }
        }

        public void TimerTicked(int NumberOfTicks)
        {
            switch (NumberOfTicks)
            {
                // Tick 1 clears the readings, then divides the kV and mA set-points by 10 to get
                // per-tick steps. For example, set-points 50, 15 and 10 show 5, 1.5 and 9.9 at
                // once.
                case 1:
                    MainTouchForm.toolStripStatusLabel1.BackColor = System.Drawing.Color.Transparent;
                    MainTouchForm.toolStripStatusLabel1.Text = " No Faults Reported";
                    //get the values to ramp to
                    KVVal2Ramp = 0;
                    mAVal2Ramp = 0;
                    timerVal = 0;
                    MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value = KVVal2Ramp;
                    MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value = mAVal2Ramp;
                    MainTouchForm.guageSetTime.NumericIndicators[0].Value = timerVal;

                    KVVal2Ramp = MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[1].Value;
                    mAVal2Ramp = MainTouchForm.GuagemASetandMonitor.NumericIndicators[1].Value;
                    timerVal = MainTouchForm.guageSetTime.NumericIndicators[1].Value;

                    KVRampRate = KVVal2Ramp / 10.0;               //10secs to Ramp
                    mAVal2Ramp = mAVal2Ramp / 10.0;
                    MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value = KVRampRate;
                    MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value = mAVal2Ramp;
                    if(timerVal>0)
                        MainTouchForm.guageSetTime.NumericIndicators[0].Value = timerVal - 0.1;
                    break;
                // Tick 10 leaves the readings unchanged and turns the status label and the kV
                // frame red.
                case 10:
                    MainTouchForm.toolStripStatusLabel1.BackColor = System.Drawing.Color.Red;
                    MainTouchForm.toolStripStatusLabel1.Text = " OVER VOLTAGE FAULT";
                    MainTouchForm.GuageKVSetandMonitorA.BackFrame.BackColor = System.Drawing.Color.Red;
                    break;
                case 11:
                    // Ticks 11 and 12 each halve the readings. The clamp at 0 only acts on a
                    // reading that was already negative.
                    MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value = (MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value / 2.0);
                    MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value = (MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value / 2.0);
                    if (MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value < 0)
                        MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value = 0;
                    if (MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value < 0)
                        MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value = 0;
                    break;
                case 12:
                    MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value = (MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value / 2.0);
                    MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value = (MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value / 2.0);
                    if (MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value < 0)
                        MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value = 0;
                    if (MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value < 0)
                        MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value = 0;
                    break;
                case 13:
                    // Tick 13 zeroes every reading, disables SimulatorTimer and restores the kV
                    // frame's colour.
                    MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value = 0;
                    MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value = 0;
                    MainTouchForm.guageSetTime.NumericIndicators[0].Value = 0;
                    MainTouchForm.SimulatorTimer.Enabled = false;
                    MainTouchForm.GuageKVSetandMonitorA.BackFrame.BackColor = System.Drawing.Color.LightGray;
                    break;
                default:
                    // Every other tick number, such as 2 to 9 or above 13, adds KVRampRate+1.5 to
                    // kV and the mA step to mA, and takes 0.1 off the time. For example, from
                    // set-points 50, 15 and 10, after tick 9 the gauges read 5+8×6.5 = 57 kV, 13.5
                    // mA and 9.1 time.
                    MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value = MainTouchForm.GuageKVSetandMonitorA.NumericIndicators[0].Value + (KVRampRate + 1.5);
                    MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value = MainTouchForm.GuagemASetandMonitor.NumericIndicators[0].Value + (mAVal2Ramp);
                    if(timerVal>0)
                        MainTouchForm.guageSetTime.NumericIndicators[0].Value = MainTouchForm.guageSetTime.NumericIndicators[0].Value - 0.1;
                    break;
            }
        }
    }
}
