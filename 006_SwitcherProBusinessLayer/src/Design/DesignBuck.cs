/*
 * Sizes a step-down (buck) converter channel by channel, filling the shared Channels sockets and
 * per-channel calculation records that later part-selection steps read. The constructor installs
 * buck-specific calculation objects in the base design's slots. The overrides then run as stages:
 * input checks, a rough duty-cycle and ripple pre-estimate, inductor sizing, voltage stress,
 * duty-cycle and ripple refinement with real part resistances, and RMS currents. Each stage
 * reports through an OperationResult and stops at the first out-of-range value. The
 * input-capacitor step searches across the input voltage range for the worst-case ripple current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SwitcherPro.BusinessLayer.Enumerations;
using JalroBex.ProTools.Elements;
using JalroBex.ProTools;
using SwitcherPro.BusinessLayer.AnalogCalculations;


namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Dedicated class for everything related to Buck Design
    /// </summary>
    [Serializable]
    public class DesignBuck : Design
    {
        #region Constructors
        /// <summary>
        /// Constructor for the Buck design. Initializes the velues that are common to all
        /// controllers
        /// </summary>
        public DesignBuck()
        {
            // Each assignment replaces a base-class strategy slot with its buck version, so the
            // inherited pipeline calls buck formulas for ripple, RMS currents, duty cycle and
            // diode loss. The frequency adjustment keeps the default behaviour, and the output
            // bulk capacitor uses the general output-capacitor specification.
            IlppCalculation = new AnalogCalculations.InductorPeakToPeak.InductorPeakToPeakCalculationBuck();
            RMSCurrentCapacitorOutputCalculation = new AnalogCalculations.RMSCurrentOutputCapacitor.RMSCurrentCapacitorOutputCalculationBuck();
            RMSSwitchCalculation = new AnalogCalculations.RMSCurrentSwitch.RMSCurrentSwitchCalculationBuck();
            RMSRectifierCalculation = new AnalogCalculations.RMSCurrentRectifier.RMSCurrentRectifierCalculationBuck();
            RMSCurrentInductorCalculation = new AnalogCalculations.RMSCurrentInductor.RMSCurrentInductorCalculationBuck();
            OutputRippleVoltageCalculation = new AnalogCalculations.OutputVoltageRipple.OutputRippleVoltageCalculationBuck();
            DutyCycleCalculation = new AnalogCalculations.DutyCycle.DutyCycleCalculationBuck();
            RMSCurrentCapacitorInputCalculation = new AnalogCalculations.RMSCurrentInputCapacitor.RMSCurrentCapacitorInputCalculationBuck();
            FrequencyAdjustment = new AnalogCalculations.AdjustableSwitchingFrequency.SwitchingFrequencyAdjustmentDefault();
            PartSpecificationCapacitorOutputBulk = new PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorGeneral();
            DiodeLosses = new AnalogCalculations.DiodeLoss.DiodeLossCalculationBuck();

        }
        #endregion Constructors

        #region Design input checks
        /// <summary>
        /// Checks every output channel in turn and returns at the first failure. A channel passes
        /// when the base checks succeed, Vout is not above VinMin, and the ideal duty cycle at
        /// VinMin stays within the controller limit. For example, an ideal duty cycle of 0.833
        /// (Vout 5 V, VinMin 6 V) against a controller maximum of 0.8 is rejected, and the message
        /// shows 83.3% and 80.0%.
        /// </summary>
        protected override OperationResult DesignInputChecks()
        {
            DesignInput DesignSpec = _DesignSpecToUse;
            // Starts as a failed result with an empty message. When NumberOfOutputs is zero the
            // loop never runs and this failed result is returned.
            OperationResult op = new OperationResult(false, "");
            int numberOfOutputs = DesignSpec.NumberOfOutputs;
            for (int i = 0; i < numberOfOutputs; i++)
            {
                DesignInputChannel tempChannelInput = DesignSpec.GetChannel(i);
                // The base checks are repeated on every loop pass, and their result object is
                // reused and edited by the buck-specific tests below.
                op = base.DesignInputChecks();
                if (!op.Success)
                    return op;

                // Equality is allowed, so Vout equal to VinMin passes this test and is then judged
                // only by the duty-cycle limit.
                if (tempChannelInput.Vout > tempChannelInput.VinMin)
                {
                    op.Success = false;
                    op.UserMessage = _Controller.PartNumber + " is a Buck (Step Down) device. Vout must be less than or equal to VinMin.";
                    return op;
                }

                double dcMinInput = DutyCycleCalculation.CalculateIdealDutyCycle(tempChannelInput.Vout, tempChannelInput.VinMin);

                if (dcMinInput > _Controller.DutyCycleMax)
                {
                    op.Success = false;
                    string messge = string.Format("Estimated Duty Cycle (Vout/VinMin) = {0:F1}% exceeds the maximum duty cycle for {1}. It must be less than {2:F1}%.  Make VinMin larger or Vout smaller.", dcMinInput * 100, _Controller.PartNumber, _Controller.DutyCycleMax * 100);
                    op.UserMessage = messge;
                    return op;
                }
            }
            return op;
        }
        #endregion
        #region  Update_Duty_Cycle_And_Ilpp
        /// <summary>
        /// Recomputes the channel's duty-cycle bounds and inductor ripple from the actual part
        /// resistances selected so far. Maximum duty uses VinMin values and minimum duty uses
        /// VinMax values. The ripple at each input extreme is written to the inductor socket, and
        /// then the minimum load current is derived from that ripple.
        /// </summary>
        protected override OperationResult UpdateDutyCycleAndIlpp(int ChannelNum)
        {
            DesignInput DesignSpec = _DesignSpecToUse;
            DesignInputChannel tempChannelInput = DesignSpec.GetChannel(ChannelNum);

            double dutyCycle;
            double resistanceDcr;
            double resistanceLowSideFet;
            Socket fetHighSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            Resistor resCurrentSense = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense);
            // Fills the low-side resistance and the DCR through out parameters. Below, the
            // low-side value feeds the maximum duty cycle and the VinMin ripple, and the DCR feeds
            // the minimum duty cycle and the VinMax ripple.
            GetLowSideResitanceForChannel(ChannelNum, out resistanceLowSideFet, out resistanceDcr);
            // A missing or empty current-sense resistor counts as zero ohms, so the ripple
            // calculations still run when no sense resistor is fitted.
            double resCsValue = 0;
            if (resCurrentSense == null)
                resCsValue = 0.0;
            else if (resCurrentSense.isEmpty())
                resCsValue = 0.0;
            else
                resCsValue = resCurrentSense.Value;

            Socket inductorSocket = Channels.getSocket(ChannelNum, ElementRoles.Inductor);

            dutyCycle = DutyCycleCalculation.CalculateDutyCycleMax(DesignSpec, Channels, ChannelNum, fetHighSocket.ActualCalulatedWithVinMin.Resistance, resistanceLowSideFet);
            DesignChannelCalculation calcs = Channels.getCalculation(ChannelNum);
            // A duty cycle must lie in (0, 1]. Zero, a negative value or anything above one means
            // the calculation could not reach a usable operating point, so the method stops before
            // storing it.
            if (dutyCycle > 1.0 || dutyCycle <= 0)
            {

                return new OperationResult(false, "Calculation for Max Duty Cycle Failed.");
            }
            calcs.DutyCycleMax = dutyCycle;

            dutyCycle = DutyCycleCalculation.CalculateDutyCycleMin(DesignSpec, Channels, ChannelNum, fetHighSocket.ActualCalulatedWithVinMax.Resistance, resistanceDcr);
            if (dutyCycle > 1 || dutyCycle <= 0)
            {
                return new OperationResult(false, "Calculation for Min Duty Cycle Failed.");
            }
            calcs.DutyCycleMin = dutyCycle;



            double ilpp;
            double ilppmin;
            // At a duty cycle of exactly 1 the switch never turns off, so the ripple is set to
            // zero instead of being calculated.
            if (calcs.DutyCycleMin == 1)
                ilpp = 0;
            else
            {
                ilpp = IlppCalculation.CalculateIlppVinMax(DesignSpec, _DesignCalcs, Channels, ChannelNum, fetHighSocket.ActualCalulatedWithVinMax.Resistance, resistanceDcr, resCsValue);
                // A zero or negative ripple means the resistive drops at full Iout use up all of
                // Vin − Vout. An infinite ripple is rejected separately. In both cases nothing is
                // written to the inductor socket.
                if (ilpp <= 0)
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed. Iout (output current) is too high at this duty cycle.");
                if (double.IsInfinity(ilpp))
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed");
            }
            inductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent = ilpp;

            if (calcs.DutyCycleMax == 1)
            {
                ilppmin = 0;
            }
            else
            {
                ilppmin = IlppCalculation.CalculateIlppVinMin(DesignSpec, _DesignCalcs, Channels, ChannelNum, fetHighSocket.ActualCalulatedWithVinMin.Resistance, resistanceLowSideFet, resCsValue);
                if (ilppmin <= 0)
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed. Iout (output current) is too high at this duty cycle.");
                if (double.IsInfinity(ilppmin))
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed");
            }
            inductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent = ilppmin;

            // Synchronous designs get a token minimum load of 1 mA. Otherwise the minimum load is
            // half the ripple, capped at half of IoutMax when IoutMax is below that. For example,
            // a ripple of 1.0 A with IoutMax 0.4 A gives 0.2 A, and the same ripple with IoutMax 3
            // A gives 0.5 A.
            if (_DesignCalcs.IsSynchronous)
                calcs.IoMinVinMin = 0.001;
            else if (tempChannelInput.IoutMax < ilppmin / 2)
            {
                calcs.IoMinVinMin = tempChannelInput.IoutMax / 2;
            }
            else
                calcs.IoMinVinMin = ilppmin / 2;

            // Same rule as above, applied to the VinMax ripple.
            if (_DesignCalcs.IsSynchronous)
                calcs.IoMinVinMax = 0.001;
            else if (tempChannelInput.IoutMax < ilpp / 2)
            {
                calcs.IoMinVinMax = tempChannelInput.IoutMax / 2;;
            }
            else
                calcs.IoMinVinMax = ilpp / 2;

            return new OperationResult(true, "passed duty cycle update (Buck)");
        }
        #endregion Update duty cycle and Ilpp
        #region Pre calculate device information
        /// <summary>
        /// Gives a first estimate of duty cycle, ripple and gate voltages before any parts are
        /// chosen, so that part selection has targets. The topology is set to Buck before the base
        /// method runs so the base sees it. Any estimator that returns −1 either triggers a
        /// fallback or ends the method with a failure.
        /// </summary>
        protected override OperationResult PreCalculate_Basic_Design_Information_For_Part_Selection(DesignInput theInputSpec, int ChannelNum)
        {
            DesignChannelCalculation calcChannel = Channels.getCalculation(ChannelNum);
            calcChannel.TopologyVinMin = ControllerTopologies.Buck;
            base.PreCalculate_Basic_Design_Information_For_Part_Selection(theInputSpec, ChannelNum);
            double currentValue;
            DesignInput designSpec = theInputSpec;
            DesignInputChannel tempChannelInput = designSpec.GetChannel(ChannelNum);
            DesignChannelCalculation calc = Channels.getCalculation(ChannelNum);
            //end inits
            
            //calculated stuff
            currentValue = EstimateDutyCycleMin(tempChannelInput.Vout, tempChannelInput.VinMax, .2, .2);
            // A return of −1 means the loss-aware estimate failed. The method then falls back to
            // the ideal ratio Vout/VinMax; for example, 3.3 V from 12 V gives 0.275. The ratio is
            // still checked against (0, 1].
            if (currentValue == -1)
            {//was not able to estimate
                currentValue = (tempChannelInput.Vout / (tempChannelInput.VinMax));
                if (currentValue > 1 || currentValue <= 0)
                {
                    return new OperationResult(false, "Error in dutyCycleMin.");
                }
                calc.DutyCycleMin = currentValue;
            }
            else
                calc.DutyCycleMin = currentValue;
            
            // The maximum duty cycle uses the same fallback, but with VinMin. For example, 3.3 V
            // from 4.5 V gives about 0.733.
            currentValue = EstimateDutyCycleMax(tempChannelInput.Vout, tempChannelInput.VinMin, .2, .2);
            if (currentValue == -1)
            {//was not able to estimate
                currentValue = (tempChannelInput.Vout / (tempChannelInput.VinMin));
                if (currentValue > 1 || currentValue <= 0)
                {
                    return new OperationResult(false, "Error in dutyCycleMax.");
                }
                calc.DutyCycleMax = currentValue;
            }
            else
                calc.DutyCycleMax = currentValue;
            
                
            currentValue = IlppCalculation.EstimateIlpp(designSpec, _DesignCalcs, Channels, ChannelNum);
            if (currentValue == -1)
                return new OperationResult(false, "Error Estimating Inductor Peak To Peak Current.");
            // Only the VinMax ripple is estimated here, and half of it becomes the first
            // minimum-load estimate at VinMax.
            Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent = currentValue;
            calc.IoMinVinMax = 0.5 * Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
            
            Socket socket = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            // Gate voltages are worked out at both input extremes, because the drive voltage
            // depends on Vin and in turn sets the on-resistance used later. A missing high-side
            // socket is skipped.
            if (socket != null)
            {
                currentValue = GateVoltageBehaviorHighSide.CaclulateGateVoltage(tempChannelInput.VinMax);
                if (currentValue == -1)
                    return new OperationResult(false, "Gate Voltage Calculation for HighSide FET Failed");
                socket.ActualCalulatedWithVinMax.GateVoltage = currentValue;

                currentValue = GateVoltageBehaviorHighSide.CaclulateGateVoltage(tempChannelInput.VinMin);
                if (currentValue == -1)
                    return new OperationResult(false, "Gate Voltage Calculation for HighSide FET Failed");
                socket.ActualCalulatedWithVinMin.GateVoltage = currentValue;
            }
            // The low-side FET needs a gate voltage only in a synchronous design. Non-synchronous
            // designs rectify through a diode instead.
            if (_DesignCalcs.IsSynchronous) //get low side
            {
                socket = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
                if (socket != null)
                {
                    currentValue = GateVoltageBehaviorLowSide.CaclulateGateVoltage(tempChannelInput.VinMax);
                    if (currentValue == -1)
                        return new OperationResult(false, "Gate Voltage Calculation for LowSide FET Failed");
                    socket.ActualCalulatedWithVinMax.GateVoltage = currentValue;

                    currentValue = GateVoltageBehaviorLowSide.CaclulateGateVoltage(tempChannelInput.VinMin);
                    if (currentValue == -1)
                        return new OperationResult(false, "Gate Voltage Calculation for LowSide FET Failed");
                    socket.ActualCalulatedWithVinMin.GateVoltage = currentValue;
                }
            }

            // Copies the output capacitor types from the design spec onto the bulk capacitor
            // target, so selection is limited to those types.
            Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk).Target.TargetType = _DesignSpecToUse.OutputCapacitorTypes;  //name adapter

            Socket s = Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            // The VinMin value is read from whatever the inductor socket already holds, because
            // this method writes only the VinMax ripple. The VinMax minimum load is set again with
            // the same half-ripple rule.
            calcChannel.IoMinVinMin = 0.5 * s.ActualCalulatedWithVinMin.PeakToPeakCurrent;
            calcChannel.IoMinVinMax = 0.5 * s.ActualCalulatedWithVinMax.PeakToPeakCurrent;

            OperationResult ret = new OperationResult(true, "Successfully Precalculated Basic Design Information.");
            // Builds the summary shown to the user: duty cycles to two decimals, crossover and
            // switching frequencies converted from Hz to kHz, and the ripple and minimum load
            // formatted in amps. The IoutMin line reports the VinMin minimum-load value.
            ret.AddToUserMessage(
                     string.Format("DutyMin = {0}" + "\nDutyMax = {1}" + "\nFreqCrossOverTarget = {2}kHz" + "\nInductor Peak Peak Current = {3}" + "\nIoutMin = {4}" + "\nFreqSwitchingMin = {5}kHz.",
                     string.Format("{0:0.00}", calc.DutyCycleMin),
                     string.Format("{0:0.00}", calc.DutyCycleMax),
                     string.Format("{0:0}", calc.FreqCrossOverTarget / 1000),
                     Mathematics.Formatter.ConvertToUserFriendlyValue(Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent.ToString(System.Globalization.CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps),
                     Mathematics.Formatter.ConvertToUserFriendlyValue(calc.IoMinVinMin.ToString(System.Globalization.CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps),
                     string.Format("{0:0}", _DesignCalcs.FrequencySwitchingMin / 1000)));
            return ret;
        }

        #endregion Precalculate device information

        #region Calc Inductor target info
        /// <summary>
        /// Calcs the target inductor value for a buck regulator. Assumes Linear minimum load current mode operation
        /// </summary>
        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {//assume continuous mode at min load current
            // Solves the buck ripple relation for L at the lowest switching frequency, with a
            // target ripple of Kfactor × IoutToUse. The result is clamped to the controller's
            // inductance range and then raised to the next standard value that is equal or larger.
            // For example, with Vout 5 V, VinMax 12 V, fsw 300 kHz, Iout 2 A and Kfactor 0.3: 35 /
            // 2,160,000 ≈ 16.2 µH before clamping and rounding.
            double ret;
            DesignInput theInput = _DesignSpecToUse;
            DesignInputChannel tempChannelInput = theInput.GetChannel(ChannelNum);

            ret = (tempChannelInput.Vout * (tempChannelInput.VinMax - tempChannelInput.Vout)) /
                  (tempChannelInput.VinMax * _DesignCalcs.FrequencySwitchingMin * IoutToUse * Channels.getCalculation(ChannelNum).Kfactor);
            //check input constraints
            if (_Controller.InductanceMin > ret)
                ret = _Controller.InductanceMin;
            // The upper clamp runs after the lower one, so if InductanceMin is above
            // InductanceMax, the maximum wins.
            if (_Controller.InductanceMax < ret)
                ret = _Controller.InductanceMax;

            // Rounding up to a standard value can push the result above InductanceMax.
            ret = DesignCalculations.FindStandardValueInductor(ret, StandardValueOptions.FindLargerOrEqual);
            return ret;
        }
        #endregion Inductor Value
        #region Update Voltage Calculations
        /// <summary>
        /// Sets the voltage stress of every part that is present. The high-side FET, low-side FET,
        /// rectifier diode and input capacitors see the input voltage. The output capacitors see
        /// only the output voltage. Missing sockets are skipped, and a missing design spec makes
        /// the result fail.
        /// </summary>
        protected override OperationResult UpdateVoltageCalculations(int ChannelNum)
        {
            OperationResult op = new OperationResult(true, "");
            Socket tempSocket;
            DesignInput theInput = _DesignSpecToUse;
            if(theInput!=null)
            {
            // The peak input at VinMax becomes every input-side part's maximum voltage, and the
            // peak input at VinMin fills their VinMin operating point.
            double maxInputVoltage = CalculatePeakInputVoltage(ChannelNum);
            double minInputVoltage = CalculatePeakInputVoltageVinMin(ChannelNum);
            double maxOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);

            #region High Side MosFet Voltages
            ElementRoles tempRole = ElementRoles.MosFETHighSide;
            tempSocket = Channels.getSocket(ChannelNum, tempRole);
            if (tempSocket != null)
            {
                tempSocket.Target.VoltageMax = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMax.Voltage = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMin.Voltage = minInputVoltage;
            }
            #endregion
            #region Low Side MosFet Voltages
            tempRole = ElementRoles.MosFETLowSide;
            tempSocket = Channels.getSocket(ChannelNum, tempRole);
            if (tempSocket != null)
            {
                tempSocket.Target.VoltageMax = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMax.Voltage = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMin.Voltage = minInputVoltage;
            }
            #endregion
            #region Rectifier Voltages
            tempRole = ElementRoles.DiodeRectifier;
            tempSocket = Channels.getSocket(ChannelNum, tempRole);
            if (tempSocket != null)
            {
                tempSocket.Target.VoltageMax = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMax.Voltage = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMin.Voltage = minInputVoltage;
            }
            #endregion
            #region OutCap Voltages
            tempRole = ElementRoles.CapacitorOutHighFreq;
            // One voltage rating target, derived from the peak output voltage, is shared by all
            // three output-capacitor roles. Ceramic derating is applied at that same peak voltage.
            double targetVoltage = Capacitor.FindReasonableVoltageRatingForVoltage(maxOutputVoltage);
            tempSocket = Channels.getSocket(ChannelNum, tempRole);
            if (tempSocket != null)
            {
                tempSocket.Target.VoltageMax = maxOutputVoltage;
                tempSocket.ActualCalulatedWithVinMax.Voltage = maxOutputVoltage;
                // The output voltage does not change with input voltage, so both operating points
                // get the same value.
                tempSocket.ActualCalulatedWithVinMin.Voltage = maxOutputVoltage;
                tempSocket.Target.VoltageRatingTarget = targetVoltage;
                tempSocket.SetCeramicCapDerating(maxOutputVoltage);
            }
            tempRole = ElementRoles.CapacitorOutBulk;
            tempSocket = Channels.getSocket(ChannelNum, tempRole);
            if (tempSocket != null)
            {
                tempSocket.Target.VoltageMax = maxOutputVoltage;
                tempSocket.ActualCalulatedWithVinMax.Voltage = maxOutputVoltage;
                tempSocket.ActualCalulatedWithVinMin.Voltage = maxOutputVoltage;
                tempSocket.Target.VoltageRatingTarget = targetVoltage;
                tempSocket.SetCeramicCapDerating(maxOutputVoltage);
            }
            tempRole = ElementRoles.CapacitorOutBulkExtra;
            tempSocket = Channels.getSocket(ChannelNum, tempRole);
            if (tempSocket != null)
            {
                tempSocket.Target.VoltageMax = maxOutputVoltage;
                tempSocket.ActualCalulatedWithVinMax.Voltage = maxOutputVoltage;
                tempSocket.ActualCalulatedWithVinMin.Voltage = maxOutputVoltage;
                tempSocket.Target.VoltageRatingTarget = targetVoltage;
                tempSocket.SetCeramicCapDerating(maxOutputVoltage);
            }
            #endregion
            #region InputCapVoltages
            tempRole = ElementRoles.CapacitorInHighFreq;
            // Input capacitors get their rating target and ceramic derating from the peak input
            // voltage at VinMax, which is their worst case.
            double inputTargetVoltage=Capacitor.FindReasonableVoltageRatingForVoltage(maxInputVoltage);
            tempSocket = Channels.getSocket(ChannelNum, tempRole);
            if (tempSocket != null)
            {
                tempSocket.Target.VoltageMax = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMax.Voltage = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMin.Voltage = minInputVoltage;
                tempSocket.Target.VoltageRatingTarget = inputTargetVoltage;
                tempSocket.SetCeramicCapDerating(maxInputVoltage);
            }
            tempRole = ElementRoles.CapacitorInBulk;
            tempSocket = Channels.getSocket(ChannelNum, tempRole);
            if (tempSocket != null)
            {
                tempSocket.Target.VoltageMax = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMax.Voltage = maxInputVoltage;
                tempSocket.ActualCalulatedWithVinMin.Voltage = minInputVoltage;
                tempSocket.Target.VoltageRatingTarget = inputTargetVoltage;
                tempSocket.SetCeramicCapDerating(maxInputVoltage);
            }
            #endregion
            }
            else
            {
                op.Success = false;
                op.AddToUserMessage("No design spec was found at DesignBuck.UpdateVoltageCalculations()");
            }
            return op;
        }
        #endregion
        #region Update RMS Calculations
        /// <summary>
        /// Fills the RMS currents for the inductor, the high-side switch and the rectifier at both
        /// input extremes, then shares the capacitor currents between the output and input
        /// capacitors. The result always reports success. The input-capacitor step reads
        /// resistances and junction temperatures already stored on the sockets, so those must be
        /// filled before this method runs.
        /// </summary>
        protected override OperationResult UpdateRMSCalculations(int channelNum, bool analyzingMultipleTimes)
        {
            OperationResult op = new OperationResult();
            DesignInput inputs = _DesignSpecToUse;

            Socket socketInd = Channels.getSocket(channelNum, ElementRoles.Inductor);

            socketInd.ActualCalulatedWithVinMax.RMSCurrent = CalculateRMSCurrentForInductorVinMax(channelNum);
            socketInd.ActualCalulatedWithVinMin.RMSCurrent = CalculateRMSCurrentForInductorVinMin(channelNum);

            Socket mosFetHiSocket = Channels.getSocket(channelNum, ElementRoles.MosFETHighSide);
            mosFetHiSocket.ActualCalulatedWithVinMax.RMSCurrent = CalculateRMSCurrentSwitchVinMax(channelNum);
            mosFetHiSocket.ActualCalulatedWithVinMin.RMSCurrent = CalculateRMSCurrentSwitchVinMin(channelNum);

            Socket mosFetLoSocket = Channels.getSocket(channelNum, ElementRoles.MosFETLowSide);
            Socket diodeSocket = Channels.getSocket(channelNum, ElementRoles.DiodeRectifier);
            Diode diode = (Diode)Channels.getSocketComponent(channelNum, ElementRoles.DiodeRectifier);
            // The rectifier current goes to the low-side FET in a synchronous design. Otherwise it
            // goes to the diode socket, but only when a diode component is fitted; with no diode,
            // that socket's RMS current is left unchanged.
            if (_DesignCalcs.IsSynchronous)
            {  //calc for low side then
                mosFetLoSocket.ActualCalulatedWithVinMax.RMSCurrent = CalculateRMSCurrentRectifierVinMax(channelNum);
                mosFetLoSocket.ActualCalulatedWithVinMin.RMSCurrent = CalculateRMSCurrentRectifierVinMin(channelNum);
            }
            else if (diode != null)
            {
                diodeSocket.ActualCalulatedWithVinMax.RMSCurrent = CalculateRMSCurrentRectifierVinMax(channelNum);
                diodeSocket.ActualCalulatedWithVinMin.RMSCurrent = CalculateRMSCurrentRectifierVinMin(channelNum);
            }


            Socket OutCapBulk = Channels.getSocket(channelNum, ElementRoles.CapacitorOutBulk);
            Socket OutCapCera = Channels.getSocket(channelNum, ElementRoles.CapacitorOutHighFreq);

            double outputCapCurrentVinMax = CalculateRMSCurrentForOutputCapVinMax(channelNum);
            double outputCapCurrentVinMin = CalculateRMSCurrentForOutputCapVinMin(channelNum);
            // The output-capacitor RMS currents at both input extremes are divided between the
            // bulk and high-frequency sockets, using the switching frequency from the design spec.
            CalculateOutputCapacitorRMSCurrents(channelNum, inputs.FrequencySwitching, OutCapBulk, OutCapCera, outputCapCurrentVinMax, outputCapCurrentVinMin);

            CalculateInputCapacitorRMSCurrents(channelNum, analyzingMultipleTimes, inputs, mosFetHiSocket, mosFetLoSocket, diodeSocket, diode);


            op.Success = true;
            return op;
        }
        #endregion Update_RMS_Calculations

        #region CalculateInputCapacitorRMSCurrents
        /// <summary>
        /// Finds the input voltage at which the input-capacitor RMS current is highest, then passes
        /// that operating point to the current-sharing step. Nothing is done when DesignID is
        /// missing or not positive, or when analyzingMultipleTimes is true.
        /// </summary>
        protected void CalculateInputCapacitorRMSCurrents( int channelNum, bool analyzingMultipleTimes, DesignInput inputs, Socket mosFetHiSocket, Socket mosFetLoSocket, Socket diodeSocket, Diode diode )
        {
            DesignInputChannel tempChannelInput = inputs.GetChannel(channelNum);
            Inductor inductor = (Inductor)Channels.getSocketComponent(channelNum, ElementRoles.Inductor);
            MosFET fetHi = (MosFET)Channels.getSocketComponent(channelNum, ElementRoles.MosFETHighSide);
            MosFET fetLo = (MosFET)Channels.getSocketComponent(channelNum, ElementRoles.MosFETLowSide);

            double inputHighFrequencyRipple =0;
            if (!DesignID.HasValue || DesignID <= 0)
                return;

            if (!analyzingMultipleTimes)
            {//analyze for 20 different points and find worst case as there is no real basic calculation to use
                double dutyMinVinMax = 0;
                double inductorPeakToPeakCurrentVinMax = 0;
                double vinDelta = 0;
                double resistanceMosFetLsTemp = 0;
                double resistanceMosFetHsTemp = 0;
                double vinTemp = 0;



                // A reversed range (VinMax below VinMin) is treated as a zero-width range, so it
                // takes the midpoint branch.
                vinDelta = tempChannelInput.VinMax - tempChannelInput.VinMin;
                if (vinDelta < 0)
                    vinDelta = 0;

                // A range of 1 V or less is judged at its midpoint only. For example, VinMin 11.5
                // V and VinMax 12 V give 11.75 V. This branch uses the resistances already stored
                // for VinMax instead of recalculating them for the midpoint voltage.
                if (vinDelta <= 1.0)
                {//analyze only at the middle of the input range
                    double vinMid = (tempChannelInput.VinMax + tempChannelInput.VinMin) / 2;
                    vinTemp = vinMid;
                    resistanceMosFetHsTemp = mosFetHiSocket.ActualCalulatedWithVinMax.Resistance;
                    if (_DesignCalcs.IsSynchronous)
                        resistanceMosFetLsTemp = mosFetLoSocket.ActualCalulatedWithVinMax.Resistance;
                    else
                        resistanceMosFetLsTemp = diodeSocket.ActualCalulatedWithVinMax.Resistance;

                    dutyMinVinMax = DutyCycleCalculation.CalculateDutyCycleMinWorst(inputs, Channels, channelNum, resistanceMosFetHsTemp, resistanceMosFetLsTemp, vinMid);
                    inductorPeakToPeakCurrentVinMax = dutyMinVinMax * (vinMid - tempChannelInput.Vout - tempChannelInput.IoutMax * (resistanceMosFetHsTemp + inductor.DCR)) / (inductor.Value * _DesignCalcs.FrequencySwitchingMin);
                    inputHighFrequencyRipple = SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInputCapacitor.RMSCurrentCapacitorInputCalculationBuck.CalculateRMSCurrentInputCaps(tempChannelInput.IoutMax, inductorPeakToPeakCurrentVinMax, dutyMinVinMax);
                }
                else if (vinDelta > 1.0)
                {//worse case input has not been analyzed and needs to be done as due to variations in fet resistance worst case may occur away from minimum or maximum input
                    // Wider ranges are sampled at 20 evenly spaced points from VinMin upward, in
                    // steps of one twentieth of the range. For example, VinMin 5 V and VinMax 25 V
                    // give 5, 6, …, 24 V, so the last sample falls one step below VinMax.
                    List<RMSPoint> testResults = new List<RMSPoint>();
                    for (int i = 0; i < 20; i++)
                    {
                        vinTemp = tempChannelInput.VinMin + (vinDelta / 20) * i;
                        if (vinTemp > tempChannelInput.VinMax)
                            vinTemp = tempChannelInput.VinMax;
                        else if (vinTemp < tempChannelInput.VinMin)
                            vinTemp = tempChannelInput.VinMin;

                        // At each sample point, the high-side on-resistance is recalculated from
                        // the gate voltage at that input, at the junction temperature stored for
                        // VinMax. This lets gate-drive variation move the worst case away from the
                        // ends of the range.
                        double gateVoltageHi = GateVoltageBehaviorHighSide.CaclulateGateVoltage(vinTemp);
                        string unitsOut;
                        resistanceMosFetHsTemp = fetHi.CalcMosFETRdson(gateVoltageHi, mosFetHiSocket.ActualCalulatedWithVinMax.JunctionTemperature, out unitsOut);

                        if (_DesignCalcs.IsSynchronous)
                        {
                            double gateVoltageLoa = GateVoltageBehaviorLowSide.CaclulateGateVoltage(vinTemp);
                            // With no low-side FET fitted, the resistance is taken as 0.2 divided
                            // by the rectifier RMS current at VinMin. A zero current gives a very
                            // large resistance instead of a division by zero.
                            if (fetLo != null && !fetLo.isEmpty())
                                resistanceMosFetLsTemp = fetLo.CalcMosFETRdson(gateVoltageLoa, mosFetLoSocket.ActualCalulatedWithVinMax.JunctionTemperature, out unitsOut);
                            else
                            {
                                double rds;
                                rds = RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMin(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);
                                resistanceMosFetLsTemp = (rds == 0) ? 100000000000.0 : 0.2 / rds;
                            }
                        }
                        else {
                            // With no diode fitted, the rectifier resistance is taken as 0.7
                            // divided by IoutMax. For example, IoutMax 2 A gives 0.35 Ω.
                            if (diode != null && !diode.isEmpty())
                                resistanceMosFetLsTemp = diodeSocket.ActualCalulatedWithVinMin.Resistance;
                            else
                                resistanceMosFetLsTemp = 0.7 / tempChannelInput.IoutMax;
                        }

                        dutyMinVinMax = DutyCycleCalculation.CalculateDutyCycleMinWorst(inputs, Channels, channelNum, resistanceMosFetHsTemp, resistanceMosFetLsTemp, vinTemp);
                        // Ripple from the buck relation ΔI = D·(Vin − Vout − Iout·(Rhigh + DCR)) /
                        // (L·fsw), using the minimum switching frequency. For example, D = 0.4,
                        // Vin = 12, Vout = 5, Iout = 2, R = 0.05, L = 10 µH and fsw = 300 kHz give
                        // about 0.92 A.
                        inductorPeakToPeakCurrentVinMax = dutyMinVinMax * (vinTemp - tempChannelInput.Vout - tempChannelInput.IoutMax * (resistanceMosFetHsTemp + inductor.DCR)) / (inductor.Value * _DesignCalcs.FrequencySwitchingMin);
                        // Each sample keeps its Vin, duty cycle and ripple alongside the RMS
                        // result, so the worst point's full operating conditions can be passed on.
                        RMSPoint tempResult = new RMSPoint();
                        tempResult.RMSValue = SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInputCapacitor.RMSCurrentCapacitorInputCalculationBuck.CalculateRMSCurrentInputCaps(tempChannelInput.IoutMax, inductorPeakToPeakCurrentVinMax, dutyMinVinMax);

                        tempResult.VinValue = vinTemp;
                        tempResult.DutyValue = dutyMinVinMax;
                        tempResult.ILppValue = inductorPeakToPeakCurrentVinMax;
                        testResults.Add(tempResult);
                    }
                    if (testResults.Count < 1)
                    {
                        inputHighFrequencyRipple = -1; vinTemp = -1; dutyMinVinMax = -1; inductorPeakToPeakCurrentVinMax = -1;
                    }
                    else
                    {
                        // After sorting, the last element is taken as the worst case, so which
                        // point is chosen depends on how RMSPoint orders itself.
                        testResults.Sort();
                        inputHighFrequencyRipple = testResults[testResults.Count - 1].RMSValue; vinTemp = testResults[testResults.Count - 1].VinValue; dutyMinVinMax = testResults[testResults.Count - 1].DutyValue; inductorPeakToPeakCurrentVinMax = testResults[testResults.Count - 1].ILppValue;

                    }
                }
                // Passes the chosen worst-case RMS current, Vin, duty cycle and ripple, together
                // with the design switching frequency, to the step that divides the current among
                // the input capacitors.
                CalculateInputCapacitorCurrentShare(channelNum, inputs.FrequencySwitching, inputHighFrequencyRipple, vinTemp, dutyMinVinMax, inductorPeakToPeakCurrentVinMax);
            }

        }
        #endregion
    }
}
