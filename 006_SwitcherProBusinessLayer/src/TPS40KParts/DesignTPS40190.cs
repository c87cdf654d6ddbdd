/*
 * Describes the TPS40190 design. Its constructor loads gate-drive models, the schematic record
 * keyed by the part name, gate-charge limits and default inputs. Two parallel enumerations tie
 * each board position to a reference designator and an element role. The mapping overrides
 * translate between roles, position numbers, designators and socket types, so the base design code
 * can address sockets either by role or by position number. Decouple picks fixed values for
 * bypass, boot, switch-node and Vdd-filter parts and leaves compensation parts for later
 * calculation, while the analysis overrides take soft-start times and bias loss from the selected
 * controller.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Windows;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    public class DesignTPS40190 : DesignTPS40K
    {

        /// <summary>
        /// Reference designators listed in the same order as ElementPositions. A position number is
        /// cast directly into this enum, so both enums must keep matching order and length (20
        /// entries each). For example, position 3 is CapBoot and C3.
        /// </summary>
        public enum DefaultRefDes 
        {
            U1,
            C1,
            C9,
            C3,
            C2,
            C7,
            C6,
            R3,
            C12,
            R1,
            R2,
            R5,
            C8,
            R11,
            Q1,
            L1,
            Q2,
            C10,
            R10,
            C11
        }

        /// <summary>
        /// Position numbers used throughout the mapping methods. The underlying integer value of
        /// each member is the position, so reordering members changes every stored position and its
        /// designator.
        /// </summary>
        public enum ElementPositions
        {
            Controller,
            CapInputBulk,
            CapInputHighFreq,
            CapBoot,
            CapOutputBulk,
            CapCompC7,
            CapCompC6,
            ResCompR3,
            CapByPass,
            ResDividerOutputTop,
            ResDividerOutputBottom,
            ResCompR5,
            CapCompC8,
            ResSwitchNode,
            MosFetTop,
            Inductor,
            MosFetBottom,
            CapOutputHighFreq,
            ResVddFilter,
            CapVddFilter
        }


        public DesignTPS40190():base()
        {
            // High-side and low-side gates use identical clamped gate-voltage models.
            GateVoltageBehaviorHighSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageClamped(5.3, 1000, -0.4, 1);
            GateVoltageBehaviorLowSide = new SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage.GateVoltageClamped(5.3, 1000, -0.4, 1);

            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsTableAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? schematicID = 0;
            // The stored procedure fills schematicID through the ref parameter. If it comes back
            // null, .Value throws, so a schematic row for "TPS40190" must exist.
            schematicsTableAdapter.GetDataByBasePartReference("TPS40190", ref schematicID);
            this._SchematicID = schematicID.Value;

            // Called only after _SchematicID has been assigned.
            LoadSchematicXamlFile();

            // 30 × 10⁻⁹ = 3e-8, the same gate-charge spec for both FETs.
            this._GateChargeLowerFETSpec = 30 * Math.Pow(10, -9);
            this._GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);
            // Overwrites any defaults set by the base constructor, along with the single channel
            // set just below.
            this._DesignSpecDefaults = new DesignInput(1,SwitcherPro.BusinessLayer.Enumerations.DesignPriorities.Efficiency, SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapCeramic, false, true, false, true, 0.007, true, 25, 300000,SwitcherPro.BusinessLayer.Enumerations.ControllerApplicationTypes.Simple , 4.25);
            DesignInputChannel theChannel1 = new DesignInputChannel(1.5, 10, 14, 10, 0.1, 20, 0.010, 0.05, 10, 4, 10, 45, 0);
            this._DesignSpecDefaults.SetChannel(0, theChannel1);
            this._KagrSpec = 0.20;
        }



        #region Methods for Handling Various Data-Driven Socket, Element, Position and RefreDes mappings.
            /// <summary>
            /// ChannelNum is not used, so every channel shares the same layout. All 20 mapped roles
            /// return their enum position, and any other role returns -1.
            /// </summary>
            public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int returnInt = -1;

            switch (Role)
            {

                case ElementRoles.Controller:
                    returnInt = (int)ElementPositions.Controller;
                    break;

                case ElementRoles.CapacitorInBulk:
                    returnInt = (int)ElementPositions.CapInputBulk;
                    break;

                case ElementRoles.CapacitorInHighFreq:
                    returnInt = (int)ElementPositions.CapInputHighFreq;
                    break;

                case ElementRoles.CapacitorBoot:
                    returnInt = (int)ElementPositions.CapBoot;
                    break;

                case ElementRoles.CapacitorOutBulk:
                    returnInt = (int)ElementPositions.CapOutputBulk;
                    break;

                case ElementRoles.CapacitorCompC7:
                    returnInt = (int)ElementPositions.CapCompC7;
                    break;

                case ElementRoles.CapacitorCompC6:
                    returnInt = (int)ElementPositions.CapCompC6;
                    break;

                case ElementRoles.ResistorCompR3:
                    returnInt = (int)ElementPositions.ResCompR3;
                    break;

                case ElementRoles.CapacitorByPass:
                    returnInt = (int)ElementPositions.CapByPass;
                    break;

                case ElementRoles.ResistorCompTopDivider:
                    returnInt = (int)ElementPositions.ResDividerOutputTop;
                    break;

                case ElementRoles.ResistorCompBotDivider:
                    returnInt = (int)ElementPositions.ResDividerOutputBottom;
                    break;

                case ElementRoles.ResistorCompR5:
                    returnInt = (int)ElementPositions.ResCompR5;
                    break;

                case ElementRoles.CapacitorCompC8:
                    returnInt = (int)ElementPositions.CapCompC8;
                    break;

                case ElementRoles.ResistorSwitchNode:
                    returnInt = (int)ElementPositions.ResSwitchNode;
                    break;

                case ElementRoles.MosFETHighSide:
                    returnInt = (int)ElementPositions.MosFetTop;
                    break;

                case ElementRoles.Inductor:
                    returnInt = (int)ElementPositions.Inductor;
                    break;

                case ElementRoles.MosFETLowSide:
                    returnInt = (int)ElementPositions.MosFetBottom;
                    break;

                case ElementRoles.CapacitorOutHighFreq:
                    returnInt = (int)ElementPositions.CapOutputHighFreq;
                    break;

                case ElementRoles.ResistorVddFilter:
                    returnInt = (int)ElementPositions.ResVddFilter;
                    break;

                case ElementRoles.CapacitorVddFilter:
                    returnInt = (int)ElementPositions.CapVddFilter;
                    break;

                default:
                    returnInt = -1;
                    break;
            }
            return returnInt;
        }


        /// <summary>
        /// Inverse of GetPartPositionByRole. Casting an int to an enum does not check its range, so
        /// a number outside 0–19, such as 25, falls through to the default branch and yields
        /// RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions thePos = ElementPositions.Controller;
            //check if number is enum type.
            try
            {
                thePos = (ElementPositions)Pos;
            }
            catch(Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            ElementRoles returnRole = ElementRoles.RoleNotDefined;
            switch (thePos)
            {

                case ElementPositions.CapBoot:
                    returnRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapInputBulk:
                    returnRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    returnRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    returnRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    returnRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.Controller:
                    returnRole = ElementRoles.Controller;
                    break;
                case ElementPositions.CapCompC6:
                    returnRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapCompC7:
                    returnRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC8:
                    returnRole = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.Inductor:
                    returnRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    returnRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    returnRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResCompR3:
                    returnRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResCompR5:
                    returnRole = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.MosFetTop:
                    returnRole = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.MosFetBottom:
                    returnRole = ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.ResSwitchNode:
                    returnRole = ElementRoles.ResistorSwitchNode;
                    break;
                case ElementPositions.CapByPass:
                    returnRole = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.ResVddFilter:
                    returnRole = ElementRoles.ResistorVddFilter;
                    break;
                case ElementPositions.CapVddFilter:
                    returnRole = ElementRoles.CapacitorVddFilter;
                    break;
                default:
                    returnRole = ElementRoles.RoleNotDefined;
                    break;
            }

            return returnRole;
        }

        
        /// <summary>
        /// Enum.IsDefined guards the cast: position 14 (MosFetTop) returns "Q1", while 20 or -1
        /// returns "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {

            if (Enum.IsDefined(typeof(DefaultRefDes ),Position))
            {
                return ((DefaultRefDes )Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
                return "NoRefDes";

        }

        /// <summary>
        /// Returns all 20 position values in ascending order, one for each socket of this design.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }


        /// <summary>
        /// Only the controller socket (position 0) is read-only; every other position, including
        /// out-of-range numbers, is editable.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool returnBool = false;
            ElementPositions thePos = (ElementPositions)Pos;

            if (thePos == ElementPositions.Controller)
            {
                returnBool = true;
            }
            else
            {
                returnBool = false;
            }

            return returnBool;
        }

        /// <summary>
        /// Out-of-range numbers do not reach NotDefined here: the unchecked cast sends them to the
        /// default branch, which returns Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {

            ElementPositions thePos = ElementPositions.Controller;
            //check if number is enum type.
            try
            {
                thePos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }

            SocketTypes returnSocketType = SocketTypes.NotDefined;
            switch (thePos)
            {
                // Boot cap, switch-node resistor and Vdd-filter resistor keep their fixed values;
                // only their labels can change.
                case ElementPositions.CapBoot:
                    returnSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapCompC6:
                    returnSocketType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC7:
                    returnSocketType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC8:
                    returnSocketType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    returnSocketType = SocketTypes.OuputVoltageDivider;
                    break;
                // The top divider resistor is grouped with the compensation parts, while the
                // bottom divider alone is marked as the output-voltage divider.
                case ElementPositions.ResDividerOutputTop:
                    returnSocketType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR3:
                    returnSocketType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR5:
                    returnSocketType = SocketTypes.Compensation;
                    break;
                case ElementPositions.ResSwitchNode:
                    returnSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResVddFilter:
                    returnSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                // Covers controller, input and output caps, FETs, inductor, bypass cap and
                // Vdd-filter cap.
                default:
                    returnSocketType = SocketTypes.Normal;
                    break;
            }
            
            return returnSocketType;
        }
        #endregion

        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            // Example: VinMax 14 and VinMin 10 give (14 + 10) / 1.5 = 16.
            return (VinMax + VinMin) / 1.5;
        }


        #region Partselection Related Methods

        /// <summary>
        /// Fills the fixed-value sockets before any compensation calculation. Failures of the
        /// bypass, switch-node and Vdd-filter selections only add their messages to the result. A
        /// failure in the boot-cap selection ends the routine early.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult result = new OperationResult(true, "\nDecouple Routine Started.");

            //select by pass cap via specs
            OperationResult op = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, 4.7*Math.Pow(10, -6), 6.3, ToleranceSpecifications.TenPercent);
            result.AddToUserMessage(op.UserMessage);

            //select SwitchNode (choose 0 ohms)
            op = this.SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSwitchNode, 0, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            result.AddToUserMessage(op.UserMessage);


            //select Vdd RC filter store RC under supply socket
            op = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVddFilter, 0.1 * Math.Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            result.AddToUserMessage(op.UserMessage);

            //select Vdd RC filter store RC under supply socket
            op = this.SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorVddFilter, 0, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            result.AddToUserMessage(op.UserMessage);

            //select the cap to be 0.1uF 16 V
            double bootCapMinValue=0.1 * Math.Pow(10, -6);
            ToleranceSpecifications bootCapToleranceSpec= ToleranceSpecifications.TenPercent;
            double bootCapMaxValue=16;

            op = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, bootCapMinValue, bootCapMaxValue, bootCapToleranceSpec);
            // Returns early, with op combined into result through the + operator, so the
            // completion messages below are not added.
            if (!op.Success) return result += op;

            result.AddToUserMessage("Boot Cap Selected.");

            // Do not try to select values for the compensation comps. First we need to calculate values.

            result.AddToUserMessage("Standard Parts Selection Complete.");
            return result;
        }

        #endregion




        #region Analysis Related equations have been moved here


        protected override double AnalysisCalculateSoftStartMin()
        {
            // Soft start comes only from the controller's internal timing, so the minimum and
            // maximum are copied straight from the selected controller.
            return (this._Controller.SoftStartInternalTimeMin);
        }
        protected override double AnalysisCalculateSoftStartMax()
        {
            return (this._Controller.SoftStartInternalTimeMax);
        }

        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            // Example: a bias current of 0.0015 A at Vin 12 gives 0.018.
            return this._Controller.BiasCurrent * Vin;
        }


        #endregion

    }
}
