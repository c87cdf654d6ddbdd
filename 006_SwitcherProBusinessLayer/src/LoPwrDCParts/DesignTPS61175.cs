/*
 * Sets up a boost design for the TPS61175 controller and tells the design engine about its
 * thirteen schematic positions. The constructor sets device behaviours, looks up the schematic ID,
 * loads default inputs and sets the internal sense resistor. The position, role, reference
 * designator and socket-type methods convert between ElementRoles and the ElementPositions
 * numbering, which uses the same numbers as DefaultRefDes. The sizing overrides fill socket
 * targets from formulas or fixed values, then snap them to standard part values. Compensation uses
 * a GainPhaseCalculatorTPS61175 from RetrievePopulatedGainPhaseCalculator, and the two
 * frequency-table methods read the first zero and pole from placed parts and write edited
 * frequencies back as new part targets.
 */
using System;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.Design;
using static SwitcherPro.BusinessLayer.Design.DesignEngine;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    /// <summary>
    /// Derives from DesignBoost and overrides its role/position mapping and its part-sizing steps
    /// for this device.
    /// </summary>
    public class DesignTPS61175 :DesignBoost
    {
        /// <summary>
        /// Reference designators numbered the same as ElementPositions, so the name of a value is
        /// the schematic label of that position; for example 7 is both R3 and ResCompR3.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = 0,
            C1 = 1,
            C3 = 2,
            L1 = 3,
            D1 = 4,
            C4 = 5,
            C7 = 6,
            R3 = 7,
            C6 = 8,
            R1 = 9,
            R2  = 10,
            C2  = 11,
            R4 = 12
        }

        /// <summary>
        /// Schematic slot numbers for this device; GetElementPositionsEnumerationArray returns all
        /// of them, and the role and socket-type lookups switch on them.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputHighFreq = 1,
            CapByPass = 2,
            Inductor = 3,
            DiodeRectifier = 4,
            CapSoftStart = 5,
            CapCompC7 = 6,
            ResCompR3 = 7,
            CapCompC6 = 8,
            ResDividerOutputTop = 9,
            ResDividerOutputBottom = 10,
            CapOutBulk = 11,
            ResTiming = 12
        }

        public DesignTPS61175()
            : base()
        {
            // Additional Behaviors specific to this device
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 3.6, 0, 1);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 3.6, 0, 1);
            RMSCurrentInductorCalculation = new RMSCurrentInductorCalculation40210();

            // The table adapter fills dbSchID through the ref argument; the cast to int below
            // needs the lookup to leave a value in it.
            int? dbSchID = 0;
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter tableAdapterSchematics = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            tableAdapterSchematics.GetDataByBasePartReference("TPS61175", ref dbSchID);
            _SchematicID = (int)dbSchID;

            
            // Runs only after _SchematicID has been assigned from the lookup.
            LoadSchematicXamlFile();

            // Default design specification for this device; its channel 0 is then replaced with
            // the default channel values built on the next line.
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, true, true, 12.38 / 1000.0, true, 25, 750000, ControllerApplicationTypes.Simple);
            DesignInputChannel tempChannel = new DesignInputChannel(15.0, 2.5, 6.0, 0.5, 0.001,4,1.353, 1.57, 10, 4, 10, 60);
            _DesignSpecDefaults.SetChannel(0, tempChannel);

            // The internal sense resistor is held as a socket with a 0.046 Ω Resistor component.
            _InternalRsenseResistor = new Socket();
            _InternalRsenseResistor.Component = new Resistor();
            ((Resistor)_InternalRsenseResistor.Component).Value = 0.046;
            _KagrSpec = 0.050;

        }

        #region "implemented methods"

        /// <summary>
        /// Both RMS methods hand off to the RMSCurrentInductorCalculation set in the constructor,
        /// passing the active spec, _DesignCalcs and Channels.
        /// </summary>
        protected override double CalculateRMSCurrentForInductorVinMax(int channelNum)
        {
            DesignInput theInputsSpec = this._DesignSpecToUse;
            DesignInputChannel ch = theInputsSpec.GetChannel(channelNum);

            return this.RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMax(theInputsSpec, this._DesignCalcs, this.Channels, channelNum);
        }

        protected override double CalculateRMSCurrentForInductorVinMin(int channelNum)
        {
            DesignInput theInputsSpec = this._DesignSpecToUse;
            DesignInputChannel ch = theInputsSpec.GetChannel(channelNum);

            return this.RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMin(theInputsSpec, this._DesignCalcs, this.Channels, channelNum);;
        }

        /// <summary>
        /// Maps each supported role to its ElementPositions number; any other role gives -1,
        /// meaning not found.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int rV = -1;   //Not found
            switch (Role)
            {
                case ElementRoles.Controller:
                    rV = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    rV = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.CapacitorByPass:
                    rV = (int)ElementPositions.CapByPass;
                    break;
                case ElementRoles.Inductor:
                    rV = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.DiodeRectifier:
                    rV = (int)ElementPositions.DiodeRectifier;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    rV = (int)ElementPositions.CapSoftStart;
                    break;
                case ElementRoles.CapacitorCompC6:
                    rV = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.ResistorCompR3:
                    rV = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.CapacitorCompC7:
                    rV = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    rV = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    rV = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    rV = (int)ElementPositions.CapOutBulk;
                    break;
                case ElementRoles.ResistorTiming:
                    rV = (int)ElementPositions.ResTiming;
                    break;
                default:
                    rV = -1;
                    break;
            }
            return rV;

        }

        /// <summary>
        /// Inverse of GetPartPositionByRole. A Pos outside 0..12 still casts to ElementPositions
        /// without error and falls to the default branch, giving RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementRoles rV = ElementRoles.RoleNotDefined;
            ElementPositions soleRole;
            try
            {
                soleRole = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }
            rV = ElementRoles.RoleNotDefined;
            switch (soleRole)
            {
                case ElementPositions.Controller:
                    rV = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputHighFreq:
                    rV = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapByPass:
                    rV = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.Inductor:
                    rV = ElementRoles.Inductor;
                    break;
                case ElementPositions.DiodeRectifier:
                    rV = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.CapSoftStart:
                    rV = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapCompC6:
                    rV = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResCompR3:
                    rV = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapCompC7:
                    rV = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    rV = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    rV = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapOutBulk:
                    rV = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.ResTiming:
                    rV = ElementRoles.ResistorTiming;
                    break;
                default:
                    rV = ElementRoles.RoleNotDefined;
                    break;

            }
            return rV;
        }

        /// <summary>
        /// Looks the number up in DefaultRefDes: 11 returns "C2", while 13 or -1 is not defined and
        /// returns "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (Enum.IsDefined(typeof(DefaultRefDes),Position)==true)
            {
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }

        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Only the Controller position (0) is read-only; every other number, including ones
        /// outside the enumeration, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool rV = false;
            ElementPositions IndexPosition;
            IndexPosition = (ElementPositions)Pos;
            if (IndexPosition == ElementPositions.Controller)
            {
                rV = true;
            }
            else
            {
                rV = false;
            }
            return rV;
        }

        /// <summary>
        /// Groups positions by how they may be edited. The bottom divider resistor is the
        /// output-voltage divider, R3/C6/C7 are compensation, and the bypass, soft-start, top
        /// divider and timing sockets allow only label changes. Everything else, including numbers
        /// outside the enumeration, is Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            SocketTypes rV = SocketTypes.NotDefined;
            ElementPositions soleRole;
            try
            {
                soleRole = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }
            rV = SocketTypes.NotDefined;
            switch (soleRole)
            {
                case ElementPositions.ResDividerOutputBottom:
                    rV = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.CapCompC7:
                case ElementPositions.ResCompR3:
                case ElementPositions.CapCompC6:
                    rV = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapByPass:
                case ElementPositions.CapSoftStart:
                case ElementPositions.ResDividerOutputTop:
                case ElementPositions.ResTiming:
                    rV = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    rV = SocketTypes.Normal;
                    break;

            }
            return rV;
        }

         /// <summary>
         /// Base checks run first, and a base failure is returned unchanged. The switch-current
         /// estimate uses channel 0 only.
         /// </summary>
         protected override OperationResult DesignInputChecks()
         {
             // execute base implementation 
             OperationResult rV;
             OperationResult tempOpResult = new OperationResult(true, "");
             rV = base.DesignInputChecks();
             if (rV.Success == false)
                 return rV;

             //execute further to determine that switch currents are within the spec limits.
             double SwitchCurrentMax;
             DesignInput inputsSpec = this._DesignSpecToUse;
             DesignInputChannel primaryChannel = inputsSpec.GetChannel(0);
             // Estimated peak switch current is 1.1 × IoutMax × Vout / VinMin. For example,
             // IoutMax 0.5 A, Vout 12 V and VinMin 3 V gives 2.2 A and passes, while IoutMax 1 A
             // gives 4.4 A and fails, with that figure rounded to three decimals in the message.
             SwitchCurrentMax = 1.1 * primaryChannel.IoutMax * primaryChannel.Vout / primaryChannel.VinMin;
             if (SwitchCurrentMax > 3.0)
             {
                 tempOpResult.Success = false;
                 tempOpResult.UserMessage = "Switch current " + Math.Round(SwitchCurrentMax,3) + "A is higher than datasheet specification (3.0A) for the device. Please lower your Iout and VoutMax or increase VinMin";
                 return tempOpResult;
             }
             return tempOpResult;
         }

         /// <summary>
         /// The timing socket is taken from channel 0 and marked as needed. ValueMax comes from an
         /// exponential fit of switching frequency X in Hz, Rt = exp(a + b/X + c·ln X), and is then
         /// snapped to the closest standard resistor.
         /// </summary>
         protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
         {
             Socket tempSocket;
             tempSocket = Channels.getSocket(0, ElementRoles.ResistorTiming);
             tempSocket.Target.IsNeeded = true;

             double X = this._DesignSpecToUse.FrequencySwitching;
            double a = 25.106965684991657;
            double b = 34608.20625349616;
            double c = -0.9861617833230775;

            // Math.Log(X, Math.E) is the natural log. For X = 1,000,000, ln X ≈ 13.816, so the
            // exponent is about 25.107 + 0.035 − 13.624 ≈ 11.517 and Rt ≈ 100 kΩ; because c is
            // negative, a higher frequency gives a smaller resistor.
            double RtMax = Math.Exp(a+b/X+ c*Math.Log(X, Math.E));

             tempSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;   //by inspection of critical points.
             tempSocket.Target.ValueMax = RtMax;

             tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(tempSocket.Target.ValueMax, StandardValueOptions.FindClosest);

             return new OperationResult(true, "Timing Resistor is selected.");
         }

         /// <summary>
         /// Asks the populated calculator for type 2 values for a new design, then sets the R3, C6
         /// and C7 targets. Each is rounded down to a standard value (FindSmaller), with 1/16 W for
         /// R3 and 16 V for both capacitors. The cast assumes the base returns a
         /// GainPhaseCalculatorTPS61175 for this controller type.
         /// </summary>
         protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            DesignInputChannel ch = theInputsSpec.GetChannel(ChannelNum);

            GainPhaseCalculatorTPS61175 thisCalculator = (GainPhaseCalculatorTPS61175)RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            thisCalculator.CalcType2CompensationValuesForNewDesign();
            //select appropriate standard parts
            Socket tempSocket;

            // for type 2 compensation networks
            double tempVal = DesignCalculations.FindStandardValueResistor(thisCalculator.R3, StandardValueOptions.FindSmaller);
            tempSocket = Channels.getSocket(ChannelNum,ElementRoles.ResistorCompR3);
            tempSocket.Target.ValueMax = tempVal;
            tempSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;

            tempSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            tempSocket.Target.ValueMax = thisCalculator.C6;
            tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tempSocket.Target.ValueMax, StandardValueOptions.FindSmaller);
            tempSocket.Target.VoltageMax = 16;

            tempSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            tempSocket.Target.ValueMax = thisCalculator.C7;
            tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tempSocket.Target.ValueMax, StandardValueOptions.FindSmaller);
            tempSocket.Target.VoltageMax = 16;

            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }

         /// <summary>
         /// Extends the base calculator with the value of the placed timing resistor on this
         /// channel. If no resistor is placed there, Rtiming keeps whatever the base set.
         /// </summary>
         protected override GainPhaseCalculator RetrievePopulatedGainPhaseCalculator(ControllerTypes ContType, int ChannelNum)
         {
             GainPhaseCalculatorTPS61175 rV;
             GainPhaseCalculator temp = base.RetrievePopulatedGainPhaseCalculator(ContType, ChannelNum);
             rV = (GainPhaseCalculatorTPS61175)temp;
             Resistor res;

             res = (Resistor)this.Channels.getSocketComponent(ChannelNum,ElementRoles.ResistorTiming);
             if (res != null)
             {
                rV.Rtiming = res.Value;
             }
             return rV;
         }

         /// <summary>
         /// The soft-start capacitor is a fixed 47 nF snapped to the closest standard value and
         /// rated 10 V; ChannelNum only selects the socket.
         /// </summary>
         protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
         {
             Socket tempSocket;

             tempSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
             tempSocket.Target.ValueMax = 47.0e-9;

             tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tempSocket.Target.ValueMax, StandardValueOptions.FindClosest);
             tempSocket.Target.VoltageMax = 10;

             return new OperationResult(true, "Slow Start Component values Calculated.");
         }

         /// <summary>
         /// Fixed nominal soft-start time of 4 ms, not derived from the capacitor chosen above.
         /// </summary>
         protected override double AnalysisCalculateSoftStartNom()
         {
             return 0.0040; //4ms
         }

         /// <summary>
         /// Only the bypass capacitor is selected here. If that selection fails, its result is
         /// merged into rV and returned at once, so the completion messages are not added.
         /// </summary>
         protected override OperationResult Decouple(int ChannelNum)
         {
             OperationResult rV = new OperationResult(true, "\nDecouple Routine Started.");
             //take decouple capacitor
             OperationResult tempResult;

             // Math.Pow(10, -7) is 1e-7. It is passed as decoupleCapVoltageMax along with a 25 V
             // rating and 1% tolerance.
             double decoupleCapVoltageMax = Math.Pow(10, -7);
             ToleranceSpecifications decoupleToleranceSpecification = ToleranceSpecifications.OnePercent;
             double decoupleVoltageRating = 25;

             #region decoupleCap
             // select capacitor for ByPass
             tempResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, decoupleCapVoltageMax, decoupleVoltageRating, decoupleToleranceSpecification);
             if (tempResult.Success == false)
             {
                 rV += tempResult;
                 return rV;  //done
             }
             rV.AddToUserMessage("Capacitor ByPass  Selected.");
 
             #endregion 

             //done
             rV.AddToUserMessage("Standard Parts Selection Complete.");
             return rV;
         }
 
         /// <summary>
         /// Reads user-edited frequencies back into the calculator, derives new component values,
         /// and retargets R1, R2, R3, C6 and C7 before SelectCompensationComponents picks parts.
         /// Rows marked NotDefined are skipped, and types other than first pole, first zero and
         /// integrator crossover are ignored. A later row of the same type overwrites an earlier
         /// one, and a cell that does not parse throws FormatException.
         /// </summary>
         public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, FrequencyTable FreqTable)
        {
            FrequencyTypes tempFT;
            double tempValue;
            GainPhaseCalculator tempCalculator = this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            for (int i = 0; i < FreqTable.Rows.Count; i++)
            {
                // Values are turned to text with the current culture, so they are parsed with
                // the current culture as well.
                tempFT = (FrequencyTypes)int.Parse(FreqTable.Rows[i]["FrequencyType"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                tempValue = double.Parse(FreqTable.Rows[i]["Value"].ToString(), System.Globalization.CultureInfo.CurrentCulture);
                if (tempFT != FrequencyTypes.NotDefined)
                {
                        if (tempFT == FrequencyTypes.FirstPole)
                        {
                            tempCalculator.Fp1 = tempValue;
                        }
                        else if (tempFT == FrequencyTypes.FirstZero)
                        {
                            tempCalculator.Fz1 = tempValue;
                        }
                        else if (tempFT == FrequencyTypes.FreqIntCrossOver)
                        {
                            tempCalculator.Fint = tempValue;
                        }
                 
                }
            }
            tempCalculator.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();
            //get num/denom for replacement components.

            Socket tempSocket ;
            // R1 is set straight from the calculator without standard-value rounding. R2 is
            // rounded to a standard value not above it, and R3, C6 and C7 to the closest standard
            // value.
            tempSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            tempSocket.Target.ValueMax = tempCalculator.R1;
            tempSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;   //by inspection of critical points.

            tempSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            tempSocket.Target.ValueMax = tempCalculator.R2;
            tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(tempSocket.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
            tempSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;   //by inspection of critical points.

            tempSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            tempSocket.Target.ValueMax = tempCalculator.R3;
            tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(tempSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            tempSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;   //by inspection of critical points.

            tempSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            tempSocket.Target.ValueMax = tempCalculator.C6;
            tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tempSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            tempSocket.Target.VoltageMax = 16;

            tempSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            tempSocket.Target.ValueMax = tempCalculator.C7;
            tempSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tempSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            tempSocket.Target.VoltageMax = 16;

            // Runs after every target is set, so part selection sees the new values.
            SelectCompensationComponents(_DesignSpecToUse, ChannelNum, this._DesignCalcs); // do not Calc Gain and Phase from Precise Values
            return new OperationResult(true, "Frequency Values Loaded into design.");
        }

        /// <summary>
        /// Clears the table and copies each placed divider and compensation part into the
        /// calculator; a part that is not placed leaves the calculator's own value. It adds exactly
        /// two rows, first zero then first pole, rounded to whole hertz, and these are the rows
        /// SetDesignCompensationComponentsFromFrequenciesTable parses back.
        /// </summary>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref FrequencyTable FreqTable)
        {
            FreqTable.Rows.Clear();
            System.Data.DataRow FreqRow;
            Resistor tempResistor;
            GainPhaseCalculator tempCalculator = this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            tempResistor = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider);
            if (tempResistor != null)
                tempCalculator.R1 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
            tempResistor = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider);
            if (tempResistor != null)
                tempCalculator.R2 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
            tempResistor = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3);
            if (tempResistor != null)
                tempCalculator.R3 = ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3)).Value;

            Capacitor tempCapacitor;
            tempCapacitor = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6);
            if (tempCapacitor != null)
                tempCalculator.C6 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6)).Value;
            tempCapacitor = (Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7);
            if (tempCapacitor != null)
                tempCalculator.C7 = ((Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7)).Value;

            // Must come after the component values are copied in, because poles and zeros are
            // computed from the calculator's current component values.
            tempCalculator.CalcPolesNZeroesType2BasedOnComponents();

            // frequency zero
            FreqRow = FreqTable.NewRow();
            FreqRow["FrequencyType"] = (int)FrequencyTypes.FirstZero;
            FreqRow["Name"] = "First Zero";
            FreqRow["Value"] = Math.Round(tempCalculator.Fz1);
            FreqRow["Units"] = "Hz";
            FreqTable.Rows.Add(FreqRow);
            // frequency pole
            FreqRow = FreqTable.NewRow();
            FreqRow["FrequencyType"] = (int)FrequencyTypes.FirstPole;
            FreqRow["Name"] = "First Pole";
            FreqRow["Value"] = Math.Round(tempCalculator.Fp1); ;
            FreqRow["Units"] = "Hz";
            FreqTable.Rows.Add(FreqRow);

            // The type, name and units columns become read-only, leaving Value editable.
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;
           
            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }

        #endregion 
    }
}
