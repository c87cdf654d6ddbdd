/*
 * Adapts the TPS62120 design to the TPS62122, a seven-position schematic without an enable
 * pull-up. It subclasses DesignTPS62120 and re-declares the position and reference designator
 * enums privately. It overrides the position/role lookups, socket types and Decouple to drop that
 * resistor. The constructor repeats the base setup with this part's EVM name and schematic lookup.
 * GetDefaultRefDesByPosition, GetElementPositionsEnumerationArray and
 * GetSocketReadOnlyInfoByPosition are inherited, so they still read DesignTPS62120's
 * eight-position enums, not these.
 */
using System;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS62122 : DesignTPS62120
    {
        #region Enumerations
        /// <summary>
        /// Same designators as the parent without R3; being private, it is seen only by code in
        /// this class.
        /// </summary>
        private enum DefaultRefDes : int
        {
            U1 = 0,
            C1 = 1,
            R2 = 2,
            L1 = 3,
            C5 = 4,
            C3 = 5,
            R1 = 6
        }

        /// <summary>
        /// Positions 0 to 6, used by the lookups overridden in this class; position 7 has no role
        /// here.
        /// </summary>
        private enum ElementPositions : int
        {
            Controller = 0,
            CapacitorInHighFreq = 1,
            ResistorCompBotDivider = 2,
            Inductor = 3,
            CapacitorFeedForward = 4,
            CapacitorOutBulk = 5,
            ResistorCompTopDivider = 6
        }
        #endregion
        /// <summary>
        /// The DesignTPS62120 constructor runs first, including its own TPS62120 schematic lookup,
        /// so each assignment here replaces the value the parent set.
        /// </summary>
        public DesignTPS62122()
        {

            GateVoltageBehaviorHighSide = new GateVoltageEqualToVin();
            GateVoltageBehaviorLowSide = new GateVoltageEqualToVin();


            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
            (PartSpecificationCapacitorOutputBulk as PartSpecificationOutputCapacitorByPartNumber).PartToChoose = "GRM188R60J475ME19D";
            (PartSpecificationCapacitorOutputBulk as PartSpecificationOutputCapacitorByPartNumber).Quantity = 1;

            ResistorDividerBotValueDefault = 180000;
            ResistorDividerTopValueDefault = null;

            // Measured-data messages name this part's evaluation module instead of the parent's.
            CustomMessagesBehavior = new SwitcherPro.BusinessLayer.CustomMessages.CustomMessagesMeasuredData("TPS62122EVM-586", true);

            LoadSchematicFromDb();

            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false,
                                                    true, true, true, 175E-6, true, 2, 800E3, ControllerApplicationTypes.Simple, 0);

            DesignInputChannel theDesignInputChannel =
                new DesignInputChannel(3.35, 2, 15, 75E-3, 1E-3, 0.25, 67E-3, 170E-3, 10, 4, 18, 75, 0);
            _DesignSpecDefaults.SetChannel(0, theDesignInputChannel);
        }

        #region Public Methods
        /// <summary>
        /// Declared with new, not override, so the parent constructor still calls its own version;
        /// this one runs afterwards from this constructor and leaves the TPS62122 schematic ID in
        /// _SchematicID.
        /// </summary>
        protected new void LoadSchematicFromDb()
        {
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter SchematicAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();

            int? ControllerID = 0;
            // If the adapter leaves ControllerID null, the .Value read below throws
            // InvalidOperationException.
            SchematicAdapter.GetDataByBasePartReference("TPS62122", ref ControllerID);

            _SchematicID = ControllerID.Value;

            LoadSchematicXamlFile();
        }
	    #endregion

        #region Virtual Methods
        /// <summary>
        /// Same mapping as the parent except that ResistorENABLEPullUp, no longer on this board,
        /// falls to the default and returns -1.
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
                default:
                    ret = -1;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Position 7 and above, or any negative position, gives RoleNotDefined, since the local
        /// enum stops at 6.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementRoles ret = ElementRoles.RoleNotDefined;

            if (Pos < 0)
            {
                return ret;
            }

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
                default:
                    ret = ElementRoles.RoleNotDefined;
                    break;
            }

            return ret;
        }

          /// <summary>
          /// Only positions 2, 4 and 6 are label-only; position 7 now falls to Normal, and negative
          /// input gives NotDefined.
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
        /// Same divider and feed-forward sizing as the parent, but no enable pull-up is selected.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult theResult = new OperationResult(true, "\nDecouple Routine Started.");

            double V0 = (double)_DesignSpecUserInput.GetChannel(ChannelNum).Vout;
            // Same bands as the parent: for example 1.8 V selects 240 kΩ and 1.79 V selects 360
            // kΩ.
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
            // Both actual resistances come back through the out parameters and feed the two
            // selections and the Cff formula below.
            SetVoltageDividerValues(ChannelNum, out RtopActual, out RbottomActual, null, ResistorDividerBotValueDefault);

            SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompTopDivider, RtopActual, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompBotDivider, RbottomActual, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            //RcompBottomDivider and RcompTopDiver

            theResult.AddToUserMessage("Top and bottom divider calculated successfully");

            // Rtop·Cff is set to a 25 kHz corner; Rtop = 500 kΩ gives about 12.7 pF.
            double CffActual = 1 / (2 * Math.PI * RtopActual * 25E3);

            SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorFeedForward, CffActual, 25, ToleranceSpecifications.TenPercent);
            theResult.AddToUserMessage("C5 capacitor selected");

            // Always reports success with an empty message to the caller.
            return new OperationResult(true, String.Empty);
        }
        #endregion
    }
}
