/*
 * Supplies the part-specific rules for a single-channel switching controller on top of
 * DesignSWIFT. The constructor fixes default inputs and behaviours, and two parallel enums tie
 * each element role to a socket position and a default reference designator. The overrides compute
 * targets for the timing resistor, inductor, slow-start capacitor, UVLO divider, compensation
 * network and fixed decoupling parts, and write them into Socket.Target entries of Channels. Each
 * calculation reads the shared _DesignSpecToUse, _DesignCalcs and _Controller state.
 * DesignInputAdjustments sets the minimum switching frequency that CalculateInductorTargetValue
 * divides by. The two compensation-table methods convert between component values and pole/zero
 * frequencies through a GainPhaseCalculator.
 */
using System;
using System.Data;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Overrides only what this part needs; the numbering in ElementPositions must stay in step
    /// with DefaultRefDes and with every switch in this class.
    /// </summary>
    public class DesignTPS54160 : DesignSWIFT
    {
        public DesignTPS54160()
            : base()
        {
            // Output bulk capacitors are specified with the current-mode SWIFT rules.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorCurrentModeSWIFT();

            // High-side gate drive uses the clamped model with these fixed arguments, while the
            // low side gets the not-available model; the socket list below has a diode rectifier
            // position and no low-side switch.
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 6, -0.5, 1);
            GateVoltageBehaviorLowSide = new GateVoltageNotAvailable();


            ResistorDividerTopValueDefault = null;
            // Bottom output divider resistor defaults to 10 kΩ (10 × 10^3); the top default is
            // left null.
            ResistorDividerBotValueDefault = 10 * Math.Pow(10, 3); //This is as high as it can go, should be pr

            // Part-specific message behaviour and the schematic name string for this part.
            CustomMessagesBehavior = new CustomMessagesTPS54160();
            SchematicName = "TPS54160";

            // Default design inputs, the fallback read later by
            // CalculateSpecForSlowStartComponentSelection and DesignInputAdjustments; the max
            // output ripple is 0.006 and the other arguments are positional, so their order must
            // match the DesignInput constructor.
            _DesignSpecDefaults = new DesignInput(1,
            DesignPriorities.Efficiency,
            ElementTypes.CapCeramic, false, false, false, false,
            0.006, // Max V ripple
            false, 25, 570 * 1000,
            ControllerApplicationTypes.Simple, 3.5);
            // Default channel spec of 3.3 V out from a 7 to 28 V input, with a 2.7 A current-limit
            // default that DesignInputAdjustments writes again on each adjustment.
            DesignInputChannel tempChannelSpec = new DesignInputChannel(
            3.3,  //VoutNom
            7,    //VinMin
            28,   //VinMax
            3,
            0.100,   //Iout max
            2.7,        //Iout current limit
            0.756, //Efficiency (estimation)
            .35, //0.5% / V/us
            TRANSIENT_SWIFT_CURRENT_STEP,    //Iout transient
            TRANSIENT_SWIFT_VOLTAGE_STEP,
            10, 60, 0);
            // Only channel 0 is populated, and every analysis method in this class also reads
            // channel 0 alone.
            _DesignSpecDefaults.SetChannel(0, tempChannelSpec);
            // Netlist output is switched off for this part, and _KagrSpec is set to 0.031.
            _NetListSupported = false;
            _KagrSpec = 0.031;

            // Kfactor sits in the denominator of the inductor formula in
            // CalculateInductorTargetValue, so a smaller Kfactor yields a larger inductance.
            Channels.getCalculation(0).Kfactor = 0.3;
        }

        /// <summary>
        /// Reference designators in the same order as ElementPositions, so casting a position
        /// number picks its designator: Inductor (8) gives L1 and CapCompC7 (11) gives C7. Both
        /// enums have 17 members and must be edited together.
        /// </summary>
        public enum DefaultRefDes
        // Default RefDessn
        {
            U1, C1, C9, R6, R7, C3, C5,
            D1, L1, R9, C2, C7, C6, R3, R1, R2, R16
        };

        /// <summary>
        /// Socket positions for this part; each member's numeric value is the index exchanged with
        /// the base class through GetPartPositionByRole and GetRoleByPartPosition.
        /// </summary>
        public enum ElementPositions
        // Designed for each controller same for all channels.
        {
            Controller,
            CapInputBulk,
            CapInputHighFreq,
            ResUVLOTop,
            ResUVLOBottom,
            CapBoot,
            CapSlowStart,
            DiodeRectifier,
            Inductor,
            ResistorTiming,
            CapOutputBulk,
            CapCompC7,
            CapCompC6,
            ResCompR3,
            ResDividerOutputTop,
            ResDividerOutputBottom,
            ResistorPowerGood
        };

        /// <summary>
        /// Gets Element Position by Role
        /// </summary>
        /// <param name="ChannelNum">ChannelNum
        ///     None is required for this part
        /// </param>
        /// <param name="Role"> The ElementRole to Get Position for.</param>
        /// <returns>Element Position</returns>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // ChannelNum is not used. Any role not listed, such as MosFETHighSide, CapacitorCompC8
            // or ResistorCompR5, yields -1.
            int wPos = -1;
            switch (Role)
            {
                case ElementRoles.Controller:
                    wPos = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    wPos = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    wPos = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.ResistorUVLOTopDivider:
                    wPos = (int)ElementPositions.ResUVLOTop;
                    break;
                case ElementRoles.ResistorUVLOBotDivider:
                    wPos = (int)ElementPositions.ResUVLOBottom;
                    break;
                case ElementRoles.CapacitorBoot:
                    wPos = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    wPos = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.DiodeRectifier:
                    wPos = (int)ElementPositions.DiodeRectifier;
                    break;
                case ElementRoles.Inductor:
                    wPos = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.ResistorTiming:
                    wPos = (int)ElementPositions.ResistorTiming;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    wPos = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.CapacitorCompC7:
                    wPos = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.CapacitorCompC6:
                    wPos = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.ResistorCompR3:
                    wPos = (int)ElementPositions.ResCompR3;
                    break;
                // The output divider positions are reached through the ResistorComp divider roles,
                // the same roles the compensation methods write to.
                case ElementRoles.ResistorCompTopDivider:
                    wPos = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    wPos = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.ResistorPowerGood:
                    wPos = (int)ElementPositions.ResistorPowerGood;
                    break;
                default:
                    wPos = -1;
                    break;
            }

            return wPos;
        }

        /// <summary>
        /// Gets ElementRole by Position.
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions wElementPos;
            try
            {
                wElementPos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            // This switch is the exact inverse of GetPartPositionByRole, so role to position to
            // role returns the same role for all 17 listed roles. Positions with no
            // ElementPositions member, such as -1 or 17, fall to the default branch and return
            // RoleNotDefined.
            ElementRoles wRole = ElementRoles.RoleNotDefined;
            switch (wElementPos)
            {
                case ElementPositions.Controller:
                    wRole = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputBulk:
                    wRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    wRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.ResUVLOTop:
                    wRole = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ResUVLOBottom:
                    wRole = ElementRoles.ResistorUVLOBotDivider;
                    break;
                case ElementPositions.CapBoot:
                    wRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapSlowStart:
                    wRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.DiodeRectifier:
                    wRole = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.Inductor:
                    wRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResistorTiming:
                    wRole = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.CapOutputBulk:
                    wRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapCompC7:
                    wRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC6:
                    wRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResCompR3:
                    wRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    wRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    wRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResistorPowerGood:
                    wRole = ElementRoles.ResistorPowerGood;
                    break;
                default:
                    wRole = ElementRoles.RoleNotDefined;
                    break;
            }

            return wRole;
        }

        /// <summary>
        /// Gets the Default RefDes string by the Position Given
        /// </summary>
        /// <param name="Position">Position that the element resides</param>
        /// <returns>RefDes in String Format that is suggested for the element.</returns>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Enum.IsDefined guards the cast, so any position outside 0 to 16 returns the literal
            // NoRefDes instead of a bare number string.
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            else
                return "NoRefDes";
        }

        /// <summary>
        /// Gets the Element Positions for this part specifically.
        /// </summary>
        /// <returns>Array of Element Positions</returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // Returns all 17 ElementPositions values in numeric order, matching the position
            // numbers used by the other overrides.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Gets the readonly info for the Element at the Position Given
        /// </summary>
        /// <param name="Pos">Position of the Element.</param>
        /// <returns>True if Element is Read and False is it is not.</returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool wReadOnly = false;
            // There is no range check: any value other than Controller (0), including out-of-range
            // numbers, is reported as writable, so only the controller socket is locked.
            ElementPositions wSSSpecPos = (ElementPositions)Pos;
            if (wSSSpecPos == ElementPositions.Controller)
                wReadOnly = true;
            else
                wReadOnly = false;
            return wReadOnly;
        }

        /// <summary>
        /// Gets the SocketType by Position
        /// </summary>
        /// <param name="Pos">the socket at position </param>
        /// <returns></returns>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions wPos;
            try
            {
                wPos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            SocketTypes wSocketType = SocketTypes.NotDefined;
            switch (wPos)
            {
                // UVLO pair, boot, slow start, timing and power-good sockets allow only their
                // label to be changed.
                case ElementPositions.ResUVLOTop:
                case ElementPositions.ResUVLOBottom:
                case ElementPositions.CapBoot:
                case ElementPositions.CapSlowStart:
                case ElementPositions.ResistorTiming:
                case ElementPositions.ResistorPowerGood:
                    wSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                // Only the top output divider is typed as the output-voltage divider. The bottom
                // one is grouped with the compensation parts, and
                // SetDesignCompensationComponentsFromFrequenciesTable sets its target from R2.
                case ElementPositions.ResDividerOutputTop:
                    wSocketType = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.CapCompC7:
                case ElementPositions.CapCompC6:
                case ElementPositions.ResCompR3:
                case ElementPositions.ResDividerOutputBottom:
                    wSocketType = SocketTypes.Compensation;
                    break;
                // Controller, input caps, diode, inductor and output bulk cap are Normal, as is
                // any undefined position.
                default:
                    wSocketType = SocketTypes.Normal;
                    break;
            }
            return wSocketType;
        }

        /// <summary>
        /// Calculates the Component Spec for the External Timing Resistor.
        /// </summary>
        /// <param name="ChannelNum">Channel Number to be changed. Usually zero for non multi channel controllers.</param>
        /// <returns>OperationResult containing success or failure and details.</returns>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            // Marking the socket as needed puts a timing resistor in every design produced by this
            // class.
            Socket wSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            //worksheet says I have to select resistor. so I have to make it mandatory
            wSocket.Target.IsNeeded = true;
            // Resistance in kΩ is 206033 / (fsw in kHz)^1.0888. At 570 kHz, 570^1.0888 ≈ 1001.4,
            // giving about 205.8 kΩ before the ×1000 to ohms and rounding to the closest standard
            // value.
            double wValue = (206033 / Math.Pow((_DesignSpecToUse.FrequencySwitching / 1000), 1.0888)); // In kOhms
            wValue = wValue * 1000;
            wSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(wValue, StandardValueOptions.FindClosest);
            // Stored as ValueMax with a 1/16 W rating; the method has no failure path.
            wSocket.Target.WattageMax = Resistor.SixteenthWatt;
            return new OperationResult(true,"Timing Resistor is selected.");
        }

        protected override OperationResult UpdateVoltageCalculations(int ChannelNum)
        {
            // Before the base voltage calculations run, the high-side MOSFET's
            // RdsonSlope25to125degC is set to 0.002 so the base routine uses that slope. With no
            // such socket or component, the base call runs unchanged.
            Socket wSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            if (wSocket != null && wSocket.Component != null)
            {
                ((MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide)).RdsonSlope25to125degC = 0.002;
            }
            return base.UpdateVoltageCalculations(ChannelNum);
        }

        /// <summary>
        /// Calculates the Inductor Target Value as called by UpdateCalcs.
        /// </summary>
        /// <param name="ChannelNum">Channel Number to be changed. Usually zero for non multi channel controllers.</param>
        /// <param name="IoutToUse">Amps to use during calculation.</param>
        /// <returns>Value of Inductor in units of Henry.</returns>
        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {
            double wValue;
            DesignInputChannel wChannelSpec = _DesignSpecToUse.GetChannel(ChannelNum);
            // L = Vout·(VinMax − Vout) / (VinMax · fswMin · Iout · Kfactor). For 3.3 V, 28 V,
            // fswMin 441.18 kHz (570 kHz × 0.774), 1 A and K = 0.3, the numerator is 3.3 × 24.7 =
            // 81.51. The denominator is 28 × 441180 × 0.3 ≈ 3.706e6, giving about 22 µH.
            wValue = (wChannelSpec.Vout * (wChannelSpec.VinMax - wChannelSpec.Vout)) / (wChannelSpec.VinMax * _DesignCalcs.FrequencySwitchingMin * IoutToUse * Channels.getCalculation(ChannelNum).Kfactor);
            // The target is clamped into the controller's InductanceMin to InductanceMax window,
            // with the lower bound applied first.
            if (_Controller.InductanceMin > wValue)
            {
                wValue = _Controller.InductanceMin;
            }
            if (_Controller.InductanceMax < wValue)
            {
                wValue = _Controller.InductanceMax;
            }
            // FindSmallerOrEqual rounds the clamped target toward a standard inductor value at or
            // below it.
            wValue = DesignCalculations.FindStandardValueInductor(wValue, StandardValueOptions.FindSmallerOrEqual);
            return wValue;
        }

        /// <summary>
        /// Sets the DesignCompensation Table fromt the one given.
        /// Must only have one per frequency type as follows.
        /// 1 First Zero
        /// 3 Integrator Pole Crossover
        /// 4 First Pole
        /// </summary>
        /// <param name="FreqTable"></param>
        /// <returns></returns>
        /// 
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum,
            DesignEngine.FrequencyTable FreqTable)
        {
            DesignEngine.FrequencyTypes wFrequencyType;
            double wFrequencyValue;
            // The calculator starts from the design's populated state. Table rows only overwrite
            // the fields they name, so frequency types absent from the table keep their populated
            // values.
            GainPhaseCalculator wGPCalc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
           
            // Peak output voltage and a reasonable rating for it are computed once and applied to
            // both compensation capacitors below.
            double wMaxOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);
            double wValueRoundedToMaxVoltage = Capacitor.FindReasonableVoltageRatingForVoltage(wMaxOutputVoltage);
                        
            for (int i = 0; i < FreqTable.Rows.Count; i++)
            {
                // Both columns are parsed with the invariant culture. Value goes through
                // Convert.ToString first, so a boxed double or a numeric string both parse, while
                // non-numeric text makes int.Parse or double.Parse throw a FormatException.
                wFrequencyType = (DesignEngine.FrequencyTypes)int.Parse(FreqTable.Rows[i]["FrequencyType"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                wFrequencyValue = double.Parse(Convert.ToString(FreqTable.Rows[i]["Value"], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
                // Only FreqIntCrossOver, FirstPole, FirstZero, SecondPole and FreqCrossOver are assigned
                // here. Any other type is read but changes nothing.
                if (wFrequencyType != DesignEngine.FrequencyTypes.NotDefined)
                {
                    // Rows are applied in table order, so a later row of the same type overwrites
                    // an earlier one. FreqIntCrossOver, FirstZero and FirstPole are the three
                    // types RetrieveDesignCompensationFrequenciesTable writes, read back here into
                    // Fp1, Fz1 and Fp2.
                    if (wFrequencyType == DesignEngine.FrequencyTypes.FreqIntCrossOver)
                        wGPCalc.Fp1 = wFrequencyValue;
                    else if (wFrequencyType == DesignEngine.FrequencyTypes.FirstPole)
                        wGPCalc.Fp2 = wFrequencyValue;
                    else if (wFrequencyType == DesignEngine.FrequencyTypes.FirstZero)
                        wGPCalc.Fz1 = wFrequencyValue;
                    else if (wFrequencyType == DesignEngine.FrequencyTypes.SecondPole)
                        wGPCalc.Fp2 = wFrequencyValue;
                    else if (wFrequencyType == DesignEngine.FrequencyTypes.FreqCrossOver)
                        wGPCalc.FcrossOver = wFrequencyValue;
                }
            }

            //Convert from Frequency Points to Components.
            wGPCalc.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();
            // The top divider takes the calculated R1 as is, R2 is rounded down and R3 is rounded
            // to the closest standard value; all three are 1/16 W.
            Socket wSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            wSocket.Target.ValueMax = wGPCalc.R1;
            wSocket.Target.WattageMax = Resistor.SixteenthWatt;
            wSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            wSocket.Target.ValueMax = wGPCalc.R2;
            wSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(wSocket.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
            wSocket.Target.WattageMax = Resistor.SixteenthWatt;
            wSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            wSocket.Target.ValueMax = wGPCalc.R3;
            wSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(wSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            wSocket.Target.WattageMax = Resistor.SixteenthWatt;
            // C6 and C7 are rounded to the closest standard capacitor value, and both get the peak
            // output voltage as their working voltage.
            wSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            wSocket.Target.ValueMax = wGPCalc.C6;
            wSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(wSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            wSocket.Target.VoltageMax = wMaxOutputVoltage;
            wSocket.Target.VoltageRatingTarget = wValueRoundedToMaxVoltage;
            wSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            wSocket.Target.ValueMax = wGPCalc.C7;
            wSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(wSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            wSocket.Target.VoltageMax = wMaxOutputVoltage;
            wSocket.Target.VoltageRatingTarget = wValueRoundedToMaxVoltage;

            //Calculate the parts selectable from the matching table for compensation.
            SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);

            // Compensation parts are selected against the new targets just before this result is
            // returned. There is no failure result, so malformed table input surfaces only as a
            // parsing exception.
            return new OperationResult(true, "Frequency Values Loaded into design.");
            }

        protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
        {
            // Runs the base adjustments first, then writes the 2.7 A current limit back to default
            // channel 0.
            base.DesignInputAdjustments(ChannelNum, UsersInputSpec);
            _DesignSpecDefaults.GetChannel(0).IoutCurrentLimit = 2.7;

            // The switching-frequency window comes from the default frequency, not the user's. At
            // 570 kHz it spans 441.18 kHz (×0.774) to 684 kHz (×1.2), and the lower bound feeds
            // CalculateInductorTargetValue.
            _DesignCalcs.FrequencySwitchingMax = _DesignSpecDefaults.FrequencySwitching * 1.2;
            _DesignCalcs.FrequencySwitchingMin = _DesignSpecDefaults.FrequencySwitching * 0.774;
        }

        /// <summary>
        /// Adds the 3 main compensation frequencies to the table that is submitted based on the values of the components.
        /// All Old Values are Removed from FreqTable.
        /// </summary>
        /// <param name="FreqTable">Frequency Table to add the Frequency Values to</param>
        /// <returns>OperationResult containing success of operation and a string detailing.</returns>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {

            // Existing rows are removed first, so the table ends with exactly three rows.
            FreqTable.Rows.Clear();
            DataRow wRow;

            GainPhaseCalculator wGPCalc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            // Each fitted compensation part overrides the calculator's populated value. Where a
            // socket has no component, that field keeps the populated value.
            if(Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null)
                wGPCalc.R1 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null)
                wGPCalc.R2 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3) != null)
                wGPCalc.R3 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3)).Value;
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6) != null)
                wGPCalc.C6 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6)).Value;
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7) != null)
                wGPCalc.C7 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7)).Value;
            // Recomputes poles and zeros from the five component values; Fp1, Fz1 and Fp2 are then
            // read back for the rows.
            wGPCalc.CalcPolesNZeroesType2BasedOnComponents();

            double wLowFreqInt;
            // The integrator crossover is floored at 1 Hz, so for example 0.3 Hz is shown as 1 Hz
            // and the rounded row never shows 0.
            if (wGPCalc.Fp1 < 1)
            {
                wLowFreqInt = 1;
            }
            else
            {
                wLowFreqInt = wGPCalc.Fp1;
            }
            // Three rows are added in the order crossover, first zero, first pole, each rounded to
            // whole hertz. Their FrequencyType codes are the ones
            // SetDesignCompensationComponentsFromFrequenciesTable maps back to Fp1, Fz1 and Fp2.
            wRow = FreqTable.NewRow();
            wRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FreqIntCrossOver;
            wRow["Name"] = "Int Pole Crossover";
            wRow["Value"] = Math.Round(wLowFreqInt);
            wRow["Units"] = "Hz";
            FreqTable.Rows.Add(wRow);
            wRow = FreqTable.NewRow();
            wRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstZero;
            wRow["Name"] = "First Zero";
            wRow["Value"] = Math.Round(wGPCalc.Fz1);
            wRow["Units"] = "Hz";
            FreqTable.Rows.Add(wRow);
            wRow = FreqTable.NewRow();
            wRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstPole;
            wRow["Name"] = "First Pole";
            wRow["Value"] = Math.Round(wGPCalc.Fp2);
            wRow["Units"] = "Hz";
            FreqTable.Rows.Add(wRow);
            // Locking type, name and units leaves Value as the only editable column, so an edited
            // table still has the shape SetDesignCompensationComponentsFromFrequenciesTable
            // parses.
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;
            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }

        /// <summary>
        /// Calculates the Spec that is needed to select the Slow Start Capacitor.
        /// </summary>
        /// <param name="ChannelNum">Channel Number to be changed.</param>
        /// <returns></returns>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {

            // Priority order: a positive user soft-start time, entered in microseconds and hence
            // scaled by 10^-6; else a positive working-spec time; else the default.
            double wTimeToUse = _DesignSpecDefaults.SoftStartTime; //Here we only have one controller and one time regardless of channels
            if ((_DesignSpecUserInput.SoftStartTime != null) && ((double)_DesignSpecUserInput.SoftStartTime > 0))
            {
                wTimeToUse = (double)_DesignSpecUserInput.SoftStartTime * Math.Pow(10, -6);
            }
            else if (_DesignSpecToUse.SoftStartTime > 0)
            {
                wTimeToUse = _DesignSpecToUse.SoftStartTime;
            }

            Socket wSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            // C = 2e-6 × t / Vref. With t = 4 ms and Vref = 0.8 V this gives 2e-6 × 0.004 / 0.8 =
            // 10 nF before standard-value rounding.
            wSocket.Target.ValueMax = (2 * Math.Pow(10, -6) * wTimeToUse) / _Controller.Vref;
            wSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(wSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            // The result is capped at 27 nF after rounding, so long soft-start times all give the
            // same capacitor.
            if (wSocket.Target.ValueMax > 27 * Math.Pow(10, -9))
            {
                wSocket.Target.ValueMax = 27 * Math.Pow(10, -9); //don't know if I need this or not.
            }
            wSocket.Target.VoltageMax = 6.3; // This is based off the Necessary 5V Range of the Pin

            return new OperationResult(true,"Slow Start Component values Calculated.");
        }

        protected override double AnalysisCalculateSoftStartNom()
        {
            double wCapacitanceValue;
            // Inverse of the sizing formula, t = C × Vref / 2e-6, so the 10 nF and 0.8 V example
            // returns 4 ms. It reads the selected capacitor on channel 0, which must already be
            // fitted.
            wCapacitanceValue = ((Capacitor)Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart)).Value;
            return (wCapacitanceValue * _Controller.Vref) / (2 * Math.Pow(10, -6));
        }

        /// <summary>
        /// Calculates the Spec For Selecting UVLO Components.
        /// </summary>
        /// <param name="ChannelNum">Channel Number to be changed.</param>
        /// <returns>OperationResult containing the results of the operation and the Messages.</returns>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
        {
            // Start threshold is 90% of VinMin and stop is 1 V below it, so VinMin = 7 V gives 6.3
            // V and 5.3 V.
            DesignInputChannel wChannelSpec = _DesignSpecToUse.GetChannel(ChannelNum);

            // QMII_PWR-627 -> 10% low of nominal sensed input voltage
            double wVinStart = wChannelSpec.VinMin * .9;

            // QMII_PWR-627 -> 1.0V of tolerance for hysteresis
            double wVinStop = wVinStart - 1.0;

            //if either are below 3.5 specified what to do
            if (wVinStart < 3.5 && wVinStop < 3.5)
            {
                // Reached when VinMin is below about 3.89 V, since 0.9 × 3.89 ≈ 3.5 and the stop
                // is always 1 V lower than the start. Both divider sockets get an open resistor
                // and the method returns early.
                SelectOpenResitorForRole(ChannelNum, ElementRoles.ResistorUVLOTopDivider);
                SelectOpenResitorForRole(ChannelNum, ElementRoles.ResistorUVLOBotDivider);
                return new OperationResult(true, "UVLO Components left open.");
            }
            else if (wVinStop < 3.5)
            { 
                // Only the stop is raised, which shrinks the hysteresis. VinMin = 4.5 V gives
                // start 4.05 V and stop 3.05 V, raised to 3.5 V, so the hysteresis is 0.55 V.
                wVinStop = 3.5; 
            }

            // The 1.25 V enable threshold is also hard-coded in the analysis methods below. The
            // top resistor is hysteresis / 2.9e-6, so 1 V / 2.9e-6 ≈ 344.8 kΩ.
            double wVuvloStart = 1.25;

            // Calculate a target value for top divider based on hysteresis profile
            double wUVLOMaxRUV1 = (wVinStart - wVinStop) / (2.9 * Math.Pow(10, -6));

            // Select top divider value from standard values
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.ValueMax = DesignCalculations.FindStandardValueResistor(wUVLOMaxRUV1, StandardValueOptions.FindClosest);
            // The rounded standard value, not the raw target, is read back, so the bottom resistor
            // is sized against the top value actually targeted.
            wUVLOMaxRUV1 = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.ValueMax;
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.WattageMax = Resistor.SixteenthWatt;

            // Use selected component to calculate the target for bottom divider.
            double wUVLOMaxRUV2 = wVuvloStart / ((wVinStart - wVuvloStart) / wUVLOMaxRUV1 + (0.9 * Math.Pow(10, -6)));

            // Select bottom divider value from standard values
            wUVLOMaxRUV2 = DesignCalculations.FindStandardValueResistor(wUVLOMaxRUV2, StandardValueOptions.FindClosest);
            // Bottom resistor = 1.25 / ((VinStart − 1.25) / R1 + 0.9e-6). With 6.3 V and 344.8 kΩ,
            // 5.05 / 344.8k ≈ 14.65e-6, plus 0.9e-6, gives about 80.4 kΩ before rounding.
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.ValueMax = wUVLOMaxRUV2;
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.WattageMax = Resistor.SixteenthWatt;
          
            // Enable-pin voltage at VinMax from the plain divider. In the 7 to 28 V example, 80.4k
            // × 28 / (80.4k + 344.8k) ≈ 5.29 V, so the 5 V info message is added, but the method
            // still returns success.
            double VEN = wUVLOMaxRUV2 * wChannelSpec.VinMax / (wUVLOMaxRUV2 + wUVLOMaxRUV1);
            if (VEN > 5)
            {
                _DesignMessages.Add("with the calculated resistor divider on the EN pin, the voltage (on EN) is greater than the rated absolute max of 5V. Consider raising the minimum input voltage or adding zener clamp diode from EN to GND to keep voltage on from exceeding 5V. Consult datasheet for equations on calculating the resistor values.",
                    Design.DesignMessage.DesignMessageTypes.Info, Design.DesignMessage.DesignMesssageCategory.General, 0);
            }
            return new OperationResult(true,"UVLO Component values Calculated.");
        }

        protected override double AnalysisCalculateUVLOVinStartNom()
        {
            double wUVLORut = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;
            double wUVLORub = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider)).Value;
            double wUVLOVuvlo = 1.25;
            // Algebraic inverse of the bottom-resistor equation above, VinStart = R1·1.25/R2 −
            // 0.9e-6·R1 + 1.25, using the fitted parts on channel 0.
            return (wUVLORut * wUVLOVuvlo / wUVLORub) - 0.9 * Math.Pow(10, -6) * wUVLORut + wUVLOVuvlo;
        }

        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            double wUVLORut = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;
            double wUVLOVstart = AnalysisCalculateUVLOVinStartNom();
            // Stop is start minus R1 × 2.9e-6, the inverse of the top-resistor sizing, so 344.8 kΩ
            // gives a 1 V gap.
            return wUVLOVstart - (wUVLORut * (2.9 * Math.Pow(10, -6)));
        }

        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult wOpResult = new OperationResult(true, "\nDecouple Routine Started.");
            // Boot capacitor is set to 0.1 µF (10^-7 F), 16 V and 10%, and the power-good resistor
            // to 10 kΩ, 1/16 W and 1%. Both are chosen as virtual parts with fixed values.
            SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, Math.Pow(10, -7), 16, ToleranceSpecifications.TenPercent);
            SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorPowerGood, Math.Pow(10, 4), Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            wOpResult.AddToUserMessage("Standard Parts Selection Complete.");
            return wOpResult;
        }

        /// <summary>
        /// Calculates Spec for compensation Selection for Standard CCM Parts.
        /// </summary>
        /// <param name="theInputsSpec">Input Spec to use for calculation.</param>
        /// <param name="thePrefs">Preferences to use to bias the design.</param>
        /// <returns></returns>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            bool wLowFrequencyCompensation = false;

            double wMaxOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);
            double wValueRoundedToMaxVoltage = Capacitor.FindReasonableVoltageRatingForVoltage(wMaxOutputVoltage);
            GainPhaseCalculator wGPCalc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            // New-design path: the calculator derives R3, C6 and C7 from the populated design,
            // unlike the what-if path that starts from frequencies.
            wGPCalc.CalcType2CompensationValuesForNewDesign();

            double wTargetValue;
            Socket wSocket;

            //Calculations I did
            wTargetValue = DesignCalculations.FindStandardValueResistor(wGPCalc.R3, StandardValueOptions.FindSmaller);
            // R3, C6 and C7 are each rounded to the next smaller standard value, whereas the
            // frequency-table path rounds them to the closest. The divider resistors are not
            // touched here.
            wSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            wSocket.Target.ValueMax = wTargetValue;
            wSocket.Target.WattageMax = Resistor.SixteenthWatt;
            wSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            wSocket.Target.ValueMax = wGPCalc.C6;
            wSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(wSocket.Target.ValueMax, StandardValueOptions.FindSmaller);
            wSocket.Target.VoltageMax = wMaxOutputVoltage;
            wSocket.Target.VoltageRatingTarget = wValueRoundedToMaxVoltage;
            wSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            wSocket.Target.ValueMax = wGPCalc.C7;
            wSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(wSocket.Target.ValueMax, StandardValueOptions.FindSmaller);
            wSocket.Target.VoltageMax = wMaxOutputVoltage;
            wSocket.Target.VoltageRatingTarget = wValueRoundedToMaxVoltage;

            if (wLowFrequencyCompensation == true)
            {
                wTargetValue = DesignCalculations.FindStandardValueCapacitor(wGPCalc.C8, StandardValueOptions.FindClosest);
                wSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
                wSocket.Target.ValueMax = wTargetValue;
                wSocket.Target.VoltageMax = wMaxOutputVoltage;
                wSocket.Target.VoltageRatingTarget = wValueRoundedToMaxVoltage;
                wTargetValue = DesignCalculations.FindStandardValueResistor(wGPCalc.R5, StandardValueOptions.FindSmaller);
                wSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
                wSocket.Target.ValueMax = wTargetValue;
                wSocket.Target.WattageMax = Resistor.SixteenthWatt;
            }
            else
            {
                // C8 and R5 have no position in this part's role map, hence the null checks; where
                // those sockets exist, their targets are cleared to 0.
                wSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
                if (wSocket != null)
                {
                    wSocket.Target.ValueMax = 0;
                }
                wSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
                if (wSocket != null)
                {
                    wSocket.Target.ValueMax = 0;
                }
            }
            // Always reports success; selecting parts against these targets is not done in this
            // method.
            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }
    }
}
