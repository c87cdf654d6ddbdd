/*
 * Supplies the part-specific design rules for one switcher family and serves as the base of the
 * two derived designs that follow. The constructor fixes the gate-drive behaviour, the output bulk
 * capacitor (chosen by part number, two of them) and the bottom divider default. It also loads the
 * schematic record and builds a one-channel set of default inputs. ElementPositions gives each
 * socket its index and DefaultRefDes gives the label at the same index. The role and position
 * methods translate between roles and those indices, so the two enums and the switch numbers must
 * keep one order. The overridden calculation steps fill socket targets from the channel's Vout and
 * from the user's soft-start time.
 */
using System;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using System.Transactions;
using SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Derived designs override only the steps they change, so SkipLoopCalculations, the role and
    /// position maps, the divider and slow-start calculations and the inductor current floors pass
    /// to them unchanged.
    /// </summary>
    public class DesignTPS54225 : DesignSWIFT
    {
        #region DefaultRefDesCRef

        /// <summary>
        /// The reference designators used as "default" identifiers on the PCB by swift.  For example, U1 (indicating the controller)
        /// </summary>
        private enum DefaultRefDes : int
        {
            /// <summary>
            /// Entry i is the default label for socket position i in ElementPositions. For example,
            /// position 8 (Inductor) maps to L1 and position 4 (CapacitorOutBulk) maps to C9, so
            /// reordering either enum shifts every label after the change.
            /// </summary>
            U1, C1, C3, C5, C9, C2, R2, R1, L1, R4, C6, C7, C11
        }

        /// <summary>
        /// Enumerates all of the positions of elements on this design.  This is done here for clarity, but it could equally well be done 
        /// wherever the user of this class has access.
        /// These need to be in the same exact order as the element positions in the database.  The name does not cause any problems, but if you 
        /// change the order, than the database must be changed to reflect the changed positions
        /// </summary>
        private enum ElementPositions : int
        {
            /// <summary>
            /// Values 0 to 12 are the socket indices, and GetPartPositionByRole hard-codes the same
            /// numbers, so that switch must be edited together with this list.
            /// </summary>
            Controller, CapacitorInBulk, CapacitorInHighFreq, CapacitorSlowStart, CapacitorOutBulk, CapacitorVdd, ResistorCompBotDivider, ResistorCompTopDivider, Inductor, ResistorSlew,
            CapacitorOptional1, CapacitorOptional2, CapacitorOutHighFreq
        }


        #endregion

        /// <summary>
        /// DesignTPS54225 constructor
        /// </summary>
        public DesignTPS54225()
        {

            //Private class variables
            GateVoltageBehaviorHighSide = new GateVoltageIsFixed(5.5);
            GateVoltageBehaviorLowSide = new GateVoltageIsFixed(5.5);
            // The output bulk capacitor is fixed by part number with a quantity of two rather than
            // calculated from ripple.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
            ((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).PartToChoose = "C3216X5R0J226M";
            ((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).Quantity = 2;

            // The top divider has no default because CalculateSpecForCompensationSelection derives
            // it from Vout. The bottom value of 22100 ohms anchors that formula and must stay
            // non-null, since it is cast to double there.
            ResistorDividerTopValueDefault = null;
            ResistorDividerBotValueDefault = 22100;

            // Runs before the default inputs are built, and it sets _SchematicID before the
            // schematic file is loaded.
            LoadSchematicFromDatabase();


            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, true, false, 0.01238, true, 25, 700000, ControllerApplicationTypes.Simple, 0);

            //Channel 1
            DesignInputChannel Chan1 = new DesignInputChannel(1.05, 12, 12, 2, 0.001, 4, 0.021, 0.24, 10, 4, 10, 60, 0);
            // Channel slots are zero-based, so the single default channel goes into slot 0.
            _DesignSpecDefaults.SetChannel(0, Chan1);
        }

        /// <summary>
        /// Loads schematic database containing the schematic xml record  for this design
        /// </summary>
        private void LoadSchematicFromDatabase()
        {
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter theSchematicTA = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The ID comes back through the ref argument, and reading .Value throws
            // InvalidOperationException if the lookup leaves it null.
            int? nullableSchematicID = 0;
            theSchematicTA.GetDataByBasePartReference("TPS54225", ref nullableSchematicID);
            _SchematicID = nullableSchematicID.Value;

            // Called only after _SchematicID has been assigned.
            LoadSchematicXamlFile();
            

        }

        


        /// <summary>
        /// Gets the position of an element in the socket index array based on its role
        /// </summary>
        /// <param name="Role"></param>
        /// <returns></returns>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // The numbers mirror the ElementPositions order, for example Inductor is 8 and
            // CapacitorOutHighFreq is 12. Every channel maps to the same layout, and a role with
            // no socket on this design gives -1.
            int setPositionReturn = -1;

            switch (Role)
            {

                case ElementRoles.Controller:
                    setPositionReturn = 0;
                    break;
                case ElementRoles.Inductor:
                    setPositionReturn = 8;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    setPositionReturn = 4;
                    break;

                case ElementRoles.CapacitorOutHighFreq:
                    setPositionReturn = 12;
                    break;
                case ElementRoles.CapacitorInBulk:
                    setPositionReturn = 1;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    setPositionReturn = 2;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    setPositionReturn = 6;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    setPositionReturn = 7;
                    break;
                case ElementRoles.ResistorSlew:
                    setPositionReturn = 9;
                    break;
                case ElementRoles.CapacitorVdd:
                    setPositionReturn = 5;
                    break;

                case ElementRoles.CapacitorOptional1:
                    setPositionReturn = 10;
                    break;
                case ElementRoles.CapacitorOptional2:
                    setPositionReturn = 11;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    setPositionReturn = 3;
                    break;

                default:
                    setPositionReturn = -1;
                    break;
            }

            return setPositionReturn;
        }

        /// <summary>
        /// Gets the role of an element on the design based on its position in the socket index array.
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            // Works as the inverse of GetPartPositionByRole. A negative position returns
            // RoleNotDefined at once, and any value above 12 matches no case and also stays
            // RoleNotDefined.
            ElementRoles setElementRoleReturn = ElementRoles.RoleNotDefined;

            if (Pos < 0)
            {
                return setElementRoleReturn;
            }
            else
            {
                switch ((ElementPositions)Pos)
                {

                    case ElementPositions.Controller:
                        setElementRoleReturn = ElementRoles.Controller;
                        break;
                    case ElementPositions.CapacitorInBulk:
                        setElementRoleReturn = ElementRoles.CapacitorInBulk;
                        break;
                    case ElementPositions.CapacitorInHighFreq:
                        setElementRoleReturn = ElementRoles.CapacitorInHighFreq;
                        break;
                    case ElementPositions.CapacitorSlowStart:
                        setElementRoleReturn = ElementRoles.CapacitorSlowStart;
                        break;
                    case ElementPositions.CapacitorOutHighFreq:
                        setElementRoleReturn = ElementRoles.CapacitorOutHighFreq;
                        break;
                    case ElementPositions.CapacitorOutBulk:
                        setElementRoleReturn = ElementRoles.CapacitorOutBulk;
                        break;
                    case ElementPositions.ResistorCompBotDivider:
                        setElementRoleReturn = ElementRoles.ResistorCompBotDivider;
                        break;

                    case ElementPositions.ResistorCompTopDivider:
                        setElementRoleReturn = ElementRoles.ResistorCompTopDivider;
                        break;

                    case ElementPositions.ResistorSlew:
                        setElementRoleReturn = ElementRoles.ResistorSlew;
                        break;

                    case ElementPositions.Inductor:
                        setElementRoleReturn = ElementRoles.Inductor;
                        break;
                    case ElementPositions.CapacitorOptional1:
                        setElementRoleReturn = ElementRoles.CapacitorOptional1;
                        break;
                    case ElementPositions.CapacitorOptional2:
                        setElementRoleReturn = ElementRoles.CapacitorOptional2;
                        break;
                    case ElementPositions.CapacitorVdd:
                        setElementRoleReturn = ElementRoles.CapacitorVdd;
                        break;

                }
            }
            return setElementRoleReturn;
        }

        public override String GetDefaultRefDesByPosition(int Position)
        {
            // Looks the number up in DefaultRefDes, so position 8 returns "L1" and position 0
            // returns "U1". Numbers outside 0 to 12 return the placeholder "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position) == true)
            {
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return "NoRefDes";
            }
        }

        /// <summary>
        /// Tells the design whether the element with a certain position number is read only.  Only the controller is read only.
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override Boolean GetSocketReadOnlyInfoByPosition(int Pos)
        {
            Boolean setIsReadOnly = false;
            // The cast does not validate the number, so every position other than 0, out-of-range
            // ones included, falls to the default and counts as editable.
            ElementPositions ToCheck = (ElementPositions)Pos;

            switch (ToCheck)
            {

                case ElementPositions.Controller:

                    setIsReadOnly = true;
                    break;
                default:
                    setIsReadOnly = false;
                    break;


            }

            return setIsReadOnly;

        }

        /// <summary>
        /// Returns an array of all the element positions in this design
        /// </summary>
        /// <returns></returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // Enum.GetValues returns all 13 positions sorted by value, 0 to 12, so callers walk
            // the sockets in index order.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Returns the "socket type", which determines if a part is editable on the design.  90% of the time, this will be "Normal" which means the part can
        /// be changed by the user.  This is mainly used to designate certain positions that the user shouldn't be able to change
        /// </summary>
        /// <param name="Position"></param>
        /// <returns></returns>
        public override SocketTypes GetSocketTypeByPosition(int Position)
        {
            SocketTypes setSocketType = SocketTypes.NotDefined;

            if (Position < 0)
            {
                return setSocketType;
            }

            // The divider resistors, whose values CalculateSpecForCompensationSelection computes,
            // get their own type. The slew resistor, both optional caps, the Vdd cap and the
            // slow-start cap get their values from Decouple and the slow-start step, so only their
            // label can be changed. Every other non-negative position, including unknown ones, is
            // Normal.
            switch ((ElementPositions)Position)
            {


                case ElementPositions.ResistorCompBotDivider:

                    setSocketType = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    setSocketType = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResistorSlew:
                    setSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapacitorOptional1:
                    setSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapacitorOptional2:
                    setSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapacitorVdd:
                    setSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                case ElementPositions.CapacitorSlowStart:
                    setSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    setSocketType = SocketTypes.Normal;
                    break;
            }

            return setSocketType;
        }



        /// <summary>
        /// Selects the decoupling passives for a channel.
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected override OperationResult Decouple(int ChannelNum)
        {

            // The optional-2 cap (0.1 uF, 16 V), the slew resistor (100 kOhm, 1/16 W) and the
            // optional-1 cap (1 uF, 50 V) are the same for every Vout. Only the Vdd cap below
            // depends on the channel.
            OperationResult ReturnResult = new OperationResult(true, "\nDecouple Routine Started.");

            //For now, all parts are decoupled with the same parts.  In the future, they may not be.
            OperationResult theCapSelectUserMessage = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOptional2, 0.1 * Math.Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            ReturnResult.AddToUserMessage(theCapSelectUserMessage.UserMessage);

            OperationResult theResistorSelectUserMessage = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorSlew, 100000, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            ReturnResult.AddToUserMessage(theResistorSelectUserMessage.UserMessage);

            OperationResult theCapSelectUserMessage2 = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorOptional1, 1.0 * Math.Pow(10, -06), 50, ToleranceSpecifications.TenPercent);
            ReturnResult.AddToUserMessage(theCapSelectUserMessage2.UserMessage);

            //Vdd cap calculation is based on the vout
            DesignInput Specs = _DesignSpecToUse;
            DesignInputChannel channel = Specs.GetChannel(ChannelNum);
            // The Vdd cap is picked from the channel's Vout by testing exact values and open
            // ranges from top to bottom. For example, 3.3 V gives 0.68 nF, 3.8 V falls in (3.3,
            // 4.15) and gives 0.56 nF, 5 V gives 0.22 nF and 6 V gives 0.18 nF. The exact tests
            // use floating-point equality, so 3.3000001 V lands in the next range, and every Vout
            // below 3.3 V reaches the final branch.
            if (channel.Vout == 3.3)
            {
                SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 0.68 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout > 3.3 && channel.Vout < 4.15)
            {
                SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 0.56 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout == 4.15)
            {
                SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 0.47 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout > 4.15 && channel.Vout < 5)
            {
                SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 0.33 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout == 5)
            {
                SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 0.22 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout > 5)
            {
                SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 0.18 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else
            {
                SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, 100001, 25, ToleranceSpecifications.TenPercent);
            }

            ReturnResult.AddToUserMessage(theCapSelectUserMessage2.UserMessage);

            return ReturnResult;

        }

        /// <summary>
        /// Returns true for this design and for both derived designs, since neither of them
        /// overrides it.
        /// </summary>
        public override Boolean SkipLoopCalculations()
        {
            return true;
        }


        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput inputsSpecifications, int channelNumber, DesignPreference thePrefs)
        {
            //Resistor bottom divider
            Socket sockResistorBotDivider = Channels.getSocket(channelNumber, ElementRoles.ResistorCompBotDivider);
            // The bottom divider gets the standard value closest to the 22100 ohm default, at 1/16
            // W and 1 %. The top divider below is scaled from that default, not from the rounded
            // value.
            if (sockResistorBotDivider != null)
            {
                sockResistorBotDivider.Target.ValueMax = DesignCalculations.FindStandardValueResistor((double)ResistorDividerBotValueDefault, StandardValueOptions.FindClosest);
                sockResistorBotDivider.Target.WattageMax = Resistor.SixteenthWatt;
                sockResistorBotDivider.Target.Tolerance = ToleranceSpecifications.OnePercent;
            }

            //Resistor top divider.  Varies with vout
            DesignInput tempSpec = _DesignSpecToUse;
            DesignInputChannel tempChannelSpec = tempSpec.GetChannel(channelNumber);

            double resistorTopDividerValue;
            // Above 2.5 V the divisor grows slightly with Vout as 0.763 + 0.0017 * Vout, and at or
            // below 2.5 V a flat 0.765 is used. For example, 1.05 V gives 22100 * (1.05 / 0.765 -
            // 1) ≈ 8233 ohms, and 5 V gives 22100 * (5 / 0.7715 - 1) ≈ 121.1 kOhm, each then
            // rounded to the closest standard value.
            if (tempChannelSpec.Vout > 2.5)
            {
                resistorTopDividerValue = (double)ResistorDividerBotValueDefault * ((tempChannelSpec.Vout / (0.763 + 0.0017 * tempChannelSpec.Vout)) - 1);
                
            }
            else
            {
                resistorTopDividerValue = (double)ResistorDividerBotValueDefault * ((tempChannelSpec.Vout / (0.765)) - 1);
            }

            // A NaN or infinite value, such as one produced by a NaN Vout, returns failure without
            // touching the top divider target, although the bottom divider has already been
            // written by then.
            if (!Double.IsNaN(resistorTopDividerValue) && !Double.IsInfinity(resistorTopDividerValue))
            {
                Socket sockResistorTopDivider = Channels.getSocket(channelNumber, ElementRoles.ResistorCompTopDivider);
                if (sockResistorTopDivider != null)
                {
                    sockResistorTopDivider.Target.ValueMax = DesignCalculations.FindStandardValueResistor(resistorTopDividerValue, StandardValueOptions.FindClosest);

                    sockResistorTopDivider.Target.WattageMax = Resistor.SixteenthWatt;
                    sockResistorTopDivider.Target.Tolerance = ToleranceSpecifications.OnePercent;
                }
            }
            else
            {
                return new OperationResult(false, "Top divider calculation failed.");
            }

            return new OperationResult(true, "Top and bottom divider calculated successfully");
        }


        protected override double CalculateInductorTargetValue(int channelNumber, double currentToUse)
        {
            DesignInput Specs = _DesignSpecToUse;
            DesignInputChannel channel = Specs.GetChannel(channelNumber);
            // The value depends only on Vout. Up to 1.2 V gives 2.2 uH, above 1.2 V through 3.3 V
            // gives 3.3 uH, and above 3.3 V gives 4.7 uH, so 1.05 V yields 2.2 uH and 5 V yields
            // 4.7 uH.
            double theInductor = 2.2 * Math.Pow(10, -06);
            if (channel.Vout > 1.2 && channel.Vout <= 3.3)
            {
                theInductor = 3.3 * Math.Pow(10, -06);
            }
            else if (channel.Vout > 3.3)
            {
                theInductor = 4.7 * Math.Pow(10, -06);
            }

            return theInductor;
        }


        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput theInputSpec,
            int ChannelNumber,
            DesignPreference thePrefs)
        {
            // The base calculation fills the inductor target first, so the floors below apply to
            // its result.
            base.CalculateInductorSpecsForInductorSelection(theInputSpec,
                ChannelNumber,
                thePrefs);

            Socket inductorSocket = Channels.getSocket(ChannelNumber, ElementRoles.Inductor);
            // Any RMS or saturation current target under 1 A is raised to 2 A. For example, 0.6 A
            // becomes 2 A, while 1 A and 1.5 A stay as they are.
            if (inductorSocket.Target.CurrentRmsMax < 1)
            {
                inductorSocket.Target.CurrentRmsMax = 2;
            }
            if (inductorSocket.Target.CurrentSatMax < 1)
            {
                inductorSocket.Target.CurrentSatMax = 2;
            }

            return new OperationResult(true, "Inductor specs calculated successfully");
        }

        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int channelNum)
        {

            // The slow-start cap defaults to 3.3 nF, 25 V and 10 %, and its value is replaced only
            // when the user gave a soft-start time.
            Socket sockSlowStartCap = Channels.getSocket(channelNum, ElementRoles.CapacitorSlowStart);
            sockSlowStartCap.Target.ValueMax = 3.3 * Math.Pow(10, -9); //3.3 nF
            sockSlowStartCap.Target.VoltageMax = 25;
            sockSlowStartCap.Target.VoltageRatingTarget = 25;
            sockSlowStartCap.Target.Tolerance = ToleranceSpecifications.TenPercent;
            double capToUse, ssOpAmp, ssReference;
            if (_DesignSpecUserInput.SoftStartTime != null)
            {
                // SoftStartTime is in milliseconds, so it is divided by 1000 to get seconds. The
                // value is then C = t * 2 uA / Vref, so 2 ms gives 4e-9 divided by Vref in volts,
                // in farads.
                capToUse = _DesignSpecUserInput.SoftStartTime.Value / 1000; //SS time
                ssOpAmp = 2 * Math.Pow(10, -6); //Ss opamp 2 uA
                ssReference = _Controller.Vref; //Ss reference in V
                sockSlowStartCap.Target.ValueMax = (capToUse * ssOpAmp / ssReference);
            }
            // IsNeeded is set whether or not a soft-start time was given.
            sockSlowStartCap.Target.IsNeeded = true;


            return new OperationResult(true, "Soft start time calculated successfully.");
        }
    }
}
