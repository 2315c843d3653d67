/*
 * Decodes comma-separated replies from the supply controller and applies their values to the
 * form's indicators, inputs and shared g-prefixed state. ParseCommand moves itself onto the UI
 * thread, splits the reply, and treats field 0 as a command code. It then runs one switch case per
 * code and ignores codes it does not know. Some cases depend on earlier replies: "28" sets the
 * maximum KV and mA and the DAC and A2D scale factors, and the "19", "69", "27", "38" and "14"
 * cases multiply raw counts by those factors. "26" reads the polarity stored by "28". Any
 * exception, such as a short reply or a non-numeric field, is caught and written to the console,
 * and every control already updated by that reply keeps its new value.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Text;
using AxShockwaveFlashObjects;
using usbNet;

namespace XRV
{
	public partial class XRVMainForm : System.Windows.Forms.Form, IXRVForm 
	{                      
		/// <summary>
		/// Handles one reply string and may be called from any thread. Fields are indexed without
		/// checking the array length. A reply with fewer fields than its case reads throws
		/// IndexOutOfRangeException part way through the case, and the catch at the end swallows
		/// it.
		/// </summary>
		public void ParseCommand(string data)
		{
			// Local flag that is created false on every call. The supply-ready branch of the "22"
			// case runs its exposure-timer logic only while this flag is false.
			bool gSwitchPos = false;
            try
			{
				// Controls may only be touched on the thread that created them. BeginInvoke queues
				// the same call on the UI thread and returns at once, so the caller gets control
				// back before the reply is processed. Queued replies run in the order they were
				// posted.
				if(this.InvokeRequired == true)
				{
					Object[] args = {data};

					this.BeginInvoke(new parseCommandDelegate(ParseCommand), args);
					return;
				}
				// Split keeps empty entries, so "22,,1" gives an empty field 1, which compares as
				// not "1". A reply with no comma gives a one-element array, and any case that
				// reads fields[1] then throws.
				string[] fields = data.Split(',');
				string cmdNum = fields[0];
				
				// Every reply, including unknown codes, is echoed to the status bar, and gTimeout
				// is reset before the code is looked at.
				toolStripStatusLabel3.Text = resource.GetString("RX") + data;
				gTimeout = 0;

				switch(cmdNum)
				{
					// "$" in field 1 marks success here and in the "31", "36", "29" and "32"
					// replies; any other value counts as failure.
					case "07": // Baud rate change response
						if(fields[1] == "$" )
						{
							MessageBox.Show("Baud rate Change successful. Click OK to automatically change GUI to this baud rate.", "Baud Rate");
						}
						else
						{
							MessageBox.Show("Baud rate Change NOT Successful. Please try again!");
						}
						break;

					case "31": // Save to flash response
						if (fields[1] == "$")
						{
							// Clearing this flag after a successful save lets the next
							// notification through. The over-temperature branch of "68" clears it
							// the same way.
							gAllreadyNotified = false;
						}
						break;

					// Status reply that needs at least 18 fields. Fields 1 to 11, 16 and 17 are
					// read, and fields 12 to 15 are skipped. Only the exact text "1" counts as
					// set.
					case "22": // Status command
						if (fields[1] == "1")
						{
							WarningPic.Visible = true;
							led_XrayStat1.Value = true;
							led_xraystat2.Value = true;
						}
						else // xrays are off
						{
							WarningPic.Visible = false;
							led_XrayStat1.Value = false;
							led_xraystat2.Value = false;
							// When X-rays are reported off, any running exposure countdown stops.
							if(tmr_ExposureTime.Enabled)
							{
								tmr_ExposureTime.Enabled = false;
							}
						}
						// Interlock fields use inverted logic: "1" turns the LED off. The combined
						// interlock LED is cleared only when both single LEDs are off. When field
						// 2 is handled, led_Intlk2 still holds the previous reply's value.
						// Example: the previous reply had field 3 "0" and this one has both fields
						// "1". At the first check led_Intlk2 is still true, so the combined LED
						// stays on. The second check sees led_Intlk1 false and clears it.
						if (fields[2] == "1")
						{
							led_Intlk1.Value = false;
							if(!led_Intlk2.Value)
								led_intlks.Value = false;
						}
						else
						{
							led_Intlk1.Value = true;
							led_intlks.Value = true;
						}

						if (fields[3] == "1")
						{
							led_Intlk2.Value = false;
							if(!led_Intlk1.Value)
								led_intlks.Value = false;
						}
						else
						{
							led_Intlk2.Value = true;
							led_intlks.Value = true;
						}

						if (fields[4] == "1")
						{
							led_ECRModeStat.Value = true;
						}
						else
						{
							led_ECRModeStat.Value = false;
						}

						// A power-supply fault forces the HV button off and marks a running timed
						// exposure as interrupted, so supply-ready below can restart it. Active
						// seasoning is stopped.
						if(fields[5] == "1")
						{
							if (btn_HVControl.Value == true)
							{
								btn_HVControl.Value = false;
							}
							led_PSFault1.Value = true;
							led_PSFault2.Value = true;

							if (gExpoTimerUsed == true)
							{
								gExpoTimeInterupted = true;
							}
							if (gSeasoningActive == true)
							{
								fn_StopSeasoning();
							}
						}
						else
						{
							led_PSFault1.Value = false;
							led_PSFault2.Value = false;
						}

						if(fields[6] == "1")
						{
							toolStripStatusLabel5.Text = "Local Mode Enabled";
						}
						else
						{
							toolStripStatusLabel5.Text = "Remote Mode Enabled";
						}

						if(fields[7] == "1")
						{
							led_filenable.Value = true;
                            led_FilOn.Value = true;
						}
						else
						{
							led_filenable.Value = false;
                            led_FilOn.Value = false;
						}

						if(fields[8] == "1")
						{
							btn_LrgSmlFilControl.Value = true;
						}
						else
						{
							btn_LrgSmlFilControl.Value = false;
						}

						if(fields[9] == "1")
						{
							led_Prewarn.Value = true;
							led_Prewarn2.Value = true;
						}
						else
						{
							led_Prewarn.Value = false;
							led_Prewarn2.Value = false;
						}

						if (fields[10] == "1")
						{ 
							led_LargeFilConfirm.Value = true;
						}
						else
						{ 
							led_LargeFilConfirm.Value = false;
						}

						if (fields[11] == "1")
						{
							led_SmallFilConfirm.Value = true;
						}
						else
						{
							led_SmallFilConfirm.Value = false;
						}
						
						// Supply ready picks one of three paths. An interrupted exposure restarts
						// from OrigExpoTime. A timed exposure that is still running resumes with
						// the remaining gExposureTime. In all other cases the timer is stopped.
						// The interrupted check comes first, so it wins when both flags are set.
						if(fields[16] == "1")
						{
							led_SupplyReady.Value = true;
							if( !gSwitchPos)
							{
								if (btn_HVControl.Value == true && gExpoTimeInterupted == true )
								{
									gExpoTimeInterupted = false;
									gExpoTimerUsed = true;
									tmr_ExposureTime.Enabled = true;
									gExposureTime = OrigExpoTime;
									MSSD_ExpoTime.DisplayText = gExposureTime.ToString();
								}
								else if(btn_HVControl.Value == true && gExpoTimerUsed == true)
								{
									tmr_ExposureTime.Enabled = true;
									MSSD_ExpoTime.DisplayText = gExposureTime.ToString();
								}
								else
								{
									tmr_ExposureTime.Enabled = false;
								}	
							}
						}
						else
						{
							led_SupplyReady.Value = false;
							gSwitchPos = false;
						}

						// Inverted like the interlocks above: "1" clears the internal interlock
						// LED.
						if(fields[17] == "1")
						{
							led_InternalIntlk.Value = false;
						}
						else
						{
							led_InternalIntlk.Value = true;
						}
						break;

					case "23": // DSP version
                        txt_DSP_PartNum.Text = fields[1];
                        txt_DSP_Build.Text = fields[2];
						// The part number must contain a dash followed by an integer, for example
						// "ABC-12-X" gives 12. Without a dash, partNumber[1] throws after both
						// text boxes have already been updated, and the compatibility check is
						// skipped.
						string[] partNumber = fields[1].Split('-');
                        FirmwareRev = int.Parse(partNumber[1]);
						FirmwareSoftwareCompatability(FirmwareRev);
						break;

                    case "43": // FPGA version
                        txt_FPGA_PartNum.Text = fields[1];
                        txt_FPGA_BuildNum.Text = fields[2];
						break;

					// Gets max mA << KV>>
					case "28":
						// Control is handed to the user before any parsing, so a parse failure in
						// this case still leaves the controls enabled.
						fn_GiveUserControl(true);
						gUnitMaxKV = double.Parse(fields[1]);
						gUnitMaxmA = double.Parse(fields[2]);

						// A zero maximum is replaced by 1 for both values. This keeps the dial
						// ranges and scale factors non-zero.
						if ((gUnitMaxKV == 0) || (gUnitMaxmA == 0))
						{
							gUnitMaxmA = 1;
							gUnitMaxKV = 1;

							MessageBox.Show(resource.GetString("Warning the units Personality could not be read. Defaults will be used"));
						}

						Dial_SetmA.Range = new NationalInstruments.UI.Range(0, gUnitMaxmA);
						Dial_SetKV.Range = new NationalInstruments.UI.Range(0, gUnitMaxKV);
						led_PowerOn.Value = true;
						if (fields[3] == "1")
						{
							gUnitPolarity = "Bipolar";
							gUnitBipolar = true;
						}
						else
						{
							gUnitPolarity = "Unipolar";
							gUnitBipolar = false;
						}						
						// The full DAC count 4095 maps to the unit maximum. Example: a 60 KV unit
						// gives 60/4095 ≈ 0.01465, shown as "0.01465 V/bit".
						gDAC_KVScaleFactor = gUnitMaxKV / 4095.0;
						txt_KVDACScalings.Text = gDAC_KVScaleFactor.ToString("F5") + " V/bit";
						
						gDAC_mAScaleFactor = gUnitMaxmA / 4095.0;
						txt_mADACScalings.Text = gDAC_mAScaleFactor.ToString("F5") + " V/bit";
						
						gDAC_FilScaleFactor = 0.0014652014652014652;
						txt_FilDACScalings.Text = gDAC_FilScaleFactor.ToString("F5") + " V/bit";
						
						// Preheat uses the same DAC factor as the filament, so changing one
						// constant changes both.
						gDAC_PreheatScaleFactor = gDAC_FilScaleFactor;
						txt_PreheatScalings.Text = gDAC_PreheatScaleFactor.ToString("F5") + " V/bit";

						// The A2D factors allow 1.2 times the maximum at full count. Example: with
						// 60 KV, 72/4095 ≈ 0.01758, so a count of 4095 reads 72 KV.
						gA2D_KVScaleFactor = (gUnitMaxKV * 1.2) / 4095.0;
						txt_KVADScalings.Text = gA2D_KVScaleFactor.ToString("F5") + " V/bit";

						gA2D_mAScaleFactor = (gUnitMaxmA * 1.2) / 4095.0;
						txt_maADScalings.Text = gA2D_mAScaleFactor.ToString("F5") + " V/bit";

						gA2D_FilScaleFactor = 0.0017582417582417582;
						txt_FilADScalings.Text = gA2D_FilScaleFactor.ToString("F5") + " V/bit";
						
						gA2D_PreheatScaleFactor = gA2D_FilScaleFactor;
						txt_PreheatADScalings.Text = gA2D_PreheatScaleFactor.ToString("F5") + " V/bit";
						break;

					case "26": // Model and power limit
						// Takes the digits after the last 'N' or 'P' in the model text, for
						// example "M60P1200" gives 1200. With neither letter present,
						// LastIndexOfAny returns -1, Substring(0) keeps the whole text, and
						// int.Parse throws unless that text is all digits.
						gUnitMaxPower = int.Parse(fields[1].Substring(fields[1].LastIndexOfAny("NP".ToCharArray())+1));
						// A reply with only the model field sets the power-limit range from
						// gUnitPolarity, which comes from the last "28" reply. The title also
						// shows the KV and mA stored by that reply, so "28" has to arrive first
						// for the values to match this unit.
						if (fields.Length == 2)
						{
							this.Text = resource.GetString("XRV User Interface GUI for:") + " "+ fields[1] + " "+ gUnitMaxKV + " " + resource.GetString("KV") + " "+ gUnitMaxmA + resource.GetString("mA") + " " + gUnitPolarity + " " + resource.GetString("mode supply");
							if(gUnitPolarity == "Bipolar")
							{
								Input_LargePowerLimit.Range = new NationalInstruments.UI.Range(0,4500);
								Input_SmallPowerLimit.Range = new NationalInstruments.UI.Range(0,4500);
							}
							else
							{
								Input_LargePowerLimit.Range = new NationalInstruments.UI.Range(0,3000);
								Input_SmallPowerLimit.Range = new NationalInstruments.UI.Range(0,3000);

							}
							
						}
						else
						{
							// Otherwise the power-limit ranges come from the number in the model
							// text. Example: "M60P1200" contains only 'P', and its split gives
							// "1200".
							this.Text = resource.GetString("XRV User Interface GUI for:") + " "+ fields[1] + " "+ gUnitMaxKV + " " + resource.GetString("KV") + " "+ gUnitMaxmA + resource.GetString("mA") + " " + gUnitPolarity + " " + resource.GetString("mode supply");
							// fields is overwritten here, so no later code in this case may read
							// the original fields. The text after the first 'N' must be a plain
							// number. The 'N' part must therefore come after the 'P' part, or the
							// parse throws.
							if (fields[1].Contains("P") && fields[1].Contains("N"))
							{
								fields = fields[1].Split('N');

								double tmpMax = double.Parse(fields[1]);

								Input_LargePowerLimit.Range = new NationalInstruments.UI.Range(0,tmpMax);
								Input_SmallPowerLimit.Range = new NationalInstruments.UI.Range(0,tmpMax);
							}
							else if(fields[1].Contains("P")) // must be only positive mode
							{
								fields = fields[1].Split('P');

								double tmpMax = double.Parse(fields[1]);

								Input_LargePowerLimit.Range = new NationalInstruments.UI.Range(0,tmpMax);
								Input_SmallPowerLimit.Range = new NationalInstruments.UI.Range(0,tmpMax);
							}
							else if(fields[1].Contains("N")) // must be only negative
							{
								fields = fields[1].Split('N');

								double tmpMax = double.Parse(fields[1]);

								Input_LargePowerLimit.Range = new NationalInstruments.UI.Range(0,tmpMax);
								Input_SmallPowerLimit.Range = new NationalInstruments.UI.Range(0,tmpMax);
							}
							else
							{
								Input_LargePowerLimit.Range = new NationalInstruments.UI.Range(0,3000);
								Input_SmallPowerLimit.Range = new NationalInstruments.UI.Range(0,3000);
							}
							
						}
						// Resetting the factor to 1 means the "38" reply applies its power values
						// unscaled.
						gMaxPowerFactor = 1;
						break;

					// Raw ADC counts are multiplied by the A2D factors from "28". Custom "#"
					// formats print nothing for zero, so 0.0.ToString("##.#") is "". The checks
					// below therefore print an explicit "0" for the program feedbacks. Example:
					// count 2048 with a 60 KV unit gives 36.0088, which is shown as "36".
					case "19": // ADC feed back
						double convertedData;
						convertedData = double.Parse(fields[1]) * gA2D_KVScaleFactor;
						MSSD_KV_Fdbk.DisplayText = convertedData.ToString("###.##") + " KV";
						convertedData = double.Parse(fields[2]) * gA2D_mAScaleFactor;
						MSSD_mAFdBk.DisplayText = convertedData.ToString("##.#") + "mA";
						convertedData = double.Parse(fields[3]) * gA2D_FilScaleFactor;
						MSSD_FilFdBk.DisplayText = convertedData.ToString("##.#") + "A";
                        // Fields 4 to 7 are program feedbacks, and field 8 is anode mA. Field 4
                        // uses the KV scale and field 5 the mA scale.
                        convertedData = double.Parse(fields[4]) * gA2D_KVScaleFactor;
						if (convertedData == 0)
						{
							MSSD_KVProgFdBk.DisplayText = "0 KV";
						}
						else
						{
							MSSD_KVProgFdBk.DisplayText = convertedData.ToString("##.#") + "KV";
						}
                        convertedData = double.Parse(fields[5]) * gA2D_mAScaleFactor;
						if (convertedData == 0)
						{
							MSSD_mAProgFdBk.DisplayText = "0 mA";
						}
						else
						{
							MSSD_mAProgFdBk.DisplayText = convertedData.ToString("##.#") + "mA";
						}
                        convertedData = double.Parse(fields[6]) * gA2D_FilScaleFactor;
						if (convertedData == 0)
						{
							MSSD_LimitProgFdBk.DisplayText = "0 A";
						}
						else
						{
							MSSD_LimitProgFdBk.DisplayText = convertedData.ToString("##.#") + "A";
						}
                        // Preheat feedback uses the preheat factor, which "28" sets equal to the
                        // filament factor.
                        convertedData = double.Parse(fields[7]) * gA2D_PreheatScaleFactor;
						if (convertedData == 0)
						{
							MSSD_PreheatProgFdBk.DisplayText = "0 A";
						}
						else
						{
							MSSD_PreheatProgFdBk.DisplayText = convertedData.ToString("##.#") + "A";
						}
                        convertedData = double.Parse(fields[8]) * gA2D_mAScaleFactor;
						MSSD_mAAnodeFdBk.DisplayText = convertedData.ToString("##.#") + "mA";                        
						break;

					case "69": // Temp and Mon command
						// Temperature and monitor reply. Fields are parsed with int.Parse, so a
						// decimal value throws. Field 2 is not read. Each count is multiplied by a
						// fixed factor, or by the KV A2D factor for the two KV monitors.
						convertedData = int.Parse(fields[1]) * 0.05911815;
						mssd_Temperature.DisplayText = convertedData.ToString("##.##");
						thermometer2.Value = convertedData;

						
						// The anode and cathode KV monitors share the KV A2D factor set by "28".
						convertedData = int.Parse(fields[3]) * gA2D_KVScaleFactor;
						mssd_KVmonAnode.DisplayText = convertedData.ToString("####.##");

						convertedData = int.Parse(fields[4]) * gA2D_KVScaleFactor;
						mssd_KVmonCath.DisplayText = convertedData.ToString("####.##");

						convertedData = int.Parse(fields[5]) * 0.08861;
						mssd_ACLineCath.DisplayText = convertedData.ToString("####.##");

						convertedData = int.Parse(fields[6]) * 0.11399241;
						mssd_DCRailCath.DisplayText = convertedData.ToString("####.##");

						convertedData = int.Parse(fields[7]) * 0.08861;
						mssd_ACRailAnode.DisplayText = convertedData.ToString("####.##");

						convertedData = int.Parse(fields[8]) * 0.11399241;
						mssd_DCRailAnode.DisplayText = convertedData.ToString("####.##");

						convertedData = int.Parse(fields[9]) * 0.00427407;
						mssd_Pos15.DisplayText = convertedData.ToString("####.##");

						convertedData = int.Parse(fields[10]) * 0.00576703 * -1.0; // mulipling by negative here produces a + and - value for neg tolerance
						mssd_Neg15.DisplayText = convertedData.ToString("####.##");
						
						
						break;

					// Fault status that needs at least 28 fields. Each field equal to "1" lights
					// its LED and calls fn_TellUser, and any other value clears the LED. Several
					// faults in one reply produce several notifications.
					case "68": // Fault status
						if (fields[1] == "1")
						{
							led_FilSelectionFault.Value = true;
							fn_TellUser(resource.GetString("Filament Selection Fault!"));
						}
						else
						{
							led_FilSelectionFault.Value = false;
						}
						if (fields[2] == "1")
						{
							led_TempApproach.Value = true;
							fn_TellUser(resource.GetString("Temperature Approaching unsafe levels!"));
						}
						else
						{
							led_TempApproach.Value = false;
						}
						if (fields[3] == "1")
						{
							led_OV.Value = true;
							fn_TellUser(resource.GetString("Over Voltage Fault!"));
						}
						else
						{
							led_OV.Value = false;
						}
						if (fields[4] == "1")
						{
							led_UV.Value = true;
							fn_TellUser(resource.GetString("Under Voltage Fault!"));
						}
						else
						{
							led_UV.Value = false;
						}
						if (fields[5] == "1")
						{
							led_OC.Value = true;
							fn_TellUser(resource.GetString("mA Over Current Fault!"));
						}
						else
						{
							led_OC.Value = false;
						}
						if (fields[6] == "1")
						{
							led_UC.Value = true;
							fn_TellUser(resource.GetString("mA Under Current Fault!"));
						}
						else
						{
							led_UC.Value = false;
						}
						if (fields[7] == "1")
						{
							led_AnodeTemp.Value = true;
							fn_TellUser(resource.GetString("Over Temperature in the Anode Fault!"));
						}
						else
						{
							led_AnodeTemp.Value = false;
						}
						if (fields[8] == "1")
						{
							led_CathodeTemp.Value = true;
							fn_TellUser(resource.GetString("Over Temperature in the Cathode Fault!"));
						}
						else
						{
							led_CathodeTemp.Value = false;
						}
						if (fields[9] == "1")
						{
							led_AnodeInvFault.Value = true;
							fn_TellUser(resource.GetString("Inverter Fault (Anode)!"));
						}
						else
						{
							led_AnodeInvFault.Value = false;
						}
						if (fields[10] == "1")
						{
							led_CathodeInvFault.Value = true;
							fn_TellUser(resource.GetString("Inverter Fault (Cathode)!"));
						}
						else
						{
							led_CathodeInvFault.Value = false;
						}
						if (fields[11] == "1")
						{
							led_FilFault.Value = true;
							fn_TellUser(resource.GetString("Filament Fault!"));
						}
						else
						{
							led_FilFault.Value = false;
						}
						// When both arc fields are "1", the bipolar message is sent. The two
						// single checks below then run as well and set each LED again, so that
						// reply produces three messages.
						if (fields[12] == "1" && fields[13] == "1")
						{
							led_ArcCathode.Value = true;
							led_ArcAnode.Value = true;
							fn_TellUser("Bipolar ARC Fault!");
						}
						else
						{
							led_ArcCathode.Value = false;
							led_ArcAnode.Value = false;
						}
						if (fields[12] == "1")
						{
							led_ArcAnode.Value = true;
							fn_TellUser(resource.GetString("Anode Arc Fault!"));
						}
						else
						{
							led_ArcAnode.Value = false;
						}
						if (fields[13] == "1")
						{
							led_ArcCathode.Value = true;
							fn_TellUser(resource.GetString("Cathode Arc Fault!"));
						}
						else
						{
							led_ArcCathode.Value = false;
						}

						if (fields[14] == "1")
						{
							led_AnodeCableConnect.Value = true;
							fn_TellUser(resource.GetString("Anode Cable Connection Fault!"));
						}
						else
						{
							led_AnodeCableConnect.Value = false;
						}
						if (fields[15] == "1")
						{
							led_CathodeCableConnect.Value = true;
							fn_TellUser(resource.GetString("Cathode Cable Connection Fault!"));
						}
						else
						{
							led_CathodeCableConnect.Value = false;
						}
						if (fields[16] == "1")
						{
							led_AnodeACLineMonFault.Value = true;
							fn_TellUser(resource.GetString("AC line monitor Fault (Anode)!"));
						}
						else
						{
							led_AnodeACLineMonFault.Value = false;
						}
						if (fields[17] == "1")
						{
							led_CathodeACLineFault.Value = true;
							fn_TellUser(resource.GetString("AC Line Montior Fault (Cathode)!"));
						}
						else
						{
							led_CathodeACLineFault.Value = false;
						}
						if (fields[18] == "1")
						{
							led_AnodeDCRailMon.Value = true;
							fn_TellUser(resource.GetString("DC Rail Monitor Fault (Anode)!"));
						}
						else
						{
							led_AnodeDCRailMon.Value = false;
						}
						if (fields[19] == "1")
						{
							led_CathodeDCRailMon.Value = true;
							fn_TellUser(resource.GetString("DC Rail Monitor Fault (Cathode)!"));
						}
						else
						{
							led_CathodeDCRailMon.Value = false;
						}
						if (fields[20] == "1")
						{
							led_LVPSNeg15.Value = true;
							fn_TellUser(resource.GetString("Low Voltage Power Supply Fault (Negative 15V)!"));
						}
						else
						{
							led_LVPSNeg15.Value = false;
						}
						if (fields[21] == "1")
						{
							led_LVPSPOS15.Value = true;
							fn_TellUser(resource.GetString("Low Voltage Power Supply Fault (Positive 15V)!"));
						}
						else
						{
							led_LVPSPOS15.Value = false;
						}
						if (fields[22] == "1")
						{
							led_WatchDogFault.Value = true;
							fn_TellUser(resource.GetString("Watch Dog Fault!"));
						}
						else
						{
							led_WatchDogFault.Value = false;
						}
						// gallowEntry makes the over-temperature fault clear gAllreadyNotified
						// only on the first reply that reports it. It stays set while the fault
						// persists and resets when a reply shows the fault gone.
						if (fields[23] == "1")
						{
							led_OT.Value = true;
							if (gallowEntry ==false)
							{
								gallowEntry = true;
								gAllreadyNotified = false;
							}
							fn_TellUser(resource.GetString("Over Temperature Fault!"));
						}
						else
						{
							gallowEntry = false;
							led_OT.Value = false;
						}
						if (fields[24] == "1")
						{
							led_OP.Value = true;
							fn_TellUser(resource.GetString("Over Power Fault!"));
						}
						else
						{
							led_OP.Value = false;
						}
						if (fields[25] == "1")
						{
							led_KVDiff.Value = true;
							fn_TellUser(resource.GetString("KV Difference Fault between anode and Cathode!"));
						}
						else
						{
							led_KVDiff.Value = false;
						}
						if (fields[26] == "1")
						{
							led_mADiff.Value = true;
							fn_TellUser(resource.GetString("mA Difference Fault between Andoe and Cathode!"));
						}
						else
						{
							led_mADiff.Value = false;
						}
						// Field 27 "1" means the inverter is not ready. That reply sets both the
						// fault LED and led_HVInvReady to true.
						if (fields[27] == "1")
						{
							led_InverterFault.Value = true;
							led_HVInvReady.Value = true;
							lbl_HVReady.Text = resource.GetString("HV Inv Not Ready");
							fn_TellUser(resource.GetString("High Voltage Inverter Not Ready Warning!"));
						}
						else
						{
							led_InverterFault.Value = false;
							led_HVInvReady.Value = false;
							lbl_HVReady.Text = resource.GetString("HV Inv Ready");
						}
						break;

					// The factory panel is shown only after a "$" reply. A failed password hides
					// it and writes a log entry.
					case "36" : // Factory configuration password response
						if (fields[1] == "$" )
						{
							panel_factoryconfigs.Visible = true;
						}
						else
						{
							panel_factoryconfigs.Visible = false;
							errorlogger.WriteInfoToFile(resource.GetString("Factory Configuration Password Incorrect"));
						}
						break;

					// Arc-quench configuration. Fields 7 and 9 are not read. Field 2 is divided by
					// 100, and fields 3 and 4 by 10, so "25" in field 3 gives 2.5. int.Parse on
					// field 1 throws for non-integer text.
					case "27" : // Arc Quench Enable - Disable Response
						if (int.Parse(fields[1]) == 1)
						{
							chkbx_ArcQuenchScheme.Checked = true;
							chkbx_ArcQuenchScheme.Text = "ma/KV Roll Back Enabled";
						}
						else
						{
							chkbx_ArcQuenchScheme.Text = "ma/KV Roll Back Disabled";
							chkbx_ArcQuenchScheme.Checked = false;
						}
						Input_KVOVPercent.Value = double.Parse(fields[2])/100.0;
						Input_KVRamp.Value = double.Parse(fields[3])/10.0;
						Input_mARamp.Value = double.Parse(fields[4])/10.0;
						Input_Prewarn.Value = double.Parse(fields[5]);
						Input_ArcCount.Value = double.Parse(fields[6]);
						Input_QuenchTime.Value = double.Parse(fields[8]);
						// The max KV and mA come as DAC counts scaled by the "28" factors. For
						// example, 4095 gives back the unit maximum.
						Input_maxKV.Value = double.Parse(fields[10]) * gDAC_KVScaleFactor;
						Input_maxmA.Value = double.Parse(fields[11]) * gDAC_mAScaleFactor;
						// A zero mA maximum leaves the dial ranges unchanged and sets gRestartGUI
						// instead.
						if (Input_maxmA.Value != 0)
						{
							Dial_SetmA.Range = new NationalInstruments.UI.Range(0,Input_maxmA.Value);
							Dial_SetKV.Range = new NationalInstruments.UI.Range(0,Input_maxKV.Value);
						}
						else
						{
							gRestartGUI = true;
						}
						Input_WDTVal.Value = double.Parse(fields[12]);
						
						// The filament button follows the enable flag only once, while
						// fil_pu_state is true. After that, later replies change just the
						// checkbox.
						if (int.Parse(fields[13]) == 1)
						{
							chkbx_filEnable.Checked = true;
							if(fil_pu_state == true)
							{
								btn_FilOnOffControl.Value = true;
								fil_pu_state = false;
							}
						}
						else
						{
							chkbx_filEnable.Checked = false;
							if(fil_pu_state == true)
							{
								btn_FilOnOffControl.Value = false;
								fil_pu_state = false;
							}
						}

						// The first "27" reply after start-up runs the seasoning check once. The
						// warm-up result's text is compared with "None" and is also used as a
						// resource key for the message.
						if (gGuiJustStarted == true)
						{
							gGuiJustStarted = false;
							TubeSeasoning.Check4SeasoningFile();
							gWarmUpRequired = TubeSeasoning.WarmUpCheck().ToString();
							if (gWarmUpRequired != "None")
							{
								fn_GiveUserControl(false);
								tabcontrol1.SelectTab(Seasoning);
								MessageBox.Show(resource.GetString(gWarmUpRequired) + " " + resource.GetString("seasoning required before supply can be used. Please perform this seasoning profile"));
							}
							else
							{
								box_date.Visible = true;
								box_AdvancedSeasonSettings.Enabled = true;
								fn_GiveUserControl(true);
							}
							blank_tube_name = false;
						}

						break;

					case "38" : // Power Limitation Adjustment (Large and Small Filament)
						// Power values are scaled by gMaxPowerFactor and truncated by the cast, so
						// 1499.9 becomes 1499. A value above the input's range maximum is skipped,
						// and the input keeps its old value.
						convertedData = double.Parse(fields[1]) * gMaxPowerFactor;
						if (convertedData <= Input_LargePowerLimit.Range.Maximum)
						{
							Input_LargePowerLimit.Value = (int)convertedData;
						}
						convertedData = double.Parse(fields[2]) * gMaxPowerFactor;
						if (convertedData <= Input_SmallPowerLimit.Range.Maximum)
						{
							Input_SmallPowerLimit.Value = (int)convertedData;
						}

						// Filament and preheat limits are DAC counts times the factors from "28".
						// Any value above the input's maximum is ignored in the same way.
						convertedData = double.Parse(fields[3]) * gDAC_FilScaleFactor;
						if (convertedData <= Input_LargeFilLimit.Range.Maximum)
						{
							Input_LargeFilLimit.Value = convertedData;
						}
						convertedData = double.Parse(fields[4]) * gDAC_FilScaleFactor;
						if (convertedData <= Input_SmallFilLimit.Range.Maximum)
						{
							Input_SmallFilLimit.Value = convertedData;
						}

						convertedData = double.Parse(fields[5]) * gDAC_PreheatScaleFactor;
						if (convertedData <= Input_LargePreheatLimit.Range.Maximum)
						{
							Input_LargePreheatLimit.Value = convertedData;
						}
						convertedData = double.Parse(fields[6]) * gDAC_PreheatScaleFactor;
						if (convertedData <= Input_SmallPreheatLimit.Range.Maximum)
						{
							Input_SmallPreheatLimit.Value = convertedData;
						}

						break;

					case "29" : // Enable - Disable the global faults (Check if Changed or not)
						if (fields[1] == "$" )
						{
							errorlogger.WriteInfoToFile(resource.GetString("Global Faults Enabled/disabled"));
						}
						break;

					case "44" : // Load Tube Button Response
						loadTubeBtn.Text = fields[1];
						break;
					
					// Code 1 means KV out of range and code 2 means over the power limit. Both are
					// logged, and both stop an active seasoning after marking the exposure
					// interrupted. Other codes do nothing.
					case "10" : // KV or mA out of range(Check)
						if (fields[1] == "1")
						{
							errorlogger.WriteInfoToFile(resource.GetString("The KV Value entered is out of range, please re-enter a valid number."));
							if (gSeasoningActive == true)
							{
								gExpoTimeInterupted = true;
                                fn_StopSeasoning();
							}
						}
						else if (fields[1] == "2")
						{
							errorlogger.WriteInfoToFile(resource.GetString("This value exceeds the power limit value set by the user configurations manager. Please enter a valid range."));
							if(gSeasoningActive == true)
							{
								gExpoTimeInterupted = true;
                                fn_StopSeasoning();
							}
						}
						break;
					// Same handling as "10", but for mA.
					case "11": 
						if (fields[1] == "1")
						{
							errorlogger.WriteInfoToFile(resource.GetString("The mA Value entered is out of range, please re-enter a valid number."));
							if (gSeasoningActive == true)
							{
								gExpoTimeInterupted = true;
                                fn_StopSeasoning();
							}
						}
						else if (fields[1] == "2")
						{
							errorlogger.WriteInfoToFile(resource.GetString("This value exceeds the power limit value set by the user configuration manager. Please enter a valid range."));
							if (gSeasoningActive == true)
							{
								gExpoTimeInterupted = true;
                                fn_StopSeasoning();
							}
						}
						break;

					// noFaults is false only when field 1 is "1" and the HV button is on. Only in
					// that case is the message logged and the third tab selected.
					case "98" : // Turning On High Voltage (Check for Faults)
						bool noFaults;
						if (fields[1] == "1")
						{
							noFaults = !btn_HVControl.Value;
						}
						else
						{
							noFaults = true;
						}
						
						if (noFaults == false)
						{
							errorlogger.WriteInfoToFile(resource.GetString("Can not Turn on HV, a Fault is present. Check Status tab for more information."));
							tabcontrol1.SelectTab(2);
						}
						break;

					// "$" sends the user to the first tab to re-enter KV and mA. "1" means HV is
					// still on, which is logged before the third tab is shown.
					case "32" : // Change Large or Small Filament
						if (fields[1] == "$" )
						{
							tabcontrol1.SelectTab(0);
							MessageBox.Show(resource.GetString("Please re-enter values for KV and mA."), resource.GetString("Filament Selection Message"));
						}
						else if (fields[1] == "1")
						{                                  
                            errorlogger.WriteInfoToFile(resource.GetString("Please Turn off High Voltage before attempting to change the filament size."));
							tabcontrol1.SelectTab(2);
						}
						break;

					case "21" : // Total hours on
						txt_totalHoursOn.Text = fields[1] + " h";
						break;

					case "14" : // KV program value
						// A count times the KV DAC factor. Because of the "#" format, zero
						// displays as just "KV".
						convertedData = double.Parse(fields[1]) * gDAC_KVScaleFactor;
						MSSD_KVProg.DisplayText = convertedData.ToString("##.#") + "KV";
						break;

					// Unknown codes are ignored. They have still been echoed and have still reset
					// gTimeout above.
					default:
							break;
				}
			}
			catch(System.Exception e)
			{
				// Only the exception message reaches the console, and the user sees no notice.
				// Controls updated before the failing field keep their new values.
				Console.WriteLine(e.Message);
			}
		}
	}
}
