/*
 * Defines the design model for one switching-controller family on top of DesignTPS40K: the board's
 * parts, its default schematic and the values chosen for them. The constructor sets gate-drive
 * behaviour and gate-charge figures, looks up the schematic ID by the base part reference and
 * loads that schematic. A fixed table of 24 element positions links part roles, default reference
 * designators, socket types and read-only flags, and these lookups must stay consistent with each
 * other. The design overrides set snubber limits, pick the decoupling and gate parts, size the
 * slow-start capacitor, and report soft-start and controller-loss figures taken from the selected
 * controller. The schematic override picks pictures by controller part number.
 */
using System;
using System.Xml.XPath;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{    
    /// <summary>
    /// Design class for a controller family whose part table uses positions 0 to 23.
    /// </summary>
    public class DesignTPS40007Family : DesignTPS40K
    {
        #region Constructors
        public DesignTPS40007Family()
        {
           
            // The high side uses a behaviour class specific to this family, while the low side
            // below uses the generic clamped behaviour.
            GateVoltageBehaviorHighSide = new GateVoltageCustomTPS40007Top();
            // The four arguments go straight to GateVoltageClamped and are interpreted there.
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 8, 0, 1);
            

            // A new adapter is created on each construction, so every instance queries the
            // schematics table once.
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // ID starts at 0 and is filled through the ref parameter. If the lookup leaves it
            // null, reading ID.Value on the next line throws InvalidOperationException.
            int? ID = 0;
            schematicAdapter.GetDataByBasePartReference("TPS40007", ref ID);
            _SchematicID = ID.Value;
            // Called only after _SchematicID is assigned, so the load works from the ID just
            // looked up.
            LoadSchematicXamlFile();

            // Both gate-charge specs are 30 × 10^-9, which is 3e-8, and are the same for the upper
            // and lower FET.
            _GateChargeLowerFETSpec = 30.0 * Math.Pow(10, -9);
            _GateChargeUpperFETSpec = 30.0 * Math.Pow(10, -9);
            _KagrSpec = .2;
        }
        #endregion

        #region Methods
        #region Basic Element Information
        /// <summary>
        /// ChannelNum is ignored because this family has one channel layout. Each literal equals
        /// the ordinal of the matching ElementPositions member, so this switch has to change
        /// whenever that enum is reordered. For example, CapacitorBoot returns 12, which is
        /// ElementPositions.CapBoot and DefaultRefDes.C3.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int Position = -1; //-1 means unfound or NA

            switch (Role)
            {

                #region ICs
                case ElementRoles.Controller:
                    Position = 0;
                    break;
                #endregion

                #region Capacitors
                case ElementRoles.CapacitorInBulk:
                    Position = 1;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    Position = 2;
                    break;
                case ElementRoles.CapacitorBoot:
                    Position = 12;
                    break;
                case ElementRoles.CapacitorCompC6:
                    Position = 4;
                    break;
                case ElementRoles.CapacitorCompC7:
                    Position = 6;
                    break;
                case ElementRoles.CapacitorCompC8:
                    Position = 8;
                    break;
                case ElementRoles.CapacitorSlowStart:        
                    Position = 7;
                    break;
                case ElementRoles.CapacitorVdd:
                    Position = 17;
                    break;
                case ElementRoles.CapacitorSnubber:
                    Position = 20;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    Position = 21;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    Position = 23;
                    break;
                case ElementRoles.CapacitorOutBulkExtra:
                    Position = 22;
                    break;
                #endregion

                #region Inductors
                case ElementRoles.Inductor:
                    Position = 15;
                    break;
                #endregion

                #region Resistors
                case ElementRoles.ResistorCurrentLimit:
                    Position = 3;
                    break;
                case ElementRoles.ResistorCompR3:
                    Position = 5;
                    break;
                case ElementRoles.ResistorCompR5:
                    Position = 9;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    Position = 10;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    Position = 11;
                    break;
                case ElementRoles.ResistorGateTop:
                    Position = 13;
                    break;
                case ElementRoles.ResistorGateBot:
                    Position = 18;
                    break;
                case ElementRoles.ResistorSnubber:
                    Position = 19;
                    break;
                #endregion

                #region MosFETs
                case ElementRoles.MosFETHighSide:
                    Position = 14;
                    break;
                case ElementRoles.MosFETLowSide:
                    Position = 16;
                    break;
                #endregion

                // Roles with no socket in this design, including RoleNotDefined, return -1.
                default:
                    Position = -1;
                    break;
            }

            return Position;
        }
        /// <summary>
        /// This is the inverse of GetPartPositionByRole. Each of the 24 ElementPositions maps back
        /// to the role that method gives it, so for example 20 becomes CapSnubber and then
        /// CapacitorSnubber.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions ElePosition;

            try
            {
                ElePosition = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            ElementRoles GetRole = ElementRoles.RoleNotDefined;

            // An integer outside 0 to 23 still casts to an unnamed enum value, matches no case and
            // falls to RoleNotDefined.
            switch (ElePosition)
            {        
                case ElementPositions.CapBoot:
                    GetRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapInputBulk:
                    GetRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    GetRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    GetRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputExtra:
                    GetRole = ElementRoles.CapacitorOutBulkExtra;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    GetRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.Controller:
                    GetRole = ElementRoles.Controller;
                    break;
                case ElementPositions.CapSnubber:
                    GetRole = ElementRoles.CapacitorSnubber ;
                    break;
                case ElementPositions.CapVdd:
                    GetRole = ElementRoles.CapacitorVdd ;
                    break;
                case ElementPositions.CapSlowStart:
                    GetRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapCompC6:
                    GetRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapCompC7:
                    GetRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapCompC8:
                    GetRole = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.Inductor:
                    GetRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResCurrentLimit :
                    GetRole = ElementRoles.ResistorCurrentLimit;
                    break;
                case ElementPositions.ResSnubber:
                    GetRole = ElementRoles.ResistorSnubber;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    GetRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    GetRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResCompR3:
                    GetRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.ResCompR5:
                    GetRole = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResGateTop:
                    GetRole = ElementRoles.ResistorGateTop;
                    break;
                case ElementPositions.ResGateBottom:
                    GetRole = ElementRoles.ResistorGateBot;
                    break;
                case ElementPositions.MosFetTop:
                    GetRole = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.MosFetBottom:
                    GetRole = ElementRoles.MosFETLowSide;
                    break;

                default:
                    GetRole = ElementRoles.RoleNotDefined;
                    break;
            }


            return GetRole;
        }
        /// <summary>
        /// DefaultRefDes has no explicit values, so its members are numbered 0 to 23 in declaration
        /// order, parallel to ElementPositions. IsDefined checks the integer against those values.
        /// For example, Position 12 is defined and returns "C3", while 24 or -1 returns "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(System.Globalization.CultureInfo.InvariantCulture );
            }

            else
            {
                return "NoRefDes";
            }

        }
        /// <summary>
        /// Enum.GetValues returns the values sorted by number, which here matches declaration
        /// order: Controller first and CapOutputBulk last, 24 entries in all.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }
        /// <summary>
        /// Only position 0, the controller, is read-only. Every other integer gives false,
        /// including values outside the enum.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool IsReadOnly = false;
            
            ElementPositions pos = (ElementPositions)Pos;

            if (pos == ElementPositions.Controller)
            {
                IsReadOnly = true;
            }
            else
            {
                IsReadOnly = false;
            }

            return IsReadOnly;
        }
        /// <summary>
        /// Any position without a case gets Normal. That covers the controller, the input
        /// capacitors, the inductor, both MOSFETs, the output bulk and extra capacitors, and
        /// out-of-range integers. The top output divider resistor is returned as Compensation,
        /// while the bottom one is returned as OuputVoltageDivider.
        /// </summary>
        public override Enumerations.SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions Position;

            try
            {
                Position = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return Enumerations.SocketTypes.NotDefined ;
            }

            Enumerations.SocketTypes TheSocketType = Enumerations.SocketTypes.NotDefined;

            switch (Position)
            {              
                case ElementPositions.CapBoot:
                    TheSocketType = Enumerations.SocketTypes.OnlyLabelCanBeChanged ;
                    break;
                case ElementPositions.CapSnubber:
                    TheSocketType = Enumerations.SocketTypes.SnubberCapacitor;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    TheSocketType = Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapVdd:
                    TheSocketType = Enumerations.SocketTypes.OnlyLabelCanBeChanged ;
                    break;
                case ElementPositions.CapSlowStart:
                    TheSocketType = Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapCompC6:
                    TheSocketType = Enumerations.SocketTypes.Compensation ;
                    break;
                case ElementPositions.CapCompC7:
                    TheSocketType = Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.CapCompC8:
                    TheSocketType = Enumerations.SocketTypes.Compensation ;
                    break;
                case ElementPositions.ResCurrentLimit :
                    TheSocketType = Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResSnubber:
                    TheSocketType = Enumerations.SocketTypes.SnubberResistor;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    TheSocketType = Enumerations.SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    TheSocketType = Enumerations.SocketTypes.Compensation ;
                    break;
                case ElementPositions.ResCompR3:
                    TheSocketType = Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.ResCompR5:
                    TheSocketType = Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.ResGateTop:
                    TheSocketType = Enumerations.SocketTypes.OnlyLabelCanBeChanged ;
                    break;
                case ElementPositions.ResGateBottom:
                    TheSocketType = Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;

                default:
                    TheSocketType = Enumerations.SocketTypes.Normal;
                    break;
            }

            return TheSocketType;
        }
        /// <summary>
        /// The ordinals of these members are the integer positions used by every lookup above, as
        /// well as the indexes into DefaultRefDes.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputBulk,
            CapInputHighFreq,
            ResCurrentLimit,
            CapCompC6,
            ResCompR3,
            CapCompC7,
            CapSlowStart,
            CapCompC8,
            ResCompR5,
            ResDividerOutputTop,
            ResDividerOutputBottom,
            CapBoot,
            ResGateTop,
            MosFetTop,
            Inductor,
            MosFetBottom,
            CapVdd,
            ResGateBottom,
            ResSnubber,
            CapSnubber,
            CapOutputHighFreq,
            CapOutputExtra,
            CapOutputBulk
        }
        /// <summary>
        /// The member at each index is the default label for the ElementPositions member with the
        /// same ordinal, for example index 14 is Q1 for MosFetTop.
        /// </summary>
        public enum DefaultRefDes
        {
            U1,
            C1,
            C9,
            R6,
            C6,
            R3,
            C7,
            C5,
            C8,
            R5,
            R1,
            R2,
            C3,
            R8,
            Q1,
            L1,
            Q2,
            C12,
            R9,
            R10,
            C11,
            C10,
            C14,
            C2
        }
        #endregion


        #region Design Functions

        /////////////////// CALCULATE SPEC ///////////////////
   
        protected override OperationResult CalculateSpecForSnubberRCCircuit(int ChannelNum, bool Enable)
        {
            // Sets the snubber's voltage limit to the peak output voltage. For example, Vout 3.3
            // with VoRipple 0.05 gives 3.3 + 0.025 = 3.325. The spec is read for ChannelNum, but
            // the sockets below are always fetched from channel 0.
            double MaxSnubberVoltage = _DesignSpecToUse.GetChannel(ChannelNum).Vout + _DesignSpecToUse.GetChannel(ChannelNum).VoRipple / 2;

            ElementRoles tempRole = ElementRoles.CapacitorSnubber;
            Socket tempSocket = Channels.getSocket(0, tempRole);

            if (tempSocket != null)
            {
                // The snubber capacitor is marked as not needed, with a maximum value of 1e-8 and
                // the peak voltage from above.
                tempSocket.Target.IsNeeded = false;
                tempSocket.Target.ValueMax = Math.Pow(10, -8);
                tempSocket.Target.VoltageMax = MaxSnubberVoltage;
            }

            tempRole = ElementRoles.ResistorSnubber ;
            tempSocket = Channels.getSocket(0, tempRole);

            if (tempSocket != null)
            {
                tempSocket.Target.IsNeeded = false;
                tempSocket.Target.ValueMax = 2.2;
                // ValueMax has to be set before this line because the wattage is V squared divided
                // by that value. Continuing the example, 3.325² / 2.2 ≈ 5.03.
                tempSocket.Target.WattageMax = MaxSnubberVoltage * MaxSnubberVoltage / tempSocket.Target.ValueMax;
            }

            // Succeeds even when one or both snubber sockets are absent, because missing sockets
            // are skipped.
            return new OperationResult(true, "success");
        }


        /////////////////// SELECT ///////////////////
        protected override OperationResult Decouple(int ChannelNum)
        {
            // Selects four fixed parts in order: the boot capacitor, the VDD capacitor, then the
            // top and bottom gate resistors. Each success adds a line to TheResult. The first
            // failure returns immediately, so the parts after it are left unselected.
            OperationResult TheResult = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult OR;

            //Boot Cap
            {
                // The boot capacitor is 0.1 × 10^-6, which is 1e-7, with a 16 V rating and 10
                // percent tolerance.
                double Value = .1 * Math.Pow(10, -6);
                ToleranceSpecifications Tol = ToleranceSpecifications.TenPercent;
                double VoltageRating = 16;

                OR = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, Value, VoltageRating, Tol);
                if (OR.Success != true)
                {
                    // Returns TheResult combined with the failing result through the
                    // OperationResult + operator. The assignment also stores that combined result
                    // back in TheResult.
                    return TheResult = TheResult + OR;
                }
                else
                {
                    TheResult.AddToUserMessage("Boot Cap Selected.");
                }
            }


            //VDD Cap
            {
                // The VDD capacitor is 1e-6 with the same 16 V rating and 10 percent tolerance as
                // the boot capacitor.
                double Value = 1 * Math.Pow(10, -6);
                ToleranceSpecifications Tol = ToleranceSpecifications.TenPercent;
                double VoltageRating = 16;

                OR = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, Value, VoltageRating, Tol);
                if (OR.Success != true)
                {
                    return TheResult = TheResult + OR;
                }
                else
                {
                    TheResult.AddToUserMessage("VDD Cap Selected.");
                }
            }


            //Top GATE RESISTOR
            {
                // Both gate resistors use the same 1.8 value, 0.1 wattage and 1 percent tolerance.
                double Value = 1.8;
                ToleranceSpecifications Tol = ToleranceSpecifications.OnePercent;
                double Wattage = .1;


                OR = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorGateTop, Value, Wattage, Tol);
                if (OR.Success != true)
                {
                    return TheResult = TheResult + OR;
                }
                else
                {
                    TheResult.AddToUserMessage("Top Gate Res Selected.");
                }
            }


            //Bottom GATE RESISTOR
            {
                double Value = 1.8;
                ToleranceSpecifications Tol = ToleranceSpecifications.OnePercent;
                double Wattage = .1;

                OR = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorGateBot , Value, Wattage, Tol);
                if (OR.Success != true)
                {
                    return TheResult = TheResult + OR;
                }
                else
                {
                    TheResult.AddToUserMessage("Bot Gate Res Selected.");
                }
            }

            // This message is reached only when all four selections succeeded.
            TheResult.AddToUserMessage("Standard Parts Selection Complete.");
            return TheResult;
        }
        

        /////////////////// ANALYSIS ///////////////////
        protected override double AnalysisCalculateSoftStartMin()
        {
            // The soft-start time comes from the controller's internal minimum, and the slow-start
            // capacitor does not enter this figure.
            return (_Controller.SoftStartInternalTimeMin);
        }
        protected override double AnalysisCalculateSoftStartMax()
        {
            return (_Controller.SoftStartInternalTimeMax);
        }
        /// <summary>
        /// The controller loss is bias current times input voltage. For example, 1e-3 × 12 = 0.012.
        /// </summary>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            return (_Controller.BiasCurrent * Vin);
        }


        /////////////////// UTILITY ///////////////////
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            // Expects the slow-start socket to exist for this channel. Unlike the snubber method,
            // this one does not check it for null before using it.
            Socket Target = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);

            Target.Target.IsNeeded = true;
            double SSVoltageRange = 0.65;
            // Uses C = t × I / ΔV with a fixed 0.65 swing. For example, a soft-start time of 1e-3
            // with a charge current of 5e-6 gives 5e-9 / 0.65 ≈ 7.69e-9.
            Target.Target.ValueMax = _DesignSpecToUse.SoftStartTime * _Controller.SoftStartChargeCurrentNominal / SSVoltageRange;

            // The raw value above is overwritten with the closest standard capacitor value, so
            // ValueMax can end up slightly above the computed figure.
            Target.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(Target.Target.ValueMax, Enumerations.StandardValueOptions.FindClosest);
            // The capacitor only ever sees the 0.65 swing, and the voltage rating is chosen from
            // that value.
            Target.Target.VoltageMax = SSVoltageRange;
            Target.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(Target.Target.VoltageMax);
            return (new OperationResult(true,"Slow Start Cap Value Calculated."));
        }



        #endregion
        #endregion

        #region Schematic Related

        /// <summary>
        /// Always adds the "Snubber" picture. It then adds exactly one controller picture: the
        /// first variant when the part number equals the compared string exactly, which is a
        /// case-sensitive match, and the second variant for any other part number.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            SchematicElementsAddNewPicture("Snubber");

            if (_Controller.PartNumber == "TPS40000")
            {
                SchematicElementsAddNewPicture("TPS40007HDD");
            }
            else
            {
                SchematicElementsAddNewPicture("TPS40007HDRV");
            }
        }
        
        #endregion
    }
}
