/*
 * Holds the default, overridable steps that size and pick a converter channel's compensation,
 * divider and helper parts, and that precompute values used to pick them. The calculate steps
 * either fill a socket's Target from a gain-phase calculator or mark optional sockets as not
 * needed. The select steps then fit a part for each role and stop at the first one that fails.
 * SelectCompensationComponents reads the C8 target that CalculateSpecForCompensationSelection
 * writes, so the calculate step must run first. Precalculation fixes synchronous mode, the
 * switching frequencies and the FET gate voltages, and the duty-cycle and on-time checks compare
 * channel results against controller limits.
 */
using System;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;

namespace SwitcherPro.BusinessLayer.Design
{

    public partial class Design
    {
        #region "Part Selection and Static Calculations--Basic Design Starts Here"
        #region "Compensation and top / bottom dividers"
        /// <summary>
        /// Runs type-3 compensation on a populated calculator for this controller type and channel,
        /// then rounds each of R3, R5, C6, C7 and C8 to a standard value with FindClosest and
        /// stores it as that socket's ValueMax. Resistors get a sixteenth-watt target. Capacitors
        /// get the voltage below and a rating derived from it. If the calculator fails, its result
        /// is returned before any socket is touched, so targets from an earlier run stay in place.
        /// </summary>
        protected virtual OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            DesignInputChannel theChan = theInputsSpec.GetChannel(ChannelNum);
            OperationResult result;
            GainPhaseCalculator theCalc;
            Socket theSocket;
            double stdValue;

            // Compensation capacitors are rated for Vout plus half of VoRipple. For example, Vout
            // 3.3 and VoRipple 0.04 give 3.32, and that voltage is also passed to
            // FindReasonableVoltageRatingForVoltage.
            double theVoltage = (theChan.VoRipple / 2.0) + theChan.Vout;
            double theVoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(theVoltage);

            theCalc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            result = theCalc.CalcType3CompensationValuesForNewDesign();
            if (!result.Success) { return result; }
            // The stored target is a standard value, so it can differ slightly from the calculated
            // R3 in either direction.
            stdValue = DesignCalculations.FindStandardValueResistor(theCalc.R3, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            theSocket.Target.ValueMax = stdValue;
            theSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;

            stdValue = DesignCalculations.FindStandardValueResistor(theCalc.R5, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
            theSocket.Target.ValueMax = stdValue;
            theSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;

            stdValue = DesignCalculations.FindStandardValueCapacitor(theCalc.C6, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            theSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            theSocket.Target.ValueMax = stdValue;
            theSocket.Target.VoltageMax = theVoltage;
            theSocket.Target.VoltageRatingTarget = theVoltageRating;

            stdValue = DesignCalculations.FindStandardValueCapacitor(theCalc.C7, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            theSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            theSocket.Target.ValueMax = stdValue;
            theSocket.Target.VoltageMax = theVoltage;
            theSocket.Target.VoltageRatingTarget = theVoltageRating;

            // SelectCompensationComponents reads this ValueMax and fits an empty capacitor when it
            // is zero instead of searching the database.
            stdValue = DesignCalculations.FindStandardValueCapacitor(theCalc.C8, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            theSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
            theSocket.Target.ValueMax = stdValue;
            theSocket.Target.VoltageMax = theVoltage;
            theSocket.Target.VoltageRatingTarget = theVoltageRating;

            return new OperationResult(true, "\nCompensation calculation complete.");
        }

        /// <summary>
        /// Tries a database part for the bottom divider. If none fits and the output voltage sits
        /// within 1% of Vref, an empty resistor is fitted and the result stays successful, since no
        /// bottom divider is needed. In any other failure, the selection's own result is merged
        /// into the one returned.
        /// </summary>
        protected virtual OperationResult SelectResistorForDividerBottom(int ChannelNum, DesignInput theInputSpec)
        {
            OperationResult theResult = new OperationResult(true, "Compensation components selection started.");
            OperationResult tempResult = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompBotDivider);
            if (!tempResult.Success)
            {
                // Compares channel 0's Vout, whatever ChannelNum is, against an exclusive ±1%
                // window. With Vref 0.8 the window is 0.792 to 0.808, so Vout 0.8 takes the
                // empty-resistor path and Vout 1.2 does not.
                if (theInputSpec.GetChannel(0).Vout > (_Controller.Vref*0.99) && theInputSpec.GetChannel(0).Vout < _Controller.Vref*1.01)
                {
                    Resistor theElement = new Resistor();
                    theElement.PopulateFromElementID(SwitcherPro.BusinessLayer.Enumerations.EmptyElementGUIDs.EmptyResistor);
                    // Failing to fit the empty element only adds its message, and the returned
                    // result keeps its success flag.
                    OperationResult tempResult2 = UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompBotDivider, theElement);
                    if (!tempResult2.Success)
                        theResult.AddToUserMessage(tempResult2.UserMessage);
                    theResult.AddToUserMessage("Vout = Vref - No bottom divider needed");
                }
                else
                {
                    theResult.AddToUserMessage("Couldn't select an R2 resistor from the database.");
                    theResult += tempResult;
                }
            }
            return theResult;
        }

        /// <summary>
        /// Fits parts in a fixed order: top divider, bottom divider, R3, R5, C6, C7, then C8, and
        /// returns at the first failure. Each failure except the bottom divider's merges the
        /// selection's result with an added message. The bottom-divider step is returned unchanged
        /// because it builds its own messages.
        /// </summary>
        protected virtual OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            OperationResult theResult = new OperationResult(true, "Compensation components selection started.");
            
            OperationResult tempResult = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompTopDivider);
            if (!tempResult.Success)
            {
                theResult.AddToUserMessage("Couldn't select and R1 resistor from the database.");
                return theResult = theResult + tempResult;  //if this (R1) fails to select, then stop.
            }

            // This step has its own fallback for Vout equal to Vref, so a missing bottom resistor
            // does not end the sequence in that case.
            tempResult = SelectResistorForDividerBottom(ChannelNum, theInputSpec);
            if (!tempResult.Success)
            {
                return tempResult;
            }

            tempResult = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompR3);
            if (!tempResult.Success)
            {
                theResult.AddToUserMessage("Couldn't select R3 resistor from the database.");
                return theResult = theResult + tempResult;  //if this (R3) fails to select, then stop.
            }

            tempResult = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCompR5);
            if (!tempResult.Success)
            {
                theResult.AddToUserMessage("Couldn't select R5 resistor from the database.");
                return theResult = theResult + tempResult;  //if this (R5) fails to select, then stop.
            }

            tempResult = SelectCapacitorGenericForRole(ChannelNum, ElementRoles.CapacitorCompC6);
            if (!tempResult.Success)
            {
                theResult.AddToUserMessage("Couldn't select C6 resistor from the database.");
                return theResult = theResult + tempResult;  //if this (C6) fails to select, then stop.
            }

            tempResult = SelectCapacitorGenericForRole(ChannelNum, ElementRoles.CapacitorCompC7);
            if (!tempResult.Success)
            {
                theResult.AddToUserMessage("Couldn't select C7 resistor from the database.");
                return theResult = theResult + tempResult;  //if this (C7) fails to select, then stop.
            }
            // C8 is optional. When the channel has no C8 socket, the step is skipped and selection
            // still reports success.
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
            if (theSocket != null)
            {
                // A zero target comes from the compensation calculation and means no C8 part. The
                // result of fitting the empty capacitor is not checked.
                if (theSocket.Target.ValueMax == 0)
                {
                    SelectEmptyCapacitorForRole(ChannelNum, ElementRoles.CapacitorCompC8);
                }
                else 
                {
                    tempResult = SelectCapacitorGenericForRole(ChannelNum, ElementRoles.CapacitorCompC8);
                    if (!tempResult.Success)
                    {
                        theResult.AddToUserMessage("Couldn't select C8 capacitor from the database.");
                        return theResult = theResult + tempResult;  //if this (C8) fails to select, then stop.
                    }
                }
            }
            theResult.AddToUserMessage("Compensation components selected.");

            return theResult;
        }
        #endregion
        #region "Decouple and Timing and Sync and Snubber resistors or parts"
        /// <summary>
        /// The default has no decoupling step and always reports failure, so any design type that
        /// calls it must override it.
        /// </summary>
        protected virtual OperationResult Decouple(int ChannelNum)
        {
            return new OperationResult(false, "\nThis Type of Design has no standard Decouple Implementation.");
        }

        /// <summary>
        /// The default marks the timing resistor as not needed and reports success. A channel
        /// without that socket is left unchanged.
        /// </summary>
        protected virtual OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = false;
            }

            return new OperationResult(true, "No timing-resistor needed.");
        }

        /// <summary>
        /// Fits whatever part meets the timing socket's current target.
        /// </summary>
        protected virtual OperationResult SelectResistorForTimingResistor(int ChannelNum)
        {
            return SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorTiming);
        }

        /// <summary>
        /// Same default as the timing resistor: the sync socket, if present, is marked not needed.
        /// </summary>
        protected virtual OperationResult CalculateResistorSpecForSyncResistor(int ChannelNum)
        {
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorSYNC);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = false;
            }

            return new OperationResult(true, "No sync resistor needed.");
        }

        protected virtual OperationResult SelectResistorForSyncResistor(int ChannelNum)
        {
            return SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorSYNC);
        }

        /// <summary>
        /// Sets both snubber sockets to the Enable flag. It reports success with the same message
        /// whether the snubber is enabled or not.
        /// </summary>
        protected virtual OperationResult CalculateSpecForSnubberRCCircuit(int ChannelNum, bool Enable)
        {
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorSnubber);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = Enable;
            }
            theSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSnubber);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = Enable;
            }

            return new OperationResult(true, "No snubber RC-circuit needed.");
        }

        /// <summary>
        /// Fits the snubber resistor, then the capacitor, stopping at the first failure. On success
        /// the result is rebuilt from scratch, so the two selection messages are dropped.
        /// </summary>
        protected virtual OperationResult SelectSnubberRCCircuit(int ChannelNum)
        {
            OperationResult theResult = new OperationResult();

            OperationResult tempResult = new OperationResult();

            tempResult = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorSnubber);
            if (!tempResult.Success)
            {
                theResult.AddToUserMessage("Couldn't select snubber resistor from the database.");
                return theResult = theResult + tempResult;  //if this (Snubber Resistor) fails to select, then stop.
            }

            tempResult = SelectCapacitorGenericForRole(ChannelNum, ElementRoles.CapacitorSnubber);
            if (!tempResult.Success)
            {
                theResult.AddToUserMessage("Couldn't select snubber capacitor from the database.");
                return theResult = theResult + tempResult;  //if this (Snubber Capacitor) fails to select, then stop.
            }

            theResult = new OperationResult(true, "Successfully selected RC-circuit componenets.");
            return theResult;
        }

        /// <summary>
        /// Default: the current-limit socket, if present, is marked not needed.
        /// </summary>
        protected virtual OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum)
        {
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentLimit);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = false;
            }
            return new OperationResult(true, "No current-limit resistor needed.");
        }

        protected virtual OperationResult SelectResistorForCurrentLimitResistor(int ChannelNum)
        {
            return SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCurrentLimit);
        }

        /// <summary>
        /// Fits the capacitor before the resistor. A failure returns a fixed message in place of
        /// the selection's own. On success, both selection messages are appended to a new result.
        /// </summary>
        protected virtual OperationResult SelectSlowStartComponents(int ChannelNum)
        {
            OperationResult result = SelectCapacitorGenericForRole(ChannelNum, ElementRoles.CapacitorSlowStart);
            if (!result.Success)
            {
                return new OperationResult(false, "Slow-start capacitor could not be selected.");
            }
            OperationResult result2 = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorSlowStart);
            if (!result2.Success)
            {
                return new OperationResult(false, "Slow-start resistor could not be selected.");
            }
            OperationResult result3 = new OperationResult(true, "Slow-start componenets selected.");
            result3.AddToUserMessage(result.UserMessage);
            result3.AddToUserMessage(result2.UserMessage);
            return result3;
        }


        /// <summary>
        /// Default: both slow-start sockets, where present, are marked not needed, so no part is
        /// required for them.
        /// </summary>
        protected virtual OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = false;
            }
            theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorSlowStart);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = false;
            }
            return new OperationResult(true, "No slow-start components needed.");
        }

        /// <summary>
        /// Default: both UVLO divider sockets, where present, are marked not needed.
        /// </summary>
        protected virtual OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
        {
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = false;
            }
            theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = false;
            }
            return new OperationResult(true, "No UVLO components needed.");
        }

        /// <summary>
        /// Default: the current-sense socket, if present, is marked not needed.
        /// </summary>
        protected virtual OperationResult CalculateSpecForResistorCurrentSense(int ChannelNum)
        {
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentSense);
            if (theSocket != null)
            {
                theSocket.Target.IsNeeded = false;
            }
            return new OperationResult(true, "No external current sense resistor needed.");
        }

        /// <summary>
        /// A failure is replaced by a fixed message. A success is passed back unchanged with the
        /// selection's own messages.
        /// </summary>
        protected virtual OperationResult SelectResistorCurrentSense(int ChannelNum)
        {
            OperationResult theResult = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorCurrentSense);
            if (!theResult.Success)
            {
                return new OperationResult(false, "Current sense resistor could not be selected.");
            }
            return theResult;
        }

        /// <summary>
        /// Same pattern as the slow-start selection: top divider first, then bottom, and on success
        /// the two messages are combined.
        /// </summary>
        protected virtual OperationResult SelectUVLOComponents(int ChannelNum)
        {
            OperationResult result = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorUVLOTopDivider);
            if (!result.Success)
            {
                return new OperationResult(false, "UVLO top divider resistor could not be selected.");
            }
            OperationResult result2 = SelectResistorGenericForRole(ChannelNum, ElementRoles.ResistorUVLOBotDivider);
            if (!result2.Success)
            {
                return new OperationResult(false, "UVLO bottom divider resistor could not be selected.");
            }
            OperationResult result3 = new OperationResult(true, "UVLO componenets selected.");
            result3.AddToUserMessage(result.UserMessage);
            result3.AddToUserMessage(result2.UserMessage);
            return result3;
        }
        #endregion 

        /// <summary>
        /// Precomputes what part selection needs. It fixes synchronous mode, adjusts the switching
        /// frequency, sets the crossover and LC targets, and stores the min, max and nominal
        /// switching frequency. It then stores the FET gate voltages at VinMax and VinMin and
        /// copies the output capacitor types. Each calculation that returns -1 aborts with a
        /// failure, and values stored before that point are kept.
        /// </summary>
        protected virtual OperationResult PreCalculate_Basic_Design_Information_For_Part_Selection(DesignInput theInputSpec, int ChannelNum)
        {
            DesignInputChannel theChannelInput = theInputSpec.GetChannel(ChannelNum);
            DesignChannelCalculation calcsForChannel = Channels.getCalculation(ChannelNum);

            //For design the choice is either make it synchronous or don't. For analyis though it depends on wether there is a diode defined (or is empty).
            DesignInput theInputs = theInputSpec;
            // Mode choice: a controller that supports only synchronous switching forces true, and
            // one that supports only non-synchronous forces false. When it supports both or
            // neither, the spec's SynchronousSwitchingOnly flag decides.
            if(_Controller.SychronousSwitchingSupport && !_Controller.NonSynchronousSwitchingSupport)
            {
                _DesignCalcs.SetSynchronousSwitch(true);
            }
            else if(!_Controller.SychronousSwitchingSupport && _Controller.NonSynchronousSwitchingSupport)
            {
                _DesignCalcs.SetSynchronousSwitch(false);
            }
            else if(_DesignSpecToUse.SynchronousSwitchingOnly)
            {
                _DesignCalcs.SetSynchronousSwitch(true);
            }
            else
            {
                _DesignCalcs.SetSynchronousSwitch(false);
            }
            //First precalculate some things that will be needed later like cross over and LC and frequency Switching
            FrequencyAdjustment.AdjustSwitchingFrequency(_DesignSpecToUse,ChannelNum,_DesignSpecDefaults);
            //precalculate the crossover target
            calcsForChannel.FreqCrossOverTarget = CalculateFrequencyCrossOverTarget(theInputs.FrequencySwitching);
            //precalculate the LC target
            calcsForChannel.FreqLCTarget = CalculateFrequencyLCTarget(ChannelNum);
            
            //analysis wants Min, Max, Nominal
            double freqResult = AnalysisCalculateFreqSwitchingMin();
            // -1 is the failure value from these frequency calculations.
            if(freqResult==-1)
                return new OperationResult(false, "Failed to calculate a minimum switching frequency.  Either a bad default switching freq or a bad freq tolerance (should be between 0.01 and 0.9)");
            // Each frequency is stored before the next one is computed. If max fails, min has
            // already been updated.
            _DesignCalcs.FrequencySwitchingMin = freqResult;
            freqResult = AnalysisCalculateFreqSwitchingMax();
            if (freqResult == -1)
                return new OperationResult(false, "Failed to calculate a maximum switching frequency.  Either a bad default switching freq or a bad freq tolerance (should be between 0.01 and 0.9)");
            _DesignCalcs.FrequencySwitchingMax = freqResult;
            freqResult = AnalysisCalculateFreqSwitchingNom();
            if (freqResult == -1)
                return new OperationResult(false, "Failed to calculate a nominal switching frequency.  Either a bad default switching freq or a bad freq tolerance (should be between 0.01 and 0.9)");
            _DesignCalcs.FrequencySwitchingNom = freqResult;

            double tempCalcValue;

            // High-side gate voltage is found at both input extremes. A channel without a
            // high-side socket skips this.
            Socket theSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            if (theSocket != null)
            {
                tempCalcValue = GateVoltageBehaviorHighSide.CaclulateGateVoltage(theChannelInput.VinMax);
                if(tempCalcValue==-1)
                    return new OperationResult(false, "Gate voltage calculation for high-side FET failed");
                theSocket.ActualCalulatedWithVinMax.GateVoltage = tempCalcValue;
                tempCalcValue = GateVoltageBehaviorHighSide.CaclulateGateVoltage(theChannelInput.VinMin);
                if (tempCalcValue == -1)
                    return new OperationResult(false, "Gate voltage calculation for high-side FET failed");
                theSocket.ActualCalulatedWithVinMin.GateVoltage = tempCalcValue;
            }

            //Find sync fet gate voltage for max/min if Sync switching
            if (_DesignCalcs.IsSynchronous)
            {
                // The low-side gate voltage depends on the synchronous choice made at the start of
                // this method, so that choice must happen first.
                theSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
                if (theSocket != null)
                {
                    tempCalcValue = GateVoltageBehaviorLowSide.CaclulateGateVoltage(theChannelInput.VinMax);
                    if (tempCalcValue == -1)
                        return new OperationResult(false, "Gate voltage calculation for low-side FET failed");
                    theSocket.ActualCalulatedWithVinMax.GateVoltage = tempCalcValue;
                    tempCalcValue = GateVoltageBehaviorLowSide.CaclulateGateVoltage(theChannelInput.VinMin);
                    if (tempCalcValue == -1)
                        return new OperationResult(false, "Gate voltage calculation for low-side FET failed");
                    theSocket.ActualCalulatedWithVinMin.GateVoltage = tempCalcValue;
                }
            }

            // Copies the spec's allowed output capacitor types into the bulk capacitor's target
            // for later selection.
            theSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            theSocket.Target.TargetType = _DesignSpecToUse.OutputCapacitorTypes;

            return new OperationResult(true, "Successfully precalculated basic design information.");
        }

        /// <summary>
        /// Public entry that reruns the basic design calculations for one channel and discards
        /// their result.
        /// </summary>
        public void WhatIfAnalysisForceUpdateDesignCalculations(int ChannelNum)
        {
            Update_Basic_Design_Calculations(ChannelNum,false,true);
        }
        
        /// <summary>
        /// Fails only when the calculated maximum duty cycle is strictly above the controller
        /// limit. With a limit of 0.9, a value of 0.9 passes and 0.91 fails.
        /// </summary>
        protected virtual OperationResult CheckDutyCycleMax(int ChannelNum)
        {
            OperationResult Result;
            DesignChannelCalculation calcsForChannel = Channels.getCalculation(ChannelNum);
            if (calcsForChannel.DutyCycleMax > _Controller.DutyCycleMax)
            {
                Result = new OperationResult(false, "Failed because duty cycle max exceeds device spec.");
            }
            else
            {
                Result = new OperationResult(true, "Duty cycle max check successful.");
            }
            return Result;
        }

        /// <summary>
        /// Fails only when the calculated minimum duty cycle is strictly below the controller
        /// minimum. Equality passes.
        /// </summary>
        protected virtual OperationResult CheckDutyCycleMin(int ChannelNum)
        {
            OperationResult Result;
            DesignChannelCalculation calcsForChannel = Channels.getCalculation(ChannelNum);
            if (calcsForChannel.DutyCycleMin < _Controller.DutyCycleMin)
            {
                Result = new OperationResult(false, "Failed because the duty cycle is less than the device spec.");
            }
            else
            {
                Result = new OperationResult(true, "Duty cycle min check successful.");
            }
            return Result;
        }

        /// <summary>
        /// Unlike the duty checks, equality fails here. An OnTimeMin equal to
        /// MinimumControllableOnTime is rejected, so the on time must be strictly greater.
        /// </summary>
        protected virtual OperationResult CheckOnTimeMin(int ChannelNum)
        {
            OperationResult Result;
            DesignChannelCalculation calcsForChannel = Channels.getCalculation(ChannelNum);
            if (calcsForChannel.OnTimeMin <= _Controller.MinimumControllableOnTime)
            {
                Result = new OperationResult(false, "Failed because ontime is less than the device spec.");
            }
            else
            {
                Result = new OperationResult(true, "OnTime min check successful.");
            }
            return Result;
        }

        /// <summary>
        /// Returns the position of whichever divider resistor has no default value. A default on
        /// the top resistor means the bottom one varies, and the reverse also holds. When both have
        /// defaults, the top is checked first, so the bottom position is returned. When neither has
        /// one, an exception is thrown. A channel without the socket gives -1.
        /// </summary>
        public void GetVariableVoltageDividerPositionByChannel(int ChannelNum, out int Position)
        {
            Socket theSocket;
            if(ResistorDividerTopValueDefault!=null)
            {
                theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            }
            else if(ResistorDividerBotValueDefault!=null)
            {
                theSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            }
            else
            {
                throw new System.Exception("Error: GetVariableVoltageDividerPositionByChannel, either the top or bottom divider resistors must have a default value assigned.");
            }
            if(theSocket!=null)
            {
                Position = theSocket.Position;
            }
            else
            {
                Position = -1;
            }
        }
        #endregion
    }
}
