/*
 * Sizes and analyses the parts of a single-channel synchronous buck design built around one
 * controller, as a specialisation of DesignSWIFT. The constructor loads default inputs, part specs
 * and behaviours. Two mirrored switches and the ElementPositions enum tie each design role to a
 * fixed schematic slot, reference designator and socket type. Overridden calculation steps write
 * targets into channel sockets: the timing resistor, inductor, slow-start capacitor, UVLO divider,
 * boot capacitor and type-2 compensation network. Matching analysis methods invert those formulas
 * to recover nominal soft-start time and UVLO thresholds from the parts actually placed. The two
 * frequency-table methods convert between compensation parts and pole/zero frequencies through a
 * gain-phase calculator, so an edited table can be read back into the design.
 */
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using System;
using System.Linq;
using System.Data;
using System.Globalization;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// The calculation overrides read shared base-class state (_DesignSpecToUse,
    /// _DesignSpecDefaults, _DesignCalcs, _Controller, Channels). They write only socket Target
    /// values, which the base selection routines then use to choose parts.
    /// </summary>
    public class DesignTPS54418 : DesignSWIFT
    {
        /// <summary>
        /// Because this controller requires different operation of the 
        /// Slow Start Network, due to it's bizzare implementation of the voltage source,
        /// the SlowStart design/analysis routines are overridden.
        /// 
        /// Since the 550kHz and 1000kHz version of this device are almost identical,
        /// with the exception of the max-duty cycle and Ton-min - this class can support
        /// both versions - but at this writing - we default to the higher frequency variant.
        /// 
        /// </summary>
        public DesignTPS54418()
        {
            //Default Capacitor is typically Current Mode Type.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorCurrentModeSWIFT();

            //Default Compensation values
            ResistorDividerTopValueDefault = 100000;
            // A null bottom-divider default leaves the bottom resistor to be computed from the
            // output voltage instead of taking a fixed value.
            ResistorDividerBotValueDefault = null;  //Force Calculation

            //Gate Voltage Behavior
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0);
            // Both gate behaviours take the gate drive from the input voltage, so switching-loss
            // figures follow Vin.
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0); //Rule of Thumb - gate driver voltage is approx input.

            //Custom Behavior
            CustomMessagesBehavior = new CustomMessagesTPS54620();

            //Set the FileName To Use As The Schematic
            SchematicName = "TPS54418";
            //Capability Specification Defaults
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency,
                    ElementTypes.CapCeramic, false, false, false, false, 6e-3, false, 25,
                    1000000, ControllerApplicationTypes.Simple, 3.5);

            // The argument 800 / 80 is integer division and evaluates to 10 before it is passed
            // on.
            DesignInputChannel aChannelDefaults = new DesignInputChannel(1.8, 3.3, 5, 6, 0.1, 7,
                                                0.756, 0.35, TRANSIENT_SWIFT_CURRENT_STEP,
                                                TRANSIENT_SWIFT_VOLTAGE_STEP, 800 / 80, 
                                                70.0, 0.0);

            // The channel defaults have to be attached to slot 0 before anything reads
            // _DesignSpecDefaults.GetChannel(0), as DesignInputAdjustments does.
            _DesignSpecDefaults.SetChannel(0, aChannelDefaults);
            //Currently not Supported
            _NetListSupported = false;

            // Each new design starts channel 0 with a ripple factor of 0.3.
            // CalculateInductorTargetValue divides by this factor, so a smaller value gives a
            // larger inductance.
            _KagrSpec = 0.1;
            Channels.getCalculation(0).Kfactor = 0.3;
        }

        /// <summary>
        /// Converts a design role into the integer schematic slot from ElementPositions. Roles this
        /// schematic has no slot for, such as MosFETHighSide, CapacitorCompC8 or ResistorCompR5,
        /// return -1. Callers have to treat -1 as meaning the part is absent.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum,ElementRoles Role)
        {
            int ret = -1;

            // Each case must stay the exact inverse of the matching case in GetRoleByPartPosition,
            // or a round trip between role and slot will give a different part.
            switch (Role)
            {
                case ElementRoles.Controller:
                    ret = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    ret = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    ret = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.ResistorUVLOTopDivider:
                    ret = (int)ElementPositions.ResUVLOTop;
                    break;
                case ElementRoles.ResistorUVLOBotDivider:
                    ret = (int)ElementPositions.ResUVLOBottom;
                    break;
                case ElementRoles.CapacitorBoot:
                    ret = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    ret = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.Inductor:
                    ret = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.ResistorTiming:
                    ret = (int)ElementPositions.ResistorTiming;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    ret = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.CapacitorCompC7:
                    ret = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.CapacitorCompC6:
                    ret = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.ResistorCompR3:
                    ret = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    ret = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    ret = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    ret = (int)ElementPositions.CapOutputHighFreq;
                    break;
                default:
                    ret = -1;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Converts a schematic slot back into its role. An int outside 0 to 15 still casts to the
        /// enum without error, falls to the default case and gives RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions TestPart;
            try
            {
                TestPart = (ElementPositions)Pos;

            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            ElementRoles Role = ElementRoles.RoleNotDefined;

            switch (TestPart)
            {
                case ElementPositions.Controller:
                    Role = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputBulk:
                    Role = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    Role = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.ResUVLOTop:
                    Role = ElementRoles.ResistorUVLOTopDivider;
                    break;
                case ElementPositions.ResUVLOBottom:
                    Role = ElementRoles.ResistorUVLOBotDivider;
                    break;
                case ElementPositions.CapBoot:
                    Role = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapSlowStart:
                    Role = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.Inductor:
                    Role = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResistorTiming:
                    Role = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.CapOutputBulk:
                    Role = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapCompC7:
                    Role = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC6:
                    Role = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResCompR3:
                    Role = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    Role = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    Role = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    Role = ElementRoles.CapacitorOutHighFreq;
                    break;
                default:
                    Role = ElementRoles.RoleNotDefined;
                    break;
            }
            return Role;
        }

        /// <summary>
        /// Gives the board reference designator for a slot by reusing that slot's integer as a
        /// DefaultRefDes value. For example, position 8 (CapBoot) gives "C5". Integers that match
        /// no designator give "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (System.Enum.IsDefined(typeof (DefaultRefDes), Position))
            {
                return ((DefaultRefDes) Position).ToString(CultureInfo.InvariantCulture);
            }
            return "NoRefDes";
        }

        /// <summary>
        /// Gives every ElementPositions value in ascending numeric order, 0 to 15, so callers can
        /// walk all sixteen slots.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return System.Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Only the controller slot is read-only, so users can swap any other part but never the
        /// controller itself.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool SocketReadyOnly = false;
            ElementPositions TestPart = (ElementPositions)Pos;
            if (TestPart == ElementPositions.Controller)
            {
                SocketReadyOnly = true;
            }
            else { SocketReadyOnly = false; }
            return SocketReadyOnly;
        }

        /// <summary>
        /// Groups slots by how a user may edit them. Boot, UVLO, slow-start and timing parts allow
        /// only a label change. The bottom output divider is tied to the output voltage. The top
        /// divider and R3, C6 and C7 belong to compensation. Every other slot is Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions TestPart;
            try
            {
                TestPart = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }

            SocketTypes SockType = SocketTypes.NotDefined;

            switch (TestPart)
            {

                case ElementPositions.CapBoot:
                case ElementPositions.ResUVLOBottom:
                case ElementPositions.ResUVLOTop:
                case ElementPositions.CapSlowStart:
                case ElementPositions.ResistorTiming:
                    SockType = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                case ElementPositions.ResDividerOutputBottom:
                    SockType = SocketTypes.OuputVoltageDivider;
                    break;

                case ElementPositions.ResDividerOutputTop:
                case ElementPositions.CapCompC7:
                case ElementPositions.CapCompC6:
                case ElementPositions.ResCompR3:
                    SockType = SocketTypes.Compensation;
                    break;

                default:
                    SockType = SocketTypes.Normal;
                    break;

            }
            return SockType;
        }



        /// <summary>
        /// Converts the switching frequency from Hz to kHz and puts it into a power-law fit that
        /// gives kilohms, then converts to ohms. For example, 1,000,000 Hz gives FSW = 1000, and
        /// 311890 × 1000^-1.0793 ≈ 180.3 kΩ, which is then rounded to the closest standard
        /// resistor.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket TimingResistorSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);

            // Marks the socket as required before the target is filled in, so part selection will
            // fill this slot.
            TimingResistorSocket.Target.IsNeeded = true;
            double FSW = _DesignSpecToUse.FrequencySwitching / 1000;
            double Value = 311890.0 * Math.Pow(FSW, -1.0793);
            Value *= 1e3;

            TimingResistorSocket.Target.ValueMax = Design.DesignCalculations.FindStandardValueResistor(Value,
                SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            TimingResistorSocket.Target.WattageMax = Resistor.SixteenthWatt;

            return new OperationResult(true, "Timing Resistor is selected.");
        }

        /// <summary>
        /// The high-side MOSFET's Rdson temperature slope is overwritten before the base
        /// recalculation runs, so loss and voltage figures use a slope of 0.002 and not the part's
        /// stored value. The override has to come before the base call to take effect.
        /// </summary>
        protected override OperationResult UpdateVoltageCalculations(int ChannelNum)
        {
            // Update the Specification one last time with the final MosFET's specs
            Socket HighSideSocket = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            if ((HighSideSocket != null) && (HighSideSocket.Component != null))
            {
                //Rdson info is bogus online - this is the proper variation
                ((MosFET)Channels.getSocketComponent(ChannelNum, ElementRoles.MosFETHighSide))
                         .RdsonSlope25to125degC = .002;
            }

            return base.UpdateVoltageCalculations(ChannelNum);

        }


        /// <summary>
        /// Computes the buck ripple inductance L = Vout(VinMax − Vout) / (VinMax · FswMin · Iout ·
        /// K). For example, Vout 1.8 V, VinMax 5 V, FswMin 774 kHz, Iout 4 A and K 0.3 give 5.76 /
        /// 4,644,000 ≈ 1.24 µH. The result is clamped to the controller's inductance limits and
        /// then rounded down to a standard value.
        /// </summary>
        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {
            double Ltarget;
            DesignInputChannel ch = _DesignSpecToUse.GetChannel(ChannelNum);

            // Using the lowest switching frequency and the highest input voltage gives the largest
            // ripple case, so the chosen inductance covers the whole frequency window set in
            // DesignInputAdjustments.
            Ltarget = (ch.Vout * (ch.VinMax - ch.Vout)) /
                          (ch.VinMax * _DesignCalcs.FrequencySwitchingMin * IoutToUse * 
                          Channels.getCalculation(ChannelNum).Kfactor);

            // Make sure the inductance is within range of the datasheets values
            if (_Controller.InductanceMin > Ltarget)
            {
                Ltarget = _Controller.InductanceMin;
            }

            if (_Controller.InductanceMax < Ltarget)
            {
                Ltarget = _Controller.InductanceMax;
            }

            // Since this part has a very small amount of slope comp, we elect to
            // select a smaller or equal standard inductance value, to ensure we do
            // not expect that the KActual/KDesired will become unstable.
            Ltarget = DesignCalculations.FindStandardValueInductor(Ltarget,
                                     StandardValueOptions.FindSmallerOrEqual);

            return Ltarget;
        }

        /// <summary>
        /// Takes a frequency table that the user may have edited and turns it back into
        /// compensation parts. Rows set Fp1, Fz1 or Fint by their FrequencyType code. If a type
        /// appears twice, the last row wins, and rows of other types are ignored. The gain-phase
        /// calculator then derives R1, R2, R3, C6 and C7 from those frequencies.
        /// </summary>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum,
                                                        DesignEngine.FrequencyTable FreqTable)
        {
            DesignEngine.FrequencyTypes FrequencyType;
            
            double FrequencyValue;

            double PeakOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);
            double VoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(PeakOutputVoltage);

            GainPhaseCalculator gpc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);



            for (int RowIndex = 0; RowIndex < FreqTable.Rows.Count; RowIndex++)
            {
                // The type code is stored as an integer, so int.Parse throws on a non-integer cell
                // and the whole load fails.
                FrequencyType = (DesignEngine.FrequencyTypes)int.Parse(FreqTable.Rows[RowIndex]["FrequencyType"].ToString(), CultureInfo.InvariantCulture);

                FrequencyValue = double.Parse(Convert.ToString(FreqTable.Rows[RowIndex]["Value"], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

                if (FrequencyType != DesignEngine.FrequencyTypes.NotDefined)
                {
                    if (FrequencyType == DesignEngine.FrequencyTypes.FirstPole)
                    {
                        gpc.Fp1 = FrequencyValue;
                    }
                    else if (FrequencyType == DesignEngine.FrequencyTypes.FirstZero)
                    {
                        gpc.Fz1 = FrequencyValue;
                    }
                    else if (FrequencyType == DesignEngine.FrequencyTypes.FreqIntCrossOver)
                    {
                        gpc.Fint = FrequencyValue;
                    }
                }
            }

            //Calculate the Compensation Values based on these frequencies.
            gpc.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();


            //Now set the values into the current design.
            Socket s = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            // R1 is written exactly as calculated. The other parts below are rounded to standard
            // values, R2 rounding down so the divider ratio does not move upward.
            s.Target.ValueMax = gpc.R1;
            s.Target.WattageMax = Resistor.SixteenthWatt;

            s = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            s.Target.ValueMax = gpc.R2;
            s.Target.ValueMax = DesignCalculations.FindStandardValueResistor(s.Target.ValueMax,
                SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindSmallerOrEqual);
            s.Target.WattageMax = Resistor.SixteenthWatt;


            s = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            s.Target.ValueMax = gpc.R3;
            s.Target.ValueMax = DesignCalculations.FindStandardValueResistor(s.Target.ValueMax,
                SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            s.Target.WattageMax = Resistor.SixteenthWatt;


            s = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            s.Target.ValueMax = gpc.C6;
            s.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(s.Target.ValueMax,
                SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            // The compensation capacitors sit on the output side, so their voltage stress and
            // rating come from the peak output voltage, not the input.
            s.Target.VoltageMax = PeakOutputVoltage;
            s.Target.VoltageRatingTarget = VoltageRating;

            s = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            s.Target.ValueMax = gpc.C7;
            s.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(s.Target.ValueMax,
                SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            s.Target.VoltageMax = PeakOutputVoltage;
            s.Target.VoltageRatingTarget = VoltageRating;

            //We have to update the packages specifications in the VirtualDB before we can
            //do a successful calculation. (And the frequencies values that come out of it.)
            SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);

            // The socket targets must already be set when SelectCompensationComponents runs,
            // otherwise it would pick parts for the old targets.
            return new OperationResult(true, "Frequency Values Loaded into design.");
        }

        /// <summary>
        /// After the base adjustments, the switching-frequency window is set from the default
        /// frequency, not from the user's value. For example, a 1 MHz default gives a maximum of
        /// 1.2 MHz and a minimum of 774 kHz. Channel 0's default current limit is also fixed at 10.
        /// </summary>
        protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
        {
            base.DesignInputAdjustments(ChannelNum, UsersInputSpec);
            _DesignSpecDefaults.GetChannel(0).IoutCurrentLimit = 10;
            _DesignCalcs.FrequencySwitchingMax = _DesignSpecDefaults.FrequencySwitching * 1.2;
            _DesignCalcs.FrequencySwitchingMin = _DesignSpecDefaults.FrequencySwitching * 0.774;

        }

        /// <summary>
        /// Builds the frequency table that SetDesignCompensationComponentsFromFrequenciesTable
        /// reads back. The calculator is first populated from the design. Any compensation part
        /// actually placed in a socket then overrides the matching value, and empty sockets keep
        /// the populated value. Frequencies are calculated from those values and written as three
        /// rows in the order Fint, Fz1, Fp1, each rounded to whole hertz.
        /// </summary>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum,
                                  ref DesignEngine.FrequencyTable FreqTable)
        {
            //Clear whatever is in the table.
            FreqTable.Rows.Clear();

            DataRow row;

            //Set the compensation to the current components
            GainPhaseCalculator gpc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            // Each lookup is null-checked separately, so a partly filled network still gives a
            // table. Only the parts that are present change the result.
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null)
            {
                gpc.R1 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
            }

            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null)
            {
                gpc.R2 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
            }

            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3) != null)
            {
                gpc.R3 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3)).Value;
            }

            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6) != null)
            {
                gpc.C6 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6)).Value;
            }

            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7) != null)
            {
                gpc.C7 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7)).Value;
            }

            // Calculate the frequencies from the component values
            gpc.CalcPolesNZeroesType2BasedOnComponents();

            row = FreqTable.NewRow();
            row["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FreqIntCrossOver;
            row["Name"] = "Int Pole Crossover";
            row["Value"] = Math.Round(gpc.Fint);
            row["Units"] = "Hz";
            FreqTable.Rows.Add(row);

            row = FreqTable.NewRow();
            row["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstZero;
            row["Name"] = "First Zero";
            row["Value"] = Math.Round(gpc.Fz1);
            row["Units"] = "Hz";
            FreqTable.Rows.Add(row);

            row = FreqTable.NewRow();
            row["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstPole;
            row["Name"] = "First Pole";
            row["Value"] = Math.Round(gpc.Fp1);
            row["Units"] = "Hz";
            FreqTable.Rows.Add(row);


            // Set Readonly Fields
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            // Only the Value column stays editable. Keeping the type code fixed is what lets the
            // round trip match each edited value to the right frequency.
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;


            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }


        /// <summary>
        /// The soft-start target time is chosen in this order. First comes the user's value, which
        /// is taken in microseconds and scaled by 1e-6 when positive. Next comes the design spec in
        /// use, when positive. Last comes the class default. The capacitor is then sized as Css = 2
        /// µA · t / Vref. For example, 2 ms with a 0.8 V reference gives 2e-6 · 2e-3 / 0.8 = 5 nF,
        /// rounded to the closest standard value.
        /// </summary>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            double TargetTime = _DesignSpecDefaults.SoftStartTime;

            if (_DesignSpecUserInput.SoftStartTime != null && (_DesignSpecUserInput.SoftStartTime > 0) &&
                (_DesignSpecUserInput.SoftStartTime != null))
            {
                //If the user passes in a soft start time that is more than zero, then
                //recalculate the SoftStart capacitor value to satisfy the users request.
                TargetTime = (double)_DesignSpecUserInput.SoftStartTime * Math.Pow(10, -6);
            }
            else
            {
                if (_DesignSpecToUse.SoftStartTime > 0)
                {
                    TargetTime = _DesignSpecToUse.SoftStartTime;
                }
            }

            Socket SoftStartSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            SoftStartSocket.Target.ValueMax = (2.0 * Math.Pow(10, -6) * TargetTime) / _Controller.Vref;
            SoftStartSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(SoftStartSocket.Target.ValueMax,
                       StandardValueOptions.FindClosest);
            // The slow-start pin sees at most 3 V, so a 6.3 V rating target leaves margin above
            // that.
            SoftStartSocket.Target.VoltageMax = 3;
            SoftStartSocket.Target.VoltageRatingTarget = 6.3;

            return new OperationResult(true, "Slow Start Component values Calculated.");
        }

        /// <summary>
        /// Reverses the sizing formula, giving t = Css · Vref / 2 µA, from the capacitor actually
        /// placed. Channel 0 is always used, and the cast needs a capacitor in that socket.
        /// </summary>
        protected override double AnalysisCalculateSoftStartNom()
        {

            double Css = ((Capacitor)Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart)).Value;
            return Css * _Controller.Vref / (2 * Math.Pow(10, -6));
        }





        /// <summary>
        /// Sizes the enable-pin UVLO divider. The start threshold is Vout / 0.9, raised to at least
        /// 2.8 V, and the stop threshold is 0.3 V above it. For example, Vout 1.8 V gives 2.0 V,
        /// which is raised to 2.8 V, with 3.1 V for the hysteresis level. RTop = (3.1 · 0.944 −
        /// 2.8) / 2.59e-6 ≈ 48.8 kΩ.
        /// </summary>
        protected override OperationResult CalculateSpecForUVLOComponentSelection(int ChannelNum)
        {
            DesignInputChannel ch = _DesignSpecToUse.GetChannel(ChannelNum);
            double VinUVLOInitialImplied = ch.Vout / .9;
            double VinPlus = VinUVLOInitialImplied;

            if (VinPlus < 2.8)
            {
                VinPlus = 2.8;
            }

            double HysteresisToUse = VinPlus + .3;


            #region Assuming typical values
            double RTop = ((HysteresisToUse * .944) - VinPlus) / 2.59e-6;
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.ValueMax =
                                DesignCalculations.FindStandardValueResistor(RTop, 
                                    SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);

            // RTop is read back after standard-value rounding so that RBot is computed from the
            // resistor that will really be fitted, not from the ideal value.
            RTop = Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.ValueMax;

            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOTopDivider).Target.WattageMax =
                                Resistor.SixteenthWatt;

            // Set the bottom resistor to the right value and determine watts.
            double RBot = (RTop * 1.18) / (VinPlus - 1.18 + (RTop * 3.2e-6));
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.ValueMax =
                                DesignCalculations.FindStandardValueResistor(RBot, 
                                    SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
            Channels.getSocket(ChannelNum, ElementRoles.ResistorUVLOBotDivider).Target.WattageMax = Resistor.SixteenthWatt;


            #endregion Assuming typical values

            return new OperationResult(true, "UVLO Component values Calculated.");
        }


        /// <summary>
        /// Solves the RBot equation from the UVLO sizing for the threshold, using the fitted
        /// channel-0 resistors: V = RTop · 1.18 / RBot + 1.18 − RTop · 3.2e-6. With ideal values
        /// this returns the VinPlus used for sizing.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStopNom()
        {
            double RTop = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;
            double RBot = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider)).Value;

            return ((RTop * 1.18) / RBot) + 1.18 - (RTop * 3.2e-6);
        }

        /// <summary>
        /// Solves the RTop equation from the UVLO sizing for the other threshold, (2.59e-6 · RTop +
        /// Vstop) / 0.944. It depends on AnalysisCalculateUVLOVinStopNom, so both methods use the
        /// same resistors.
        /// </summary>
        protected override double AnalysisCalculateUVLOVinStartNom()
        {
            double RTop = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider)).Value;
            double RBot = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider)).Value;
            double VinMin = AnalysisCalculateUVLOVinStopNom();

            // Typical Values
            return ((2.59e-6 * RTop) + VinMin) / .944;
        }


        /// <summary>
        /// The only standard part placed here is the boot capacitor. Its voltage rating is derived
        /// from the peak input voltage.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            //Reset the messages from various processing
            OperationResult ProcStepResult = new OperationResult(true, "\nDecouple Routine Started.");
            double PeakOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);
            double PeakInputVoltage = CalculatePeakInputVoltage(ChannelNum);
            double AdjustedVoltageRating = Capacitor.FindReasonableVoltageRatingForVoltage(PeakInputVoltage);

            #region BootCapacitor

            // The boot capacitor is fixed at 100 nF with 10% tolerance. Its voltage rating follows
            // the input voltage, which sets the gate drive across it.
            SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, Math.Pow(10, -7), AdjustedVoltageRating,
                                                     Enumerations.ToleranceSpecifications.TenPercent);

            #endregion

            ProcStepResult.AddToUserMessage("Standard Parts Selection Complete.");
            return ProcStepResult;
        }



        /// <summary>
        /// Sizes the type-2 network for a new design. The populated calculator must be the
        /// controller-specific GainPhaseCalculatorTPS54418, and the cast throws for any other type.
        /// R3, C6 and C7 are each rounded with FindSmaller, and the capacitor voltages come from
        /// the peak output voltage. The divider resistors are not set here.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum,
                                                    DesignPreference thePrefs)
        {
            //Now take the power spec and determine the capacitor sizings and ratings.  The capacitor results and spec need
            //to be connected to only pull out "Worse Case" numbers.  We can do that after we are done.
            double ps = CalculatePeakOutputVoltage(ChannelNum); // Voltage Across the Capacitor
            double ps1 = Capacitor.FindReasonableVoltageRatingForVoltage(ps);

            GainPhaseCalculatorTPS54418 gpc =
                  (GainPhaseCalculatorTPS54418)RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            gpc.CalcType2CompensationValuesForNewDesign();

            Socket s;

            double Val = DesignCalculations.FindStandardValueResistor(gpc.R3,
                 StandardValueOptions.FindSmaller);

            s = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            s.Target.ValueMax = Val;
            s.Target.WattageMax = Resistor.SixteenthWatt;

            s = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            s.Target.ValueMax = gpc.C6;
            s.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(s.Target.ValueMax,
               StandardValueOptions.FindSmaller);
            s.Target.VoltageMax = ps;
            s.Target.VoltageRatingTarget = ps1;

            s = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            s.Target.ValueMax = gpc.C7;
            s.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(s.Target.ValueMax,
                StandardValueOptions.FindSmaller);
            s.Target.VoltageMax = ps;
            s.Target.VoltageRatingTarget = ps1;

            // C8 and R5 have no slot in this schematic, and GetPartPositionByRole returns -1 for
            // them. Their targets are zeroed only where the channel still has a socket for them,
            // hence the null checks.
            s = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
            if (s != null)
            {
                s.Target.ValueMax = 0;
            }

            s = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
            if (s != null)
            {
                s.Target.ValueMax = 0;
            }

            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }


        #region Enumerations used by this class

        /// <summary>
        /// Define what the ref des is for each position in the case that 
        /// the refdes is critical to identifying it on the PCB.
        ///
        /// This information is used by other software - external to SwitcherPro -
        /// to uniquely communicate with the PCB artwork or look at previously generated
        /// development documents.
        /// 
        /// This requires a default (left to InvariantCulture to ensure results are the same across
        /// various different machines regardless of language setting the OS is set to.
        /// </summary>
        public enum DefaultRefDes
        {
            /// <summary>
            /// Each designator's value must equal a slot number in ElementPositions, because
            /// GetDefaultRefDesByPosition casts the slot integer straight to this enum. Changing a
            /// slot number without changing the designator here gives a different part the wrong
            /// label.
            /// </summary>
            U1 = (int)ElementPositions.Controller,
            C1 = (int)ElementPositions.CapInputBulk,
            L1 = (int)ElementPositions.Inductor,
            R1 = (int)ElementPositions.ResDividerOutputTop,
            R2 = (int)ElementPositions.ResDividerOutputBottom,
            C2 = (int)ElementPositions.CapOutputBulk,
            C3 = (int)ElementPositions.CapOutputHighFreq,
            C4 = (int)ElementPositions.CapCompC7,
            C5 = (int)ElementPositions.CapBoot,
            R3 = (int)ElementPositions.ResUVLOBottom,
            C6 = (int)ElementPositions.CapCompC6,
            R4 = (int)ElementPositions.ResUVLOTop,
            R5 = (int)ElementPositions.ResCompR3,
            C7 = (int)ElementPositions.CapInputHighFreq,
            C8 = (int)ElementPositions.CapSlowStart,
            R6 = (int)ElementPositions.ResistorTiming,
        }

        /// <summary>
        /// These are the actual positions of the parts within the schematic.
        /// </summary>
        public enum ElementPositions
        {
            /// <summary>
            /// These integers are what the role, socket-type and designator methods convert to and
            /// from. Renumbering an entry changes every one of those mappings at once, and
            /// GetElementPositionsEnumerationArray returns them in this numeric order.
            /// </summary>
            Controller = 0,
            CapInputBulk = 1,
            Inductor = 2,
            ResDividerOutputTop = 3,
            ResDividerOutputBottom = 4,
            CapOutputBulk = 5,
            CapOutputHighFreq = 6,
            CapCompC7 = 7,
            CapBoot = 8,
            ResUVLOBottom = 9,
            CapCompC6 = 10,
            ResUVLOTop = 11,
            ResCompR3 = 12,
            CapInputHighFreq = 13,
            CapSlowStart = 14,
            ResistorTiming = 15
        }

        #endregion Enumerations used by this class

    }
}
