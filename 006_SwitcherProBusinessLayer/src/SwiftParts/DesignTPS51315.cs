/*
 * Defines one controller design: the constructor loads the schematic ID and XAML by the part's
 * base reference, sets fixed 5 V gate drive, and fills in default design inputs for channel index
 * 0. Several tables link element roles, the integer schematic positions of the ElementPositions
 * enum, default reference designators and socket types, and the other methods use these positions
 * when they save parts. The calculation overrides size the inductor, the timing resistor, the
 * output divider and the current-limit resistor. After Decouple, and after any design change, a
 * parallel resistor and two capacitors are placed or emptied depending on whether the output
 * capacitors are all ceramic. The schematic labels and handles are then set to match.
 */
using System;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.Mathematics;
using System.Globalization;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.CustomMessages;
namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Design class for one controller; it overrides the base design's role/position tables and
    /// component calculations, and keeps its own enums for positions and default reference
    /// designators.
    /// </summary>
    public class DesignTPS51315 : DesignSWIFT
    {
        /// <summary>
        /// Setup order matters here: the schematic ID must be looked up and stored in _SchematicID
        /// before LoadSchematicXamlFile runs, and the channel defaults are built after the global
        /// DesignInput defaults because they are set into that object.
        /// </summary>
        public DesignTPS51315()
        {
            //output bulk capacitor
            this.PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorTPS51315();

            //gate voltage behavior
            this.GateVoltageBehaviorHighSide = new GateVoltageIsFixed(5);
            // Both high-side and low-side gate voltages use the same fixed value of 5, so
            // gate-drive calculations do not depend on the input voltage for this part.
            this.GateVoltageBehaviorLowSide = new GateVoltageIsFixed(5);

            // Other methods in this class cast CustomMessagesBehavior to CustomMessagesTPS51315
            // (timing resistor, MLCC logic), so assigning any other type here would make those
            // casts throw InvalidCastException.
            this.CustomMessagesBehavior = new CustomMessagesTPS51315();

            //Load the schematic coordinates and all element info and then the xaml file

            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter da = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The nullable ID starts at 0 and is passed by ref so the adapter can overwrite it; if
            // it comes back null, the .Value read below throws InvalidOperationException.
            int? SchematicID = 0;
            SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsAdpt = da;
            schematicsAdpt.GetDataByBasePartReference("TPS51315", ref SchematicID);
            _SchematicID = SchematicID.Value;


            LoadSchematicXamlFile();


            //default design specifications
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency,
                ElementTypes.CapPolymerAluminum,
                false,
                true,
                true,
                true,
                0.00106,
                true,
                25,
                250E3,
                ControllerApplicationTypes.Simple,
                3 //input frequency range
                );

            //Set default values for Channel 1    
            DesignInputChannel axis1 = new DesignInputChannel(
                1.5,//v5AnalogMin,
                4.5,//v5AnalogMax, 
                14,//v12Max,
                10,//Vin MIN
                0.1,//Vin STEP
                15,//Vin MAX
                .03, //Vout STEP
                1, //Vout MIN
                TRANSIENT_SWIFT_CURRENT_STEP,     //Transient SWIFT Load Current Step
                TRANSIENT_SWIFT_VOLTAGE_STEP,     //Transient Voltage Step
                10,                             //Tr/TF
                60,                             //Out of Regulation Timing duration
                0);                         //Output Min Voltage offset
            // The defaults built above go into channel index 0, which the inline comments call
            // Channel 1; this design sets no defaults for any other channel.
            this._DesignSpecDefaults.SetChannel(0, axis1);

            this._NetListSupported = false;

            _KagrSpec = .1;

            // This sets the Kfactor only on the calculation object for channel index 0.
            Channels.getCalculation(0).Kfactor = .3;

        }

        /// <summary>
        /// Returns true unconditionally, so any caller that checks this flag skips the loop
        /// calculations for this design.
        /// </summary>
        public override bool SkipLoopCalculations()
        {
            return true;
        }

        /// <summary>
        /// Maps a role to its integer ElementPositions value; ChannelNum is ignored, so every
        /// channel gets the same positions, and any role not listed leaves pos at -1. Example:
        /// ElementRoles.CapacitorByPass gives CapRCFilter1_5V, which is 7.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int pos = -1; //initialize to element not defined
            switch(Role)
            {
                case ElementRoles.Controller:
                    pos = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorBoot:
                    pos = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorInBulk:
                    pos = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    pos = (int)ElementPositions.CapInputHF;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    pos = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    pos = (int)ElementPositions.CapOutputHF;
                    break;
                case ElementRoles.CapacitorByPass:
                    pos = (int)ElementPositions.CapRCFilter1_5V;
                    break;
                case ElementRoles.CapacitorByPassExtra:
                    pos = (int)ElementPositions.CapRCFilter2_5V;
                    break;
                case ElementRoles.Inductor:
                    pos = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.ResistorCurrentLimit:
                    pos = (int)ElementPositions.ResCurrentLimit;
                    break;
                case ElementRoles.ResistorCompExtraR:
                    pos = (int)ElementPositions.ResDischarge;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    pos = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    pos = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorPowerGood:
                    pos = (int)ElementPositions.ResPowerGood;
                    break;
                case ElementRoles.ResistorRst:
                    pos = (int)ElementPositions.ResRCFilter5V;
                    break;
                case ElementRoles.ResistorTiming:
                    pos = (int)ElementPositions.ResTiming;
                    break;
                case ElementRoles.CapacitorOvth1:
                    pos = (int)ElementPositions.CapMLCC_c;
                    break;
                case ElementRoles.CapacitorOvth2:
                    pos = (int)ElementPositions.CapMLCC_Cc;
                    break;
                case ElementRoles.ResistorTh1:
                    pos = (int)ElementPositions.ResMLCC;
                    break;

            }

            return pos;
        }

        /// <summary>
        /// Inverse of GetPartPositionByRole: for each of the 19 defined positions it returns the
        /// role that method maps to that position, so the two switches must be edited together.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            try
            {

                // Casting an int that is not defined in the enum does not throw; such values reach
                // the default branch and yield RoleNotDefined.
                ElementPositions eleType = (ElementPositions)Pos;
                ElementRoles retRole = ElementRoles.RoleNotDefined;
                switch(eleType)
                {
                    case ElementPositions.Controller:
                        retRole = ElementRoles.Controller;
                        break;
                    case ElementPositions.CapBoot:
                        retRole = ElementRoles.CapacitorBoot;
                        break;
                    case ElementPositions.CapInputBulk:
                        retRole = ElementRoles.CapacitorInBulk;
                        break;
                    case ElementPositions.CapInputHF:
                        retRole = ElementRoles.CapacitorInHighFreq;
                        break;
                    case ElementPositions.CapOutputBulk:
                        retRole = ElementRoles.CapacitorOutBulk;
                        break;
                    case ElementPositions.CapOutputHF:
                        retRole = ElementRoles.CapacitorOutHighFreq;
                        break;
                    case ElementPositions.CapRCFilter1_5V:
                        retRole = ElementRoles.CapacitorByPass;
                        break;
                    case ElementPositions.CapRCFilter2_5V:
                        retRole = ElementRoles.CapacitorByPassExtra;
                        break;
                    case ElementPositions.Inductor:
                        retRole = ElementRoles.Inductor;
                        break;
                    case ElementPositions.ResCurrentLimit:
                        retRole = ElementRoles.ResistorCurrentLimit;
                        break;
                    case ElementPositions.ResDischarge:
                        retRole = ElementRoles.ResistorCompExtraR;
                        break;
                    case ElementPositions.ResDividerOutputBottom:
                        retRole = ElementRoles.ResistorCompBotDivider;
                        break;
                    case ElementPositions.ResDividerOutputTop:
                        retRole = ElementRoles.ResistorCompTopDivider;
                        break;
                    case ElementPositions.ResPowerGood:
                        retRole = ElementRoles.ResistorPowerGood;
                        break;
                    case ElementPositions.ResRCFilter5V:
                        retRole = ElementRoles.ResistorRst;
                        break;
                    case ElementPositions.ResTiming:
                        retRole = ElementRoles.ResistorTiming;
                        break;
                    case ElementPositions.CapMLCC_c:
                        retRole = ElementRoles.CapacitorOvth1;
                        break;
                    case ElementPositions.CapMLCC_Cc:
                        retRole = ElementRoles.CapacitorOvth2;
                        break;
                    case ElementPositions.ResMLCC:
                        retRole = ElementRoles.ResistorTh1;
                        break;
                    default:
                        retRole = ElementRoles.RoleNotDefined;
                        break;
                }
                return retRole;
            }
            catch (Exception )
            {
                return ElementRoles.RoleNotDefined;
            }


        }

        /// <summary>
        /// Entries are matched to ElementPositions by numeric value, so the name at index i is the
        /// default designator for position i. Example: 11 is Inductor and L1, and 18 is ResMLCC and
        /// R8. Reordering either enum breaks the pairing.
        /// </summary>
        public enum DefaultRefDes
        {
            U1 = 0,
            R6,
            R4,
            R2,
            R1,
            R3,
            R5,
            C4,
            C5,
            R7,
            C3,
            L1,
            C6,
            C1,
            C7,
            C2,
            C8,
            C9,
            R8
        }

        /// <summary>
        /// Enum.IsDefined screens out any position outside 0 to 18, and the enum member name is
        /// returned as the designator. Example: 7 returns "C4", while 19 or -1 returns "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                DefaultRefDes RefDes = ((DefaultRefDes)Position);
                return (RefDes.ToString((IFormatProvider)CultureInfo.InvariantCulture));
            }
            else
                return "NoRefDes";
        }

        /// <summary>
        /// These numeric values (0 to 18) are the integer positions passed around as ints by the
        /// role, socket and reference-designator methods, and they are used as keys when design
        /// elements are saved.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            ResCurrentLimit,
            ResTiming,
            ResDividerOutputBottom,
            ResDividerOutputTop,
            ResDischarge,
            ResRCFilter5V,
            CapRCFilter1_5V,
            CapRCFilter2_5V,
            ResPowerGood,
            CapBoot,
            Inductor,
            CapOutputHF,
            CapOutputBulk,
            CapInputHF,
            CapInputBulk,
            CapMLCC_Cc,
            CapMLCC_c,
            ResMLCC
        }

        /// <summary>
        /// Enum.GetValues returns the positions in ascending numeric order, here 0 through 18.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Only the controller position reports a read-only socket; every other value, including
        /// undefined ints, returns false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool ret = false;
            ElementPositions eleType = (ElementPositions)Pos;
            if(eleType == ElementPositions.Controller)
                ret = true;
            else
                ret = false;

            return ret;
        }

        /// <summary>
        /// The 13 listed positions only allow their label to change. Controller, Inductor, the four
        /// input and output capacitor positions, and any undefined int fall to Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            try
            {

                ElementPositions eleType = (ElementPositions)Pos;
                SocketTypes retroleType = SocketTypes.NotDefined;
                
                switch(eleType)
                {
                    case ElementPositions.ResCurrentLimit:
                    case ElementPositions.ResTiming:
                    case ElementPositions.ResDividerOutputBottom:
                    case ElementPositions.ResDividerOutputTop:
                    case ElementPositions.ResDischarge:
                    case ElementPositions.ResRCFilter5V:
                    case ElementPositions.CapRCFilter1_5V:
                    case ElementPositions.CapRCFilter2_5V:
                    case ElementPositions.ResPowerGood:
                    case ElementPositions.CapBoot:
                    case ElementPositions.CapMLCC_Cc:
                    case ElementPositions.CapMLCC_c:
                    case ElementPositions.ResMLCC:
                        retroleType = SocketTypes.OnlyLabelCanBeChanged;
                        break;
                    default:
                        retroleType = SocketTypes.Normal;
                        break;
                }
                return retroleType;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }      

        }

        /// <summary>
        /// Datasheet inductor sizing using VinMax and the switching frequency. The result is
        /// clamped to the controller's inductance range and then rounded down to a standard
        /// inductor value.
        /// </summary>
        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {
            //From Datasheet

            ///L = 1/(I0 * f) * ((VINmax – VOUT) * VOUT /VINmax)
            ///where I0 = 25% Iout max or 50%Iout max if iout is < 5A

            //use inductance that's less than the calculated max
            DesignInputChannel tmpChannel = _DesignSpecToUse.GetChannel(ChannelNum);

            double ret;
            double currentToUse = 0; 
            double iout = tmpChannel.IoutMax;
            // At exactly 5 A the 25% ripple fraction is used. Example: IoutMax 10 A gives 2.5 A,
            // and 4 A gives 2 A. An IoutMax of 0 gives 0, which makes the formula divide by zero
            // and yield infinity, and the InductanceMax clamp then catches it.
            if (iout >= 5)
                currentToUse = iout * .25;
            else
                currentToUse = iout * .5;

            double vinMax = tmpChannel.VinMax;
            double vinNom = tmpChannel.VinMax;
            double vout = tmpChannel.Vout;
            double freq = _DesignSpecToUse.FrequencySwitching;

            // Worked example: 2.5 A ripple, 250 kHz, VinMax 12 V and Vout 1.2 V give 1/(2.5*250e3)
            // * (10.8*1.2/12) = 1.6e-6 * 1.08, or about 1.73 µH before clamping.
            ret =  1 / (currentToUse * freq) * ((vinMax - vout) * vout / vinMax);


            //make sure it's not too big and not too small
            if (_Controller.InductanceMin > ret)
                ret = _Controller.InductanceMin;

            if (_Controller.InductanceMax < ret)
                ret = _Controller.InductanceMax;
            
            // Rounding comes after clamping, so the returned value is the nearest standard
            // inductor at or below the clamped figure.
            ret = DesignCalculations.FindStandardValueInductor(ret, StandardValueOptions.FindSmallerOrEqual);
            return ret;
        }

        /// <summary>
        /// Takes the on-time from the message behavior and turns it into the timing resistor, then
        /// rounds to the closest standard value. Example: on-time 240 ns, VinMin 10 V and Vout 1.85
        /// V give 1.5 * ((2.4e-7 - 5e-8)/1.9e-11) * (10/2.0) = 1.5 * 1e4 * 5 = 75 kΩ. An on-time at
        /// or below 50 ns gives zero or a negative value.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            Socket tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);
            double vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;
            double vinMin = _DesignSpecToUse.GetChannel(ChannelNum).VinMin;
            double tonVal = ((CustomMessagesTPS51315)CustomMessagesBehavior).ReturnTonValue(_DesignSpecToUse, ChannelNum);
            double RTon = 1.5 * ((tonVal - (5 * Math.Pow(10, -8))) / (1.9 * Math.Pow(10, -11))) * (vinMin / (vout + .15));

            tmpSocket.Target.WattageMax = Resistor.SixteenthWatt;
            tmpSocket.Target.Tolerance = ToleranceSpecifications.OnePercent;
            tmpSocket.Target.IsNeeded = true;
            tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(RTon, StandardValueOptions.FindClosest);

            return new OperationResult(true,
                string.Format("Timing Resistor value calculated to be {0}.",
                Formatter.ConvertToUserFriendlyValue(tmpSocket.Target.ValueMax, ElectricalUnitTypes.Ohms)));
        }


        /// <summary>
        /// Checks only channel 0's output capacitors: if they are all ceramic, the parallel
        /// resistor and the two extra capacitors get computed values; otherwise these three roles
        /// are set to empty parts.
        /// </summary>
        protected void UpdateMLCCComponents()
        {
            //if the output caps are all ceramic then use other components

            CustomMessagesTPS51315 cb = (CustomMessagesTPS51315)this.CustomMessagesBehavior;
            if(cb.AreAllOutputCapsCeramic(Channels, 0))
            {
                TurnOnMLCCComponents();
            }
            else
            {
                TurnOffMLCCComponents();
            }
        }

        /// <summary>
        /// ChannelNum is not used; the MLCC parts are always re-evaluated for channel 0, and the
        /// result always reports success.
        /// </summary>
        public override OperationResult UpdateOtherComponentsAfterDesignChange(int channelNum)
        {
            UpdateMLCCComponents();
            return new OperationResult(true, "Successfully updated Current Limit Resistor");
        }

        /// <summary>
        /// Places the fixed-value support parts: a 100 nF 16 V boot capacitor, an empty part for
        /// ResistorCompExtraR (the ResDischarge position), two 1 µF bypass capacitors, a 10 Ω
        /// filter resistor and a 100 kΩ power-good pull-up.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {

            OperationResult opResult = new OperationResult(true, "\nDecouple Routine Started.");

            //CapacitorBoot - 100nF, Tolerance: 10 %
            SelectVirtualCapacitorForRole(
                ChannelNum,
                ElementRoles.CapacitorBoot,
                Math.Pow(10, -7),
                16, //16V is default value for Boot Capacitor
                ToleranceSpecifications.TenPercent);


            SelectEmptyResitorForRole(ChannelNum, ElementRoles.ResistorCompExtraR);

            SelectVirtualCapacitorForRole(
                ChannelNum,
                ElementRoles.CapacitorByPass,
                Math.Pow(10, -6),
                16, //16V is default value for By-Pass Capacitor
                ToleranceSpecifications.TenPercent);

            SelectVirtualCapacitorForRole(
                ChannelNum,
                ElementRoles.CapacitorByPassExtra,
                Math.Pow(10, -6),
                16, //16V is default value for By-Pass Capacitor
                ToleranceSpecifications.TenPercent);


                        SelectVirtualResistorForRole(
                ChannelNum,
                ElementRoles.ResistorRst,
                10,
                Resistor.SixteenthWatt, //arbitrary
                ToleranceSpecifications.FivePercent);

            SelectVirtualResistorForRole(
                ChannelNum,
                ElementRoles.ResistorPowerGood,
                100000,
                Resistor.SixteenthWatt, //arbitrary
                ToleranceSpecifications.FivePercent);


            SelectVirtualCapacitorForRole(
                ChannelNum,
                ElementRoles.CapacitorBoot,
                Math.Pow(10, -7),
                16, 
                ToleranceSpecifications.TenPercent);


            // Runs last because, on the all-ceramic path, it reads the inductor and both divider
            // resistors from channel 0's sockets, so these must already hold parts when Decouple
            // runs.
            UpdateMLCCComponents();


            opResult.AddToUserMessage("Standard Parts Selection Complete.");

            return opResult;
        }

        /// <summary>
        /// Sizes the output feedback divider. When Vout is within 1% above Vref it is treated as
        /// equal: the bottom resistor is marked not needed and the top is set to 0 Ω. Example: with
        /// Vref 0.75 V, any Vout up to 0.7575 V takes that branch.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            Socket tmpSocket;
            double peakOutputVoltage = CalculatePeakOutputVoltage(ChannelNum);
            Capacitor.FindReasonableVoltageRatingForVoltage(peakOutputVoltage);

            if (_DesignSpecToUse.GetChannel(0).Vout <= _Controller.Vref * 1.01)//if we are within 1% of reference voltage then its treated as zero
            {
                //when Vout = Vref then the bottom divider resistor is an open circuit
                tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                tmpSocket.Target.IsNeeded = false;

                //also the top divider resistor = 0
                tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                tmpSocket.Target.ValueMax = 0;
                tmpSocket.Target.ValueMax = 0;
                tmpSocket.Target.WattageMax = Resistor.SixteenthWatt;
            }
            else
            {
                //we will solve for the top resistor since a typical preset for the bottom resistor is 10k
                double r5 = 10000;

                // The bottom resistor is fixed at 10 kΩ. The top resistor is solved from it, Vout
                // and Vref, then rounded to the next smaller standard value.
                tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);

                tmpSocket.Target.ValueMax = r5;
                tmpSocket.Target.ValueMax = r5;
                tmpSocket.Target.WattageMax = Resistor.SixteenthWatt;

                tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                tmpSocket.Target.ValueMax = DesignCalculations.CalculateResistorDividerTopResistor(r5, _DesignSpecToUse.GetChannel(0).Vout, _Controller.Vref);
                tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(tmpSocket.Target.ValueMax, StandardValueOptions.FindSmaller);
                tmpSocket.Target.WattageMax = Resistor.SixteenthWatt;
            }

            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }

        /// <summary>
        /// Sets the current-limit resistor from the limit setting less half the inductor ripple,
        /// scaled by 0.007 and divided by a 10 µA sense current. The value is capped at 12.1 kΩ
        /// before rounding to the closest standard value.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForCurrentLimitResistor(int ChannelNum)
        {
            //On Current Limit Resistor - Evaluation Module User's Guide

            //The nominal peak-to-peak inductor current delta (peak to peak ripple) is needed when the resistor is calculated 
            //and setting the current limit threshold point. The resulting value is limited to 12.1 kΩ.

            //get the current limit setting
            double currentLimitSetting = _DesignSpecToUse.GetChannel(ChannelNum).IoutCurrentLimit;
            // Requires the inductor socket's VinMax calculation to be filled in already, since its
            // peak-to-peak current is read directly here.
            double peakToPeakCurrent = Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent;
            double at100C = (currentLimitSetting - (peakToPeakCurrent / 2)) * .007;

            // Worked example: a 12 A limit with 4 A ripple gives (12 - 2) * 0.007 = 0.07 V, and
            // 0.07 / 10 µA = 7 kΩ. If the limit is below half the ripple, the value goes negative.
            double resistorvalue = at100C / .000010;//10uA is max anticipated current at 100C

            if (resistorvalue > 12100)
                resistorvalue = 12100;

            //store in socket
            Socket tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCurrentLimit);
            tmpSocket.Target.IsNeeded = true;
            tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(resistorvalue, StandardValueOptions.FindClosest); ;
            tmpSocket.Target.WattageMax = Resistor.SixteenthWatt;

            return new OperationResult(true,
                string.Format("current limit set point = {0}, resistor value calculated as {1}",
                Formatter.ConvertToUserFriendlyValue(currentLimitSetting, ElectricalUnitTypes.Amps),
                Formatter.ConvertToUserFriendlyValue(tmpSocket.Target.ValueMax, ElectricalUnitTypes.Ohms)));
        }

        /// <summary>
        /// Runs the base selection first. When a polymer-aluminum output capacitor was wanted and
        /// none was found, it swaps the bulk-capacitor part specification for one that names a
        /// fixed part number.
        /// </summary>
        protected override OperationResult SelectCapacitorOutput(ElementSpecification CapSpec, DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            OperationResult opRet = base.SelectCapacitorOutput(CapSpec, theInputSpec, ChannelNum, CalculationsForSelection);

            //if we are looking for aluminum cap and none could be selected,
            //change the part number to the one that matches the SWIFT
            if (CapSpec.TargetType == ElementTypes.CapPolymerAluminum)
            {
                // The failed result is still returned unchanged; the swapped specification stays
                // on this object and only affects selections made through
                // PartSpecificationCapacitorOutputBulk afterwards.
                if (!opRet.Success)
                {
                    PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
                    ((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).PartToChoose = "GRM32ER60J107ME20L";

                }
            }
            return opRet;
        }

        /// <summary>
        /// Computes the three extra parts for an all-ceramic output on channel 0 and writes each
        /// one to the design element table by its position: 18, 17 and 16.
        /// </summary>
        protected void TurnOnMLCCComponents()
        {
            //allocate the part
            //R8 in typical app circuit of datasheet
            CustomMessagesTPS51315 cb = (CustomMessagesTPS51315)this.CustomMessagesBehavior;
            cb.ReturnTonValue(_DesignSpecToUse, 0);

            Inductor theInductor = (Inductor)Channels.getSocketComponent(0, ElementRoles.Inductor);

            double resistorValue = 0;

            cb.ReturnTotalOutputCapValue(Channels, 0);
            double capCc = 0;
            double voltageRating = Channels.getSocket(0, ElementRoles.CapacitorOutBulk).Target.VoltageRatingTarget;


            // The resistor starts at 15 kΩ and is rounded up to a standard value. Cc is set to
            // L/(DCR*R), so the inductor's DCR must be nonzero. Example: 1 µH and 3 mΩ with 15 kΩ
            // give 1e-6/45, about 22.2 nF, rounded up.
            resistorValue = 15000;
            resistorValue = DesignCalculations.FindStandardValueResistor(resistorValue, StandardValueOptions.FindLargerOrEqual);

            capCc = theInductor.Value / (theInductor.DCR * resistorValue);
            capCc = DesignCalculations.FindStandardValueCapacitor(capCc, StandardValueOptions.FindLargerOrEqual);

            //C, the one in parallel with the top divider
            double capC = 0;
            double rtop = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorCompTopDivider)).Value;
            double rbot = ((Resistor)Channels.getSocketComponent(0, ElementRoles.ResistorCompBotDivider)).Value;
            double equivResistor = (rtop * rbot) / (rtop + rbot);
            // C comes from R*Cc/(R + Rtop||Rbot) scaled by 0.8 and rounded down. Example: 10 kΩ
            // top and bottom give 5 kΩ in parallel, so C = 15000*Cc/20000*0.8 = 0.6*Cc, about 13.3
            // nF for the Cc above.
            capC = (resistorValue * capCc) / (resistorValue + equivResistor) * .8;
            capC = DesignCalculations.FindStandardValueCapacitor(capC, StandardValueOptions.FindSmallerOrEqual);

            // Both capacitors use the voltage rating targeted for the output bulk capacitor.
            SelectVirtualResistorForRole(0, ElementRoles.ResistorTh1, resistorValue, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorOvth1, capCc, voltageRating, ToleranceSpecifications.TenPercent);
            SelectVirtualCapacitorForRole(0, ElementRoles.CapacitorOvth2, capC, voltageRating, ToleranceSpecifications.TenPercent);

            SaveUpdateDesignElementsInDesignElementXRefTable((GetPartPositionByRole(0, ElementRoles.ResistorTh1)));
            SaveUpdateDesignElementsInDesignElementXRefTable((GetPartPositionByRole(0, ElementRoles.CapacitorOvth1)));
            SaveUpdateDesignElementsInDesignElementXRefTable((GetPartPositionByRole(0, ElementRoles.CapacitorOvth2)));

        }

        /// <summary>
        /// Shows the three MLCC parts on the schematic when they are real parts and removes their
        /// labels when the resistor is empty. It then sets fixed label text for two other
        /// positions.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            //we are removing and adding elements so the details are updated
            Element tmpElement = Channels.getSocketComponent(0, ElementRoles.ResistorTh1);
            // When channel 0 has no component in this role, the MLCC branch is skipped entirely,
            // but the fixed labels below are still written.
            if (tmpElement != null)//might be the last channel in which case these components do not exist fully on controller
            {
                if (tmpElement.ElementType == ElementTypes.EmptyResistor)
                {
                    SchematicNameValueLabelRemove(0, ElementRoles.ResistorTh1);
                    SchematicNameValueLabelRemove(0, ElementRoles.CapacitorOvth1);
                    SchematicNameValueLabelRemove(0, ElementRoles.CapacitorOvth2);
                }
                else //a normal resistor / capacitor
                {
                    SchematicElementsAddNewPicture("MLCCTrace");
                }
            }
            //add resistor with 0 ohms
            SchematicNameValueLabels[5].Value.Text = "0Ω";

            //check to see if the bottom divider resistor is an empty one and use "open" as a value
            if (Channels.getSocketComponent(0, ElementRoles.ResistorCompBotDivider).isEmpty())
            {
                SchematicNameValueLabels[3].Value.Text = "Open";
            }
        }

        /// <summary>
        /// Removes the schematic handles for the three MLCC roles when they hold empty parts;
        /// nothing is added back when they hold real parts.
        /// </summary>
        protected override void SchematicAddRemoveSpecialHandles()
        {
            Element tmpElement = Channels.getSocketComponent(0, ElementRoles.ResistorTh1);
            if (tmpElement != null)
            {
                if (tmpElement.ElementType == ElementTypes.EmptyResistor)
                {
                    SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorTh1);
                    SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorOvth1);
                    SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.CapacitorOvth2);
                }
            }
            
        }

        /// <summary>
        /// Puts empty parts in the three MLCC roles on channel 0 and saves each one by position, so
        /// the stored design matches the non-ceramic case.
        /// </summary>
        protected void TurnOffMLCCComponents()
        {
            SelectEmptyResitorForRole(0, ElementRoles.ResistorTh1);
            SelectEmptyCapacitorForRole(0, ElementRoles.CapacitorOvth1);
            SelectEmptyCapacitorForRole(0, ElementRoles.CapacitorOvth2);

            SaveUpdateDesignElementsInDesignElementXRefTable((GetPartPositionByRole(0, ElementRoles.ResistorTh1)));
            SaveUpdateDesignElementsInDesignElementXRefTable((GetPartPositionByRole(0, ElementRoles.CapacitorOvth1)));
            SaveUpdateDesignElementsInDesignElementXRefTable((GetPartPositionByRole(0, ElementRoles.CapacitorOvth2)));
        }
    }//end of class
}//end of namespace
