/*
 * Declares the calls between the controller and a form. The controller pushes seasoning state in
 * and triggers output logic. It then issues commands that set kV, mA, time, filament and profile.
 * The individual windows read back setpoints, readbacks, limits and the last seasoning date
 * through the Get methods. ParseCommand takes raw command text.
 */
using System;

namespace XRV
{
    public interface IXRVForm
    {
        //Passed from the controller to the UI
        void SetSeasoningData(DateTime lastRun, SeasoningType type, bool filament_on, int profile_type, bool standby);
        //Output Logic
        void EnableAdvancedSeasonSettings();
        void ResetFaults();
        void SeasonCheck();
        //Commands
        void HVOff();

        void SetKv(double nKv);
        void SetmA(double nmA);
        void SetTime(double nMin);
        void SetFilEnable(bool nFilOn);
        void SetFilament(double nLgFil, double nSmFil);
        /// <summary>
        /// Pairs with GetSeasoningProfile, which returns the profile set here.
        /// </summary>
        void SetSeasoningProfile(SeasoningProfile profile);
        void SetMaxmAMode(bool enabled);

        void SetSeasoningOverride(bool allowhv);
        void SetSeasoningWindowOpen(bool open);
        //Get commands for the individual window classes
        double GetLargePowerLimit();
        double GetMaxKv();
        double GetKv();
        double GetKvRdbk();
        double GetmA();
        double GetmARdbk();
        double GetMaxmA();
        double GetTime();
        double GetFilament();
        bool GetFilEnabled();
        bool GetMaxmAMode();

        bool HVEnabled();

        DateTime GetLastSeasoningDate();

        SeasoningProfile GetSeasoningProfile();

        void ParseCommand(string data);
    }
}
