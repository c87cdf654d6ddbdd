//*******************************************************************************
//TPS40040.cs TPS40040DesignImpl
// The TPS40040 implementation of Design.cs
//********************************************************************************
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro2008.DataSets.Core;
using SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    /// <summary>
    /// TPS40040 Design Calculation Sheet Subclass:
    /// This subclasses DesignBuck.
    /// It is entirely custom and is part of the SwitcherPro.Businesslayer libraries. 
    /// </summary>
    public class DesignTPS40040 : DesignBuck
    {
        /// <summary>
        /// Sets the gate-voltage behaviours first, then the schematic, then the default inputs, and
        /// then the 30 nC gate charge for both FETs. DesignTPS40041 runs this whole constructor
        /// through base() before its own, so the schematic is looked up twice there and the later
        /// lookup wins.
        /// </summary>
        public DesignTPS40040() : base()
        {
            // This instantiates the derived type that is to be used for the
            // High Side and Low Side Gate Voltage Behavior. This MUST happen
            // prior to any call to Gate Voltage Behavior, including in the
            // Method in the base class for Gate Voltage Behavior.
            this.GateVoltageBehaviorHighSide = new GateVoltageCustomTPS4004x();
            this.GateVoltageBehaviorLowSide = new GateVoltageCustomTPS4004x();

            // Looks up the schematic row by base part reference. The id comes back through the ref
            // argument, so a missing row shows up here as 0 or as a null that id.Value throws on.
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schemaAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? id = new int?(0);
            schemaAdapter.GetDataByBasePartReference("TPS40040", ref id);
            // The schematic id has to be set before LoadSchematicXamlFile, which loads the XAML
            // for whatever _SchematicID holds when it is called.
            this._SchematicID = id.Value;

            this.LoadSchematicXamlFile();

            // SetDefaultInputs replaces _DesignSpecDefaults with a new DesignInput. The channel
            // has to be set after that call, or it would be dropped with the old object.
            SetDefaultInputs();
            DesignInputChannel theInputChannel = this.SetDesignInputForChannel();
            this._DesignSpecDefaults.SetChannel(0, theInputChannel);

            // Temporarily cahnge gate charge


            this._GateChargeLowerFETSpec = 30.0 * Math.Pow(10.0, -9.0);
            // Both gate charges are 30e-9 C (30 nC). They are set at the end of the constructor,
            // so they override any value written earlier in it.
            this._GateChargeUpperFETSpec = 30.0 * Math.Pow(10.0, -9.0);
        }

        #region Design Specific Values and Defaults
        /// <summary>
        /// Part Specific Design Input values that are
        /// determined by the spec and use in plecs
        /// but not subject to input
        /// There are overwritten by parts subclass
        /// </summary>
        private void SetDefaultInputs()
        {
            // Default Input Values Spceific to Part
            // for Master
            int maxvin = 300000;
            // The single channel is added afterwards by the constructor through SetChannel(0,
            // ...). maxvin goes in as SpecifiedVinMax, 300000 here against 600000 in
            // DesignTPS40041.
            this._DesignSpecDefaults = new DesignInput(1, // Numchann
                Enumerations.DesignPriorities.Efficiency,
                Enumerations.ElementTypes.CapCeramic,
                false,  // CalculationOnly
                true,   // Use Nominal Gate Voltage On Input
                true,   // Use Nominal Rdson
                true,   // assume Minimized Loss Upper FET
                0.0045, //TempCoeff Rdson otherwise default
                true,   // Uses Multi Channels
                25,     // InTemp
                 maxvin, //SpecifiedVinMax
                Enumerations.ControllerApplicationTypes.Simple, //Simple/Complex/Advanced
                2.0 //StrayCapCoeff		 
                );
        }

        /// <summary>
        /// Inputs that correspond to the Master Channel settings only
        /// and not subject to input
        /// </summary>
        /// <returns></returns>
        private DesignInputChannel SetDesignInputForChannel()
        {
            // The Channel Specific Values
            // The caller stores this as channel 0, the only channel set in DesignInput(1, ...).
            return new DesignInputChannel(
                1.5,	//VinMin
                3.0,	//VinNom
                5.5,	//VinMax
                15.0,	//Output Voltage
                0.1,	//Tolerance for R1
                20.0,	// ILLDiv
                0.01,	//TransientStepVoltage
                0.03,	//Transient StepLoad
                10,     // EfficiencyTarget
                4,		//ideallPhaseMargin
                10,		//worstcase Phase Margin
                45,		//Phase LC Tracking
                0.0);     // Inductor DC Bias Estimate
        }
        #endregion Design Specific Values and Defaults

        #region Design Specific Methods

        /// <summary>
        /// Calculate Gain of PWM is a "Getter" for the property
        /// GainofPWM. GainofPWM is the ratio of Vin / (Gate Voltage Minus(Vswitch + Vondiode))
        /// This method has been overloaded such that certain calculations can be performed in subclasses
        /// that are custom.
        ///
        /// For specific controller types, they must implement this gettter for GainOfPWM since the
        /// base class calculation will not work for devices that provide Vin to vdrv to generate
        /// the gain of the pulse width modulator.
        /// </summary>
        /// <returns></returns>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            // Fixed switch plus rectifier drop used as the divisor in place of a gate-voltage
            // term.
            double Vswitchandrect = 0.87; // Vswitch+diode mimimum for TPS40040

            // Uses VinMax from channel 0 of _DesignSpecToUse and ignores both parameters. For
            // example, 5.5 V / 0.87 gives a gain of about 6.32.
            return this._DesignSpecToUse.GetChannel(0).VinMax / Vswitchandrect;
        }
        /// <summary>
        /// Returns the Part Position for the Element Role
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="Role"></param>
        /// <returns></returns>
        public override int GetPartPositionByRole(int ChannelNum, SwitcherPro.BusinessLayer.Design.ElementRoles Role)
        {
            // Roles not listed below map to -1, and callers should treat -1 as "no socket for this
            // role". ChannelNum is not used, so every channel gets the same positions.
            int thePosition = -1;
            switch (Role)
            {
                case SwitcherPro.BusinessLayer.Design.ElementRoles.Controller:
                    thePosition = (int)ElementPositions.Controller;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.Inductor:
                    thePosition = (int)ElementPositions.Inductor;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutBulk:
                    thePosition = (int)ElementPositions.CapacitorOutBulk;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutHighFreq:
                    thePosition = (int)ElementPositions.CapacitorOutHighFreq;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInBulk:
                    thePosition = (int)ElementPositions.CapacitorInBulk;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInHighFreq:
                    thePosition = (int)ElementPositions.CapacitorInHighFreq;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.MosFETHighSide:
                    thePosition = (int)ElementPositions.MosFETHighSide;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.MosFETLowSide:
                    thePosition = (int)ElementPositions.MosFETLowSide;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider:
                    thePosition = (int)ElementPositions.ResistorCompBotDivider;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider:
                    thePosition = (int)ElementPositions.ResistorCompTopDivider;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR5:
                    thePosition = (int)ElementPositions.ResistorCompR5;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3:
                    thePosition = (int)ElementPositions.ResistorCompR3;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6:
                    thePosition = (int)ElementPositions.CapacitorCompC6;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7:
                    thePosition = (int)ElementPositions.CapacitorCompC7;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC8:
                    thePosition = (int)ElementPositions.CapacitorCompC8;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot:
                    thePosition = (int)ElementPositions.CapacitorBoot;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorVdd:
                    thePosition = (int)ElementPositions.CapacitorVdd;
                    break;
                case SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorVddFilter:
                    thePosition = (int)ElementPositions.ResistorVddFilter;
                    break;
                default:
                    thePosition = -1;
                    break;
            }
            return thePosition;
        }

        /// <summary>
        /// Returns the ElementRole By The Position
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override SwitcherPro.BusinessLayer.Design.ElementRoles GetRoleByPartPosition(int Pos)
        {
            SwitcherPro.BusinessLayer.Design.ElementRoles theRole;
            ElementPositions thePos;
            try
            {
                // Casting an int to an enum never throws, so this catch is never reached. Values
                // outside ElementPositions fall through to the default case instead.
                thePos = (ElementPositions)(Pos);
            }
            catch (Exception)
            {
                return SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;
            }
            // Any value with no matching case below, including a cast of an undefined int, returns
            // RoleNotDefined.
            theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;
            switch (thePos)
            {
                case ElementPositions.Controller:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.Controller;
                    break;
                case ElementPositions.Inductor:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.Inductor;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapacitorInBulk:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.MosFETHighSide:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.MosFETLowSide:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorCompR5:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResistorCompR3:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapacitorCompC6:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapacitorCompC7:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapacitorCompC8:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapacitorBoot:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapacitorVdd:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.ResistorVddFilter:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorVddFilter;
                    break;
                default:
                    theRole = SwitcherPro.BusinessLayer.Design.ElementRoles.RoleNotDefined;
                    break;

            }
            return theRole;
        }

        /// <summary>
        /// Gets Default RefDes by Position
        /// </summary>
        /// <param name="Position"></param>
        /// <returns></returns>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Enum.IsDefined with an int checks the numeric value, so positions 0 to 17 map to
            // names such as "U1" and "C10", and anything else gives "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
                return Enum.GetName(typeof(DefaultRefDes), Position);
            else
                return "NoRefDes";

        }

        /// <summary>
        /// Gets the Element Positions Enumeration Array
        /// </summary>
        /// <returns></returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // The order of this array follows the numeric values of ElementPositions, from
            // Controller = 0 to CapacitorOutHighFreq = 17.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Returns Whether a Element Socket is to Display Read Only
        /// By Position
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool thevalue = false;
            // Only position 0 (Controller) is read-only. Undefined values fall to false.
            ElementPositions thePos = (ElementPositions)Pos;
            switch (thePos)
            {
                case ElementPositions.Controller:
                    thevalue = true;
                    break;
                default:
                    thevalue = false;
                    break;
            }
            return thevalue;
        }

        /// <summary>
        /// Returns the Socket Type By the Position
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override SwitcherPro.BusinessLayer.Enumerations.SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions thePos;
            try
            {
                // This cast cannot throw either. Undefined positions reach the default case and
                // come back as Normal, not NotDefined.
                thePos = (ElementPositions)(Pos);
            }
            catch (Exception)
            {
                return SwitcherPro.BusinessLayer.Enumerations.SocketTypes.NotDefined;
            }

            SwitcherPro.BusinessLayer.Enumerations.SocketTypes theType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.NotDefined;
            switch (thePos)
            {
                // The parts placed by Decouple go in these sockets, and only their labels can be
                // edited.
                case ElementPositions.ResistorVddFilter:
                case ElementPositions.CapacitorVdd:
                case ElementPositions.CapacitorBoot:
                    theType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;

                case ElementPositions.ResistorCompR3:
                case ElementPositions.CapacitorCompC6:
                case ElementPositions.CapacitorCompC7:
                case ElementPositions.ResistorCompR5:
                case ElementPositions.CapacitorCompC8:
                case ElementPositions.ResistorCompTopDivider:
                    theType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Compensation;
                    break;
                // The bottom divider sets the output voltage, so it has its own socket type, apart
                // from the other compensation parts.
                case ElementPositions.ResistorCompBotDivider:
                    theType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.OuputVoltageDivider;
                    break;
                default:
                    theType = SwitcherPro.BusinessLayer.Enumerations.SocketTypes.Normal;
                    break;
            }
            return theType;

        }
        /// <summary>
        /// Highly custom decoupling method for the TPS40040/42/46/50 family of parts
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult Decouple(int ChannelNum)
        {
            // Each selection's message is appended to theResult, but its success flag is not
            // checked, so the overall result stays true even if a selection fails.
            SwitcherPro.BusinessLayer.Design.OperationResult theResult = new SwitcherPro.BusinessLayer.Design.OperationResult(true, "\nDecouple Routine Started.");


            // Decouple the Vdd Node
            SwitcherPro.BusinessLayer.Design.OperationResult r = this.SelectVirtualCapacitorForRole(ChannelNum,
                                    SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorVdd,
                                    Math.Pow(10.0, -6.0),
                                    6.3,
                                    Enumerations.ToleranceSpecifications.TenPercent
                                    );
            theResult.AddToUserMessage(r.UserMessage);
            // Boot capacitor of 22e-8 F (0.22 µF) rated 6.3 V. The Vdd capacitor above is 1e-6 F
            // (1 µF) at 6.3 V.
            r = this.SelectVirtualCapacitorForRole(ChannelNum,
                                    SwitcherPro.BusinessLayer.Design.ElementRoles.CapacitorBoot,
                                    22.0 * Math.Pow(10.0, -8.0),
                                    6.3,
                                    Enumerations.ToleranceSpecifications.TenPercent
                                    );
            theResult.AddToUserMessage(r.UserMessage);
            // Vdd filter resistor: value 1, rating 0.25, 1 % tolerance.
            r = this.SelectVirtualResistorForRole(ChannelNum,
                                    SwitcherPro.BusinessLayer.Design.ElementRoles.ResistorVddFilter,
                                    1,
                                    0.25,
                                    Enumerations.ToleranceSpecifications.OnePercent
                                    );
            theResult.AddToUserMessage(r.UserMessage);
            theResult.AddToUserMessage("Standard Parts Selection Complete.");
            return theResult;
        }

        #endregion

        #region Element Positions
        /// <summary>
        /// Contains Enumeration of Position Indices
        /// However, these MUST match the <Element> ElementIndex property
        /// as set in the Linq design in the App Configuration
        /// </summary>
        public enum ElementPositions
        {
            /// <summary>
            /// Each value here must line up with the DefaultRefDes entry of the same number, for
            /// example 15 for Inductor and L1.
            /// </summary>
            Controller = 0,
            CapacitorInBulk = 1,
            CapacitorInHighFreq = 2,
            ResistorVddFilter = 3,
            ResistorCompR3 = 4,
            CapacitorCompC6 = 5,
            CapacitorCompC7 = 6,
            ResistorCompR5 = 7,
            CapacitorCompC8 = 8,
            ResistorCompTopDivider = 9,
            ResistorCompBotDivider = 10,
            CapacitorVdd = 11,
            CapacitorBoot = 12,
            MosFETHighSide = 13,
            MosFETLowSide = 14,
            Inductor = 15,
            CapacitorOutBulk = 16,
            CapacitorOutHighFreq = 17

        }
        /// <summary>
        /// Contains Enumeration of Ref Des Indices
        /// However, these MUST match the <Socket> Macro Parameter
        /// As set in the Linq design in the App Configuration
        /// of the respective plecs file
        /// </summary>
        public enum DefaultRefDes
        {
            /// <summary>
            /// The numbering is shared with ElementPositions, so reordering one enum without the
            /// other changes which reference designator each part gets.
            /// </summary>
            U1 = 0,
            C1 = 1,
            C2 = 2,
            R7 = 3,
            R3 = 4,
            C4 = 5,
            C3 = 6,
            R6 = 7,
            C5 = 8,
            R8 = 9,
            R5 = 10,
            C6 = 11,
            C7 = 12,
            Q2A = 13,
            Q2B = 14,
            L1 = 15,
            C8 = 16,
            C10 = 17
        }
        #endregion
    }
}
