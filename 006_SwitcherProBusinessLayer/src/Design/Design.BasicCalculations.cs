/*
 * Runs the per-channel basic calculation pass of a converter design, then turns its results into
 * design messages. Update_Basic_Design_Calculations first checks that an inductor is chosen, seeds
 * voltage drops and 25°C junction temperatures, and adjusts the switching frequency. It then loops
 * up to three times through RDSon, duty cycle and ripple, RMS currents, and losses, so that
 * temperature-dependent resistance and losses settle. Unless the channel is being analyzed
 * repeatedly, it then derives on-times and checks duty cycle, on-time, junction temperatures and
 * loop stability margins, collecting further messages that may be saved for a stored design. Any
 * failing step returns its OperationResult at once, leaving shared calculation state as the last
 * completed step left it, while CollectEfficiencyResultsWhileDebugging traces the resulting
 * per-socket values in DEBUG builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using JalroBex.ProTools.Elements;
using System.Windows.Forms;
using SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency;
using System.Data;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BehaviorDebug;
using JalroBex.ProTools.PartsLibrary;
using System.Diagnostics;

namespace SwitcherPro.BusinessLayer.Design
{
	/// <summary>
	/// Base Class for DesignBoost and DesignBuck classes.
	/// This class is intended to contain 
	/// most of the design flow logic, but push topology
	/// specific logic into the Boost and Buck derived clases.
	/// </summary>
	public partial class Design
	{
		#region Analysis
		/// <summary>
		/// Returns the first failing step's result, or success once every step has run. ChannelNum
		/// selects which channel's sockets and calculation object are read and written.
		/// UpdateDatabase matters only when the design has an ID. When AnalyzingMultipleTimes is
		/// true, all message generation and on-time derivation are skipped, and the flag is also
		/// passed on to the RMS step.
		/// </summary>
		private OperationResult Update_Basic_Design_Calculations(int ChannelNum, bool UpdateDatabase, bool AnalyzingMultipleTimes)
		{
			#region Basic Design Calculations

			// If any socket component is null, then return.
			if (this.Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor) == null)
			{
				// Without an inductor nothing else runs: no temperatures are seeded and no
				// messages are added, only a failure result is returned.
				return new OperationResult(
					false,
					"Failed to update design calcs because no inductor has been chosen"
					);
			}

			// Estimate RDSon/Diode voltage drop knowing approximately what Vin min and max are.
			OperationResult operResult = UpdateVoltageCalculations(ChannelNum);
			// Voltage drops must exist before the loop, because the first RDSon update starts from
			// them; a failure here stops before any junction temperature is touched.
			if (operResult.Success == false)
			{
				return operResult;
			}

			// This temp does not depend on load current.  It is just initialization
			double TEMPERATURE = 25;

			// Junction temperatures will need to take into account conduction and switching loss.
			// To get started, every junction will be initialized with a uniform 25degC as default.
			this.SetInitialJunctionTemperatureByRole(ChannelNum, ElementRoles.MosFETHighSide, TEMPERATURE);
			// The low-side FET and rectifier diode are both seeded, so whichever is fitted starts
			// from the same 25°C as the high-side FET.
			this.SetInitialJunctionTemperatureByRole(ChannelNum, ElementRoles.MosFETLowSide, TEMPERATURE);
			this.SetInitialJunctionTemperatureByRole(ChannelNum, ElementRoles.DiodeRectifier, TEMPERATURE);
			// designSpecToUse and DesignSpecToUse below both refer to the _DesignSpecToUse field,
			// so any change the frequency adjustment makes to it is seen through either.
			DesignInput designSpecToUse = this._DesignSpecToUse;
			DesignInputChannel channel;


			channel = designSpecToUse.GetChannel(ChannelNum);
	 		
			// calcs is the channel's shared calculation object; it is fetched again after the
			// loop, before on-times are written into it.
			DesignChannelCalculation calcs = Channels.getCalculation(ChannelNum);
			DesignInput DesignSpecToUse = this._DesignSpecToUse;
			
			// Check to ensure that specific frequency is in part's operating range.
			FrequencyAdjustment.AdjustSwitchingFrequency(this._DesignSpecToUse, ChannelNum, this._DesignSpecDefaults);
			
			// Update on-times and off-times for max and min input voltages.
			// This will iterate 3 times.  This is due to the fact that RDSon and Off/On-times
			// Are related to accuracy as well as junction temperature.
			for (int LoopCounter = 0; LoopCounter <= 2; LoopCounter++)
			{
				#region Update RDSon's and Voltages Knowing Junction Temperatures and Elements
				// To update a more accurate RDSon for each max and min input voltages, we need junction temperatures.
				// Update RDSon
				operResult = UpdateRdsonAndVoltageDropOnPassElements(ChannelNum);
				// Passes run with LoopCounter 0, 1 and 2; each RDSon update reads the junction
				// temperatures left by the previous pass's loss step, so the first pass uses the
				// 25°C seeds.
				if (operResult.Success == false)
				{
					return operResult;
				}
				#endregion

				#region Check for EVM's
				
				// When no high-side FET component is fitted, the first pass still runs in full,
				// but the second pass breaks right after its RDSon update, so the duty cycle, RMS
				// and loss steps run only once.
				Socket socketHighSide = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
				if (socketHighSide.Component == null)
				{
					if (LoopCounter > 0)
					{
						// Support for designs using controllers with no integrated switches.
						break;
					}
					
				}
				#endregion
				#region Update Off-Times, On-Times, Duty Cycle, Frequency and Ripple Current
				// If inductor RMS info is not calculated correctly, the rest of the
				// design will be falsely calculated.  It can't be pushed forward.
				OperationResult checkVinMinResult = CheckMinimumVin(ChannelNum);
				// A minimum-Vin failure is both logged as an Error design message for this channel
				// and returned; the check's user message is appended to the message text and
				// reused as the result text.
				if (!checkVinMinResult.Success)
				{
					this._DesignMessages.Add(new DesignMessage(
						"Design will not meet minimum Vin specification." + checkVinMinResult.UserMessage,
						DesignMessage.DesignMessageTypes.Error,
						DesignMessage.DesignMesssageCategory.InputCheck,
						ChannelNum));
					return new OperationResult(false, checkVinMinResult.UserMessage);
				}
				// Duty cycle and ripple depend on the RDSon and voltage drops just updated, so
				// this must follow that step within the same pass.
				operResult = UpdateDutyCycleAndIlpp(ChannelNum);
				if (operResult.Success == false)
				{
					return operResult;
				}
				#endregion

				#region Update Input and Output RMS Currents
				// RMS currents are built from the new duty cycle and ripple;
				// AnalyzingMultipleTimes is passed through unchanged.
				operResult = UpdateRMSCalculations(ChannelNum, AnalyzingMultipleTimes);
				if (operResult.Success == false)
				{
					return operResult;
				}
				#endregion

				#region Update Element Losses and Junction Temperatures
				// Each iteration calculates the hottest junction temperatures.
				operResult = UpdateLossesAndJunctionTemperatures(ChannelNum);
				// The loss step writes the junction temperatures that the next pass's RDSon update
				// reads; after the third pass its values stand as the final result.
				if (operResult.Success == false)
				{
					return operResult;
				}
				#endregion
			}
			#endregion

			#region Design Messages
			// Everything in this block, including on-time values, loop analysis and saving
			// messages, is skipped when analyzing multiple times; only the looped calculations
			// remain.
			if (!AnalyzingMultipleTimes)
			{
				// The message shows DutyCycleMax as a percentage with one decimal, e.g. 0.923
				// shows as 92.3%.
				if (!CheckDutyCycleMax(ChannelNum).Success)
				{
					this._DesignMessages.Add(
						new DesignMessage(
						String.Format("Maximum duty cycle ({0:F1}%) is too high for the device. This design will not work at minimum Vin.",
						Channels.getCalculation(ChannelNum).DutyCycleMax * 100),
						DesignMessage.DesignMessageTypes.Error,
						(DesignMessage.DesignMesssageCategory.DutyCycle),
						ChannelNum));
				}
				

				// Re-fetching calcs picks up the calculation object for this channel as the loop
				// left it.
				calcs = Channels.getCalculation(ChannelNum);
				//Calculate On-time as an average of Min and Max on-times for max and min Vin.				
				// Note: this is NOT symmetrical because of power loss over the clock period.  
				// In this case, slightly average on-times . . . we'll use duty cycle max 
				// in ripple current calculations since this will cause the highest ripple current. 
				calcs.OnTime = CalculateOnTime((calcs.DutyCycleMin + calcs.DutyCycleMax) / 2, DesignSpecToUse.FrequencySwitching);
				// OnTimeMax pairs the maximum duty cycle with the minimum switching frequency, and
				// OnTimeMin pairs the minimum duty cycle with the maximum frequency. Both
				// frequencies come from _DesignCalcs rather than the spec, while OnTime above uses
				// the mid duty cycle at the spec frequency.
				calcs.OnTimeMax = CalculateOnTime(calcs.DutyCycleMax, this._DesignCalcs.FrequencySwitchingMin);
				calcs.OnTimeMin = CalculateOnTime(calcs.DutyCycleMin, this._DesignCalcs.FrequencySwitchingMax);
				
				// Add design message if calculated on-time is less than the process variation min time.
				if (_Controller.ControlMethod != ControlMethods.Hysteretic) // On-time min not used in hysteretic operation, telling user is confusing
				{
					// The on-time notice is Info-level and is skipped for hysteretic control; both
					// times are formatted with the invariant culture before being converted to
					// user-friendly seconds text.
					if (!CheckOnTimeMin(ChannelNum).Success)
					{
						String warningMessage1 = String.Format("Calculated On-Time {0} is below the 'Minimum Controllable On-Time'", Formatter.ConvertToUserFriendlyValue(calcs.OnTimeMin.ToString(System.Globalization.CultureInfo.InvariantCulture), ElectricalUnitTypes.Seconds)) +
							String.Format(" of the device ({0}) in the datasheet. Use the 'output' tab in the analysis section to view ", Formatter.ConvertToUserFriendlyValue(_Controller.MinimumControllableOnTime.ToString(System.Globalization.CultureInfo.InvariantCulture), ElectricalUnitTypes.Seconds)) +
							"On-Time calculations.  Calculated on-time below the minimum on-time may result in pulse skipping. " +
							"This may or may not be acceptable in your application.  ";

						// Specific wording for boost or buck converters.
						String warningMessage2 = "";
						// Topology-specific advice is chosen by the runtime type; a design that is
						// neither DesignBoost nor DesignBuck gets only the general text.
						if (this is DesignBoost)
						{
							warningMessage2 = "For a BOOST converter, minimum on-time " +
							 "can be increased by increasing the minimum input voltage or reducing the " +
							 "switching frequency.  Since a BOOST converter has a conduction path through " +
							 "the power-stage diode, the Output Voltage will track the input voltage – Vfd " +
							 "of the diode for input voltage below the minimum duty cycle.";
						}
						else if (this is DesignBuck)
						{
							warningMessage2 = "For a BUCK converter, minimum on-time can " +
							 "be increased by reducing the maximum input voltage or the switching frequency.";
						}

						// Add Warning Message.
						DesignMessage designMessage = new DesignMessage(warningMessage1 + warningMessage2, DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.DutyCycle, ChannelNum);
						this._DesignMessages.Add(designMessage);
					}
				}
				
				// Maximum switch FET Junction Temp Warning
				String overTempDisclaimer = "This is based on Northwind standards for board layout.  Additional heat sinking and forced air may be used to reduce junction temperatures.";
				
				Socket socketTPassHigh = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
				// Checks apply only when a high-side FET component exists and is not empty, and
				// they compare the hotter of the VinMax and VinMin junction temperatures.
				if (Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide) != null && Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide).isEmpty() == false)
				{
					double tMax = DesignCalculations.GetLarger(socketTPassHigh.ActualCalulatedWithVinMax.JunctionTemperature, socketTPassHigh.ActualCalulatedWithVinMin.JunctionTemperature);
					// Two thresholds stack: above MaxAllowableControllerTemperature an Info
					// message is added, and above 1.169 times it a Warning is added as well. With
					// a limit of 125, a 150°C junction yields both messages, since 125 × 1.169 ≈
					// 146.1. Only the Info text carries the disclaimer.
					if (tMax > (double)this.MaxAllowableControllerTemperature)
						this._DesignMessages.Add("High-side mosFet junction temperature is greater than " + this.MaxAllowableControllerTemperature + "˚C! " + overTempDisclaimer, DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.MosFETHighSideJunctTemp, ChannelNum);
					if (tMax > (double)this.MaxAllowableControllerTemperature * 1.169)
						this._DesignMessages.Add("High-side mosFet junction temperature is greater than " + this.MaxAllowableControllerTemperature + "˚C!", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.MosFETHighSideJunctTemp, ChannelNum);
				}
				
				// Maximum synch FET Junction Temp Warning
				Socket socketTPassLow = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
				// The same two-level check runs for the low-side FET, without the disclaimer on
				// either message.
				if (Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETLowSide) != null && Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETLowSide).isEmpty() == false)
				{
					double tMax = DesignCalculations.GetLarger(socketTPassLow.ActualCalulatedWithVinMax.JunctionTemperature, socketTPassLow.ActualCalulatedWithVinMin.JunctionTemperature);
					if (tMax > (double)this.MaxAllowableControllerTemperature)
						this._DesignMessages.Add("Low-side mosFet junction temperature is greater than " + this.MaxAllowableControllerTemperature + "˚C!", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.MosFETLowSideJunctTemp, ChannelNum);
					if (tMax > (double)this.MaxAllowableControllerTemperature * 1.169)
						this._DesignMessages.Add("Low-side MosFet junction temperature is greater than " + this.MaxAllowableControllerTemperature + "˚C!", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.MosFETLowSideJunctTemp, ChannelNum);
				}
				
				// High Temp Warning on low side diode.
				Socket socketTPassDiode = Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
				// The rectifier diode uses a fixed 125°C limit instead of the controller limit,
				// and produces only a Warning.
				if (Channels.getSocketComponent(ChannelNum, ElementRoles.DiodeRectifier) != null && Channels.getSocketComponent(ChannelNum, ElementRoles.DiodeRectifier).isEmpty() == false)
				{
					double tMax = DesignCalculations.GetLarger(socketTPassDiode.ActualCalulatedWithVinMax.JunctionTemperature, socketTPassDiode.ActualCalulatedWithVinMin.JunctionTemperature);
					if (tMax > 125)
						this._DesignMessages.Add("Low side diode junction temperature is greater than 125˚C!", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.DiodeRectifierJunctTemp, ChannelNum);
					
				}
		
				// Loop analysis, custom messages, NRND notices, extra components and stress run
				// only when component selection is finished, the design is complete, or the design
				// already has an ID.
				if (Channels.getCalculation(ChannelNum).FlowStatus == DesignStatus.FinishedComponentSelection || Channels.getCalculation(ChannelNum).FlowStatus == DesignStatus.DesignComplete || this._DesignID.HasValue)
				{
					if (this.SkipLoopCalculations() == false)
					{
						// Loop Gain and Phase Analysis
						this.CalculateLoopGainAndPhase(this._Controller.ControllerType, ChannelNum, out var loop_response, out var loop_details);
						// Gain margins are handled as negative dB values here: a larger, less
						// negative GainMargin is worse, so each check below uses "greater than" a
						// negated limit.
						calcs.GainMargin = loop_details.GainMargin;
						calcs.PhaseMargin = loop_details.PhaseMargin;
						calcs.FrequencyCrossOverCalculated = loop_details.CrossOverFreq;


						int gain = 0;
						// A GainMargin above -1 is an Error; e.g. -0.4 triggers it and is shown as
						// 0dB after rounding its absolute value.
						if(calcs.GainMargin> -1)
	                    {
							this._DesignMessages.Add(
								string.Format("Gain margin for this design, {0}dB, is greater than 1 db! Low Gain Margin Warning!", Math.Round(Math.Abs(calcs.GainMargin))),
							 	 DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.GainMargin, ChannelNum);
						}
						else if (Math.Round(calcs.GainMargin) > -10)
						{
							// When the rounded margin lies between -10 and -1, a Warning is added,
							// except for the controller types listed in the first cases, which
							// leave the switch without a message; e.g. -6 warns for any other
							// controller.
							switch (this._Controller.ControllerType)
							{
								case ControllerTypes.TPS63000:
								case ControllerTypes.TPS63001:
								case ControllerTypes.TPS63002:
								case ControllerTypes.TPS63031:
								case ControllerTypes.TPS63030:
									break;
								default:
									this._DesignMessages.Add(
										string.Format("Gain margin for this design, {0}dB, is lower than the minimum 10dB. Low Gain Margin Warning!", Math.Round(Math.Abs(calcs.GainMargin))),
										 DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.GainMargin, ChannelNum);
									break;
							}
						}
						// This check is independent of the two above, so one margin can produce
						// several messages; with a GainMarginMin of 10 (its sign is dropped by
						// Math.Abs), -6 dB adds this warning on top of the previous one.
						if (calcs.GainMargin > -Math.Abs(_Controller.GainMarginMin))
	                    {
							this._DesignMessages.Add(
								string.Format("Gain margin for this design, {0}dB, is lower than the minimum recommended value!", Math.Round(Math.Abs(calcs.GainMargin), 1)) + string.Format("  Minimum recommended value for this design is {0}dB.", Math.Round(Math.Abs(this._Controller.GainMarginMin), 1)) + "  Low gain warning!",
								 DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.GainMargin, ChannelNum);
						}
						
						// The user limit is read from channel 0 of the user input whatever
						// ChannelNum is, and applies only when the property holds an int; a user
						// value of 20 warns for any margin above -20.
						if (this._DesignSpecUserInput.GetChannel(0).GainMarginMin is int gainMarginMin)
						{
							gain = (int)gainMarginMin;
							if (calcs.GainMargin > -gain)
								this._DesignMessages.Add(
									string.Format("Gain margin for this design, {0}dB, is lower than the user specification of {1}dB.", Math.Round(Math.Abs(calcs.GainMargin), 1), Math.Round(Math.Abs((double)gain), 1)),
									 DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.GainMargin, ChannelNum);
						}
						
						int phase = 0;
						//Note: do not round phase margin for comparison pass fail,
						//it was suggested to be conservative, to display one decimal and to compare with all decimals
						//We follow display precision rules down to one decimal.
						if (Math.Round(calcs.PhaseMargin) < this._Controller.PhaseMarginMin)
							this._DesignMessages.Add(
								string.Format("Phase margin for this design, {0}˚, is lower than the minimum recommended value for this controller.", Math.Round(calcs.PhaseMargin)) +
								string.Format("  Minimum recommended value for this controller is = {0}˚.", this._Controller.PhaseMarginMin) + "  Low phase warning!",
								 DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.PhaseMargin, ChannelNum);
						// Guidelines for loop analysis define minimum phase margin as 30 deg.
						if (Math.Round(calcs.PhaseMargin) < 30)
							this._DesignMessages.Add(
								string.Format("Phase margin for this design, {0}˚, is lower than the overall recommended phase margin of 30˚. Low phase warning!", Math.Round(calcs.PhaseMargin)),
								DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.PhaseMargin, ChannelNum);

						// The user's phase limit, like the gain limit, comes from channel 0 and is
						// checked only when it holds an int.
						if (this._DesignSpecUserInput.GetChannel(0).PhaseMarginMin is int phaseMarginMin)
						{
							phase = (int)phaseMarginMin;
							if (Math.Round(calcs.PhaseMargin) < phase)
								this._DesignMessages.Add(
									string.Format("Phase margin for this design, {0}˚, is lower than the user specification of {1}˚.", Math.Round(calcs.PhaseMargin), phase),
									 DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.PhaseMargin, ChannelNum);
						}
						//Final confirmation that we produced all design messages from Loop Details
						for (int i = 0; i < loop_details._DesignMessages.Count(); i++)
						{
							// Messages raised inside the loop analysis are copied across in their
							// own order, after the margin messages.
							DesignMessage designMessage = loop_details._DesignMessages.GetMessage(i);
							this._DesignMessages.Add(designMessage);
						}
					}
					
					// Collect custom messages from Behavior
					this.CustomMessagesBehavior.GetCustomMessages(this._DesignSpecToUse, this.Channels, ChannelNum, ref this._DesignMessages);
					
					// NRND notices are skipped for EVM designs and for designs without an ID; each
					// one is filed under channel 0.
					if (this._DesignID != null && isDesignEVM((int)this._DesignID) == false)
					{
						List<Element> listOfEVMsInBOM = GetListOfNRNDDevicesInBOM();
						// Add Warning Messages about Elements that have been removed from the device library.
						for (int i = 0; i < listOfEVMsInBOM.Count; i++)
						{
							this._DesignMessages.Add(string.Format("Element {0}(PN:{1}) has been deleted from the device library. ", listOfEVMsInBOM[i].RefDes, listOfEVMsInBOM[i].PartNumber) + "It is recommended to replace this element with another similar device if possible.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.NRND, 0);
						}
					}
					
					// Set Extra Components
					this.SetExtraComponents();
					// Return stress data to design
					DataTable tblStress; // collects tblStress from the results of the function
					// The stress calculation runs last in this block, after the extra components
					// have been set.
					this.CalculateStress(ControllerTypes.UnsupportedDevice, out tblStress);
				}

				// For a stored design, the EVM check adds the What If note only on channel 0 or
				// below, and then messages are sorted by type. They reach the database only when
				// UpdateDatabase is true, so a design without an ID never saves messages here.
				if (this._DesignID != null)
				{
					// Determine if it is an EVM or not.
					DesignEngine engine = new DesignEngine();
					Boolean isEVM = engine.isDesignEVM((int)this.DesignID);

					// If EVM, then add message about modifications.
					if (isEVM && ChannelNum <= 0)
					{
						this._DesignMessages.Add(
							"Although you can't edit this design, you can use the 'What If Analysis' on it!"
							, DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.WhatIf, ChannelNum);
					}

					this._DesignMessages.SortByType();
					if (UpdateDatabase)
					{
						this._DesignMessages.SaveAllDesignMessagesToDatabase((int)this._DesignID);
					}
				}

			}
			#endregion

			// Log the result
			operResult = new OperationResult(true, "Update basic design calculations succeeded.");

			// Success is returned even when error or warning messages were added; callers must
			// read the message list to see design problems.
			return operResult;
		}

		/// <summary>
		/// Calls to this method are omitted from builds without the DEBUG symbol, and even then it
		/// writes only when Logic_Debug.DebugForEfficiency is set. It traces the channel's spec,
		/// pass element values at both Vin extremes, duty cycles, and inductor and capacitor data;
		/// pass appears only as a label.
		/// </summary>
		[Conditional("DEBUG")]
		public void CollectEfficiencyResultsWhileDebugging(Int32 ChannelNum, Int32 pass)
		{
			if (Logic_Debug.DebugForEfficiency)
			{
			  // The controller socket component is cast straight to Controller, only so that its
			  // type can be printed.
			  Controller controller = (Controller)Channels.getSocketComponent(ChannelNum, ElementRoles.Controller);
              Trace.WriteLine("\n -----------------------");
              Trace.WriteLine("\n Controller: " + controller.ControllerType);
              Trace.WriteLine("\n **** Pass: " + pass + " *****");
              Trace.WriteLine("\n Channel: " + ChannelNum);
			 
              DesignInput designSpecToUse = this._DesignSpecToUse;
              DesignInputChannel designSpecChannel = designSpecToUse.GetChannel(ChannelNum);


			  Trace.WriteLine("\n VinMax: " + designSpecChannel.VinMax);
              Trace.WriteLine("\n VinMin: " + designSpecChannel.VinMin);
              Trace.WriteLine("\n Vout: " + designSpecChannel.Vout );
              Trace.WriteLine("\n SwitchingFrequency: " + designSpecToUse.FrequencySwitching);
			  Trace.WriteLine("\n IoutMax: " + designSpecChannel.IoutMax);
			  Trace.WriteLine("\n IoutMin: " + designSpecChannel.IoutMin);
              Socket highSideMosFet = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
              if (highSideMosFet != null)
              {
                  Trace.WriteLine("\n High Side Mosfet Rdson Max: " + highSideMosFet.ActualCalulatedWithVinMax.Resistance);
                  Trace.WriteLine("\n High Side Mosfet Rdson Min: " + highSideMosFet.ActualCalulatedWithVinMin.Resistance);
                  Trace.WriteLine("\n High Side Mosfet gate voltage max: " + highSideMosFet.ActualCalulatedWithVinMax.GateVoltage);
                  Trace.WriteLine("\n High Side Mosfet Loss Max: " + highSideMosFet.ActualCalulatedWithVinMax.Loss);
                  Trace.WriteLine("\n High Side Mosfet Loss Min: " + highSideMosFet.ActualCalulatedWithVinMin.Loss);
				  Trace.WriteLine("\n IsSyncronous: " + this._DesignCalcs.IsSynchronous);  
              }

              // Synchronous designs print the low-side FET; otherwise the rectifier diode's drop,
              // resistance and loss are printed instead.
              if (this._DesignCalcs.IsSynchronous)
              {
                  Socket lowSideMosFet = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
                  if (lowSideMosFet != null)
                  {
                      Trace.WriteLine("\n Low Side Mosfet Rdson Max: " + lowSideMosFet.ActualCalulatedWithVinMax.Resistance);
                      Trace.WriteLine("\n Low Side Mosfet Rdson Min: " + lowSideMosFet.ActualCalulatedWithVinMin.Resistance);
                      Trace.WriteLine("\n Low Side Mosfet Loss Max: " + lowSideMosFet.ActualCalulatedWithVinMax.Loss);
                      Trace.WriteLine("\n Low Side Mosfet Loss Min: " + lowSideMosFet.ActualCalulatedWithVinMin.Loss);
                  }
              }
              else
              {
                  Socket Diode = this.Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
                  if (Diode != null)
                  {
                      Trace.WriteLine("\n Diode Voltage Drop Max: " + Diode.ActualCalulatedWithVinMax.Voltage);
                      Trace.WriteLine("\n Diode Voltage Drop Min: " + Diode.ActualCalulatedWithVinMin.Voltage);
                      Trace.WriteLine("\n Diode Resistance Max: " + Diode.ActualCalulatedWithVinMax.Resistance);
                      Trace.WriteLine("\n Diode Resistance Min: " + Diode.ActualCalulatedWithVinMin.Resistance);
                      Trace.WriteLine("\n Diode Loss Max: " + Diode.ActualCalulatedWithVinMax.Loss);
                      Trace.WriteLine("\n Diode Loss Min: " + Diode.ActualCalulatedWithVinMin.Loss);
                  }
              }

			  DesignChannelCalculation calcs = this.Channels.getCalculation(ChannelNum);
	          Trace.WriteLine("\n Duty Cycle Max: " + calcs.DutyCycleMax);
	          Trace.WriteLine("\n Duty Cycle Min: " + calcs.DutyCycleMin );
	          
              // The inductance and DCR come from the component, while ripple, RMS current and loss
              // come from the socket's per-Vin results.
              Socket socketTInd = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);
              Inductor inductor = (Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);
              if (socketTInd != null)
              {
                  Trace.WriteLine("\n Inductance: " + inductor.Value);
                  Trace.WriteLine("\n Inductor DCR: " + inductor.DCR);
                  Trace.WriteLine("\n Ipk2pk Max: " + socketTInd.ActualCalulatedWithVinMax.PeakToPeakCurrent );
                  Trace.WriteLine("\n Ipk2pk Min: " + socketTInd.ActualCalulatedWithVinMin.PeakToPeakCurrent);
                  Trace.WriteLine("\n Inductor RMS Max: " + socketTInd.ActualCalulatedWithVinMax.RMSCurrent);
                  Trace.WriteLine("\n Inductor RMS Min: " + socketTInd.ActualCalulatedWithVinMin.RMSCurrent);
                  Trace.WriteLine("\n Inductor Loss Max: " + socketTInd.ActualCalulatedWithVinMax.Loss);
                  Trace.WriteLine("\n Inductor Loss Min: " + socketTInd.ActualCalulatedWithVinMin.Loss);
              }

              // Each capacitor socket is printed only when both the socket and its component
              // exist, showing the derated value times quantity, then RMS current and loss at both
              // Vin extremes.
              Socket capsIn = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);
              if (capsIn != null && capsIn.Component != null)
              {
                  Trace.WriteLine("\n CapacitorIn HF Derated Value: " + capsIn.ValueDerated + " x Quantity:" + capsIn.Component.Quantity);
                  Trace.WriteLine("\n CapacitorIn HF RMS Max: " + capsIn.ActualCalulatedWithVinMax.RMSCurrent);
                  Trace.WriteLine("\n CapacitorIn HF RMS Min: " + capsIn.ActualCalulatedWithVinMin.RMSCurrent);
				  Trace.WriteLine("\n CapacitorIn HF Loss Max: " + capsIn.ActualCalulatedWithVinMax.Loss);
				  Trace.WriteLine("\n CapacitorIn HF Loss Min: " + capsIn.ActualCalulatedWithVinMin.Loss);
              }
              Socket capsIn2 = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInBulk);
              if (capsIn2 != null && capsIn2.Component != null)
              {
                  Trace.WriteLine("\n CapacitorIn Bulk Derated Value: " + capsIn2.ValueDerated + " x Quantity:" + capsIn2.Component.Quantity);
                  Trace.WriteLine("\n CapacitorIn Bulk RMS Max: " + capsIn2.ActualCalulatedWithVinMax.RMSCurrent);
                  Trace.WriteLine("\n CapacitorIn Bulk RMS Min: " + capsIn2.ActualCalulatedWithVinMin.RMSCurrent);
				  Trace.WriteLine("\n CapacitorIn Bulk Loss Max: " + capsIn2.ActualCalulatedWithVinMax.Loss);
				  Trace.WriteLine("\n CapacitorIn Bulk Loss Min: " + capsIn2.ActualCalulatedWithVinMin.Loss);
              }
              Socket capsOut = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
              if (capsOut != null && capsOut.Component != null)
              {
                  Trace.WriteLine("\n CapacitorOut Bulk Derated Value: " + capsOut.ValueDerated + " x Quantity:" + capsOut.Component.Quantity);
                  Trace.WriteLine("\n CapacitorOut Bulk RMS Max: " + capsOut.ActualCalulatedWithVinMax.RMSCurrent);
                  Trace.WriteLine("\n CapacitorOut Bulk RMS Min: " + capsOut.ActualCalulatedWithVinMin.RMSCurrent);
				  Trace.WriteLine("\n CapacitorOut Bulk Loss Max: " + capsOut.ActualCalulatedWithVinMax.Loss);
				  Trace.WriteLine("\n CapacitorOut Bulk Loss Min: " + capsOut.ActualCalulatedWithVinMin.Loss);
              }
              Socket capsOut2 = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq);
              if (capsOut2 != null && capsOut2.Component != null)
              {
                  Trace.WriteLine("\n CapacitorOut HF Derated Value: " + capsOut2.ValueDerated + " x Quantity:" + capsOut2.Component.Quantity);
                  Trace.WriteLine("\n CapacitorOut HF RMS Max: " + capsOut2.ActualCalulatedWithVinMax.RMSCurrent);
                  Trace.WriteLine("\n CapacitorOut HF RMS Min: " + capsOut2.ActualCalulatedWithVinMin.RMSCurrent);
				  Trace.WriteLine("\n CapacitorOut HF Loss Max: " + capsOut2.ActualCalulatedWithVinMax.Loss);
				  Trace.WriteLine("\n CapacitorOut HF Loss Min: " + capsOut2.ActualCalulatedWithVinMin.Loss);
              }
			}
		}

		#endregion
	}  // of class
}
