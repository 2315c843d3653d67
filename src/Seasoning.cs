/*
 * Decides when seasoning is due and builds, loads and saves the step tables it runs, where each
 * step holds a kV value, an mA value and a duration in seconds. WarmUpCheck reads the four-field
 * record in Seasoning.dat (date, filament flag, profile type, standby flag) and compares the
 * stored date with now to choose Monthly, Weekly or Daily. SelectSeasonProfile then either
 * computes a table with one of the four calculators or loads one from a text file, and hands it to
 * the form. The Profile field is the shared current table: calculators, file loads and
 * StoreSeasoningProfile all replace it. The bypass and Check4SeasoningFile path writes the default
 * record when none exists, and UpdateSeasoningFile rewrites it.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Configuration;
 

namespace XRV
{
  /// <summary>
  /// Works only through the IXRVForm it is given, which supplies the kV, mA and power limits and
  /// receives every built profile and record.
  /// </summary>
  internal class Seasoning
  {
   
    ErrorLogger LoggingFile = null;
    /// <summary>
    /// Current profile; reassigned by WarmUpCheck, each calculator, OpenSeasoningProfile and
    /// StoreSeasoningProfile, so GetSeasoningValue reads whichever of these ran last.
    /// </summary>
    SeasoningProfile Profile;
    IXRVForm xrvForm=null;

    DialogResult YesNo;
    
    /// <summary>
    /// A relative name, so it resolves against the process working directory, as do the File.Exists
    /// and StreamWriter calls on the same name.
    /// </summary>
    FileInfo theSourceFile=new FileInfo("Seasoning.dat");
    string Ans="";
    
    /// <summary>
    /// Base folder for the Daily, Weekly and Monthly subfolders used by the Store*Profile methods.
    /// </summary>
    string FileLocation="C:\\Seasoning_Profiles\\";
    InputBoxDialog inputBox = new InputBoxDialog();
     
    /// <summary>
    /// Every user-facing message below is looked up by its English text as the resource key.
    /// </summary>
    ResourceManager resource = new ResourceManager("XRV.resources.strings", Assembly.GetExecutingAssembly());


    public Seasoning(ErrorLogger iwritefile, IXRVForm iXRV)
    {
      xrvForm = iXRV;
      LoggingFile = iwritefile;
    }

    /// <summary>
    /// Returns the seasoning that is due, or None when the last recorded run is recent enough, and
    /// reports the parsed record to the form as a side effect.
    /// </summary>
    public SeasoningType WarmUpCheck()
    {
      TimeSpan xx = new TimeSpan();
      string [] tempString= new string[3];
			SeasoningType st=SeasoningType.None;
      
      // A one-step placeholder that holds the profile type and flags if no table gets built below.
      Profile = new SeasoningProfile(1);

      try 
			{
				// Guarantees there is a record to read, so a first run parses the default record
				// written by Fn_CreateSeasoningFile.
				if(!File.Exists("Seasoning.dat"))
				{ 
					Fn_CreateSeasoningFile();
				}

      int profile;

			StreamReader sr = theSourceFile.OpenText();
			string str = sr.ReadToEnd();
			
      DateTime TestDate;
      DateTime dtLaterDate;
			CultureInfo US= new CultureInfo("en-US");
			

			// Expected fields: [0] date, [1] filament flag, [2] profile type, [3] standby flag; a
			// record with fewer than four fields throws further down and lands in the catch.
			tempString = str.Split(',');//Split seasoning text;
			//get previous saved seasoning time
			sr.Close();

			TestDate = new DateTime();
			dtLaterDate = new DateTime();
			US = new CultureInfo("en-US");

			dtLaterDate = DateTime.Now;//get the current date

			// Parsed with en-US rules, matching the month/day order written by
			// Fn_CreateSeasoningFile and parsed by UpdateSeasoningFile.
			TestDate = System.Convert.ToDateTime(tempString[0],US.DateTimeFormat);
			xx = dtLaterDate - TestDate;


			// Profile type 1 selects a computed linear table, 2 a computed exponential table, 3 a
			// table loaded from disk; any other value sets the seasoning type but selects no
			// table.
			profile = System.Convert.ToInt16(tempString[2],US.NumberFormat);
      Profile.profile_type = profile;

      // Tests the longest interval first and stops testing once st is set, so only the first
      // threshold met wins; e.g. 10 days elapsed fails the 30-day test, passes the 7-day test and
      // gives Weekly, and the 8-hour test is skipped.
      for (int i =2; i>=0; i--)
      {

				if((i == 2) && (st == SeasoningType.None))	// monthly seasoning
				{
          // TotalDays is fractional, so 29.9 days elapsed is not yet monthly.
          if(xx.TotalDays >=30)	// monthly seasoning
					{
						st = SeasoningType.Monthly;

            // The two flags passed are chk (compute rather than load) and lin_exp (exponential
            // rather than linear).
            switch(Profile.profile_type)
             {
              case(1):
                this.SelectSeasonProfile("Monthly",true,false);
                 break;
              case(2):
                this.SelectSeasonProfile("Monthly",true,true);
                break;
              case(3):
                this.SelectSeasonProfile("Monthly",false,true);
                break;
            }
					}
				}
				else if((i == 1) && (st == SeasoningType.None))	// weekly seasoning
				{
					// is it X days yet?
					if(xx.TotalDays >= 7)
					{
						st = SeasoningType.Weekly;

            switch(Profile.profile_type)
            {
              case(1):
                this.SelectSeasonProfile("Weekly", true,false);
                break;
              case(2):
                this.SelectSeasonProfile("Weekly", true,true);
                break;
              case(3):
                this.SelectSeasonProfile("Weekly", false,true);
                break;
            }
						
					}
				}
				else if((i == 0) && (st == SeasoningType.None))	// daily seasoning
				{
					// The shortest interval: 8 hours or more since the stored date means at least
					// a daily run; e.g. 5 hours gives None.
					if(xx.TotalHours >= 8)
					{
						st = SeasoningType.Daily;

            switch(Profile.profile_type)
						{
							case(1):
                this.SelectSeasonProfile("Daily", true, false);
								break;
							case(2):
                this.SelectSeasonProfile("Daily", true,true);
								break;
							case(3):
                this.SelectSeasonProfile("Daily", false,true);
								break;
						}

          }
				}
      }

      // Only the exact words "True" and "False" change the flag; any other text leaves it
      // unchanged.
      if(tempString[1] == "True")
      {
        Profile.filamentOn = true;
      }
      else if(tempString[1] == "False")
      {
        Profile.filamentOn = false;
      }

      if(tempString[3] == "True")
      {
        Profile.standby = true;
      }
      else if(tempString[3] == "False")
      {
        Profile.standby = false;
      }

      // The flags are read after any table has been chosen, so they are set on the table just
      // built or loaded, not on the placeholder.
      xrvForm.SetSeasoningData(TestDate,st,Profile.filamentOn,profile,Profile.standby);

			return st;
    } 
			catch (Exception exception) 
			{
				// Any failure, such as a bad date, a non-numeric profile type or a short record,
				// is shown and treated as Monthly, the longest seasoning.
				MessageBox.Show(exception.Message);
				MessageBox.Show(resource.GetString("Error Processing Seasoning File"), resource.GetString("Seasoning File Error" ));
				return SeasoningType.Monthly;
			}
    }
		
    /// <summary>
    /// Pop up input box requesting bypass password.
    /// </summary>

    public string BypassSeasoningPassword()
    {
      // Loops until the entry matches one of the two configured settings or the user declines a
      // retry; a declined retry returns an empty string.
      bool Flg = true;
      string UserType = "";
      while(Flg) //Enter Bypass Pasword Input Box
      {
        Ans = InputBox(resource.GetString("Please enter the bypass password"), resource.GetString("Bypass Seasoning"),"*******");
        // The passwords are settings (XRV.exe.config); the user type returned is the same for
        // whatever password is set.
        if(Ans == ConfigurationManager.AppSettings["PrimaryBypassPassword"])
        {
          Flg = false; 
          UserType = "primaryuser";
        }
        else if(Ans == ConfigurationManager.AppSettings["SuperBypassPassword"])
        {
          
          AllowUser2Bypass(true, Ans);
          Flg = false; 
          UserType = "superuser";
        }
        else //if wrong password, go back to seasoning page
        {
          AllowUser2Bypass(false, Ans);
                 //Pop Message to ask if continue to input Bypass passowrd
          YesNo = MessageBox.Show(resource.GetString("Invalid Password! Seasoning required.Retry?"), resource.GetString("Bypass Seasoning"), MessageBoxButtons.YesNo);
          if(YesNo == DialogResult.Yes)
          {
            Flg = true;     // retry 
          }
          else
          {
            //User picks NO, so back to Seasoning page, choose Default bypass
            if(!File.Exists("Seasoning.dat"))
						{ 
							Fn_CreateSeasoningFile();
						}
            Flg = false;
          }     
        } 
      }//--while(Flg)
      return UserType;

    }

    /// <summary>
    /// Passing input box prompt, title and defalt value and return the input.
    /// </summary>

    public string InputBox(string prompt, string title, string defaultValue)
    {
      // A fresh dialog per call; ShowDialog blocks until it is dismissed, after which
      // InputResponse holds the entered text.
      InputBoxDialog inputBox = new InputBoxDialog();
      inputBox.FormPrompt = prompt;
      inputBox.FormCaption = title;
      inputBox.DefaultValue = defaultValue;
      inputBox.ShowDialog();
      string Ans = inputBox.InputResponse; 
      inputBox.Close();
      return Ans; 
    }

    /// <summary>
    /// Acts only when the record file is missing. Yes asks for a bypass password: a superuser gets
    /// a default record, a prompt to pick a date and the advanced settings, and anyone else gets
    /// the default record. No writes the default record, and Cancel leaves the file missing until
    /// WarmUpCheck creates it.
    /// </summary>
    public void Check4SeasoningFile()
    {
      string UserType = "";
      if(!File.Exists("Seasoning.dat"))
      { 
        YesNo = MessageBox.Show(resource.GetString("No seasoning record found. Would you like to Bypass seasoning?"), resource.GetString("Bypass Seasoning"), MessageBoxButtons.YesNoCancel); 
        if(YesNo == DialogResult.Yes) 
        {
          //Prompt for Bypass password
          UserType = BypassSeasoningPassword();
          if(UserType == "superuser")  //This user has previlledges to change Date
          {
            Fn_CreateSeasoningFile();
            How2ProceedMsg("PickDate");
            xrvForm.EnableAdvancedSeasonSettings();
          }
          else
          {
            How2ProceedMsg("DefaultSeasoning");
            Fn_CreateSeasoningFile();          //primaryuser, default setting
          }
        }
        else if(YesNo == DialogResult.No)
        {
          Fn_CreateSeasoningFile();
        } 

      }
    }


    /// <summary>
    /// Overwrites any existing record with a fixed default in the four-field order WarmUpCheck
    /// expects: filament True, profile type 1 (computed linear), standby False.
    /// </summary>
    public void Fn_CreateSeasoningFile()
    {
      StreamWriter wr = new StreamWriter("Seasoning.dat",false);
      wr.Write("1/1/2008 12:00 PM,True,1,False");
      wr.Close();
    }


    /// <summary>
    /// LinearProfileCalculator
    /// Calculate the mA value per step for a linear seasoning profile.
    /// </summary>
    public SeasoningProfile LinearProfileCalculator(int totaltime, int Steps, double KiloVoltValue)
    {

      // Runs from the given kV up to twice that value in equal steps, at one constant current
      // taken from 99% of the large power limit divided by max kV and capped at max mA.
      double milliamps=0, large_power_limit=0, KiltoVoltStep=0;
      int secs=0;
      SeasoningProfile profile = new SeasoningProfile(Steps);

      // arbitraty excess power
      large_power_limit = (xrvForm.GetLargePowerLimit() * .99);

      // time per step for linear seasoning profile
      secs = totaltime/Steps;


      //maximum power in Watts = mA*kVP where: mA- system's rated current
      //                                       kVP-desired kVP value
      milliamps = large_power_limit/xrvForm.GetMaxKv();  // max allowed mA

      //clip to excess power limit
      if (milliamps >= xrvForm.GetMaxmA())
      {
        milliamps = xrvForm.GetMaxmA();
      }

      // Steps-1 increments of KiloVoltValue/(Steps-1) end at exactly twice the start; e.g. the
      // daily call starts at half max kV, so the last of its 41 steps reaches max kV. Integer secs
      // means 1230/41 gives 30 s per step.
      KiltoVoltStep = KiloVoltValue / (Steps - 1);
      // record seasoning current and kV values in the profile.
      profile.stepNum[0] = 1;
      profile.kVSteps[0] = KiloVoltValue;
      profile.maSteps[0] = milliamps;
      profile.seconds[0] = secs;
      int row = 0;

      // Step numbers are stored 1-based while rows are 0-based.
      for(row = 1; row < Steps; row++)
      {
        KiloVoltValue += KiltoVoltStep;

        profile.stepNum[row] = row + 1;
        profile.kVSteps[row] = KiloVoltValue;		
        profile.maSteps[row] = milliamps;	
        profile.seconds[row] = secs;

      }//-- for()

        //set filament on 
      profile.filamentOn = true;

      return profile;
    }// LinearProfileCalculator

    /// <summary>
    /// Starts at half the current of the plain linear profile and switches to the full
    /// power-limited current for the last rows.
    /// </summary>
    public SeasoningProfile MonthlyLinearProfileCalculator(int totaltime, int Steps, double KiloVoltValue)
    {

      double milliamps=0, large_power_limit=0, KiltoVoltStep=0;
      int secs=0;
      SeasoningProfile profile = new SeasoningProfile(Steps);

      // arbitraty excess power
      large_power_limit = (xrvForm.GetLargePowerLimit() * .99);

      // The monthly call passes 8520 s over 142 steps, giving 60 s per step.
      secs = totaltime/Steps;

      // Half the power-limited current, capped at max mA.
      milliamps = (large_power_limit/xrvForm.GetMaxKv())/2;  // max allowed mA
      if(milliamps >= xrvForm.GetMaxmA())
      {
        milliamps = xrvForm.GetMaxmA();
      }
      // The ramp covers 2.33 times the start; the monthly call starts at 0.30 of max kV, so the
      // last step reaches 0.30 × 3.33 = 0.999 of max kV.
      KiltoVoltStep = (KiloVoltValue * 2.33)/ (Steps -1);
      
      profile.stepNum[0] = 1;
      profile.kVSteps[0] = KiloVoltValue;
      profile.maSteps[0] = milliamps;	
      profile.seconds[0] = secs;
      int row = 0;

      for(row = 1; row < Steps; row++)
      {
        KiloVoltValue += KiltoVoltStep;

        profile.stepNum[row] = row + 1;
        profile.kVSteps[row] = KiloVoltValue;
        // Rows 119 onward run at the full power-limited current, still capped at max mA on the
        // next test.
        if(row > 118)
        {
          milliamps = large_power_limit/xrvForm.GetMaxKv();
        }
        if(milliamps >= xrvForm.GetMaxmA())
        {
          milliamps = xrvForm.GetMaxmA();
        }
        profile.maSteps[row] = milliamps;	
        profile.seconds[row] = secs;

      }//-- for()

      //set filament on 
      profile.filamentOn = true;

      return profile;
    }// MonthlyLinearProfileCalculator



    /// <summary>
    /// ExponetialProfileCalculator
    /// Calculate the mA value per step for a Exponential seasoning profile.
    /// </summary>
    /// 
    public SeasoningProfile ExponentialProfileCalculator(int totaltime, int Steps, double KiloVoltValue, double time_constant)
    {

      // kV follows a rising exponential from the given value toward twice it; current starts at
      // half the power-limited value and switches to the full value late in the run.
      double milliamps=0, large_power_limit=0, KiltoVoltStep=0;
      int secs=0;
      double temp;
      SeasoningProfile profile = new SeasoningProfile(Steps);

      // arbitraty excess power
      large_power_limit = (xrvForm.GetLargePowerLimit() * .99);

      // time per step
      secs = totaltime/Steps;

      //maximum power in Watts = mA*kVP where: mA- system's rated current
      //                                       kVP-desired kVP value
      milliamps = (large_power_limit/xrvForm.GetMaxKv())/2;  // max allowed mA
      if(milliamps >= xrvForm.GetMaxmA())
      {
        milliamps = xrvForm.GetMaxmA();
      }
      KiltoVoltStep = KiloVoltValue / Steps;

      // Each row's time is row × secs, so the curve depends on step length as well as the time
      // constant.
      for(int row = 0; row < Steps; row++)
      {
        // calculate kV per row
        temp = Math.Exp(((double)row * secs * -1.0) / time_constant);
        // temp decays from KiloVoltValue at row 0, so kV = 2×KiloVoltValue − temp starts at the
        // given value and approaches twice it; e.g. the weekly call (60 s steps, time constant
        // 500) at row 10 gives exp(−1.2) ≈ 0.301 and kV ≈ 1.70 × start.
        temp *= KiloVoltValue;
        // Compares with 70% of the step count: for 60 steps rows 43 onward get full current, for
        // 41 steps rows 29 onward.
        if(row > Steps * .70)
        {
          milliamps = large_power_limit/xrvForm.GetMaxKv();
        }
        if(milliamps >= xrvForm.GetMaxmA())
        {
          milliamps = xrvForm.GetMaxmA();
        }

        profile.stepNum[row] = row+1;
        profile.kVSteps[row] = (KiloVoltValue*2.0) - temp;
        profile.maSteps[row] = milliamps;
        profile.seconds[row] = secs;

      }//-- for()

      //set filament on 
      profile.filamentOn = true;
      return profile;
    }// ExponentialProfileCalculator


    /// <summary>
    /// Rises linearly for rows 1 to 89, then approaches max kV exponentially from wherever the
    /// linear part ended; current switches to full after row 135.
    /// </summary>
    public SeasoningProfile MonthlyExponentialProfileCalculator(int totaltime, int Steps, double KiloVoltValue, double time_constant)
    {

      double milliamps=0, large_power_limit=0, KiltoVoltStep=0;
      int secs=0;
      double temp;
      SeasoningProfile profile = new SeasoningProfile(Steps);

      // arbitraty excess power
      large_power_limit = (xrvForm.GetLargePowerLimit() * .99);
      // time per step
      secs = totaltime/Steps;

      //maximum power in Watts = mA*kVP where: mA- system's rated current
      //                                       kVP-desired kVP value
      milliamps = (large_power_limit/xrvForm.GetMaxKv())/2;  // max allowed mA
      if(milliamps >= xrvForm.GetMaxmA())
      {
        milliamps = xrvForm.GetMaxmA();
      }
      // Each linear step adds 0.70 × max kV / Steps; with the monthly call's 150 steps that is
      // about 0.0047 of max kV per row.
      KiltoVoltStep = xrvForm.GetMaxKv() * .70 / Steps;

      profile.stepNum[0] = 1;
      profile.kVSteps[0] = KiloVoltValue;
      profile.maSteps[0] = milliamps;
      profile.seconds[0] = secs;

      for(int row = 1; row < Steps; row++)
      {
        // calculate kV per row
        if(row < 90)
        {
          // Starting at 0.30 of max kV, 89 increments of about 0.0047 reach about 0.715 of max kV
          // by row 89.
          KiloVoltValue += KiltoVoltStep;
          profile.kVSteps[row] = KiloVoltValue;
        }
        else
        {
          // Counts time from row 90, so the exponential part continues from the last linear value;
          // with 60 s steps and time constant 420, row 97 has closed about 63% of the remaining
          // gap to max kV.
          temp = Math.Exp(((double)(row-90) * secs * -1.0) / time_constant);
          temp *= xrvForm.GetMaxKv() - KiloVoltValue;
          profile.kVSteps[row] = xrvForm.GetMaxKv() - temp;

        }
        profile.stepNum[row] = row+1;
        // Rows 136 onward get the full power-limited current, capped at max mA.
        if(row > 135)
        {
          milliamps = large_power_limit/xrvForm.GetMaxKv();
        }
        if(milliamps >= xrvForm.GetMaxmA())
        {
          milliamps = xrvForm.GetMaxmA();
        }
        profile.maSteps[row] = milliamps;
        profile.seconds[row] = secs;

      }//-- for()

      //set filament on 
      profile.filamentOn = true;
      return profile;
    }// MonthlyExponentialProfileCalculator


    /// <summary>
    /// chk false loads the stored table file for that interval; chk true computes one, linear when
    /// lin_exp is false and exponential when true, and pushes it to the form. An unknown type
    /// string does nothing.
    /// </summary>
    public void SelectSeasonProfile(string type, bool chk, bool lin_exp)
    {
      switch(type)
      {

        // Loading goes through OpenSeasoningProfile, which itself pushes the table to the form on
        // success.
        case "Monthly":
          if(!chk)
          {
            this.OpenSeasoningProfile("C:\\Seasoning_Profiles\\Monthly\\monthly.txt");
          }
          else if(chk)
          {
            if(!lin_exp)
            {
                // The argument pairs fix the step lengths: 8520/142 and 9000/150 both give 60 s
                // per step.
                Profile = MonthlyLinearProfileCalculator(8520,142,xrvForm.GetMaxKv() * .30);
            }
            else if(lin_exp)
            {
                Profile = MonthlyExponentialProfileCalculator(9000,150,xrvForm.GetMaxKv() * .30,420);
            }
            xrvForm.SetSeasoningProfile(Profile);
          }  
          break;
        case "Weekly":

          if(!chk)
          {
            this.OpenSeasoningProfile("C:\\Seasoning_Profiles\\Weekly\\weekly.txt");
          }
          else if(chk)
          {
            if(!lin_exp)
            {
              // 3600 s over 60 steps gives 60 s per step, starting at half max kV.
              Profile = LinearProfileCalculator(3600,60,xrvForm.GetMaxKv()/2);
            }
            else if(lin_exp)
            {
              Profile = ExponentialProfileCalculator(3600,60,xrvForm.GetMaxKv()/2,500);      
            }   
            xrvForm.SetSeasoningProfile(Profile);
          }
          break;
        case "Daily":
          if(!chk)
          {
            this.OpenSeasoningProfile("C:\\Seasoning_Profiles\\Daily\\daily.txt");
          }
          else if(chk)
          {  	
            if(!lin_exp)
            {
              // 1230 s over 41 steps gives 30 s per step.
              Profile = LinearProfileCalculator(1230,41,xrvForm.GetMaxKv()/2);
            }
            else if(lin_exp)
            {
              Profile = ExponentialProfileCalculator(1230,41,xrvForm.GetMaxKv()/2,150);
            }
            xrvForm.SetSeasoningProfile(Profile);
          }
          break;


      }
    }
		
    /// <summary>
    /// Get current selected step value in the seasoning profile.
    /// </summary>

    public double[] GetSeasoningValue(int currentRow)
    {
      // Result layout is [kV, mA, seconds] for the given 0-based row.
      double [] iSrow=new double[3];
      
      try
      {
        iSrow[0] = Profile.kVSteps[currentRow];
        iSrow[1] = Profile.maSteps[currentRow];
        iSrow[2] = Profile.seconds[currentRow];
      }
      catch
      { 
				// Reached when the row is out of range or no profile has been built; the array
				// starts zeroed, so a failure on the first read returns all zeros.
				MessageBox.Show(resource.GetString("Data Grid Error. Shutting Down!"));
        iSrow[0] = 0;
        iSrow[0] = 0;
        iSrow[0] = 0;
      } 
      return iSrow;
    } //GettSeasoningValue()

    public void AllowUser2Bypass(bool TrueFalse, string UserType)
    {
    }// AllowUser2Bypass()


    /// <summary>
    /// UpdateDate must parse as an en-US date or the catch shows the error; the strings are stored
    /// as given.
    /// </summary>
    public void UpdateSeasoningFile(string UpdateDate, string UpdateFilament, int profile_type,string UpdateStandby)
    {
      try
      {
        CultureInfo US= new CultureInfo("en-US");
  

        // The form gets the new date with no seasoning due and the values passed in. The stored
        // file gets them in the order WarmUpCheck reads them.
        xrvForm.SetSeasoningData(DateTime.Parse(UpdateDate,US.DateTimeFormat),SeasoningType.None,
          UpdateFilament == "True", profile_type, UpdateStandby == "True");

        // false means overwrite, so the file always holds just the one record.
        StreamWriter wr = new StreamWriter("Seasoning.dat",false);
        wr.Write((UpdateDate + ","+ UpdateFilament + "," + profile_type.ToString() + "," +UpdateStandby));
        wr.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Seasoning");
      }
    
    }//--UpdateSeasoningFile()



    /// <summary>
    /// Display message box.
    /// </summary>
    /// <param name="MessageType"></param>
    public void How2ProceedMsg(string MessageType)
    {
      // Any other MessageType shows nothing.
      if(MessageType == "PickDate")
      {
        MessageBox.Show(resource.GetString("Please enter a date into the Box below via clicking on the arrow inside the box."), resource.GetString("Seasoning Message"));  
      }
      else if(MessageType == "DefaultSeasoning")
      {
        MessageBox.Show(resource.GetString("Default Seasoning Profile Selected."), resource.GetString("Seasoning Message")); 
      }
    }

    /// <summary>
    /// Write seasoning profile file
    /// </summary>
    /// <param name="filename"></param>
    public void StoreSeasoningProfile(string filename)
    {
      // open file
      int steps = 0;

      // Truncation is needed because FileMode.OpenOrCreate does not shorten an existing file, so a
      // shorter profile would otherwise leave old bytes at the end.
      System.IO.File.WriteAllText(filename, "");	// clear the file

      // Writes four comma-terminated lines (step numbers, kV, mA, seconds) and then a filament
      // line of 1 or 0; OpenSeasoningProfile reads this same layout.
      Stream str_file = new FileStream(filename,FileMode.OpenOrCreate);
      // Saves the table currently held by the form, which also becomes this object's Profile.
      Profile = xrvForm.GetSeasoningProfile();

      if(str_file != null)
      {
        steps = Profile.steps;
        string[] strtransfer = new string [steps];

        // Step line
        for(int i=0;i<steps;i++)
        {
          // Step numbers use the current culture while the other lines use the invariant culture,
          // matching how OpenSeasoningProfile parses each line.
          strtransfer[i] = Profile.stepNum[i].ToString();
          int len = strtransfer[i].Length;
          char[] ss = new char[len];
          for(int j=0;j<len;j++)
          {
            strtransfer[i].CopyTo(j, ss, j, 1);
            // Each character is written as one byte.
            str_file.WriteByte(Convert.ToByte(ss[j]));
          }
          // Every value, including the last, is followed by a comma, which is why the reader
          // counts one field fewer than Split returns.
          str_file.WriteByte(Convert.ToByte(','));
        }
        str_file.WriteByte(Convert.ToByte('\r'));	// carriage return
        str_file.WriteByte(Convert.ToByte('\n'));	// line feed

        // kV line
        for(int i=0;i<steps;i++)
        {
          strtransfer[i] = Profile.kVSteps[i].ToString(CultureInfo.InvariantCulture);
          int len = strtransfer[i].Length;
          char[] ss = new char[len];
          for(int j=0;j<len;j++)
          {
            strtransfer[i].CopyTo(j, ss, j, 1);
            str_file.WriteByte(Convert.ToByte(ss[j]));
          }
          str_file.WriteByte(Convert.ToByte(','));
        }
        str_file.WriteByte(Convert.ToByte('\r'));	// carriage return
        str_file.WriteByte(Convert.ToByte('\n'));	// line feed

        // mA line
        for(int i=0;i<steps;i++)
        {
          strtransfer[i] = Profile.maSteps[i].ToString(CultureInfo.InvariantCulture);
          int len = strtransfer[i].Length;
          char[] ss = new char[len];
          for(int j=0;j<len;j++)
          {
            strtransfer[i].CopyTo(j, ss, j, 1);
            str_file.WriteByte(Convert.ToByte(ss[j]));
          }
          str_file.WriteByte(Convert.ToByte(','));
        }
        str_file.WriteByte(Convert.ToByte('\r'));	// carriage return
        str_file.WriteByte(Convert.ToByte('\n'));	// line feed

        // secs line
        for(int i=0;i<steps;i++)
        {
          strtransfer[i] = Profile.seconds[i].ToString(CultureInfo.InvariantCulture);
          int len = strtransfer[i].Length;
          char[] ss = new char[len];
          for(int j=0;j<len;j++)
          {
            strtransfer[i].CopyTo(j, ss, j, 1);
            str_file.WriteByte(Convert.ToByte(ss[j]));
          }
          str_file.WriteByte(Convert.ToByte(','));
        }
        str_file.WriteByte(Convert.ToByte('\r'));	// carriage return
        str_file.WriteByte(Convert.ToByte('\n'));	// line feed
      }

      // Written as the character 1 or 0, the only form the reader checks.
      byte filament=(byte)'0';
      if(Profile.filamentOn)
      {
        filament = (byte)'1';
      }

      str_file.WriteByte(filament);
      str_file.WriteByte(Convert.ToByte('\r'));	// carriage return
      str_file.WriteByte(Convert.ToByte('\n'));	// line feed
      str_file.Flush();
      str_file.Close();
      

    }//--StoreSeasoningProfile

    /// <summary>
    /// Store seasoning file
    /// </summary>    
    public void StoreSeasoningFile(string filename)
    {
			// The parameter is a folder, created if missing and then offered as the dialog's
			// starting folder.
			if(!Directory.Exists(filename))
			{
				Directory.CreateDirectory(filename);
			}


      // Cancelling the dialog saves nothing.
      SaveFileDialog saveFile = new SaveFileDialog();

 

      saveFile.InitialDirectory = filename;
      saveFile.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
      saveFile.FilterIndex = 1;
      saveFile.RestoreDirectory = true;

      if(saveFile.ShowDialog() == DialogResult.OK)
      {
        StoreSeasoningProfile(saveFile.FileName);
      }
      saveFile.Dispose();

    }//--StoreSeasoningFile()


    /// <summary>
    /// The folder must exist before writing, since the file stream does not create missing
    /// directories.
    /// </summary>
    public void StoreDailyProfile()
    {
			if(!Directory.Exists(FileLocation + "\\Daily\\"))
			{
				Directory.CreateDirectory(FileLocation + "\\Daily\\");
			}
		// The same fixed path that SelectSeasonProfile loads for a daily profile of type 3.
		StoreSeasoningProfile("C:\\Seasoning_Profiles\\Daily\\daily.txt");
    }

    public void StoreWeeklyProfile()
    {
			if(!Directory.Exists(FileLocation + "\\Weekly\\"))
			{
				Directory.CreateDirectory(FileLocation + "\\Weekly\\");
			}
		StoreSeasoningProfile("C:\\Seasoning_Profiles\\Weekly\\weekly.txt");
    }

    public void StoreMonthlyProfile()
    {
			if(!Directory.Exists(FileLocation + "\\Monthly\\"))
			{
				Directory.CreateDirectory(FileLocation + "\\Monthly\\");
			}
	StoreSeasoningProfile("C:\\Seasoning_Profiles\\Monthly\\monthly.txt");
    }

    /// <summary>
    /// Returns true after pushing the parsed table to the form, or false after any read or parse
    /// failure. Profile is replaced before parsing, so a failure part way leaves it holding the
    /// partly filled table.
    /// </summary>
    public bool OpenSeasoningProfile(string filename)
    {
      string st, ss, sm, sv, sf;
      int numSteps;
	  bool out_of_range = false;
      string [] sLine;
      StreamReader str = null;

      try
      {

        str=new StreamReader(filename);

        st = str.ReadLine();
        sLine = st.Split(',');
        // Each line ends with a comma, so Split yields one empty trailing field; e.g. "1,2,3,"
        // splits into four fields and gives 3 steps.
        numSteps = sLine.Length-1;

        Profile = new SeasoningProfile(numSteps);

        for(int i=0;i<numSteps;i++)
        {
          Profile.stepNum[i] = double.Parse(sLine[i]);
        }

        ss = str.ReadLine();
        sLine = ss.Split(',');
        for(int i=0;i<numSteps;i++)
        {
          // kV values above max kV are clamped to max kV and flagged; mA values are treated the
          // same way below, with a single notice for all.
          if(double.Parse(sLine[i], CultureInfo.InvariantCulture) <= xrvForm.GetMaxKv())
          {
            Profile.kVSteps[i] = double.Parse(sLine[i], CultureInfo.InvariantCulture);
          }
          else
          {
            Profile.kVSteps[i] = xrvForm.GetMaxKv();
            out_of_range = true;
          }
        }


        sm = str.ReadLine();
        sLine = sm.Split(',');
        for(int i=0;i<numSteps;i++)
        {
          if(double.Parse(sLine[i], CultureInfo.InvariantCulture) <= xrvForm.GetMaxmA())
          {
            Profile.maSteps[i] = double.Parse(sLine[i], CultureInfo.InvariantCulture);
          }
          else
          {
            Profile.maSteps[i] = xrvForm.GetMaxmA();
            out_of_range = true;
          }
        }

        sv = str.ReadLine();
        sLine = sv.Split(',');
        for(int i=0;i<numSteps;i++)
        {
          Profile.seconds[i] = double.Parse(sLine[i], CultureInfo.InvariantCulture);
        }

        // Only the exact text 1 turns the filament on; any other value leaves the value set by the
        // SeasoningProfile constructor.
        sf = str.ReadLine();
        if(sf == "1")
        {
          Profile.filamentOn = true;
        }

				if(out_of_range)
				{
					MessageBox.Show("Some out of range entries were limited to max values");
				}

        xrvForm.SetSeasoningProfile(Profile);
												 
        str.Close();
        return true;
      }
      catch
      {
        // The reader may be null if opening the file itself threw.
        if(str != null)
        {
          str.Close();
        }
        TouchMessageBox.Prompt("XRV File Access Error","Data File Blank or Corrupt!");
        return false;
      }

    }


    /// <summary>
    /// Readin seasoning file
    /// </summary>
    public void OpenSeasoningFile(string filename)
    {

      // The parameter is a folder, used as the dialog's starting folder and created if missing;
      // choosing a file loads it through OpenSeasoningProfile.
      OpenFileDialog openFile = new OpenFileDialog();  

      openFile.InitialDirectory = filename;
      openFile.Filter = "txt files (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*";
      openFile.FilterIndex = 1;
      openFile.RestoreDirectory = true;
	   
      //if the directory doesn't exist, create it.
      if(!Directory.Exists(filename))
      {
        Directory.CreateDirectory(filename);
      }
      if(openFile.ShowDialog() == DialogResult.OK)
      {
        OpenSeasoningProfile(openFile.FileName);
      }
      openFile.Dispose();

    }// OpenSeasoningFile


				

    
  }// class Seasoning
}// namespace XRV
