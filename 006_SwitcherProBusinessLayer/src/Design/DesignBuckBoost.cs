/*
 * Designs one converter channel whose single inductor may run as a buck at one end of the input
 * range and as a boost at the other. SetTopologyModeForVinMinAndVinMax compares VinMin and VinMax
 * with Vout and stores a topology for each operating point in the channel's calculation record.
 * Almost every override then reads those two flags and routes the work to either the buck strategy
 * objects in inherited fields or the boost ones held here. Results go into shared per-channel
 * sockets (inductor, FETs, diode, capacitors, sense resistor), so the duty-cycle and ripple update
 * must run before the RMS updates that read its duty cycles and peak-to-peak currents. Several
 * steps also write default values or newly created inductor parts into those sockets as a side
 * effect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Globalization;
using Microsoft.Win32;
using SwitcherPro.BusinessLayer.Mathematics;
using MelviDor.ModelLibrary;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentOutputCapacitor;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInputCapacitor;
using SwitcherPro.BusinessLayer.AnalogCalculations.OutputVoltageRipple;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Overrides the per-step design hooks of the base Design class. Each step is split into a
    /// VinMin part and a VinMax part, because the two operating points can need different formulas.
    /// </summary>
    public class DesignBuckBoost : Design 
    {

        /// <summary>
        /// This class will do the following Design
        ///     
        ///     * VinMin Operation (will use = Converter performs Boost Operation)
        ///     
        ///         * Calculate the Inductor
        ///         * Calculate the Switch FET 
        ///         * Calculate the Output Capacitors
        ///         * Calculate the Rectifier
        ///         * Calculate the Input Capacitors
        ///                 
        ///     * VinMax Operation (will use = Converter performs Buck Operation)
        ///     
        ///         * Calculate the Inductor
        ///         * Calculate the Switch FET
        ///         * Calculate the Output Capacitors
        ///         * Calculate the Rectifier (Optional)
        ///         * Calculate the Input Capacitors
        ///                
        ///     * Final Inductor (set to the lowest inductor found in the VinMax + VinMin section)                
        ///         
        /// </summary>   
        protected AnalogCalculations.InductorPeakToPeak.IInductorPeakToPeakCalculation IlppCalculationBoost;
        /// <summary>
        /// Boost counterparts of the inherited strategy fields (IlppCalculation,
        /// RMSSwitchCalculation and the rest), which the constructor fills with buck
        /// implementations. Each method below picks the buck or the boost member of a pair from the
        /// topology flag of the operating point it is working on.
        /// </summary>
        protected AnalogCalculations.RMSCurrentSwitch.IRMSCurrentSwitchCalculation RMSSwitchCalculationBoost;
        protected AnalogCalculations.RMSCurrentRectifier.IRMSCurrentRectifierCalculation RMSRectifierCalculationBoost;
        protected AnalogCalculations.RMSCurrentOutputCapacitor.IRMSCurrentCapacitorOutputCalculation RMSCurrentCapacitorOutputCalculationBoost;
        protected AnalogCalculations.RMSCurrentInductor.IRMSCurrentInductorCalculation RMSCurrentInductorCalculationBoost;
        protected AnalogCalculations.OutputVoltageRipple.IOutputRippleVoltageCalculation OutputRippleVoltageCalculationBoost;
        protected AnalogCalculations.DutyCycle.IDutyCycleCalculation DutyCycleCalculationBoost;
        protected AnalogCalculations.RMSCurrentInputCapacitor.IRMSCurrentCapacitorInputCalculation RMSCurrentCapacitorInputCalculationBoost;

        #region Constructor
        /// <summary>
        /// Pairs each inherited strategy field with a buck implementation and each field above with
        /// a boost implementation. No method in this class reassigns them, so these choices fix
        /// every buck and boost formula used. The frequency adjustment and the output bulk
        /// capacitor specification get general defaults that both modes share.
        /// </summary>
        public DesignBuckBoost()
        {
            IlppCalculation = new AnalogCalculations.InductorPeakToPeak.InductorPeakToPeakCalculationBuck();
            IlppCalculationBoost = new AnalogCalculations.InductorPeakToPeak.InductorPeakToPeakCalculationBoost();

            RMSCurrentCapacitorOutputCalculation = new AnalogCalculations.RMSCurrentOutputCapacitor.RMSCurrentCapacitorOutputCalculationBuck();
            RMSCurrentCapacitorOutputCalculationBoost = new AnalogCalculations.RMSCurrentOutputCapacitor.RMSCurrentCapacitorOutputCalculationBoost();

            RMSCurrentCapacitorInputCalculation = new AnalogCalculations.RMSCurrentInputCapacitor.RMSCurrentCapacitorInputCalculationBuck();
            RMSCurrentCapacitorInputCalculationBoost = new AnalogCalculations.RMSCurrentInputCapacitor.RMSCurrentCapacitorInputCalculationBoost();

            RMSSwitchCalculation = new AnalogCalculations.RMSCurrentSwitch.RMSCurrentSwitchCalculationBuck();
            RMSSwitchCalculationBoost = new AnalogCalculations.RMSCurrentSwitch.RMSCurrentSwitchCalculationBoost();

            RMSRectifierCalculation = new AnalogCalculations.RMSCurrentRectifier.RMSCurrentRectifierCalculationBuck();
            RMSRectifierCalculationBoost = new AnalogCalculations.RMSCurrentRectifier.RMSCurrentRectifierCalculationBoost();

            RMSCurrentInductorCalculation = new AnalogCalculations.RMSCurrentInductor.RMSCurrentInductorCalculationBuck();
            RMSCurrentInductorCalculationBoost = new AnalogCalculations.RMSCurrentInductor.RMSCurrentInductorCalculationBoost();

            OutputRippleVoltageCalculation = new AnalogCalculations.OutputVoltageRipple.OutputRippleVoltageCalculationBuck();
            OutputRippleVoltageCalculationBoost = new AnalogCalculations.OutputVoltageRipple.OutputRippleVoltageCalculationBoost();

            DutyCycleCalculation = new AnalogCalculations.DutyCycle.DutyCycleCalculationBuck();
            DutyCycleCalculationBoost = new AnalogCalculations.DutyCycle.DutyCycleCalculationBoost();

            FrequencyAdjustment = new AnalogCalculations.AdjustableSwitchingFrequency.SwitchingFrequencyAdjustmentDefault();

            PartSpecificationCapacitorOutputBulk = new PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorGeneral();         

        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Sets TopologyVinMin and TopologyVinMax based on Vin/Vout Relationship.
        /// </summary>
        public void SetTopologyModeForVinMinAndVinMax(DesignInput inputs, ElementChannels elChannels, int channelNum)
        {
            // get the input channel spec parameters            
            DesignInputChannel tempInputParam = inputs.GetChannel(channelNum);

            // get the design calculations            
            DesignChannelCalculation designCalc = elChannels.getCalculation(channelNum);


            // Vin equal to Vout counts as buck. Example: VinMin=3 V, VinMax=12 V, Vout=5 V gives
            // Boost at VinMin and Buck at VinMax, which is the mixed case that other methods treat
            // in their final else branches. The two tests at each point are exact complements, so
            // a flag is left unchanged only when a comparison involves NaN. The flags are stored
            // in the record returned by getCalculation, and later stages read them from there by
            // channel number.
            if (tempInputParam.VinMin >= tempInputParam.Vout)
            {
                designCalc.TopologyVinMin = ControllerTopologies.Buck;
            }
            else if (tempInputParam.VinMin < tempInputParam.Vout)
            {
                designCalc.TopologyVinMin = ControllerTopologies.Boost;
            }

            // if (VinMax >= Vout) then its Buck Mode
            if (tempInputParam.VinMax >= tempInputParam.Vout)
            {
                designCalc.TopologyVinMax = ControllerTopologies.Buck;
            }

            // if (VinMax < Vout) then its Boost Mode 
            else if (tempInputParam.VinMax < tempInputParam.Vout)
            {
                designCalc.TopologyVinMax = ControllerTopologies.Boost;
            }
        }

        /// <summary>
        /// Buck minimum inductance Vout·(Vin−Vout)/(Vin·f·0.3). Example: Vin=12 V, Vout=5 V, f=500
        /// kHz gives 35/1.8e6 ≈ 19.4 µH. A zero Vin or zero frequency returns -1 instead of
        /// dividing by zero. Vin below Vout gives a negative value.
        /// </summary>
        protected double _CalculateMinLBuck(double Vin, double Vout, double SwFreq)
        {
            if ((Vin * SwFreq) != 0)
                return ((Vout * (Vin - Vout)) / (Vin * SwFreq * 0.3));
            else
                return -1;
        }

        /// <summary>
        /// Boost minimum inductance Vin·(Vout−Vin)/(Vout·f·0.3). Example: Vin=5 V, Vout=12 V, f=500
        /// kHz gives 35/1.8e6 ≈ 19.4 µH. A zero Vout or zero frequency returns -1. Vin above Vout
        /// gives a negative value.
        /// </summary>
        protected double _CalculateMinLBoost(double Vin, double Vout, double SwFreq)
        {
            if ((Vout * SwFreq) != 0)
                return ((Vin * (Vout - Vin)) / (Vout * SwFreq * 0.3));
            else
                return -1;
        }

        /// <summary>
        /// Evaluates the formula that applies at each end of the input range and keeps the largest
        /// result, so the inductor meets both operating points. That value is then moved to a
        /// standard inductor value that is larger or equal. The method reads the spec from
        /// _DesignSpecToUse and the topology flags from the channel, so
        /// SetTopologyModeForVinMinAndVinMax must already have run for this channel.
        /// </summary>
        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {
            // establish instance variables
            DesignInput desIn = _DesignSpecToUse;
            DesignInputChannel desInCh = desIn.GetChannel(ChannelNum);

            // diff. Topologies
            SwitcherPro.BusinessLayer.Enumerations.ControllerTopologies designTopology_VinMin = this.Channels.getCalculation(ChannelNum).TopologyVinMin;
            SwitcherPro.BusinessLayer.Enumerations.ControllerTopologies designTopology_VinMax = this.Channels.getCalculation(ChannelNum).TopologyVinMax;

            // L1 and L2 hold buck results at VinMin and VinMax, and L3 and L4 hold boost results.
            // Any slot a branch does not fill stays 0 and still takes part in the comparisons
            // below, so a -1 from a zero denominator is compared against those zeros.
            double minInductorValue_L1 = 0;
            double minInductorValue_L2 = 0;

            double minInductorValue_L3 = 0;
            double minInductorValue_L4 = 0;


            // Buck
            if ((designTopology_VinMin == ControllerTopologies.Buck) && (designTopology_VinMax == ControllerTopologies.Buck))
            {
                // All-buck channel: the buck formula is evaluated at both input extremes.
                minInductorValue_L2 = _CalculateMinLBuck(desInCh.VinMax, desInCh.Vout, desIn.FrequencySwitching);
                minInductorValue_L1 = _CalculateMinLBuck(desInCh.VinMin, desInCh.Vout, desIn.FrequencySwitching);
            }

            // Boost
            else if ((designTopology_VinMin == ControllerTopologies.Boost)
                && (designTopology_VinMax == ControllerTopologies.Boost))
            {
                // All-boost channel: the boost formula is evaluated at both input extremes.
                minInductorValue_L4 = _CalculateMinLBoost(desInCh.VinMax, desInCh.Vout, desIn.FrequencySwitching);
                minInductorValue_L3 = _CalculateMinLBoost(desInCh.VinMin, desInCh.Vout, desIn.FrequencySwitching);
            }

            else
            { // assumes Buck(Vin=Vmax) and Boost(Vin=Vmin)

                // Mixed channel: only buck at VinMax and boost at VinMin are evaluated. Example
                // with VinMin=3 V, VinMax=12 V, Vout=5 V, f=500 kHz: L2 = 5·7/(12·500e3·0.3) ≈
                // 19.4 µH and L3 = 3·2/(5·500e3·0.3) = 8 µH. The 19.4 µH value wins before it is
                // rounded to a standard value.
                minInductorValue_L2 = _CalculateMinLBuck(desInCh.VinMax, desInCh.Vout, desIn.FrequencySwitching);
                minInductorValue_L3 = _CalculateMinLBoost(desInCh.VinMin, desInCh.Vout, desIn.FrequencySwitching);

            }

            // Find the Larger Value (minInductorValue_L3 or minInductorValue_L4)
            double inductorValueLarger = DesignCalculations.GetLarger(minInductorValue_L3, minInductorValue_L4);

            // Find the Larger Value (minInductorValue_L1 or minInductorValue_L2)
            double inductorValueLarger2 = DesignCalculations.GetLarger(minInductorValue_L1, minInductorValue_L2);

            // Find the Larger of Larger Values (Worst of the TWO VALUES)
            double zworstInductorVal = DesignCalculations.GetLarger(inductorValueLarger, inductorValueLarger2);

            // round to the nearest STANDARD Value.
            return DesignCalculations.FindStandardValueInductor(zworstInductorVal, SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindLargerOrEqual);
        }    

             #endregion


        #region External Methods

        /// <summary>
        /// Prepares the per-channel values that part selection needs, in a fixed order. The
        /// topology flags come first, followed by the base-class pre-calculation, then duty cycle
        /// and ripple, the crossover and LC targets, gate voltages, and finally the output
        /// capacitor type. The method returns a failed result at the first gate-voltage error and
        /// leaves the later steps undone. Otherwise it returns a success that carries a summary for
        /// the user.
        /// </summary>
        protected override OperationResult PreCalculate_Basic_Design_Information_For_Part_Selection(DesignInput theInputSpec, int ChannelNum)
        {
            //
            // set instance variables
            //
            DesignInput desIn = theInputSpec;
            DesignInputChannel desInCh = desIn.GetChannel(ChannelNum);
            DesignChannelCalculation designCalculation = this.Channels.getCalculation(ChannelNum);
            Socket designSocketInductor = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);

            // Must come before the base call and the branches below, all of which read
            // TopologyVinMin and TopologyVinMax.
            this.SetTopologyModeForVinMinAndVinMax(theInputSpec, this.Channels, ChannelNum);

            // Base Class Calcultions.
            base.PreCalculate_Basic_Design_Information_For_Part_Selection(theInputSpec, ChannelNum);

            // Only Calculae Duty Cychle if VinMin topology is Boost.
            if (designCalculation.TopologyVinMin == SwitcherPro.BusinessLayer.Enumerations.ControllerTopologies.Boost)
            {
                // UpdateDutyCycleAndIlpp handles both operating points in one call. Because it is
                // reached only through this test, when VinMin is buck neither point's duty cycle
                // or ripple is updated here.
                this.UpdateDutyCycleAndIlpp(ChannelNum);
            }

            // The crossover target depends only on the switching frequency. The LC target is
            // computed per channel.
            designCalculation.FreqCrossOverTarget = this.CalculateFrequencyCrossOverTarget(desIn.FrequencySwitching);
            designCalculation.FreqLCTarget = CalculateFrequencyLCTarget(ChannelNum);

            //
            // Calculate Starting INDUCTOR CURRENT inside this section:
            // (figure out what loading to use when Discontinuous is set.)
            //
            if (designCalculation.TopologyVinMin != ControllerTopologies.Buck)
            {
                // At each boost operating point, the minimum output current is set to half the
                // inductor ripple stored by the duty-cycle update. This replaces the value that
                // update chose, including the synchronous 0.001 A. Example: a 1.2 A peak-to-peak
                // ripple gives IoMinVinMin = 0.6 A.
                designCalculation.IoMinVinMin = 0.5 * designSocketInductor.ActualCalulatedWithVinMin.PeakToPeakCurrent;
            }

            if (designCalculation.TopologyVinMax != ControllerTopologies.Buck)
            {
                designCalculation.IoMinVinMax = 0.5 * designSocketInductor.ActualCalulatedWithVinMax.PeakToPeakCurrent;
            }

            // get the socket for his component
            Socket designSocketFETHighSide = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            Socket designSocketFETLowSide = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            Socket designSocketDiode = this.Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);


            // The high-side gate voltage is computed at both input extremes. After each call, -1
            // is checked as the failure value, and the first failure returns at once with a
            // message naming the FET side.
            designSocketFETHighSide.ActualCalulatedWithVinMax.GateVoltage = GateVoltageBehaviorHighSide.CaclulateGateVoltage(desInCh.VinMax);
            if (designSocketFETHighSide.ActualCalulatedWithVinMax.GateVoltage == -1)
            {
                return new OperationResult(false, "Gate Voltage Calculation for HighSide FET Failed");
            }

            designSocketFETHighSide.ActualCalulatedWithVinMin.GateVoltage = GateVoltageBehaviorHighSide.CaclulateGateVoltage(desInCh.VinMin);
            if (designSocketFETHighSide.ActualCalulatedWithVinMin.GateVoltage == -1)
            {
                return new OperationResult(false, "Gate Voltage Calculation for HighSide FET Failed");
            }

            // The low-side FET exists only in synchronous designs, so its gate voltages are
            // computed only then.
            if (_DesignCalcs.IsSynchronous == true)
            {
                designSocketFETLowSide.ActualCalulatedWithVinMax.GateVoltage = GateVoltageBehaviorLowSide.CaclulateGateVoltage(desInCh.VinMax);
                if (designSocketFETLowSide.ActualCalulatedWithVinMax.GateVoltage == -1)
                {
                    return new OperationResult(false, "Gate Voltage Calculation for LowSide FET Failed");
                }

                designSocketFETLowSide.ActualCalulatedWithVinMin.GateVoltage = GateVoltageBehaviorLowSide.CaclulateGateVoltage(desInCh.VinMin);
                if (designSocketFETLowSide.ActualCalulatedWithVinMin.GateVoltage == -1)
                {
                    return new OperationResult(false, "Gate Voltage Calculation for LowSide FET Failed");
                }
            }

            Socket designSocketOutCapBulk = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            // Copies the output capacitor type chosen in the spec into the bulk output socket's
            // target, where later part selection reads it.
            designSocketOutCapBulk.Target.TargetType = _DesignSpecToUse.OutputCapacitorTypes;

            OperationResult returnValue = new OperationResult(true, "Successfully Precalculated Basic Design Information.");
            returnValue.AddToUserMessage("DCM Mode = " + designCalculation.isDiscontinousCurrentMode);
            // Duty cycles are shown with two decimals. Frequencies are divided by 1000 and shown
            // as whole kHz, so 500000 Hz prints as "500 KHz". The ripple and IoutMin in this
            // summary are the VinMin values only.
            returnValue.AddToUserMessage("DutyMin = " + string.Format("{0:0.00}", designCalculation.DutyCycleMin));
            returnValue.AddToUserMessage("DutyMax = " + string.Format("{0:0.00}", designCalculation.DutyCycleMax));
            returnValue.AddToUserMessage("FreqCrossOverTarget = " + string.Format("{0:0}", designCalculation.FreqCrossOverTarget / 1000) + " KHz");
            returnValue.AddToUserMessage("Inductor Peak Peak Current = " + Formatter.ConvertToUserFriendlyValue(designSocketInductor.ActualCalulatedWithVinMin.PeakToPeakCurrent.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps));
            returnValue.AddToUserMessage("IoutMin = " + Formatter.ConvertToUserFriendlyValue(designCalculation.IoMinVinMin.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps));
            returnValue.AddToUserMessage("FreqSwitchingMin = " + string.Format("{0:0}", _DesignCalcs.FrequencySwitchingMin / 1000) + " KHz");
            return returnValue;
        }

        /// <summary>
        /// Runs the base checks first and returns their result unchanged if they fail. Otherwise it
        /// sets the topology flags for every output channel from _DesignSpecToUse. At each input
        /// extreme it then evaluates the ideal duty cycle with the buck or boost strategy that the
        /// flag selects. The result returned is the base result.
        /// </summary>
        protected override OperationResult DesignInputChecks()
        {
            // Start with a default result for design Input Checks.
            OperationResult result = new OperationResult(false, "");
            // Run the Base Class Design Input Checks
            result = base.DesignInputChecks();

            // If false, return the error.
            if (!result.Success)
                return result;

            DesignInput desIn = this._DesignSpecToUse;
            int numberOfOutputs = desIn.NumberOfOutputs;

            // Channels are numbered 0 to NumberOfOutputs−1. With zero outputs the loop does
            // nothing and the base result is returned.
            for (int channelNum = 0; channelNum < numberOfOutputs; channelNum++)
            {
                DesignInputChannel desInCh = desIn.GetChannel(channelNum);

                // Setting the flags here makes them available to every later per-channel step that
                // branches on them, even before pre-calculation runs.
                this.SetTopologyModeForVinMinAndVinMax(this._DesignSpecToUse, this.Channels, channelNum);
                if (this.Channels.getCalculation(channelNum).TopologyVinMin == ControllerTopologies.Buck)
                {  // BUCK: Vin = VinMin
                    DutyCycleCalculation.CalculateIdealDutyCycle(desInCh.Vout, desInCh.VinMin);
                }
                else
                {  // BOOST: Vin = VinMin
                    DutyCycleCalculationBoost.CalculateIdealDutyCycle(desInCh.Vout, desInCh.VinMin);
                }

                if (this.Channels.getCalculation(channelNum).TopologyVinMax == ControllerTopologies.Buck)
                {  // BUCK: Vin = VinMax
                    DutyCycleCalculation.CalculateIdealDutyCycle(desInCh.Vout, desInCh.VinMax);
                }
                else
                {  // BOOST: Vin = VinMax
                    DutyCycleCalculationBoost.CalculateIdealDutyCycle(desInCh.Vout, desInCh.VinMax);
                }

            }

            return result;
        }

        /// <summary>
        /// Function will calculate the Inductor RMS Current
        /// </summary>        
        protected override double CalculateRMSCurrentForInductorVinMax(int channelNum)
        {
            // Function contains the results
            double calculatedValue = 0.0;

            // Calculate this based on Input Conditions
            if ((Channels.getCalculation(channelNum).TopologyVinMax == ControllerTopologies.Boost))
            {
                // hardcoded to vinMax.
                double tempRMSSwitch = RMSSwitchCalculationBoost.CalculateRMSCurrentSwitchVinMax(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);
                // For a boost point, the inductor RMS is not taken from a strategy of its own.
                // CalculateInductorRMS derives it from the switch RMS and rectifier RMS computed
                // at VinMax.
                double tempRMSRectifier = RMSRectifierCalculationBoost.CalculateRMSCurrentRectifierVinMax(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);

                calculatedValue = RMSCurrentInductorCalculationBoost.CalculateInductorRMS(tempRMSSwitch, tempRMSRectifier);

            }
            else
            {
                // Buck (or any non-boost) point: the buck inductor strategy computes the VinMax
                // RMS directly.
                calculatedValue = RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMax(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);
            }

            return calculatedValue;
        }

        /// <summary>
        /// VinMin counterpart of the method above. It reads TopologyVinMin and, for boost, combines
        /// the VinMin switch and rectifier RMS. Both UpdateRMSCalculationsBoostVinMin and
        /// UpdateRMSCalculationsBuckVinMin call it to fill the inductor socket.
        /// </summary>
        protected override double CalculateRMSCurrentForInductorVinMin(int channelNum)
        {
            // Initialize Results
            double calculatedValue = 0.0;

            // Calculate this based on Input Conditions
            if ((Channels.getCalculation(channelNum).TopologyVinMin == ControllerTopologies.Boost))
            {
                // hardcoded to vinMin.
                double tempRMSSwitch = RMSSwitchCalculationBoost.CalculateRMSCurrentSwitchVinMin(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);
                double tempRMSRectifier = RMSRectifierCalculationBoost.CalculateRMSCurrentRectifierVinMin(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);

                calculatedValue = RMSCurrentInductorCalculationBoost.CalculateInductorRMS(tempRMSSwitch, tempRMSRectifier);
            }
            else
            {
                calculatedValue = RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMin(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);
            }
            // return the results
            return calculatedValue;
        }

        protected override double CalculateRMSCurrentRectifierVinMax(int channelNum)
        {
            // Calculate this based on Input Conditions
            if ((Channels.getCalculation(channelNum).TopologyVinMax == ControllerTopologies.Boost))
            {
                Inductor inductorElement = (Inductor)Channels.getSocketComponent(channelNum, ElementRoles.Inductor);
                DesignInputChannel desInCh = _DesignSpecToUse.GetChannel(channelNum);

                if (inductorElement == null)
                {
                    inductorElement = new Inductor();
                    inductorElement.DCR = 0.080;
                    inductorElement.Value = CalculateInductorTargetValue(channelNum, desInCh.IoutMax);
                    Channels.setSocketComponent(channelNum, ElementRoles.Inductor, inductorElement);
                }


                // Runs the boost rectifier strategy at VinMax; by this point the inductor socket
                // is known to hold a part.
                return RMSRectifierCalculationBoost.CalculateRMSCurrentRectifierVinMax(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);
            }
            else
            {
                return RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMax(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);
            }
        }

        protected override double CalculateRMSCurrentRectifierVinMin(int channelNum)
        {
            // Calculate this based on Input Conditions
            if ((Channels.getCalculation(channelNum).TopologyVinMin == ControllerTopologies.Boost))
            {
                DesignInputChannel desInCh = _DesignSpecToUse.GetChannel(channelNum);

                Inductor inductorElement = (Inductor)Channels.getSocketComponent(channelNum, ElementRoles.Inductor);
                if (inductorElement == null)
                {
                    inductorElement = new Inductor();
                    inductorElement.DCR = 0.08;
                    inductorElement.Value = CalculateInductorTargetValue(channelNum, desInCh.IoutMax);
                    Channels.setSocketComponent(channelNum, ElementRoles.Inductor, inductorElement);

                }

                return RMSRectifierCalculationBoost.CalculateRMSCurrentRectifierVinMin(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);
            }
            else
            {
                return RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMin(_DesignSpecToUse, _DesignCalcs, Channels, channelNum);
            }
        }

        /// <summary>
        /// Picks the input capacitor RMS formula at VinMax from TopologyVinMax. Any flag other than
        /// Boost falls back to the buck equation.
        /// </summary>
        protected override double CalculateRMSCurrentForInputCapVinMax(int ChannelNum)
        {
            if ((Channels.getCalculation(ChannelNum).TopologyVinMax == ControllerTopologies.Boost))
            {
                return RMSCurrentCapacitorInputCalculationBoost.CalculateRMSCurrentCapacitorInputVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
            else
            {
                // by default use the Buck Input Capacitor Equation
                return RMSCurrentCapacitorInputCalculation.CalculateRMSCurrentCapacitorInputVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
        }

        /// <summary>
        /// Same choice at VinMin, driven by TopologyVinMin.
        /// </summary>
        protected override double CalculateRMSCurrentForInputCapVinMin(int ChannelNum)
        {
            if ((Channels.getCalculation(ChannelNum).TopologyVinMin == ControllerTopologies.Boost))
            {
                return RMSCurrentCapacitorInputCalculationBoost.CalculateRMSCurrentCapacitorInputVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
            else
            {
                // by default use the Buck Input Capacitor Equation
                return RMSCurrentCapacitorInputCalculation.CalculateRMSCurrentCapacitorInputVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
        }

        /// <summary>
        /// Output capacitor RMS at VinMax uses the boost or buck strategy according to
        /// TopologyVinMax.
        /// </summary>
        protected override double CalculateRMSCurrentForOutputCapVinMax(int ChannelNum)
        {
            if ((Channels.getCalculation(ChannelNum).TopologyVinMax == ControllerTopologies.Boost))
            {
                return RMSCurrentCapacitorOutputCalculationBoost.CalculateRMSCurrentCapacitorOutputVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
            else
            {
                // by default use the Buck Output Capacitor Equation
                return RMSCurrentCapacitorOutputCalculation.CalculateRMSCurrentCapacitorOutputVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
        }

        /// <summary>
        /// Output capacitor RMS at VinMin uses the boost or buck strategy according to
        /// TopologyVinMin.
        /// </summary>
        protected override double CalculateRMSCurrentForOutputCapVinMin(int ChannelNum)
        {
            if ((Channels.getCalculation(ChannelNum).TopologyVinMin == ControllerTopologies.Boost))
            {
                return RMSCurrentCapacitorOutputCalculationBoost.CalculateRMSCurrentCapacitorOutputVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
            else
            {
                // by default use the Buck Output Capacitor Equation
                return RMSCurrentCapacitorOutputCalculation.CalculateRMSCurrentCapacitorOutputVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
        }

        /// <summary>
        /// Output voltage ripple at VinMin comes from the boost or buck ripple strategy according
        /// to TopologyVinMin.
        /// </summary>
        protected override double AnalysisCalculateVoRippleMin(int ChannelNum)
        {
            if ((Channels.getCalculation(ChannelNum).TopologyVinMin == ControllerTopologies.Boost))
            {
                return OutputRippleVoltageCalculationBoost.CalculateOutputRippleVoltageVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
            else
            {
                return OutputRippleVoltageCalculation.CalculateOutputRippleVoltageVinMin(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
        }

        /// <summary>
        /// Output voltage ripple at VinMax comes from the boost or buck ripple strategy according
        /// to TopologyVinMax.
        /// </summary>
        protected override double AnalysisCalculateVoRippleMax(int ChannelNum)
        {
            if ((Channels.getCalculation(ChannelNum).TopologyVinMax == ControllerTopologies.Boost))
            {
                return OutputRippleVoltageCalculationBoost.CalculateOutputRippleVoltageVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);

            }
            else
            {
                return OutputRippleVoltageCalculation.CalculateOutputRippleVoltageVinMax(_DesignSpecToUse, _DesignCalcs, Channels, ChannelNum);
            }
        }

        /// <summary>
        /// Return an Operation Result if duty Cycle Update Fails.
        /// </summary>        
        protected OperationResult UpdateDutyCycleAndIlppBuckVinMin(int ChannelNum)
        {
            // Get Design Specs
            DesignInput desIn = _DesignSpecToUse;
            // Buck operating point at VinMin. The method computes the maximum duty cycle, the
            // inductor ripple at VinMin and the minimum output current for that point. It stores
            // them in the channel calculation and the inductor socket, and UpdateDutyCycleAndIlpp
            // calls it. It returns a failed result at the first invalid value, and anything
            // already stored stays in place.
            DesignInputChannel desInCh = desIn.GetChannel(ChannelNum);

            // Aliases for readability.
            double dutyMax, mosFetResHigh, mosFetResLow;

            Socket designSocketFETHighSide = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            Resistor designSocketResSense = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense);

            // Fills both FET resistances; only mosFetResHigh is passed to the duty and ripple
            // strategies below.
            this.GetLowSideResitanceForChannel(ChannelNum, out mosFetResHigh, out mosFetResLow);
            // A missing or empty sense resistor is treated as 0 Ω.
            double ResSenseVal = 0;
            if (designSocketResSense == null)
                ResSenseVal = 0;
            else if (designSocketResSense.isEmpty())
                ResSenseVal = 0;
            else
                ResSenseVal = designSocketResSense.Value;


            Socket designSocketInductor = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            //
            // Calculate Duty Cycle Max
            dutyMax = DutyCycleCalculation.CalculateDutyCycleMax(desIn, Channels, ChannelNum, designSocketFETHighSide.ActualCalulatedWithVinMin.Resistance, mosFetResHigh);
            DesignChannelCalculation tempDesignCalculation = this.Channels.getCalculation(ChannelNum);
            // The duty cycle must lie in (0, 1]. Anything outside that range fails before
            // DutyCycleMax is written, so the stored value keeps its earlier contents.
            if ((dutyMax > 1) || (dutyMax <= 0))
            {
                return new OperationResult(false, "Calculation for Max Duty Cycle Failed.");
            }
            else
            {
                tempDesignCalculation.DutyCycleMax = dutyMax;
            }
            //
            //
            //
            double ilpp;
            //
            // Calculate Inductor Peak to Peak value
            //
            if (tempDesignCalculation.DutyCycleMax == 1)
            {
                // A duty cycle of exactly 1 leaves no off-time, so the ripple is set to 0 without
                // calling the ripple strategy.
                ilpp = 0;
            }
            else
            {
                ilpp = IlppCalculation.CalculateIlppVinMin(desIn, this._DesignCalcs, this.Channels, ChannelNum, designSocketFETHighSide.ActualCalulatedWithVinMin.Resistance,
                    mosFetResHigh, ResSenseVal);
                // A zero or negative ripple is reported as an output current that is too high for
                // this duty cycle. An infinite ripple fails with a separate message.
                if (ilpp <= 0)
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed. Iout (output current) is too high at this duty cycle.");
                }

                if (Double.IsInfinity(ilpp))
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed");
                }
            }
            //
            // store in inductor
            //
            designSocketInductor.ActualCalulatedWithVinMin.PeakToPeakCurrent = ilpp;

            // Minimum output current rules. A synchronous design uses a fixed 0.001 A. If IoutMax
            // is below half the ripple, the converter is forced into DCM with IoutMax/2. Otherwise
            // it uses half the ripple. Examples: ripple 1.2 A with IoutMax 0.4 A gives 0.2 A, and
            // with IoutMax 2 A it gives 0.6 A.
            if (_DesignCalcs.IsSynchronous == true)
            {
                tempDesignCalculation.IoMinVinMin = 0.0010;
            }
            else if (desInCh.IoutMax < (ilpp / 2.0))
            {
                //force into DCM
                tempDesignCalculation.IoMinVinMin = (desInCh.IoutMax / 2);
            }
            else
            {
                tempDesignCalculation.IoMinVinMin = ilpp / 2.0;
            }

            return new OperationResult(true, "passed duty cycle update (Buck)");
        }


        /// <summary>
        /// Return an Operation Result if duty Cycle Update Fails.
        /// </summary>
        protected OperationResult UpdateDutyCycleAndIlppBuckVinMax(int ChannelNum)
        {
            //Design calc

            DesignInput desIn = _DesignSpecToUse;
            // Buck operating point at VinMax. The method computes the minimum duty cycle and the
            // VinMax ripple and stores them. It then sets IoMinVinMax by the same rules as the
            // VinMin routine and recomputes the minimum duty cycle with the worst-case routine,
            // which needs that IoMin.
            DesignInputChannel desInCh = desIn.GetChannel(ChannelNum);

            // Aliases for readability.
            double dutyMax, mosFetResHigh, mosFETResLow;

            Socket highSideSocketMosFET = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            Resistor designSocketResSense = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense);

            this.GetLowSideResitanceForChannel(ChannelNum, out mosFETResLow, out mosFetResHigh);
            double ResSenseVal = 0;
            if (designSocketResSense == null)
                ResSenseVal = 0;
            else if (designSocketResSense.isEmpty())
                ResSenseVal = 0;
            else
                ResSenseVal = designSocketResSense.Value;

            Socket designSocketInductor = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);

            DesignChannelCalculation tempDesignCalculation = this.Channels.getCalculation(ChannelNum);
            //
            // Calculate Duty Cycle Min
            //
            dutyMax = DutyCycleCalculation.CalculateDutyCycleMin(desIn, Channels, ChannelNum, highSideSocketMosFET.ActualCalulatedWithVinMax.Resistance, mosFetResHigh);
            // The same (0, 1] range check as the VinMin routine, applied to the minimum duty
            // cycle; on failure DutyCycleMin is left unchanged.
            if ((dutyMax > 1) || (dutyMax <= 0))
            {
                return new OperationResult(false, "Calculation for Min Duty Cycle Failed.");
            }
            else
            {
                tempDesignCalculation.DutyCycleMin = dutyMax;
            }
            //
            //
            //
            double ilpp;
            //
            // Calculate Inductor Peak to Peak value
            //
            if (tempDesignCalculation.DutyCycleMin == 1)
            {
                // A duty cycle of exactly 1 gives zero ripple without calling the ripple strategy.
                ilpp = 0;
            }
            else
            {
                ilpp = IlppCalculation.CalculateIlppVinMax(desIn, this._DesignCalcs, this.Channels, ChannelNum, highSideSocketMosFET.ActualCalulatedWithVinMax.Resistance,
                    mosFetResHigh, ResSenseVal);
                // A zero or negative ripple fails as an output current that is too high. An
                // infinite ripple fails separately.
                if (ilpp <= 0)
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed. Iout (output current) is too high at this duty cycle.");
                }

                if (Double.IsInfinity(ilpp))
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed");

                }
            }

            //
            // store in inductor
            //
            designSocketInductor.ActualCalulatedWithVinMax.PeakToPeakCurrent = ilpp;

            // A synchronous design uses 0.001 A. If IoutMax is below half the ripple, the
            // converter is forced into DCM with IoutMax/2. Otherwise it uses half the ripple.
            if (_DesignCalcs.IsSynchronous == true)
            {
                tempDesignCalculation.IoMinVinMax = 0.0010;
            }
            else if (desInCh.IoutMax < (ilpp / 2.0))
            {
                //force into DCM
                tempDesignCalculation.IoMinVinMax = (desInCh.IoutMax / 2);
            }
            else
            {
                tempDesignCalculation.IoMinVinMax = ilpp / 2.0;
            }

            //
            // Determine DutyCycleMin again with the reset value for Iout Min
            //
            dutyMax = DutyCycleCalculation.CalculateDutyCycleMinWorst(desIn, Channels, ChannelNum, highSideSocketMosFET.ActualCalulatedWithVinMax.Resistance, mosFetResHigh);
            // This step must stay after IoMinVinMax is stored, because the worst-case minimum duty
            // cycle is computed again from it. A result outside (0, 1] fails here even though the
            // ripple and IoMin have already been saved.
            if ((dutyMax > 1) || (dutyMax <= 0))
            {
                return new OperationResult(false, "Calculation for Min Duty Cycle Failed.");
            }
            else
            {
                tempDesignCalculation.DutyCycleMin = dutyMax;
            }


            return new OperationResult(true, "passed duty cycle update (Buck)");
        }


        /// <summary>
        /// Return an Operation Result if duty Cycle Update Fails.
        /// </summary>
        protected OperationResult UpdateDutyCycleAndIlppBoostVinMin(int ChannelNum)
        {
            //Design calc

            DesignInput desIn = _DesignSpecToUse;
            // Boost operating point at VinMin. The method fills in defaults for values that have
            // not been entered yet, making sure the channel has an inductor. It then computes the
            // maximum duty cycle and the VinMin ripple and sets IoMinVinMin. It stores into the
            // sockets it reads from, so its defaults remain visible to every later step.
            DesignInputChannel desInCh = _DesignSpecToUse.GetChannel(ChannelNum);

            // Local Variables
            double dutyMax, mosFetResHigh, mosFetResLow, mosFETResLow;
            double vout, vinMin, vinMax, ioutMax, FrequencySwitching;
            double _DiodeVoltage;
            double inductorResistance;
            double inductance;
            //
            // Get Socket; Does it have a value?
            //
            Socket designSocketDiode = this.Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            Socket mosFetHighSide = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            Resistor currentSenseRes = (Resistor)(Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense));
            Inductor indElement = (Inductor)(Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor));
            //

            vout = desInCh.Vout;
            vinMax = desInCh.VinMax;
            vinMin = desInCh.VinMin;
            ioutMax = desInCh.IoutMax;
            FrequencySwitching = _DesignSpecToUse.FrequencySwitching;
            //
            // Mosfet Resistance
            //
            this.GetLowSideResitanceForChannel(ChannelNum, out mosFetResHigh, out mosFetResLow);
            // Unlike the buck routines, a missing sense resistor is assumed to be 0.01 Ω here;
            // only an empty component counts as 0 Ω.
            double ResSenseVal = 0;
            if (currentSenseRes == null)
                ResSenseVal = 0.01;
            else if (currentSenseRes.isEmpty())
                ResSenseVal = 0;
            else
                ResSenseVal = currentSenseRes.Value;

            // A zero on-resistance at either input extreme is replaced by 0.010 Ω and written back
            // to the high-side socket, so later steps read this default too.
            if (mosFetHighSide.ActualCalulatedWithVinMax.Resistance == 0.00)
                mosFetHighSide.ActualCalulatedWithVinMax.Resistance = 0.010;

            if (mosFetHighSide.ActualCalulatedWithVinMin.Resistance == 0.00)
                mosFetHighSide.ActualCalulatedWithVinMin.Resistance = 0.010;

            // mosFETResLow takes the high-side on-resistance at VinMin. It is passed as the switch
            // resistance to the boost duty and ripple strategies below.
            if (mosFetHighSide != null)
            {
                double mosFetHighSideRds = mosFetHighSide.ActualCalulatedWithVinMax.Resistance;
                mosFETResLow = mosFetHighSide.ActualCalulatedWithVinMin.Resistance;
            }
            else
                mosFETResLow = 0.100;

            // A diode socket with a zero voltage at either extreme is given 0.200 V and keeps it.
            // This makes the values valid for the RMS step, which reads the diode voltage in
            // non-synchronous designs.
            if (designSocketDiode != null)
            {
                //
                // assign valid if not previously entered
                //
                if (designSocketDiode.ActualCalulatedWithVinMax.Voltage == 0.00)
                    designSocketDiode.ActualCalulatedWithVinMax.Voltage = 0.200;

                if (designSocketDiode.ActualCalulatedWithVinMin.Voltage == 0.00)
                    designSocketDiode.ActualCalulatedWithVinMin.Voltage = 0.200;


                double diodeHighSideVin = designSocketDiode.ActualCalulatedWithVinMax.Voltage;
                _DiodeVoltage = designSocketDiode.ActualCalulatedWithVinMin.Voltage;
            }

            // With no inductor placed, a 1 µH, 0.08 Ω part is created and stored in the channel.
            // The RMS routines read the inductor's DCR and value directly, so they rely on this
            // part being there.
            if (indElement == null)
            {
                //
                // there has to be an inductor if there is no diode
                //
                inductance = 1e-6;
                inductorResistance = 0.08;
                indElement = new Inductor();
                indElement.DCR = inductorResistance;
                indElement.Value = inductance;
                this.Channels.setSocketComponent(ChannelNum, ElementRoles.Inductor, indElement);
            }
            else
            {
                inductance = indElement.Value;
                inductorResistance = indElement.DCR;
            }

            //
            // Calculate Duty Cycle Max
            //
            //
            if (vout > vinMin)
                dutyMax = DutyCycleCalculationBoost.CalculateDutyCycleMax(desIn, Channels, ChannelNum, mosFETResLow, ResSenseVal);
            else
                dutyMax = 1.0;

            DesignChannelCalculation designChannelCalcs = this.Channels.getCalculation(ChannelNum);
            // The boost duty formula is used only when Vout exceeds VinMin. Otherwise the duty
            // cycle is 1.0, which the ripple step turns into zero ripple. As in the buck routines,
            // a value outside (0, 1] fails before DutyCycleMax is written.
            if ((dutyMax > 1) || (dutyMax <= 0))
            {
                return new OperationResult(false, "Calculation for Max Duty Cycle Failed.");
            }
            else
            {
                designChannelCalcs.DutyCycleMax = dutyMax;

            }
            //
            //
            //
            double ilpp;
            //
            // Calculate Inductor Peak to Peak value
            //

            if (designChannelCalcs.DutyCycleMax == 1)
            {
                ilpp = 0;
            }
            else
            {
                ilpp = IlppCalculationBoost.CalculateIlppVinMin(desIn, this._DesignCalcs, this.Channels, ChannelNum, mosFETResLow, mosFetResHigh,
                    ResSenseVal);

                // At this point a negative ripple is clamped to 0 instead of failing, while an
                // infinite one still fails. A clamped ripple then gives IoMinVinMin = 0 in the
                // non-synchronous branches below.
                if (ilpp < 0)
                {
                    ilpp = 0.0;
                }
                else if (Double.IsInfinity(ilpp))
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed");
                }


            }


            //
            // store in inductor
            //
            Socket designSocketInductor = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            designSocketInductor.ActualCalulatedWithVinMin.PeakToPeakCurrent = ilpp;

            // The same minimum-current rules as the buck routines: 0.001 A when synchronous,
            // IoutMax/2 when IoutMax is below half the ripple, otherwise half the ripple.
            if (_DesignCalcs.IsSynchronous == true)
            {
                designChannelCalcs.IoMinVinMin = 0.0010;
            }
            else if (ioutMax < (ilpp / 2.0))
            {
                //force into DCM
                designChannelCalcs.IoMinVinMin = (ioutMax / 2);
            }
            else
            {
                designChannelCalcs.IoMinVinMin = ilpp / 2.0;
            }

            return new OperationResult(true, "passed duty cycle update (Boost)");
        }


        protected OperationResult UpdateDutyCycleAndIlppBoostVinMax(int ChannelNum)
        {
            //Design calc
            DesignInput desIn = _DesignSpecToUse;
            DesignInputChannel desInCh = _DesignSpecToUse.GetChannel(ChannelNum);

            // Local Variables
            double dutyMax, mosFetResHigh, mosFETResLow;
            double vout, vinMin, vinMax, ioutMax, FrequencySwitching;
            double _DiodeVoltage;
            double inductorResistance;
            double inductance;
            double mosFetHighSideRds;
            //
            // Get Socket; Does it have a value?
            //
            Socket designSocketDiode = this.Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            Socket mosFetHighSide = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            Resistor currentSenseRes = (Resistor)(Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense));
            Inductor indElement = (Inductor)(Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor));
            //


            vout = desInCh.Vout;
            vinMax = desInCh.VinMax;
            vinMin = desInCh.VinMin;
            ioutMax = desInCh.IoutMax;
            FrequencySwitching = _DesignSpecToUse.FrequencySwitching;
            //
            // Mosfet Resistance
            //
            this.GetLowSideResitanceForChannel(ChannelNum, out mosFetResHigh, out mosFETResLow);
            // A missing sense resistor is again assumed to be 0.010 Ω; an empty one counts as 0 Ω.
            double ResSenseVal = 0;
            if (currentSenseRes == null)
                ResSenseVal = 0.010;
            else if (currentSenseRes.isEmpty())
                ResSenseVal = 0;
            else
                ResSenseVal = currentSenseRes.Value;

            if (mosFetHighSide.ActualCalulatedWithVinMax.Resistance == 0.00)
                mosFetHighSide.ActualCalulatedWithVinMax.Resistance = 0.010;

            if (mosFetHighSide.ActualCalulatedWithVinMin.Resistance == 0.00)
                mosFetHighSide.ActualCalulatedWithVinMin.Resistance = 0.010;

            // The switch resistance for this point is the high-side on-resistance at VinMax,
            // falling back to 0.100 Ω when no socket is returned.
            if (mosFetHighSide != null)
            {
                mosFetHighSideRds = mosFetHighSide.ActualCalulatedWithVinMax.Resistance;
            }
            else
                mosFetHighSideRds = 0.100;

            if (designSocketDiode != null)
            {
                //
                // assign valid if not previously entered
                //
                if (designSocketDiode.ActualCalulatedWithVinMax.Voltage == 0.00)
                    designSocketDiode.ActualCalulatedWithVinMax.Voltage = 0.200;

                if (designSocketDiode.ActualCalulatedWithVinMin.Voltage == 0.00)
                    designSocketDiode.ActualCalulatedWithVinMin.Voltage = 0.200;



                double diodeHighSideVin = designSocketDiode.ActualCalulatedWithVinMax.Voltage;
                _DiodeVoltage = designSocketDiode.ActualCalulatedWithVinMin.Voltage;
            }

            if (indElement == null)
            {
                //
                // there has to be an inductor if there is no diode
                //
                inductance = 1e-6;
                inductorResistance = 0.08;
                indElement = new Inductor();
                indElement.DCR = inductorResistance;
                indElement.Value = inductance;
                this.Channels.setSocketComponent(ChannelNum, ElementRoles.Inductor, indElement);
            }
            else
            {
                inductance = indElement.Value;
                inductorResistance = indElement.DCR;
            }

            //
            // Calculate Duty Cycle Min
            //

            if (vout > vinMax)
                dutyMax = DutyCycleCalculationBoost.CalculateDutyCycleMin(desIn, Channels, ChannelNum, mosFetHighSideRds, ResSenseVal);
            else
                dutyMax = 1.0;



            DesignChannelCalculation tempDesignCalculation = this.Channels.getCalculation(ChannelNum);
            // The boost duty formula is used only when Vout exceeds VinMax; otherwise the duty
            // cycle is 1.0 and the ripple is zero. The value is stored as DutyCycleMin because
            // VinMax is the high-input end of the range.
            if ((dutyMax > 1) || (dutyMax <= 0))
            {
                return new OperationResult(false, "Calculation for Min Duty Cycle Failed.");
            }
            else
            {
                tempDesignCalculation.DutyCycleMin = dutyMax;
            }
            //
            //
            //
            double ilpp;
            //
            // Calculate Inductor Peak to Peak value
            //
            if (tempDesignCalculation.DutyCycleMin == 1)
            {
                ilpp = 0;
            }
            else
            {
                ilpp = IlppCalculationBoost.CalculateIlppVinMax(desIn, this._DesignCalcs, this.Channels, ChannelNum, mosFetHighSideRds, mosFETResLow,
                    ResSenseVal);

                // Unlike the VinMin boost routine, a negative ripple here is reported as a failure
                // rather than clamped.
                if (ilpp < 0)
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed. Iout (output current) is too high at this duty cycle.");
                }
                else if (Double.IsInfinity(ilpp))
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed");
                }
            }
            //
            // store in inductor
            //
            Socket designSocketInductor = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            designSocketInductor.ActualCalulatedWithVinMax.PeakToPeakCurrent = ilpp;

            // Minimum current at VinMax: 0.001 A when synchronous, IoutMax/2 when IoutMax is below
            // half the ripple, otherwise half the ripple.
            if (_DesignCalcs.IsSynchronous == true)
            {
                tempDesignCalculation.IoMinVinMax = 0.0010;
            }
            else if (ioutMax < (ilpp / 2.0))
            {
                //force into DCM
                tempDesignCalculation.IoMinVinMax = (ioutMax / 2);
            }
            else
            {
                tempDesignCalculation.IoMinVinMax = ilpp / 2.0;
            }


            return new OperationResult(true, "passed duty cycle update (Boost)");
        }

        /// <summary>
        /// Return an Operation Result if duty Cycle Update Fails.
        /// </summary>
        protected override OperationResult UpdateDutyCycleAndIlpp(int channelNum)
        {
            // Runs the VinMin update and then the VinMax update, each with the buck or boost
            // routine its flag selects. Both always run, even if the first fails, so the second
            // still writes its values. Success is true only if both succeed, and the two messages
            // are joined directly with no separator.
            OperationResult tempResult1, tempResult2;
            if (this.Channels.getCalculation(channelNum).TopologyVinMin == ControllerTopologies.Boost)
            {
                tempResult1 = this.UpdateDutyCycleAndIlppBoostVinMin(channelNum);
            }
            else
            {
                tempResult1 = this.UpdateDutyCycleAndIlppBuckVinMin(channelNum);
            }

            if (this.Channels.getCalculation(channelNum).TopologyVinMax == ControllerTopologies.Boost)
            {
                tempResult2 = this.UpdateDutyCycleAndIlppBoostVinMax(channelNum);
            }
            else
            {
                tempResult2 = this.UpdateDutyCycleAndIlppBuckVinMax(channelNum);
            }


            OperationResult tempResult = new OperationResult();
            tempResult.Success = tempResult1.Success && tempResult2.Success;
            tempResult.UserMessage = tempResult1.UserMessage + tempResult2.UserMessage;

            return tempResult;
        }



        protected override OperationResult UpdateRMSCalculations(int channelNum, bool AnalyzingMultipleTimes)
        {
            // Same dispatch pattern for the RMS updates, and both parts always run. Because VinMin
            // runs first, worst-case values refreshed during the VinMin pass compare against
            // VinMax results from the previous run. The VinMax pass then compares against the
            // fresh VinMin values.
            OperationResult tempResult1, tempResult2;

            if (this.Channels.getCalculation(channelNum).TopologyVinMin == SwitcherPro.BusinessLayer.Enumerations.ControllerTopologies.Boost)
            {
                tempResult1 = this.UpdateRMSCalculationsBoostVinMin(channelNum, AnalyzingMultipleTimes);
            }
            else
            {
                tempResult1 = this.UpdateRMSCalculationsBuckVinMin(channelNum, AnalyzingMultipleTimes);
            }

            if (this.Channels.getCalculation(channelNum).TopologyVinMax == SwitcherPro.BusinessLayer.Enumerations.ControllerTopologies.Boost)
            {
                tempResult2 = this.UpdateRMSCalculationsBoostVinMax(channelNum, AnalyzingMultipleTimes);
            }
            else
            {
                tempResult2 = this.UpdateRMSCalculationsBuckVinMax(channelNum, AnalyzingMultipleTimes);
            }


            OperationResult tempResult = new OperationResult();
            tempResult.Success = tempResult1.Success && tempResult2.Success;
            tempResult.UserMessage = tempResult1.UserMessage + tempResult2.UserMessage;

            return tempResult;
        }

        protected OperationResult UpdateRMSCalculationsBoostVinMin(int ChannelNum, bool AnalyzingMultipleTimes)
        {
            // Boost RMS update at VinMin. It expects the inductor socket to hold a part, because
            // DCR and value are read without a null check. It also expects the VinMin ripple and
            // DutyCycleMax stored by UpdateDutyCycleAndIlppBoostVinMin. It writes VinMin RMS
            // currents for the switch, rectifier, inductor, capacitors and sense resistor, and
            // refreshes each one's worst-case value.
            OperationResult OpResult = new OperationResult();
            //
            //

            DesignInput desIn = _DesignSpecToUse;
            DesignInputChannel desInCh = desIn.GetChannel(ChannelNum);
            double slopeCurrent;
            double fallTime;
            double ioffset;
            Socket designSocketInductor = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            Inductor inductor = (Inductor)(Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor));

            DesignChannelCalculation designCalc = this.Channels.getCalculation(ChannelNum);
            // The off-time slope uses the voltage of the part that conducts during off-time: the
            // low-side FET in a synchronous design and the diode otherwise, both taken at VinMin.
            if (_DesignCalcs.IsSynchronous == true)
            {
                slopeCurrent = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(desInCh.VinMin, desInCh.Vout, desInCh.IoutMax, designCalc.DutyCycleMax, inductor.DCR, inductor.Value, Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMin.Voltage);
            }
            else
            {
                slopeCurrent = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(desInCh.VinMin, desInCh.Vout, desInCh.IoutMax, designCalc.DutyCycleMax, inductor.DCR, inductor.Value, Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier).ActualCalulatedWithVinMin.Voltage);
            }

            // Fall time comes from the VinMin ripple and that slope. The offset comes from VinMin,
            // IoutMax, the maximum duty cycle and the ripple. Together they feed the rectifier RMS
            // below.
            fallTime = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.CalculateCurrentFallTime(designSocketInductor.ActualCalulatedWithVinMin.PeakToPeakCurrent, slopeCurrent);
            ioffset = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.IoffsetBoost(desInCh.VinMin, desInCh.IoutMax, designCalc.DutyCycleMax, designSocketInductor.ActualCalulatedWithVinMin.PeakToPeakCurrent);

            //
            // get the socket
            //
            Socket designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            designSocketFET_High.ActualCalulatedWithVinMin.RMSCurrent =
                this.RMSSwitchCalculationBoost.CalculateRMSCurrentSwitchVinMin(desIn, this._DesignCalcs, this.Channels, ChannelNum);

            Socket designSocketFET_Low = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            Socket designSocketDiode = this.Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            // The rectifier RMS is computed once and stored in whichever socket conducts during
            // off-time, so only one of the two sockets changes.
            double rectifierRMSVinMin = AnalogCalculations.RMSCurrentRectifier.RMSCurrentRectifierCalculationBoost.CalculateRMSCurrentRectifier(slopeCurrent, fallTime, ioffset, desIn.FrequencySwitching);
            //
            // set the rms current value            
            if (_DesignCalcs.IsSynchronous == true)
            {
                designSocketFET_Low.ActualCalulatedWithVinMin.RMSCurrent = rectifierRMSVinMin;
            }
            else
            {
                designSocketDiode.ActualCalulatedWithVinMin.RMSCurrent = rectifierRMSVinMin;
            }

            //
            // set the inductor rms current value
            //
            designSocketInductor.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentForInductorVinMin(ChannelNum);

            // The worst-case inductor RMS is the larger of the current VinMin value and whatever
            // VinMax value the socket already holds.
            designSocketInductor.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(designSocketInductor.ActualCalulatedWithVinMax.RMSCurrent, designSocketInductor.ActualCalulatedWithVinMin.RMSCurrent);

            //
            // the Output Capacitor RMS Section
            //

            Socket socketOutputCapBulk = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);

            socketOutputCapBulk.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentForOutputCapVinMin(ChannelNum);

            socketOutputCapBulk.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketOutputCapBulk.ActualCalulatedWithVinMax.RMSCurrent, socketOutputCapBulk.ActualCalulatedWithVinMin.RMSCurrent);

            //
            // the Input - Capacitor
            //

            Socket socketInputCapBulk = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInBulk);
            // The bulk input capacitor socket is optional, so it is updated only when the channel
            // has one.
            if (socketInputCapBulk != null)
            {
                socketInputCapBulk.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentForInputCapVinMin(ChannelNum);
                socketInputCapBulk.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketInputCapBulk.ActualCalulatedWithVinMax.RMSCurrent, socketInputCapBulk.ActualCalulatedWithVinMin.RMSCurrent);

            }

            Socket socketInputCapHF = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);

            // The high-frequency input capacitor gets the same VinMin input RMS as the bulk one.
            socketInputCapHF.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentForInputCapVinMin(ChannelNum);
            socketInputCapHF.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketInputCapHF.ActualCalulatedWithVinMax.RMSCurrent, socketInputCapHF.ActualCalulatedWithVinMin.RMSCurrent);

            Socket socketResSense = this.Channels.getSocket(
                ChannelNum, ElementRoles.ResistorCurrentSense);

            if (socketResSense != null)
            {
                // The sense resistor is given the high-side switch RMS just computed, and its
                // worst-case value is refreshed.
                socketResSense.ActualCalulatedWithVinMin.RMSCurrent = designSocketFET_High.ActualCalulatedWithVinMin.RMSCurrent;
                socketResSense.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketResSense.ActualCalulatedWithVinMax.RMSCurrent, socketResSense.ActualCalulatedWithVinMin.RMSCurrent);
            }

            // This routine reports success unconditionally; it has no failure path of its own.
            OpResult.Success = true;

            return OpResult;
        }


        /// <summary>
        /// Mirror of the VinMin boost routine at VinMax. It uses DutyCycleMin, the VinMax voltages
        /// and the VinMax ripple, writes only VinMax fields, and refreshes every worst-case value
        /// it touches. It has the same requirement that an inductor part is present.
        /// </summary>
        protected OperationResult UpdateRMSCalculationsBoostVinMax(int ChannelNum, bool AnalyzingMultipleTimes)
        {
            OperationResult OpResult = new OperationResult();
            DesignInput desIn = _DesignSpecToUse;
            DesignInputChannel desInCh = desIn.GetChannel(ChannelNum);
            double slopeCurrent;
            double fallTime;
            double ioffset = 0;
            Socket designSocketInductor = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            Inductor inductor = (Inductor)(Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor));

            DesignChannelCalculation designCalc = this.Channels.getCalculation(ChannelNum);
            if (_DesignCalcs.IsSynchronous == true)
            {
                // The off-time slope at VinMax uses the low-side FET voltage when synchronous and
                // the diode voltage otherwise.
                slopeCurrent = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(desInCh.VinMax, desInCh.Vout, desInCh.IoutMax, designCalc.DutyCycleMin, inductor.DCR, inductor.Value, Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMax.Voltage);
            }
            else
            {
                slopeCurrent = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(desInCh.VinMax, desInCh.Vout, desInCh.IoutMax, designCalc.DutyCycleMin, inductor.DCR, inductor.Value, Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier).ActualCalulatedWithVinMax.Voltage);
            }

            fallTime = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.CalculateCurrentFallTime(designSocketInductor.ActualCalulatedWithVinMax.PeakToPeakCurrent, slopeCurrent);
            ioffset = AnalogCalculations.GenericRMSCurrentHelper.RMSCurrentHelper.IoffsetBoost(desInCh.VinMax, desInCh.IoutMax, designCalc.DutyCycleMin, designSocketInductor.ActualCalulatedWithVinMax.PeakToPeakCurrent);

            //
            // get the socket
            //
            Socket designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            designSocketFET_High.ActualCalulatedWithVinMax.RMSCurrent =
                this.RMSSwitchCalculationBoost.CalculateRMSCurrentSwitchVinMax(desIn, this._DesignCalcs, this.Channels, ChannelNum);

            Socket designSocketFET_Low = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            Socket designSocketDiode = this.Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            // One rectifier RMS result, stored in the low-side FET or diode socket depending on
            // whether the design is synchronous.
            double rectifierRMS = AnalogCalculations.RMSCurrentRectifier.RMSCurrentRectifierCalculationBoost.CalculateRMSCurrentRectifier(slopeCurrent, fallTime, ioffset, desIn.FrequencySwitching);
            //
            // set the rms current value            
            if (_DesignCalcs.IsSynchronous == true)
            {
                designSocketFET_Low.ActualCalulatedWithVinMax.RMSCurrent = rectifierRMS;
            }
            else
            {
                designSocketDiode.ActualCalulatedWithVinMax.RMSCurrent = rectifierRMS;
            }
            //
            // set the inductor rms current value
            //
            designSocketInductor.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentForInductorVinMax(ChannelNum);
            designSocketInductor.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(designSocketInductor.ActualCalulatedWithVinMax.RMSCurrent, designSocketInductor.ActualCalulatedWithVinMin.RMSCurrent);

            //
            // the Output Capacitor RMS Section
            //

            Socket socketOutputCapBulk = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);

            socketOutputCapBulk.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentForOutputCapVinMax(ChannelNum);
            socketOutputCapBulk.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketOutputCapBulk.ActualCalulatedWithVinMax.RMSCurrent, socketOutputCapBulk.ActualCalulatedWithVinMin.RMSCurrent);

            //
            // the Input - Capacitor
            //

            Socket socketInputCapBulk = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInBulk);
            if (socketInputCapBulk != null)
            {
                socketInputCapBulk.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentForInputCapVinMax(ChannelNum);
                socketInputCapBulk.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketInputCapBulk.ActualCalulatedWithVinMax.RMSCurrent, socketInputCapBulk.ActualCalulatedWithVinMin.RMSCurrent);
            }

            Socket socketInputCapHF = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);
            socketInputCapHF.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentForInputCapVinMax(ChannelNum);
            socketInputCapHF.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketInputCapHF.ActualCalulatedWithVinMax.RMSCurrent, socketInputCapHF.ActualCalulatedWithVinMin.RMSCurrent);

            Socket socketResSense = this.Channels.getSocket(
                ChannelNum, ElementRoles.ResistorCurrentSense);

            if (socketResSense != null)
            {
                // The sense resistor gets the VinMax high-side switch RMS.
                socketResSense.ActualCalulatedWithVinMax.RMSCurrent = designSocketFET_High.ActualCalulatedWithVinMax.RMSCurrent;
                socketResSense.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketResSense.ActualCalulatedWithVinMax.RMSCurrent, socketResSense.ActualCalulatedWithVinMin.RMSCurrent);
            }

            OpResult.Success = true;

            return OpResult;
        }

        /// <summary>
        /// Buck RMS update at VinMax. It fills the VinMax inductor, high-side FET, rectifier and
        /// output capacitor values through the overridable helpers, then the input capacitor
        /// values. This routine does not refresh the inductor and FET worst-case fields.
        /// </summary>
        protected OperationResult UpdateRMSCalculationsBuckVinMax(int ChannelNum, bool AnalyzingMultipleTimes)
        {
            OperationResult OpResult = new OperationResult();

            DesignInput desIn = _DesignSpecToUse;
            DesignInputChannel desInCh = desIn.GetChannel(ChannelNum);
            //
            // the Inductor Section
            //

            Socket designSocketInductor = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            designSocketInductor.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentForInductorVinMax(ChannelNum);

            //
            // the FET RMS Section(s) - just one VinMax Instance 
            //

            Socket designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            MosFET designMosFETRMS = (MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide);
            designSocketFET_High.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentSwitchVinMax(ChannelNum);

            //
            // get the rectifier rms values
            //
            Socket designSocketFET_Low = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            MosFET designMosFETRMS_Low = (MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETLowSide);
            Socket designSocketDiode = this.Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            Diode diode = (Diode)Channels.getSocketComponent(ChannelNum, ElementRoles.DiodeRectifier);
            // A synchronous design stores the rectifier RMS in the low-side FET socket. A
            // non-synchronous one stores it in the diode socket only if a diode part is placed, so
            // with no diode nothing is written.
            if (_DesignCalcs.IsSynchronous == true)
            {
                designSocketFET_Low.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentRectifierVinMax(ChannelNum);
            }
            else if (diode != null)
            {
                designSocketDiode.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentRectifierVinMax(ChannelNum);
            }


            //
            // the Output Capacitor RMS Section
            //

            Socket socketOutputCapBulk = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);

            socketOutputCapBulk.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentForOutputCapVinMax(ChannelNum);
            socketOutputCapBulk.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketOutputCapBulk.ActualCalulatedWithVinMax.RMSCurrent, socketOutputCapBulk.ActualCalulatedWithVinMin.RMSCurrent);

            //
            // the Input - Capacitor
            //

            Socket socketInputCapHF = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);
            Capacitor hfInputCapElement = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorInHighFreq);


            Socket socketInputCapBulk = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInBulk);
            Capacitor bulkInputCapElement = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorInBulk);


            // All case considerations.
            // This FIELD has the word "single" but add the same loss to the ESR of the multiple caps
            if (DesignID != null && DesignID > 0 && AnalyzingMultipleTimes == true)
            {
                // When the design has a positive DesignID and is being analysed repeatedly, the
                // VinMax input RMS also sets the conduction loss of each placed, non-empty input
                // capacitor as I²·MaxESR. Example: 2 A through 0.01 Ω gives 0.04 W.
                double worstCaseRMSInput = this.CalculateRMSCurrentForInputCapVinMax(ChannelNum);
                socketInputCapHF.ActualCalulatedWithVinMax.RMSCurrent = worstCaseRMSInput;
                if (hfInputCapElement != null && !hfInputCapElement.isEmpty())
                    socketInputCapHF.ActualCalulatedWithVinMax.Loss = worstCaseRMSInput * worstCaseRMSInput * hfInputCapElement.MaxESR;

                if (bulkInputCapElement != null && !bulkInputCapElement.isEmpty())
                    socketInputCapBulk.ActualCalulatedWithVinMax.Loss = worstCaseRMSInput * worstCaseRMSInput * bulkInputCapElement.MaxESR;
            }
            // The high-frequency input RMS at VinMax is assigned on every call, whether or not the
            // block above ran.
            socketInputCapHF.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentForInputCapVinMax(ChannelNum);

            if (socketInputCapBulk != null)
            {
                socketInputCapBulk.ActualCalulatedWithVinMax.RMSCurrent = this.CalculateRMSCurrentForInputCapVinMax(ChannelNum);
            }

            OpResult.Success = true;

            return OpResult;
        }


        /// <summary>
        /// Buck RMS update at VinMin. It fills the VinMin inductor, high-side FET, rectifier and
        /// output capacitor values. All input capacitor work sits under the positive-DesignID
        /// check. During repeated analysis it recomputes the VinMax input RMS and losses as the
        /// VinMax routine does. Otherwise it sweeps Vin to find the worst-case input capacitor RMS,
        /// then stores the VinMin input RMS.
        /// </summary>
        protected OperationResult UpdateRMSCalculationsBuckVinMin(int ChannelNum, bool AnalyzingMultipleTimes)
        {
            OperationResult OpResult = new OperationResult();

            DesignInput desIn = _DesignSpecToUse;
            DesignInputChannel desInCh = desIn.GetChannel(ChannelNum);
            //
            // the Inductor Section
            //

            Socket designSocketInductor = this.Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            designSocketInductor.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentForInductorVinMin(ChannelNum);

            //
            // the FET RMS Section(s) - just one VinMax Instance 
            //

            Socket designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            MosFET designMosFETRMS = (MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide);
            designSocketFET_High.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentSwitchVinMin(ChannelNum);

            //
            // get the rectifier rms values
            //
            Socket designSocketFET_Low = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            MosFET designMosFETRMS_Low = (MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETLowSide);
            Socket designSocketDiode = this.Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            Diode diode = (Diode)Channels.getSocketComponent(ChannelNum, ElementRoles.DiodeRectifier);
            if (_DesignCalcs.IsSynchronous == true)
            {
                designSocketFET_Low.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentRectifierVinMin(ChannelNum);
            }
            else if (diode != null)
            {
                designSocketDiode.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentRectifierVinMin(ChannelNum);
            }


            //
            // the Output Capacitor RMS Section
            //

            Socket socketOutputCapBulk = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);

            socketOutputCapBulk.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentForOutputCapVinMin(ChannelNum);
            socketOutputCapBulk.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(socketOutputCapBulk.ActualCalulatedWithVinMax.RMSCurrent, socketOutputCapBulk.ActualCalulatedWithVinMin.RMSCurrent);

            //
            // the Input - Capacitor
            //

            Socket socketInputCapHF = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);
            Capacitor hfInputCapElement = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorInHighFreq);


            Socket socketInputCapBulk = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInBulk);
            Capacitor bulkInputCapElement = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorInBulk);


            // All case considerations.
            // This FIELD has the word "single" but add the same loss to the ESR of the multiple caps
            if (DesignID != null && DesignID > 0)
            {
                // The repeated-analysis branch writes VinMax fields even though this is the VinMin
                // routine, and it leaves the VinMin input values as they were.
                if (AnalyzingMultipleTimes == true)
                {
                    double worstCaseRMSInput = this.CalculateRMSCurrentForInputCapVinMax(ChannelNum);

                    socketInputCapHF.ActualCalulatedWithVinMax.RMSCurrent = worstCaseRMSInput;
                    if (hfInputCapElement != null && !hfInputCapElement.isEmpty())
                        socketInputCapHF.ActualCalulatedWithVinMax.Loss = worstCaseRMSInput * worstCaseRMSInput * hfInputCapElement.MaxESR;

                    if (bulkInputCapElement != null && !bulkInputCapElement.isEmpty())
                        socketInputCapBulk.ActualCalulatedWithVinMax.Loss = worstCaseRMSInput * worstCaseRMSInput * bulkInputCapElement.MaxESR;


                }
                else
                {
                    //
                    // sweep vin and find the RMS and calculation values
                    //
                    double duty = 0, ILpp = 0, fetHighRes = 0, fetLowRes = 0;
                    Inductor inductor = (Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);
                    // The input range width is clamped at 0 so that an inverted range behaves like
                    // a single voltage.
                    double delVin = desInCh.VinMax - desInCh.VinMin;
                    if (delVin < 0)
                        delVin = 0;

                    // For a range of 1 V or less, a single point at the midpoint is used. Example:
                    // VinMin=11.5 V, VinMax=12 V gives 11.75 V. It uses the VinMax-side
                    // resistances already stored in the sockets.
                    if (delVin <= 1)
                    {
                        //
                        // fixed RMS current
                        //
                        double vinVal = (desInCh.VinMax + desInCh.VinMin) / 2.0;

                        fetHighRes = designSocketFET_High.ActualCalulatedWithVinMax.Resistance;
                        if (_DesignCalcs.IsSynchronous == true)
                        {
                            // The low-side resistance comes from the low-side FET socket when
                            // synchronous, otherwise from the diode socket's resistance.
                            fetLowRes = designSocketFET_Low.ActualCalulatedWithVinMax.Resistance;
                        }
                        else
                        {
                            fetLowRes = designSocketDiode.ActualCalulatedWithVinMax.Resistance;
                        }

                        // This overload of the worst-case minimum duty takes an explicit Vin, so
                        // the duty cycle matches the point being evaluated.
                        duty = DutyCycleCalculation.CalculateDutyCycleMinWorst(desIn, Channels, ChannelNum, fetHighRes, fetLowRes, vinVal);
                        // Ripple estimate for this sweep point: ILpp = D*(Vin - Vout -
                        // IoutMax*(Rhigh + DCR)) / (L * FrequencySwitchingMin). It uses the lowest
                        // switching frequency, so the result is the largest ripple. Example:
                        // D=0.5, Vin=12, Vout=5, Iout=2, Rhigh=0.01, DCR=0.08, L=10e-6, f=500e3
                        // gives 0.5*(7-0.18)/5 ≈ 0.68 A.
                        ILpp = duty * (vinVal - desInCh.Vout - (desInCh.IoutMax * (fetHighRes + inductor.DCR))) / (inductor.Value * this._DesignCalcs.FrequencySwitchingMin);
                        // The worst-case fields of the HF input socket record the RMS together
                        // with the Vin, duty cycle and ripple that produced it.
                        socketInputCapHF.WorstCaseRMS.RMSCurrent = AnalogCalculations.RMSCurrentInputCapacitor.RMSCurrentCapacitorInputCalculationBuck.CalculateRMSCurrentInputCaps(
                           desInCh.IoutMax, ILpp, duty);
                        socketInputCapHF.WorstCaseRMS.Vin = vinVal;
                        socketInputCapHF.WorstCaseRMS.DutyCycle = duty;
                        socketInputCapHF.WorstCaseRMS.PeakToPeakCurrent = ILpp;

                    }
                    else if (delVin > 1)
                    {
                        double vinVal = 0;
                        //
                        // 
                        //
                        List<RMSPoint> Vals = new List<RMSPoint>();

                        // Twenty evenly spaced points from VinMin upward, each step delVin/20
                        // wide, so VinMax itself is not sampled. Example: VinMin=5 V, VinMax=25 V
                        // gives 5, 6, … 24 V. The clamp keeps each point inside the range.
                        for (int i = 0; i < 20; i++)
                        {
                            vinVal = desInCh.VinMin + ((delVin / 20) * i);
                            if (vinVal > desInCh.VinMax)
                                vinVal = desInCh.VinMax;
                            else if (vinVal < desInCh.VinMin)
                                vinVal = desInCh.VinMin;

                            // The high-side on-resistance is recalculated for the gate voltage
                            // available at this Vin, at the junction temperature stored for
                            // VinMax.
                            double gateVoltageHighSide = GateVoltageBehaviorHighSide.CaclulateGateVoltage(vinVal);

                            string OutTypeMOSFET;

                            fetHighRes = designMosFETRMS.CalcMosFETRdson(gateVoltageHighSide, designSocketFET_High.ActualCalulatedWithVinMax.JunctionTemperature
                                , out OutTypeMOSFET);

                            if (_DesignCalcs.IsSynchronous == true)
                            {
                                //
                                // adjust the LS RDS for the new Vgate.
                                //

                                double gateVoltageLowSide = GateVoltageBehaviorLowSide.CaclulateGateVoltage(vinVal);
                                // A placed low-side FET gets its on-resistance at the low-side
                                // gate voltage for this Vin.
                                if (designMosFETRMS_Low != null && !designMosFETRMS_Low.isEmpty())
                                {
                                    fetLowRes = designMosFETRMS_Low.CalcMosFETRdson(gateVoltageLowSide, designSocketFET_Low.ActualCalulatedWithVinMax.JunctionTemperature,
                                        out OutTypeMOSFET);
                                }
                                else
                                {
                                    // With no low-side part, an equivalent resistance is derived
                                    // as 0.2 divided by the buck rectifier RMS at VinMin. Example:
                                    // 2 A gives 0.1 Ω. A zero RMS gives 1e11 Ω instead of a
                                    // division by zero.
                                    double tempCalc = (this.RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMin(_DesignSpecToUse, this._DesignCalcs, this.Channels, ChannelNum));
                                    fetLowRes = (tempCalc == 0) ? 0.100e12 : (0.2 / tempCalc);
                                }
                            }
                            else
                            {
                                if (diode != null && !diode.isEmpty())
                                {
                                    // A placed diode uses the resistance stored in its socket at
                                    // VinMin.
                                    fetLowRes = designSocketDiode.ActualCalulatedWithVinMin.Resistance;
                                }
                                else
                                {
                                    // With no diode placed, the resistance is 0.700 divided by
                                    // IoutMax. Example: IoutMax=2 A gives 0.35 Ω. A zero IoutMax
                                    // would give an infinite resistance.
                                    double _DiodeVoltage = 0.700;
                                    fetLowRes = _DiodeVoltage / desInCh.IoutMax;
                                }

                            }

                            // Duty cycle and ripple for this sweep point, using the same ripple
                            // expression as the single-point case.
                            duty = DutyCycleCalculation.CalculateDutyCycleMinWorst(desIn, this.Channels, ChannelNum, fetHighRes, fetLowRes, vinVal);
                            ILpp = duty * (vinVal - desInCh.Vout - (desInCh.IoutMax * (fetHighRes + inductor.DCR))) / (inductor.Value * this._DesignCalcs.FrequencySwitchingMin);

                            RMSPoint tempResult = new RMSPoint();
                            // Each point keeps its RMS together with the Vin, duty cycle and
                            // ripple, so the worst one can be reported in full.
                            tempResult.RMSValue = AnalogCalculations.RMSCurrentInputCapacitor.RMSCurrentCapacitorInputCalculationBuck.CalculateRMSCurrentInputCaps(
                                desInCh.IoutMax, ILpp, duty);
                            tempResult.VinValue = vinVal;
                            tempResult.DutyValue = duty;
                            tempResult.ILppValue = ILpp;
                            Vals.Add(tempResult);
                        }

                        if (Vals.Count < 1)
                        {
                            // Sets every worst-case field to -1 when no points were collected.
                            socketInputCapHF.WorstCaseRMS.RMSCurrent = -1;
                            socketInputCapHF.WorstCaseRMS.Vin = -1;
                            socketInputCapHF.WorstCaseRMS.DutyCycle = -1;
                            socketInputCapHF.WorstCaseRMS.PeakToPeakCurrent = -1;
                        }
                        else
                        {

                            // Sorting uses RMSPoint's own ordering, and the last element after
                            // sorting supplies the worst-case RMS, Vin and duty cycle.
                            Vals.Sort();
                            socketInputCapHF.WorstCaseRMS.RMSCurrent = Vals[Vals.Count - 1].RMSValue;
                            socketInputCapHF.WorstCaseRMS.Vin = Vals[Vals.Count - 1].VinValue;
                            socketInputCapHF.WorstCaseRMS.DutyCycle = Vals[Vals.Count - 1].DutyValue;
                            socketInputCapHF.WorstCaseRMS.PeakToPeakCurrent = ILpp;

                        }

                    }

                    //
                    // set to medium value too
                    //
                    socketInputCapHF.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentForInputCapVinMin(ChannelNum);



                    // The optional bulk input socket gets the same VinMin input RMS as the HF
                    // socket just above.
                    if (socketInputCapBulk != null)
                    {
                        socketInputCapBulk.ActualCalulatedWithVinMin.RMSCurrent = this.CalculateRMSCurrentForInputCapVinMin(ChannelNum);

                    }

                }
            }
            // This routine reports success unconditionally.
            OpResult.Success = true;

            return OpResult;
        }

        protected override OperationResult UpdateVoltageCalculations(int ChannelNum)
        {
            // Sets voltage targets for the switching parts and capacitors of one channel from the
            // peak input and output voltages. The target for each FET and diode depends on whether
            // the channel is all-buck, all-boost or mixed. The method writes only to sockets that
            // exist and always reports success.
            OperationResult OpResult = new OperationResult();
            //
            // update the voltage calculations for all of the components (same for all channels)
            //
            Socket designSocketFET_High;
            SwitcherPro.BusinessLayer.Enumerations.ControllerTopologies topologyVinmin = this.Channels.getCalculation(ChannelNum).TopologyVinMin;
            SwitcherPro.BusinessLayer.Enumerations.ControllerTopologies topologyVinmax = this.Channels.getCalculation(ChannelNum).TopologyVinMax;

            // Peak voltages come from base-class helpers and feed every target below.
            double peakInputVoltage = this.CalculatePeakInputVoltage(ChannelNum);
            double peakOutputVoltage = this.CalculatePeakOutputVoltage(ChannelNum);

            #region FETS
            designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            if (designSocketFET_High != null)
            {
                // The high-side FET sees the input voltage in an all-buck channel and the output
                // voltage in an all-boost channel. In the mixed case it must withstand the larger
                // of the two.
                if ((topologyVinmax == topologyVinmin) && (topologyVinmax == ControllerTopologies.Buck))
                {
                    this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).Target.VoltageMax = peakInputVoltage;
                }
                else if ((topologyVinmax == topologyVinmin) && (topologyVinmax == ControllerTopologies.Boost))
                {
                    this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).Target.VoltageMax = peakOutputVoltage;
                }
                else //assumes buck vinMax, boost vinMin
                {
                    this.Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide).Target.VoltageMax = DesignCalculations.GetLarger(peakInputVoltage, peakOutputVoltage);
                }
            }

            // The same local socket variable is reused for each socket in turn; from this point on
            // it holds the low-side FET.
            designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            if (designSocketFET_High != null)
            {
                // In an all-buck channel the low-side FET is rated for the peak input voltage, and
                // in an all-boost channel for the peak output voltage.
                if ((topologyVinmax == topologyVinmin) && (topologyVinmax == ControllerTopologies.Buck))
                {
                    designSocketFET_High.Target.VoltageMax = peakInputVoltage;
                }
                else if ((topologyVinmax == topologyVinmin) && (topologyVinmax == ControllerTopologies.Boost))
                {
                    designSocketFET_High.Target.VoltageMax = peakOutputVoltage;
                }
                else // assumes buck vinMax, boost vinMin
                {
                    designSocketFET_High.Target.VoltageMax = DesignCalculations.GetLarger(peakInputVoltage, peakInputVoltage);
                }
            }

            // The diode socket uses the same buck and boost choices as the low-side FET.
            designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            if (designSocketFET_High != null)
            {
                if ((topologyVinmax == topologyVinmin) && (topologyVinmax == ControllerTopologies.Buck))
                {
                    designSocketFET_High.Target.VoltageMax = peakInputVoltage;
                }
                else if ((topologyVinmax == topologyVinmin) && (topologyVinmax == ControllerTopologies.Boost))
                {
                    designSocketFET_High.Target.VoltageMax = peakOutputVoltage;
                }
                else // assumes buck vinMax, boost vinMin
                {
                    designSocketFET_High.Target.VoltageMax = DesignCalculations.GetLarger(peakInputVoltage, peakInputVoltage);
                }
            }
            #endregion FETS

            #region   Capacitors
            //
            double targetOutputCapacitorRating = Capacitor.FindReasonableVoltageRatingForVoltage(peakOutputVoltage);

            // Each output capacitor socket (high-frequency, bulk, extra bulk) gets the peak output
            // voltage, a rating target chosen once by FindReasonableVoltageRatingForVoltage, and
            // ceramic derating set for that voltage.
            designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutHighFreq);
            if (designSocketFET_High != null)
            {
                designSocketFET_High.Target.VoltageMax = peakOutputVoltage;
                designSocketFET_High.Target.VoltageRatingTarget = targetOutputCapacitorRating;
                designSocketFET_High.SetCeramicCapDerating(peakOutputVoltage);
            }

            designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
            if (designSocketFET_High != null)
            {
                designSocketFET_High.Target.VoltageMax = peakOutputVoltage;
                designSocketFET_High.Target.VoltageRatingTarget = targetOutputCapacitorRating;
                designSocketFET_High.SetCeramicCapDerating(peakOutputVoltage);
            }

            designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulkExtra);
            if (designSocketFET_High != null)
            {
                designSocketFET_High.Target.VoltageMax = peakOutputVoltage;
                designSocketFET_High.Target.VoltageRatingTarget = targetOutputCapacitorRating;
                designSocketFET_High.SetCeramicCapDerating(peakOutputVoltage);
            }

            // The input capacitor rating target is chosen once from the peak input voltage and
            // shared by both input sockets.
            double targetInputCapacitorRating = Capacitor.FindReasonableVoltageRatingForVoltage(peakInputVoltage);



            // The high-frequency and bulk input capacitor sockets get the peak input voltage, the
            // shared rating target and derating for that voltage.
            designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInHighFreq);
            if (designSocketFET_High != null)
            {
                designSocketFET_High.Target.VoltageMax = peakInputVoltage;
                designSocketFET_High.Target.VoltageRatingTarget = targetInputCapacitorRating;
                designSocketFET_High.SetCeramicCapDerating(peakInputVoltage);
            }

            designSocketFET_High = this.Channels.getSocket(ChannelNum, ElementRoles.CapacitorInBulk);
            if (designSocketFET_High != null)
            {
                designSocketFET_High.Target.VoltageMax = peakInputVoltage;
                designSocketFET_High.Target.VoltageRatingTarget = targetInputCapacitorRating;
                designSocketFET_High.SetCeramicCapDerating(peakInputVoltage);
            }

            #endregion Capacitors

            // This routine has no failure path, so success is reported unconditionally.
            OpResult.Success = true;

            return OpResult;
        }



        /// <summary>
        /// Decoupling for this topology does no per-channel work; it returns success with a message
        /// that starts with a newline.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            return new OperationResult(true, "\nDecouple Complete.");
        }

        #endregion External Methods

    } // end class
}
