/*
 * Models the TPS62120 low-power buck design as a fixed eight-position schematic whose roles,
 * reference designators and socket types come from private enums and switch tables. The
 * constructor sets gate-voltage behavior, the output capacitor part, divider defaults and default
 * design inputs, and loads the schematic ID from the database. During a design run, fixed part
 * numbers are used for the input capacitor and the inductor, compensation selection does no work,
 * and Decouple chooses the feedback divider, feed-forward capacitor and enable pull-up. The input
 * checks cap output current when the minimum input voltage is low.
 */
using System;
using System.Globalization;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62120 : DesignBuck
    {
        #region Enumerations

        /// <summary>
        /// Reference designator per schematic position; GetDefaultRefDesByPosition returns the
        /// member name, so position 5 yields "C3".
        /// </summary>
        private enum DefaultRefDes : int
        {
            U1 = 0,
            C1 = 1,
            R2 = 2,
            L1 = 3,
            C5 = 4,
            C3 = 5,
            R1 = 6,
            R3 = 7
        }

        /// <summary>
        /// Schematic positions 0 to 7; the role, socket and position-list methods below all cast to
        /// and from this enum.
        /// </summary>
        private enum ElementPositions : int
        {
            Controller = 0,
            CapacitorInHighFreq = 1,
            ResistorCompBotDivider = 2,
            Inductor = 3,
            CapacitorFeedForward = 4,
            CapacitorOutBulk = 5,
            ResistorCompTopDivider = 6,
            ResistorENABLEPullUp = 7
        }
        #endregion

        public DesignTPS62120()
        {

            // Both gate drive voltages are taken as equal to the input voltage.
            GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
            GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();


            // The output bulk capacitor is fixed by part number at a quantity of one, not chosen
            // by calculation.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
            (PartSpecificationCapacitorOutputBulk as PartSpecificationOutputCapacitorByPartNumber).PartToChoose = "GRM188R60J475ME19D";
            (PartSpecificationCapacitorOutputBulk as PartSpecificationOutputCapacitorByPartNumber).Quantity = 1;

            // A 180 kΩ bottom resistor is the starting default; Decouple replaces it according to
            // the requested output voltage.
            ResistorDividerBotValueDefault = 180000;
            ResistorDividerTopValueDefault = null;

            CustomMessagesBehavior = new SwitcherPro.BusinessLayer.CustomMessages.CustomMessagesMeasuredData("TPS62120EVM-640", true);

            // This runs inside the constructor, so _SchematicID is set before the default spec
            // below is built.
            LoadSchematicFromDb();

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false,
                                                    true, true, true, 175E-6, true, 2, 800E3, ControllerApplicationTypes.Simple, 0);

            // The single default channel goes into slot 0 of the default spec.
            DesignInputChannel theDesignInputChannel =
                new DesignInputChannel(3.35, 2, 15, 75E-3, 1E-3, 0.25, 67E-3, 170E-3, 10, 4, 18, 75, 0);
            _DesignSpecDefaults.SetChannel(0, theDesignInputChannel);
        }

        #region Public Methods

        /// <summary>
        /// Reads the schematic ID for base part "TPS62120" from the schematics table and stores it
        /// in _SchematicID before LoadSchematicXamlFile runs.
        /// </summary>
        protected void LoadSchematicFromDb()
        {
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchematicAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();

            int? ControllerID = 0;
            // The adapter writes the ID back through the ref argument; if it leaves null,
            // ControllerID.Value below throws InvalidOperationException.
            SchematicAdapter.GetDataByBasePartReference("TPS62120", ref ControllerID);

            _SchematicID = ControllerID.Value;

            LoadSchematicXamlFile();
        }
        #endregion

        #region Virtual Methods
        /// <summary>
        /// ChannelNum is ignored because the board has one fixed layout; a role not placed on it,
        /// such as CapacitorInBulk, returns -1.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int ret = -1;

            switch (Role)
            {
                case ElementRoles.Controller:
                    ret = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    ret = (int)ElementPositions.CapacitorInHighFreq;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    ret = (int)ElementPositions.ResistorCompBotDivider;
                    break;
                case ElementRoles.Inductor:
                    ret = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorFeedForward:
                    ret = (int)ElementPositions.CapacitorFeedForward;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    ret = (int)ElementPositions.CapacitorOutBulk;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    ret = (int)ElementPositions.ResistorCompTopDivider;
                    break;
                case ElementRoles.ResistorENABLEPullUp:
                    ret = (int)ElementPositions.ResistorENABLEPullUp;
                    break;
                default:
                    ret = -1;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Inverse of GetPartPositionByRole: position 3 gives Inductor, while a negative position
        /// or anything above 7 gives RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementRoles ret = ElementRoles.RoleNotDefined;

            if (Pos < 0)
            {
                return ret;
            }

            // Casting an out-of-range int to the enum is allowed and simply reaches the default
            // case.
            ElementPositions ePos = (ElementPositions)Pos;

            switch (ePos)
            {
                case ElementPositions.Controller:
                    ret = ElementRoles.Controller;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    ret = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    ret = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.Inductor:
                    ret = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapacitorFeedForward:
                    ret = ElementRoles.CapacitorFeedForward;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    ret = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    ret = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorENABLEPullUp:
                    ret = ElementRoles.ResistorENABLEPullUp;
                    break;
                default:
                    ret = ElementRoles.RoleNotDefined;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Enum.IsDefined screens the number, so position 7 returns "R3" and position 8 or -1
        /// returns "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }

        /// <summary>
        /// Returns the eight ElementPositions values as a boxed array in ascending order, 0 through
        /// 7.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Only the controller socket (position 0) is read-only; every other number, including
        /// negative or out-of-range ones, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool ret = false;

            ElementPositions ePos = (ElementPositions)Pos;
            switch (ePos)
            {
                case ElementPositions.Controller:
                    ret = true;
                    break;

                default:
                    ret = false;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// A negative position gives NotDefined; positions 2, 4, 6 and 7 (the divider, feed-forward
        /// capacitor and enable pull-up) only allow label changes; any other non-negative number,
        /// even 99, gives Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Position)
        {
            SocketTypes ret = SocketTypes.NotDefined;

            if (Position < 0)
            {
                return ret;
            }

            ElementPositions ePos = (ElementPositions)Position;

            switch (ePos)
            {
                case ElementPositions.ResistorCompBotDivider:
                case ElementPositions.CapacitorFeedForward:
                case ElementPositions.ResistorCompTopDivider:
                case ElementPositions.ResistorENABLEPullUp:
                    ret = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                default:
                    ret = SocketTypes.Normal;
                    break;
            }

            return ret;
        }
        #endregion

        #region Protected Virtual Method
        /// <summary>
        /// The high-frequency input capacitor is a fixed part; the input spec and calculations
        /// passed in are not consulted.
        /// </summary>
        protected override OperationResult SelectCapacitorInputHighFreq(DesignInput theInputSpec, int ChannelNum,
                                                                        DesignCalculations CalculationsForSelection)
        {
            return SetCapacitorSocket("GRM21BR61E475MA12L", ChannelNum, ElementRoles.CapacitorInHighFreq, 1);
        }

        /// <summary>
        /// Sizes the feedback network from the user's output voltage: picks a bottom resistor,
        /// derives the divider, then the feed-forward capacitor, then the fixed enable pull-up.
        /// CalculateSpecForCompensationSelection leaves this work to this method.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult theResult = new OperationResult(true, "\nDecouple Routine Started.");

            double V0 = (double)_DesignSpecUserInput.GetChannel(ChannelNum).Vout;
            // Bands are checked from the top, so exactly 5 V takes 82 kΩ; 3.3 V takes 180 kΩ, 2.5
            // V takes 240 kΩ and 1.2 V takes 360 kΩ. Exactly 3.06 V falls into the 180 kΩ band.
            if (V0 >= 5)
            {
                ResistorDividerBotValueDefault = (82E3);
            }
            else if (V0 >= 3.06 && V0 <= 5)
            {
                ResistorDividerBotValueDefault = (180E3);
            }
            else if (V0 >= 1.8 && V0 < 3.06)
            {
                ResistorDividerBotValueDefault = (240E3);
            }
            else if (V0 < 1.8)
            {
                ResistorDividerBotValueDefault = (360E3);
            }

            double RtopActual;
            double RbottomActual;
            // A null top value together with the chosen bottom value is passed, and both actual
            // resistances come back through the out parameters for the selections below.
            SetVoltageDividerValues(ChannelNum, out RtopActual, out RbottomActual, null, ResistorDividerBotValueDefault);

            SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompTopDivider, RtopActual, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompBotDivider, RbottomActual, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            //RcompBottomDivider and RcompTopDiver

            theResult.AddToUserMessage("Top and bottom divider calculated successfully");


            // Cff is sized so that Rtop·Cff has its corner at 25 kHz; with Rtop = 1 MΩ, 1 / (2π ·
            // 1e6 · 25e3) ≈ 6.4 pF.
            double CffActual = 1 / (2 * Math.PI * RtopActual * 25E3);

            SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorFeedForward, CffActual, 25, ToleranceSpecifications.TenPercent);
            theResult.AddToUserMessage("C5 capacitor selected");


            // The enable pull-up is a standard 100 kΩ, 1/16 W, 1 % resistor, independent of Vout.
            theResult = SelectStandardValueVirtualResistorForRole(ChannelNum, ElementRoles.ResistorENABLEPullUp, 100E3, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            theResult.AddToUserMessage("R3 resistor selected");
            
            // The caller always receives a success result with an empty message.
            return new OperationResult(true, String.Empty);
        }

        /// <summary>
        /// These three answers are constants for this part: loop calculations are skipped, measured
        /// loop data is shown, and efficiency is reported as not calculated.
        /// </summary>
        public override bool SkipLoopCalculations()
        {
            return true;
        }

        public override bool DisplayLoopMeasuredData()
        {
            return true;
        }

        public override bool IsEfficiencyCalculated()
        {
            return false;
        }


        #endregion

        #region Protected Methods Overridden
        /// <summary>
        /// The inductor is a fixed part number whatever the input spec or calculations.
        /// </summary>
        protected override OperationResult SelectInductor(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            return SetInductorSocket("LPS3015-223", ChannelNum, ElementRoles.Inductor, 1);
        }
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            return new OperationResult(true, "Top and bottom divider calculated in Decouple()");
        }

        /// <summary>
        /// The base adjustments run first, so the 0.25 A current limit written to the defaults
        /// afterwards is the value that remains.
        /// </summary>
        protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
        {
            base.DesignInputAdjustments(ChannelNum, UsersInputSpec);
            _DesignSpecDefaults.GetChannel(ChannelNum).IoutCurrentLimit = (0.25);
        }

        /// <summary>
        /// The base checks run first, but only the result built here is returned.
        /// </summary>
        protected override OperationResult DesignInputChecks()
        {
            base.DesignInputChecks();

            DesignInput theInput = _DesignSpecToUse;
            OperationResult theResult = new OperationResult(false, "");

            int Noutputs = theInput.NumberOfOutputs;

            for (int channelCounter = 0; channelCounter < Noutputs; channelCounter++)
            {
                DesignInputChannel theChannel = theInput.GetChannel(channelCounter);
                // The limit is strict: VinMin of 2.3 V with IoutMax of 0.05 A fails, while VinMin
                // of exactly 2.5 V passes at any current. The first failing channel ends the loop.
                if (theChannel.VinMin < 2.5 && theChannel.IoutMax > 0.025)
                {
                    theResult.Success = false;
                    theResult.UserMessage = "Maximum IOut is 0.025A for VIn less than 2.5V";
                    return theResult;
                }
            }
            // Reached when every channel passes, and also when NumberOfOutputs is zero.
            theResult.Success = true;
            return theResult;
        }
        #endregion
    }
}
