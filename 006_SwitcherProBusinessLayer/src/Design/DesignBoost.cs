/*
 * Runs the per-channel design calculations for a step-up (boost) converter on top of the inherited
 * design flow. The constructor plugs boost-specific calculation objects into the inherited slots,
 * and the overrides call them channel by channel.
 * PreCalculate_Basic_Design_Information_For_Part_Selection runs UpdateDutyCycleAndIlpp, which
 * writes duty cycles into the channel's calculation record and ripple currents into the inductor
 * socket. UpdateRMSCalculations later reads those stored values back to fill RMS currents for the
 * switch, rectifier, inductor, capacitors and sense resistor, and UpdateVoltageCalculations fills
 * voltage targets. All results pass through shared state in Channels, _DesignCalcs,
 * _DesignSpecToUse and _Controller, so the duty update must run before any RMS step.
 */
using System;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

using JalroBex.ProTools.Elements;
using JalroBex.ProTools.PartsLibrary;

using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency;
using SwitcherPro.BusinessLayer.AnalogCalculations.DutyCycle;
using SwitcherPro.BusinessLayer.AnalogCalculations.GenericRMSCurrentHelper;
using SwitcherPro.BusinessLayer.AnalogCalculations.InductorPeakToPeak;
using SwitcherPro.BusinessLayer.AnalogCalculations.OutputVoltageRipple;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInputCapacitor;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentOutputCapacitor;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentRectifier;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentSwitch;
using SwitcherPro.BusinessLayer.AnalogCalculations.DiodeLoss;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;



namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Boost variant of Design: inherited driver code calls these overrides, and each one reads the
    /// channel spec and writes its results into that channel's sockets and calculation record
    /// instead of returning them.
    /// </summary>
    public class DesignBoost : global::SwitcherPro.BusinessLayer.Design.Design
    {
        /// <summary>
        /// Each inherited calculation slot gets its boost implementation, except
        /// FrequencyAdjustment, which keeps the default switching-frequency behaviour; every
        /// override below calls these objects through the base-class fields.
        /// </summary>
        public DesignBoost()
            : base()
        {
            //---------------------
            IlppCalculation = new InductorPeakToPeakCalculationBoost();
            RMSCurrentCapacitorOutputCalculation = new RMSCurrentCapacitorOutputCalculationBoost();
            RMSCurrentCapacitorInputCalculation = new RMSCurrentCapacitorInputCalculationBoost();
            RMSSwitchCalculation = new RMSCurrentSwitchCalculationBoost();
            RMSRectifierCalculation = new RMSCurrentRectifierCalculationBoost();
            RMSCurrentInductorCalculation = new RMSCurrentInductorCalculationBoost();
            OutputRippleVoltageCalculation = new OutputRippleVoltageCalculationBoost();
            OutputRippleVoltageCalculation = new OutputRippleVoltageCalculationBoost();
            DutyCycleCalculation = new DutyCycleCalculationBoost();
            FrequencyAdjustment = new SwitchingFrequencyAdjustmentDefault();
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorBoost();
            DiodeLosses = new DiodeLossCalculationBoost();

        }
        //***********************************************************
        public override OperationResult GetOutputVoltage(int ChannelNum, out double VoltageOutput, out double VoltageOutputMinLimit, out double VoltageOutputMaxLimit)
        {
            // Vout is taken from the spec unchanged; only the allowed range is derived here.
            VoltageOutput = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
            // Boost gain is 1/(1-D), so the highest reachable output comes from VinMin at the
            // controller's largest duty: VinMin 5 V with DutyCycleMax 0.8 gives 5/0.2 = 25 V, and
            // the next line lowers it to the controller's VoutMax if that is smaller.
            VoltageOutputMaxLimit = _DesignSpecToUse.GetChannel(ChannelNum).VinMin * (1 / (1-_Controller.DutyCycleMax));
            if (_Controller.VoutMax < VoltageOutputMaxLimit) VoltageOutputMaxLimit = _Controller.VoutMax;
            // Min Output Voltage is limited by fsw*ton max (and frequency cannot exceed max)
            double onTimeMax = _DesignSpecToUse.FrequencySwitching * _Controller.MinimumControllableOnTime;
            // onTimeMax is a dimensionless fraction (Fsw × minimum on-time), used as a duty value:
            // 500 kHz × 100 ns = 0.05 gives 5/(1-0.05) ≈ 5.26 V at VinMin 5 V. It is raised to the
            // controller's VoutMin if that is larger.
            VoltageOutputMinLimit = _DesignSpecToUse.GetChannel(ChannelNum).VinMin * (1 / (1 - onTimeMax));
            if (_Controller.VoutMin > VoltageOutputMinLimit) VoltageOutputMinLimit = _Controller.VoutMin;
            // Always reports success; callers must compare Vout against the two limits themselves.
            return new OperationResult(true, "GetOutputVoltage Succeeded.");
        }
        //***********************************************************
        protected override OperationResult CheckMinimumVin(int ChannelNum)
        {
            // Estimates the lowest input voltage that can still deliver IoutMax at Vout once
            // switch, sense and inductor resistance and the rectifier drop are counted. Each value
            // comes from the base-class estimators for this channel.
            DesignInput inputSpec = this._DesignSpecToUse;
            DesignInputChannel inputChan = inputSpec.GetChannel(ChannelNum);

            //############################
            // Method taken from app note AN-137 pg 21
            double Vout = inputChan.Vout;
            double Iout = inputChan.IoutMax;
            double RdsMin = EstimateMosFetHighVinMin(ChannelNum);
            double Vd = EstimateDiodeValue(ChannelNum);
            double Rl = EstimateInductorDCR(ChannelNum);
            double Rsns = EstimateCurrentSenseResistorValue(ChannelNum);

            //NOTE:  If user is using ideal switch - eqn below also seems to be estimate upper bound for Vin
            double minimumVinEstimate = (-RdsMin - Rsns) * Iout + 2 * Math.Sqrt((RdsMin + Rsns + Rl) * Iout * (Vout + Vd));
            // Success starts true and is cleared only when the estimate exceeds VinMin, so a
            // channel that meets the limit returns an empty message.
            OperationResult minVinResult = new OperationResult();
            minVinResult.Success = true;
            if (minimumVinEstimate > inputChan.VinMin)
            {
                minVinResult.AddToUserMessage("Vin minimum should be at least " + Math.Round(minimumVinEstimate, 2) + "V.");
                minVinResult.Success = false;
            }
            return minVinResult;
        }

        //***********************************************************
        protected override OperationResult UpdateDutyCycleAndIlpp(int ChannelNum)
        {
            // Cross Coupled equations
            DesignInput inputSpec = this._DesignSpecToUse;
            // Duty cycle and inductor ripple depend on each other through switch, sense and
            // inductor losses. Both Vin corners are resolved here, and the results are written to
            // the calculation record and the inductor socket for later steps to read.
            DesignInputChannel inputChan = inputSpec.GetChannel(ChannelNum);
            Socket diode = Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            Socket MosFetHighSide = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            Resistor resIsense = (Resistor)Channels.getSocketComponent(ChannelNum,ElementRoles.ResistorCurrentSense);
            Inductor theInductor = (Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);

            double Vout, Vinmax, Vinmin, Iout, Fsw, Rsense;
            double dutyMax;
            double dutyMin;
            double IloadMaxVinMax;
            double IloadMaxVinMin;
            double dcr;
            double lValue;
            double RdslowVinMax;
            double RdshighVinMax;
            double RdslowVinMin;
            double RdshighVinMin;
            Vout = inputChan.Vout;
            Vinmax = inputChan.VinMax;
            Vinmin = inputChan.VinMin;
            Iout = inputChan.IoutMax;
            Fsw = inputSpec.FrequencySwitching;

            // Low-side resistances are swapped between corners in the ripple calls below: the
            // VinMax ripple call receives RdslowVinMin, and the VinMin call receives RdslowVinMax.
            base.GetLowSideResitanceForChannel(ChannelNum, out RdslowVinMax, out RdslowVinMin);

            //OVVERRIDE - allow ideal swtich
            if (resIsense == null && _InternalRsenseResistor == null)
            {
                // Sense resistance is chosen in order: a placed external resistor's value, else
                // the internal sense resistor's value, else 0.01 Ω when neither exists. An
                // external socket component that reports isEmpty gives 0 Ω, which models an ideal
                // sense path.
                Rsense = 0.01;//default if user doesnt have Rsense selected.
            }
            else if (resIsense == null && _InternalRsenseResistor != null)
            {
                Rsense = ((Resistor)_InternalRsenseResistor.Component).Value;
            }
            else if (resIsense.isEmpty())
            {
                Rsense = 0.0;
            }
            else
            {
                Rsense = resIsense.Value;
                //OVVERRIDE - allow ideal sens resistor
            }
            // A high-side resistance of exactly 0 is replaced with 0.01 Ω in the socket itself, so
            // this default persists for every later calculation that reads the socket.
            if (MosFetHighSide.ActualCalulatedWithVinMax.Resistance == 0) MosFetHighSide.ActualCalulatedWithVinMax.Resistance = 0.01;
            if (MosFetHighSide.ActualCalulatedWithVinMin.Resistance == 0) MosFetHighSide.ActualCalulatedWithVinMin.Resistance = 0.01;

            if (MosFetHighSide != null)
            {
                RdshighVinMax = MosFetHighSide.ActualCalulatedWithVinMax.Resistance;
                RdshighVinMin = MosFetHighSide.ActualCalulatedWithVinMin.Resistance;
            }
            else
            {
                RdshighVinMax = 0.1;
                RdshighVinMin = 0.1;
            }


            // A missing rectifier voltage of exactly 0 is replaced with 0.2 V in the socket, so
            // later steps that read the diode drop start from a nonzero value.
            if (diode != null)
            {
                if (diode.ActualCalulatedWithVinMax.Voltage == 0) diode.ActualCalulatedWithVinMax.Voltage = 0.2;
                if (diode.ActualCalulatedWithVinMin.Voltage == 0) diode.ActualCalulatedWithVinMin.Voltage = 0.2;
                double diodeVInMax = diode.ActualCalulatedWithVinMax.Voltage;
                double diodeVInMin = diode.ActualCalulatedWithVinMin.Voltage;
            }

            // With no inductor placed, a placeholder is installed in the socket so the duty and
            // ripple calculations and the later RMS pass, which casts and reads the socket
            // component, have one to work with.
            if (theInductor == null)
            {
                dcr = 1e-6;
                lValue = 0.08;
                theInductor = new Inductor();
                theInductor.DCR = lValue;
                theInductor.Value = dcr;
                Channels.setSocketComponent(ChannelNum, ElementRoles.Inductor, theInductor);
            }
            else
            {
                dcr = theInductor.Value;
                lValue = theInductor.DCR;
            }

            // When Vout does not exceed VinMin the duty cycle is pinned at 1, which later forces
            // the peak-to-peak ripple at that corner to zero instead of calling the ripple
            // calculation.
            if (Vout <= Vinmin)
            {                
                dutyMax = 1;
            }
            else
            {
                // The duty-cycle calculator receives Channels and the channel number because the
                // slope calculations need the output current from the channel.
                dutyMax = DutyCycleCalculation.CalculateDutyCycleMax(inputSpec, Channels, ChannelNum, RdshighVinMin, Rsense);
            }
            
            // Had to pass channel here because of slope up slope down requiring output current.

            DesignChannelCalculation calc = Channels.getCalculation(ChannelNum);
            // Only duties in (0, 1] are accepted; on rejection the method returns before
            // calc.DutyCycleMax is written, so the record keeps whatever value it held before.
            if (dutyMax > 1 || dutyMax <= 0) return new OperationResult(false, "Calculation for Max Duty Cycle Failed.");
            else calc.DutyCycleMax = dutyMax;

            // Vout at or below VinMax pins the VinMax-corner duty to 1 in the same way.
            // DesignInputChecks rejects Vout < VinMax, so in practice this branch is reached only
            // when Vout equals VinMax.
            if (Vout <= Vinmax)
            {
                dutyMin = 1;
            }
            else
            {
                 dutyMin = DutyCycleCalculation.CalculateDutyCycleMin(inputSpec, Channels, ChannelNum, RdshighVinMax, Rsense);
            }
       
            
            // Same (0, 1] check for the VinMax corner; on failure calc.DutyCycleMin is left
            // unchanged.
            if (dutyMin > 1 || dutyMin <= 0) return new OperationResult(false, "Calculation for Min Duty Cycle Failed.");
            else calc.DutyCycleMin = dutyMin;

            double ILPPVinmax;

            // A pinned duty of 1 skips the ripple calculator and stores zero ripple for that
            // corner.
            if (calc.DutyCycleMin == 1)
            {
                ILPPVinmax = 0;
            }
            else
            {
                ILPPVinmax = IlppCalculation.CalculateIlppVinMax(inputSpec, _DesignCalcs, Channels, ChannelNum, RdshighVinMax, RdslowVinMin, Rsense);
                // At VinMax a negative ripple result is treated as fatal, because it signals that
                // Iout is too high for this duty. At VinMin, below, a negative result is instead
                // clamped to zero.
                if (ILPPVinmax < 0) return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed. Iout (output current) is too high at this duty cycle.");
                if (double.IsInfinity(ILPPVinmax)) return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed");                
            }
            // Stored on the inductor socket's VinMax record; UpdateRMSCalculations reads it back
            // for slopes, offsets and RMS.
            Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent = ILPPVinmax;
            double ILPPVinmin;

            if (calc.DutyCycleMax == 1)
            {
                ILPPVinmin = 0;                
            }
            else
            {
                ILPPVinmin = IlppCalculation.CalculateIlppVinMin(inputSpec, _DesignCalcs,Channels, ChannelNum, RdshighVinMin, RdslowVinMax, Rsense);
                if (ILPPVinmin < 0) 
                {
                    ILPPVinmin = 0; 
                }
                else if (double.IsInfinity(ILPPVinmin))
                {
                    return new OperationResult(false, "Calculation for Inductor Peak-Peak Current Failed"); 
                }
            }
            // The VinMin-corner ripple is stored the same way on the socket's VinMin record.
            Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent = ILPPVinmin;



            // Minimum load per corner: synchronous designs get a token 1 mA. Otherwise it is
            // Iout/2 when Iout is below half the ripple (Iout 1 A, ripple 3 A gives 0.5 A) and
            // half the ripple otherwise (Iout 2 A, ripple 1 A gives 0.5 A).
            // PreCalculate_Basic_Design_Information_For_Part_Selection overwrites both values with
            // half the ripple after this call.
            if (this._DesignCalcs.IsSynchronous)
            {
                calc.IoMinVinMin = 0.001;
            }
            else if (Iout < ILPPVinmin / 2)
            {
                calc.IoMinVinMin = Iout / 2;
            }
            else
            {
                calc.IoMinVinMin = ILPPVinmin / 2;
            }

            if (this._DesignCalcs.IsSynchronous)
            {
                calc.IoMinVinMax = 0.001;
            }
            else if (Iout < ILPPVinmax / 2)
            {
                calc.IoMinVinMax = Iout / 2;
            }
            else
            {
                calc.IoMinVinMax = ILPPVinmax / 2;
            }
            return new OperationResult(true, "passed duty cycle update (Boost)");

        }


        //*************************************************
        protected override double CalculateRMSCurrentForInductorVinMax(int channelNum)
        {
            // Inductor RMS at VinMax is assembled from the switch and rectifier RMS at the same
            // corner; both calculators read duty and ripple already stored in Channels, so
            // UpdateDutyCycleAndIlpp must have run first.
            double RMSCurrentSwitchVinMax = RMSSwitchCalculation.CalculateRMSCurrentSwitchVinMax(_DesignSpecToUse,
                _DesignCalcs, Channels, channelNum);
            double RMSCurrentRectifierVinMax = RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMax(_DesignSpecToUse,
                _DesignCalcs, Channels, channelNum);

            return RMSCurrentInductorCalculation.CalculateInductorRMS(
                                   RMSCurrentSwitchVinMax,
                                   RMSCurrentRectifierVinMax);
        }
        //------------------------
        protected override double CalculateRMSCurrentForInductorVinMin(int channelNum)
        {
            // VinMin counterpart, built from the VinMin switch and rectifier RMS.
            double RMSCurrentSwitchVinMin = RMSSwitchCalculation.CalculateRMSCurrentSwitchVinMin(_DesignSpecToUse,
               _DesignCalcs, Channels, channelNum);
            double RMSCurrentRectifierVinMin = RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMin(_DesignSpecToUse,
                _DesignCalcs, Channels, channelNum);
            return RMSCurrentInductorCalculation.CalculateInductorRMS(
                                   RMSCurrentSwitchVinMin,
                                   RMSCurrentRectifierVinMin);
        }
        //----------------------
        protected override double CalculateRMSCurrentRectifierVinMax(int channelNum)
        {
            // The rectifier RMS calculator reads the inductor from the socket, so one is created
            // on demand: DCR 0.08 Ω and the computed target inductance.
            Inductor theInductor = (Inductor)Channels.getSocketComponent(channelNum, ElementRoles.Inductor);
            // NOTE:  Ths inductor will be the same amongst various points of VinMax

            DesignInputChannel inputChan = _DesignSpecToUse.GetChannel(channelNum);

            if (theInductor == null)
            {
                // CalculateInductorTargetValue runs UpdateDutyCycleAndIlpp while the socket is
                // still empty, so that call installs its own placeholder; setSocketComponent below
                // then replaces it with this inductor.
                theInductor = new Inductor();
                theInductor.DCR = 0.08;
                theInductor.Value = CalculateInductorTargetValue(channelNum, inputChan.IoutMax);
                Channels.setSocketComponent(channelNum, ElementRoles.Inductor, theInductor);
            }

            return RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMax(_DesignSpecToUse,
                _DesignCalcs, Channels, channelNum);
        }
        //--------------------
        protected override double CalculateRMSCurrentRectifierVinMin(int channelNum)
        {
            // Same on-demand inductor creation as the VinMax variant, so either corner can be
            // queried first.
            Inductor theInductor = (Inductor)Channels.getSocketComponent(channelNum, ElementRoles.Inductor);
            // NOTE:  Ths inductor will be the same amongst various points of VinMax

            DesignInputChannel inputChan = _DesignSpecToUse.GetChannel(channelNum);

            if (theInductor == null)
            {
                theInductor = new Inductor();
                theInductor.DCR = 0.08;
                theInductor.Value = CalculateInductorTargetValue(channelNum, inputChan.IoutMax);
                Channels.setSocketComponent(channelNum, ElementRoles.Inductor, theInductor);
            }

            return RMSRectifierCalculation.CalculateRMSCurrentRectifierVinMin(_DesignSpecToUse,
                _DesignCalcs, Channels, channelNum);
        }
        //----------------------------
        protected override double CalculateRMSCurrentForInputCapVinMax(int channelNum)
        {

            // Input capacitor RMS is delegated entirely to the boost input-capacitor calculator,
            // which reads the stored channel state.
            return RMSCurrentCapacitorInputCalculation.CalculateRMSCurrentCapacitorInputVinMax(
                _DesignSpecToUse, _DesignCalcs, Channels, channelNum);
        }
        //---------------------
        protected override double CalculateRMSCurrentForInputCapVinMin(int channelNum)
        {

            // VinMin counterpart of the input capacitor RMS.
            return RMSCurrentCapacitorInputCalculation.CalculateRMSCurrentCapacitorInputVinMin(
                _DesignSpecToUse, _DesignCalcs, Channels, channelNum);
        }

        //****************************************
        protected override OperationResult UpdateRMSCalculations(int channelNum, bool analyzingMultipleTimes)
        {
            //analyzingMultipleTimes - ignored in this mode
            OperationResult results = new OperationResult(); //default constructor is false
            // Turns the stored duty cycles and ripple currents into rising and falling current
            // slopes and offsets, then into RMS currents written onto every power-path socket. The
            // inductor must already be in its socket, because its DCR and Value are read without a
            // null check.
            DesignInput inputSpec = this._DesignSpecToUse;
            DesignInputChannel inputChan = inputSpec.GetChannel(channelNum);
            // Names follow corner pairs: the Down values belong to the VinMax corner
            // (DutyCycleMin), and the Up values belong to the VinMin corner (DutyCycleMax).
            double SlopeUpMax = 0.0;
            double SlopeUpMin;
            double SlopeDownMax;
            double SlopeDownMin;
            Socket inductorSocket = Channels.getSocket(channelNum, ElementRoles.Inductor);
            Inductor theInductor = (Inductor)Channels.getSocketComponent(channelNum, ElementRoles.Inductor);
            DesignChannelCalculation calc = Channels.getCalculation(channelNum);
           
            //------------------------------------------
            double vdiode;
            // Rectifier drop at VinMax: for a synchronous design it is the low-side FET's
            // conduction drop, IoutMax × Rds (2 A × 0.02 Ω = 0.04 V); otherwise it is the diode
            // voltage stored on the socket. Exactly 0 falls back to 0.2 V.
            if (this._DesignCalcs.IsSynchronous )
            {
                vdiode = inputChan.IoutMax * Channels.getSocket(channelNum, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMax.Resistance;
            }
            else
            {
                vdiode = Channels.getSocket(channelNum, ElementRoles.DiodeRectifier).ActualCalulatedWithVinMax.Voltage;
            }
            if (vdiode == 0) vdiode = 0.2;
            
            // Off-time current slope at VinMax, using DutyCycleMin and the placed inductor's DCR
            // and inductance.
            SlopeDownMin = RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(inputChan.VinMax,
                inputChan.Vout, inputChan.IoutMax, calc.DutyCycleMin, theInductor.DCR, theInductor.Value, vdiode);
           

            double vdiodemin;
            // Same rectifier-drop choice for the VinMin corner, using the VinMin resistance or
            // voltage records.
            if (this._DesignCalcs.IsSynchronous)
            {
                vdiodemin = inputChan.IoutMax * Channels.getSocket(channelNum, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMin.Resistance;
            }
            else
            {
                vdiodemin = Channels.getSocket(channelNum, ElementRoles.DiodeRectifier).ActualCalulatedWithVinMin.Voltage;
            }
            if (vdiodemin == 0) vdiodemin = 0.2;
         

            


            // Off-time slope at the VinMin corner, using DutyCycleMax.
            SlopeUpMax = RMSCurrentHelper.CalculateSlopeCurrentOffTimeBoost(inputChan.VinMin,
                inputChan.Vout, inputChan.IoutMax, calc.DutyCycleMax, theInductor.DCR, theInductor.Value, vdiodemin); 






            // The second slope of each corner is derived from that corner's stored peak-to-peak
            // ripple and the slope just computed, so a corner pinned at duty 1 (zero ripple) feeds
            // zero ripple in here.
            SlopeDownMax = RMSCurrentHelper.CalculateCurrentFallTime(inductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent, SlopeDownMin);
            SlopeUpMin = RMSCurrentHelper.CalculateCurrentFallTime(inductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent, SlopeUpMax);


            // DC offsets of the inductor current for each corner, built from input voltage, output
            // current, the corner's duty and its ripple.
            double IOffsetVinMax = RMSCurrentHelper.IoffsetBoost(inputChan.VinMax, inputChan.IoutMax, calc.DutyCycleMin,
                inductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent);

            double IOffsetVinMin = RMSCurrentHelper.IoffsetBoost(inputChan.VinMin, inputChan.IoutMax, calc.DutyCycleMax,
                inductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent);


            Socket MosFetHighSide = Channels.getSocket(channelNum, ElementRoles.MosFETHighSide);


           
            // Switch RMS is computed by the switch calculator directly from stored state; it is
            // not built from the slopes above.
            MosFetHighSide.ActualCalulatedWithVinMax.RMSCurrent =
              RMSSwitchCalculation.CalculateRMSCurrentSwitchVinMax(
              inputSpec, _DesignCalcs, Channels, channelNum);
            

            MosFetHighSide.ActualCalulatedWithVinMin.RMSCurrent =
                RMSSwitchCalculation.CalculateRMSCurrentSwitchVinMin(
                inputSpec, _DesignCalcs, Channels, channelNum);

            Socket MosFetLowSide = Channels.getSocket(channelNum, ElementRoles.MosFETLowSide);
            Socket diode = Channels.getSocket(channelNum, ElementRoles.DiodeRectifier);
            // Rectifier RMS for each corner comes from that corner's two slopes, its offset and
            // the switching frequency.
            double RMSCurrentRectifierVinMax = RMSCurrentRectifierCalculationBoost.CalculateRMSCurrentRectifier(SlopeDownMin, SlopeDownMax, IOffsetVinMax, inputSpec.FrequencySwitching);
            double RMSCurrentRectifierVinMin = RMSCurrentRectifierCalculationBoost.CalculateRMSCurrentRectifier(SlopeUpMax, SlopeUpMin, IOffsetVinMin, inputSpec.FrequencySwitching);
            // Synchronous designs store the slope-based rectifier RMS on the low-side FET. Diode
            // designs instead store IoutMax on the diode for both corners, and the slope-based
            // values go unused.
            if (this._DesignCalcs.IsSynchronous)
            {
               
                MosFetLowSide.ActualCalulatedWithVinMax.RMSCurrent = RMSCurrentRectifierVinMax;
              
                MosFetLowSide.ActualCalulatedWithVinMin.RMSCurrent = RMSCurrentRectifierVinMin;
            }
            else
            {
               
                 diode.ActualCalulatedWithVinMax.RMSCurrent= inputChan.IoutMax ;
               
                diode.ActualCalulatedWithVinMin.RMSCurrent = inputChan.IoutMax ;
            }
           
            // These calls recompute switch and rectifier RMS through their calculators. The worst
            // case keeps the larger of the two corners.
            inductorSocket.ActualCalulatedWithVinMax.RMSCurrent = CalculateRMSCurrentForInductorVinMax(channelNum);
            inductorSocket.ActualCalulatedWithVinMin.RMSCurrent = CalculateRMSCurrentForInductorVinMin(channelNum);
            inductorSocket.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(
                inductorSocket.ActualCalulatedWithVinMax.RMSCurrent,
                inductorSocket.ActualCalulatedWithVinMin.RMSCurrent);

            // The output capacitor RMS at both corners is split between the bulk and
            // high-frequency sockets by the shared helper.
            Socket bulkCapSocket = Channels.getSocket(channelNum, ElementRoles.CapacitorOutBulk);
            // add high freq for RMS calcs
            Socket hfCapSocket = Channels.getSocket(channelNum, ElementRoles.CapacitorOutHighFreq);
            double CapacitorRMSCurrentVinMax = CalculateRMSCurrentForOutputCapVinMax(channelNum);
            double CapacitorRMSCurrentVinMin = CalculateRMSCurrentForOutputCapVinMin(channelNum);
            CalculateOutputCapacitorRMSCurrents(channelNum, inputSpec.FrequencySwitching, bulkCapSocket,
                hfCapSocket, CapacitorRMSCurrentVinMax, CapacitorRMSCurrentVinMin);


            // The input capacitors go through the same splitting helper, called with the input
            // sockets and the input RMS values.
            Socket bulkCapSocketIn = Channels.getSocket(channelNum, ElementRoles.CapacitorInBulk);
            // add high freq for RMS calcs
            Socket hfCapSocketIn = Channels.getSocket(channelNum, ElementRoles.CapacitorInHighFreq);
            double CapacitorRMSCurrentInVinMax = CalculateRMSCurrentForInputCapVinMax(channelNum);
            double CapacitorRMSCurrentInVinMin = CalculateRMSCurrentForInputCapVinMin(channelNum);
            CalculateOutputCapacitorRMSCurrents(channelNum, inputSpec.FrequencySwitching, bulkCapSocketIn,
                hfCapSocketIn, CapacitorRMSCurrentInVinMax, CapacitorRMSCurrentInVinMin);




            // The sense resistor carries the high-side switch's RMS at both corners, plus the
            // larger of the two as worst case. This applies to the socket when one exists and also
            // to the internal sense resistor.
            Socket resSenseSocket = Channels.getSocket(channelNum, ElementRoles.ResistorCurrentSense);
            // OVVERRIDE - Allow Ideal sense switch
            if (resSenseSocket != null)
            {
                resSenseSocket.ActualCalulatedWithVinMax.RMSCurrent = MosFetHighSide.ActualCalulatedWithVinMax.RMSCurrent;
                resSenseSocket.ActualCalulatedWithVinMin.RMSCurrent = MosFetHighSide.ActualCalulatedWithVinMin.RMSCurrent;

                resSenseSocket.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(
                    resSenseSocket.ActualCalulatedWithVinMax.RMSCurrent,
                    resSenseSocket.ActualCalulatedWithVinMin.RMSCurrent);
            }
            resSenseSocket = this._InternalRsenseResistor;
            if (resSenseSocket != null)
            {
                // OVVERRIDE: allow ideal swtich given this is selected as internal component
                resSenseSocket.ActualCalulatedWithVinMax.RMSCurrent = MosFetHighSide.ActualCalulatedWithVinMax.RMSCurrent;
                resSenseSocket.ActualCalulatedWithVinMin.RMSCurrent = MosFetHighSide.ActualCalulatedWithVinMin.RMSCurrent;

                resSenseSocket.WorstCaseRMS.RMSCurrent = DesignCalculations.GetLarger(
                    resSenseSocket.ActualCalulatedWithVinMax.RMSCurrent,
                    resSenseSocket.ActualCalulatedWithVinMin.RMSCurrent);
            }
            // Set only here, so every path that returns a result from this method reports success.
            results.Success = true;
            return results;
        }//-------------------------------


        //**********************************************************************
        protected override OperationResult DesignInputChecks()
        {
            // Base checks run first, and any failure is returned unchanged before the
            // boost-specific checks.
            OperationResult results = new OperationResult(false, "");
            results = base.DesignInputChecks();
            if (results.Success == false)
            {

                return results;
            }

            DesignInput inputSpec = this._DesignSpecToUse;
            // Checks stop at the first failing channel, and its message names the controller part
            // number.
            for (int index = 0, max = inputSpec.NumberOfOutputs; index < max; index++)
            {
                DesignInputChannel inputChan = inputSpec.GetChannel(index);
                // A boost cannot step down, so Vout below VinMax is rejected. This guarantees Vout
                // ≥ VinMax ≥ VinMin for the duty checks below.
                if (inputChan.Vout < inputChan.VinMax)
                {
                    results.Success = false;
                    results.UserMessage = this._Controller.PartNumber + " is a Boost (Step Up) device. Vout must be greater than or equal to VinMax.";
                    return results;

                }

                // The message describes the estimate as 1 - VinMin/Vout: VinMin 5 V and Vout 12 V
                // give about 0.583 (58.3 %), which must not exceed the controller's DutyCycleMax.
                double estimatedDutyMin = DutyCycleCalculation.CalculateIdealDutyCycle(inputChan.Vout, inputChan.VinMin);
                if (estimatedDutyMin > this._Controller.DutyCycleMax)
                {
                    results.Success = false;
                    results.UserMessage = "Estimated Duty Cycle (1-(VinMin/Vout) = " + estimatedDutyMin * 100 + "% exceeds the maximum duty cycle for " + this._Controller.PartNumber + ", it must be less than " + this._Controller.DutyCycleMax * 100 + "%.  Max Duty = 1 - (minimum Controllable on-time * Frequency Switching).";
                    return results;
                }
                // A zero estimate means Vout equals VinMin, which leaves no switching duty, so
                // that channel is rejected.
                if (estimatedDutyMin == 0)
                {
                    results.Success = false;
                    results.UserMessage = "Estimated Duty Cycle (1-(VinMin/Vout) = " + estimatedDutyMin * 100 + "% is lower than the minimum duty cycle for " + this._Controller.PartNumber + ", it must be greater than 0";
                    return results;
                }
            }
            return results;
        }



        //********************
        //Inherits PreCalculate_Basic_Design_Information_For_Part_Selection() from Design.cs
        //****************************************
        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {

            // Sizes the inductor for about 30 % ripple of the input current at the VinMin duty,
            // clamps the result to the controller's range, and rounds it up to a standard value.
            // It then refreshes duty and ripple for the new value; IoutToUse is not used.
            DesignInputChannel inputChan = _DesignSpecToUse.GetChannel(ChannelNum);
            Inductor theInductor = (Inductor)Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);

            double IoutMax = inputChan.IoutMax;
            double VinMin = inputChan.VinMin;
            double Vout = inputChan.Vout;
            double Fsw = _DesignSpecToUse.FrequencySwitching;
            double assummedEff = 0.5;
            IDutyCycleCalculation dutyCycleCalc = new DutyCycleCalculationBoost();
            // The duty estimate assumes a 0.2 V rectifier drop and 50 % efficiency, which pushes
            // the duty above the lossless value.
            double dutyMin = dutyCycleCalc.EstimateDutyCycleMin(Vout, VinMin, 0.2, assummedEff); //assume simple est of max outputCurr
            // Input current is IoutMax/(1-D). Example: IoutMax 1 A and D 0.6 give 0.3 × 1/0.4 =
            // 0.75 A target ripple.
            double lpp = 0.3 * IoutMax / (1 - dutyMin);
            // L = VinMax × D / (ripple × Fsw). With VinMax 5 V, D 0.6, ripple 0.75 A and Fsw 500
            // kHz this gives 3 / 375000 = 8 µH.
            double value = (inputChan.VinMax * dutyMin) / (lpp * Fsw);            
            // A floor of 1 µH guards against a zero or negative result, for instance when Fsw or
            // the ripple is very large.
            if (value < 0.000001) value = 0.000001;
            


            // Controller limits are applied after the floor, so the controller range always wins
            // over the 1 µH floor.
            if (_Controller.InductanceMin > value) value = _Controller.InductanceMin;
            if (_Controller.InductanceMax < value) value = _Controller.InductanceMax;
            
            // Rounds up to the next standard inductor value, so the chosen value never gives more
            // ripple than the target.
            value = DesignCalculations.FindStandardValueInductor(value, Enumerations.StandardValueOptions.FindLargerOrEqual);

            //*******************
            // Update Duty Cycles and Ipeak
            if (theInductor != null) theInductor.Value = value;
           
            // Duty cycles and ripple depend on the inductor, so they are recomputed here. The
            // OperationResult is discarded, so a failure leaves the earlier stored values in place
            // without notice.
            this.UpdateDutyCycleAndIlpp(ChannelNum);
            return value;
        }

        //****************************************
        /// <summary>
        /// In this routine we will use the '6' steps in AN-1484, as well as the preferred calculation in the first paragraph of the section to get our inductor target and current ranges.
        /// </summary>
        /// <returns></returns>
        //This routine also updates the DutyMin, DutyMax and socket current fields.
        protected override OperationResult PreCalculate_Basic_Design_Information_For_Part_Selection(DesignInput theInputSpec, int ChannelNum)
        {
            // Marks the channel as boost, runs the shared base preparation, and then works out
            // duty, ripple, frequency targets, gate drive voltages and capacitor type that later
            // part selection relies on.
            DesignInput inputSpec = theInputSpec;
            DesignInputChannel inputChan = inputSpec.GetChannel(ChannelNum);
            DesignChannelCalculation calc = Channels.getCalculation(ChannelNum);
            calc.TopologyVinMin = Enumerations.ControllerTopologies.Boost;

            //set diode mode
            base.PreCalculate_Basic_Design_Information_For_Part_Selection(theInputSpec, ChannelNum);

            // A failed duty or ripple update aborts before any frequency or gate-voltage values
            // are written.
            OperationResult dutyResult = this.UpdateDutyCycleAndIlpp(ChannelNum);
            if (dutyResult.Success == false) return dutyResult;

            //NOTE THAT DUTY MIN AND MAX ARE CALCULTED BASED ON ASSUMED CONDUCTION LOSSES
            // 6. Compute target corssover and free frequencies using previous information for duty cycle
            calc.FreqCrossOverTarget = CalculateFrequencyCrossOverTarget(inputSpec.FrequencySwitching);
            // Crossover target depends only on the switching frequency; the LC target is computed
            // per channel.
            calc.FreqLCTarget = CalculateFrequencyLCTarget(ChannelNum);            

            // This simple calc is used in several portions of design

            Socket inductorSocket = Channels.getSocket(ChannelNum, ElementRoles.Inductor);
            // Cross update Io Min
            calc.IoMinVinMin = 0.5 * (inductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent);
            // These overwrite the minimum-load values that UpdateDutyCycleAndIlpp just set, using
            // half the ripple for both corners even in synchronous mode.
            calc.IoMinVinMax = 0.5 * (inductorSocket.ActualCalulatedWithVinMax.PeakToPeakCurrent);


            //FETS
            Socket MosFetHighSide = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            Socket MosFetLowSide = Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);
            Socket diode = Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            // Gate voltage at each Vin corner comes from the high-side gate behaviour; -1 is the
            // failure value and aborts the method.
            MosFetHighSide.ActualCalulatedWithVinMax.GateVoltage =
                GateVoltageBehaviorHighSide.CaclulateGateVoltage(inputChan.VinMax);
            if (MosFetHighSide.ActualCalulatedWithVinMax.GateVoltage == -1)
                return new OperationResult(false, "Gate Voltage Calculation for HighSide FET Failed");

            MosFetHighSide.ActualCalulatedWithVinMin.GateVoltage =
                GateVoltageBehaviorHighSide.CaclulateGateVoltage(inputChan.VinMin);
            if (MosFetHighSide.ActualCalulatedWithVinMin.GateVoltage == -1)
                return new OperationResult(false, "Gate Voltage Calculation for HighSide FET Failed");

            //Low side FET
            if (this._DesignCalcs.IsSynchronous)
            {
                MosFetLowSide.ActualCalulatedWithVinMax.GateVoltage =
                    GateVoltageBehaviorLowSide.CaclulateGateVoltage(inputChan.VinMax);
                if (MosFetLowSide.ActualCalulatedWithVinMax.GateVoltage == -1)
                    return new OperationResult(false, "Gate Voltage Calculation for LowSide FET Failed");

                MosFetLowSide.ActualCalulatedWithVinMin.GateVoltage =
                    GateVoltageBehaviorLowSide.CaclulateGateVoltage(inputChan.VinMin);
                if (MosFetLowSide.ActualCalulatedWithVinMin.GateVoltage == -1)
                    return new OperationResult(false, "Gate Voltage Calculation for LowSide FET Failed");
            }



            Socket outputCapacitorBulkSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorOutBulk);
           
            // Carries the user's chosen output capacitor type into the bulk socket's target so
            // part selection filters on it.
            outputCapacitorBulkSocket.Target.TargetType = _DesignSpecToUse.OutputCapacitorTypes;

            // The summary messages report the VinMin-corner ripple and IoMinVinMin only;
            // frequencies are divided by 1000 and shown in kHz.
            OperationResult results = new OperationResult(true, "Successfully Precalculated Basic Design Information.");
            results.AddToUserMessage("DCM Mode = " + calc.isDiscontinousCurrentMode);
            results.AddToUserMessage("DutyMin = " + string.Format("{0:0.00}", calc.DutyCycleMin));
            results.AddToUserMessage("DutyMax = " + string.Format("{0:0.00}", calc.DutyCycleMax));
            results.AddToUserMessage("FreqCrossOverTarget = " + string.Format("{0:0}", calc.FreqCrossOverTarget / 1000) + " KHz");
            results.AddToUserMessage("Inductor Peak Peak Current = " + Formatter.ConvertToUserFriendlyValue(inductorSocket.ActualCalulatedWithVinMin.PeakToPeakCurrent.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps));
            results.AddToUserMessage("IoutMin = " + Formatter.ConvertToUserFriendlyValue(calc.IoMinVinMin.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps));
            results.AddToUserMessage("FreqSwitchingMin = " + string.Format("{0:0}", this._DesignCalcs.FrequencySwitchingMin / 1000) + " KHz");
            return results;
        }


        //****************
        protected override OperationResult UpdateVoltageCalculations(int ChannelNum)
        {
            // Writes voltage stress onto each socket that exists, skipping any role without a
            // socket. Switch, rectifier and output capacitors are all rated at the peak output
            // voltage, and input capacitors at the peak input voltage.
            OperationResult results = new OperationResult(); //default constructor is false

            //Capacitor("C3") Voltage Rating= (VOUT + IOUT * RSENSE)) VinMax vs VinMin
            //Assume? - mosfet diode (heavy load)
            double peakCapInputVoltage = CalculatePeakInputVoltage(ChannelNum);
            double peakCapInputVoltageVinMin = CalculatePeakInputVoltageVinMin(ChannelNum);
            double peakCapOutputVoltage = CalculatePeakOutputVoltage(ChannelNum); 
            Socket sock;
            // In a boost the switch node swings up to the output, so both FETs and the diode are
            // stressed at the peak output voltage at both Vin corners.
            const ElementRoles mosFetElement = ElementRoles.MosFETHighSide;
            sock = Channels.getSocket(ChannelNum, mosFetElement);
            if (sock != null)
            {
                sock.Target.VoltageMax = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMax.Voltage = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMin.Voltage = peakCapOutputVoltage;
            }
            const ElementRoles mosFetLowSideElement = ElementRoles.MosFETLowSide;
            sock = Channels.getSocket(ChannelNum, mosFetLowSideElement);
            if (sock != null)
            {
                sock.Target.VoltageMax = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMax.Voltage = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMin.Voltage = peakCapOutputVoltage;
            }
            const ElementRoles diodeElement = ElementRoles.DiodeRectifier;
            sock = Channels.getSocket(ChannelNum, diodeElement);
            if (sock != null)
            {
                sock.Target.VoltageMax = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMax.Voltage = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMin.Voltage = peakCapOutputVoltage;
            }

            ElementRoles outputCapacitorElement = ElementRoles.CapacitorOutHighFreq;
            sock = Channels.getSocket(ChannelNum, outputCapacitorElement);
            // One rating is chosen from the peak output voltage and shared by all three output
            // capacitor roles, each of which also gets ceramic derating at that voltage.
            double vRatingTargetOut = Capacitor.FindReasonableVoltageRatingForVoltage(peakCapOutputVoltage);
            if (sock != null)
            {
                sock.Target.VoltageMax = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMax.Voltage = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMin.Voltage = peakCapOutputVoltage;
                sock.Target.VoltageRatingTarget = vRatingTargetOut;
                sock.SetCeramicCapDerating(peakCapOutputVoltage);
            }
            outputCapacitorElement = ElementRoles.CapacitorOutBulk;
            sock = Channels.getSocket(ChannelNum, outputCapacitorElement);
            if (sock != null)
            {
                sock.Target.VoltageMax = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMax.Voltage = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMin.Voltage = peakCapOutputVoltage;
                sock.Target.VoltageRatingTarget = vRatingTargetOut;
                sock.SetCeramicCapDerating(peakCapOutputVoltage);
            }
            outputCapacitorElement = ElementRoles.CapacitorOutBulkExtra;
            sock = Channels.getSocket(ChannelNum, outputCapacitorElement);
            if (sock != null)
            {
                sock.Target.VoltageMax = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMax.Voltage = peakCapOutputVoltage;
                sock.ActualCalulatedWithVinMin.Voltage = peakCapOutputVoltage;
                sock.Target.VoltageRatingTarget = vRatingTargetOut;
                sock.SetCeramicCapDerating(peakCapOutputVoltage);
            }

            outputCapacitorElement = ElementRoles.CapacitorInHighFreq;
            // Input capacitors get the VinMax peak as their maximum and rating basis, but their
            // VinMin record holds the separate VinMin peak, so the two corners can differ.
            double vRatingTargetIn = Capacitor.FindReasonableVoltageRatingForVoltage(peakCapInputVoltage);
            sock = Channels.getSocket(ChannelNum, outputCapacitorElement);
            if (sock != null)
            {
                sock.Target.VoltageMax = peakCapInputVoltage;
                sock.ActualCalulatedWithVinMax.Voltage = peakCapInputVoltage;
                sock.ActualCalulatedWithVinMin.Voltage = peakCapInputVoltageVinMin;
                sock.Target.VoltageRatingTarget = vRatingTargetIn;
                sock.SetCeramicCapDerating(peakCapInputVoltage);
            }

            outputCapacitorElement = ElementRoles.CapacitorInBulk;
            sock = Channels.getSocket(ChannelNum, outputCapacitorElement);
            if (sock != null)
            {
                sock.Target.VoltageMax = peakCapInputVoltage;
                sock.ActualCalulatedWithVinMax.Voltage = peakCapInputVoltage;
                sock.ActualCalulatedWithVinMin.Voltage = peakCapInputVoltageVinMin;
                sock.Target.VoltageRatingTarget = vRatingTargetIn;
                sock.SetCeramicCapDerating(peakCapInputVoltage);
            }

            // No step here can fail, so success is set unconditionally.
            results.Success = true;
            return results;
        }



    }//------------class-------
}//------------namespace------
