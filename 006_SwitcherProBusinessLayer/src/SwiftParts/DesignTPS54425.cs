/*
 * Describes one regulator design: fixed element positions, default reference designators, socket
 * types, constructor defaults and the design steps this part handles its own way. ElementPositions
 * is the shared index. GetPartPositionByRole and GetRoleByPartPosition map the same 14 roles and
 * positions in opposite directions, and DefaultRefDes reuses the same numbers so a position also
 * picks its label. The constructor fixes the output bulk capacitor and the bottom divider default.
 * CalculateSpecForCompensationSelection later scales that bottom value to size the top divider.
 * The inductor, input high-frequency capacitor and decoupling parts are chosen from fixed values
 * or by output voltage.
 */
using System;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.CustomMessages;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Class for TPS54425 part
    /// </summary>
    public class DesignTPS54425 : DesignSWIFT
    {
        /// <summary>
        /// Enumerates positions of elements
        /// </summary>
        private enum ElementPositions
        {
            Controller = 0,
            CapacitorInBulk = 1,
            CapacitorInHighFreq = 2,
            CapacitorSlowStart = 3,
            CapacitorOutBulk = 4,
            CapacitorVdd = 5,
            ResistorCompBotDivider = 6,
            ResistorCompTopDivider = 7,
            Inductor = 8,
            ResistorSlew = 9,
            CapacitorOptional1 = 10,
            CapacitorOptional2 = 11,
            CapacitorOutHighFreq = 12,
            CapacitorOptional3 = 13
        }

        #region Default RefDes
        /// <summary>
        /// Enumerates default RefDes
        /// </summary>
        private enum DefaultRefDes
        {
            U1 = 0,
            C1 = 1,
            C3 = 2,
            C5 = 3,
            C9 = 4,
            C2 = 5,
            R2 = 6,
            R1 = 7,
            L1 = 8,
            R4 = 9,
            C6 = 10,
            C7 = 11,
            C11 = 12,
            C4 = 13
        }
        #endregion //Default RefDes

        #region  Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DesignTPS54425"/> class.
        /// </summary>
        public DesignTPS54425()
        {
            // High and low side get identical clamp settings, so any change to one side's behavior
            // must be made on both lines.
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 5.5, 0, 1.0);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 5.5, 0, 1.0);

            #region CapacitorOut(Bulk) Default
            // The output bulk capacitor is fixed by part number with a quantity of two rather than
            // computed. The casts below depend on the object just created being this
            // by-part-number type.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
            ((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).PartToChoose = "C3216X5R0J226M";
            ((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).Quantity = 2;
            #endregion

            // CalculateSpecForCompensationSelection casts the bottom default to Double and
            // multiplies it to derive the top value, so the bottom default must stay non-null
            // while the top default stays unused.
            ResistorDividerTopValueDefault = null; // using Internal Divider
            ResistorDividerBotValueDefault = 22.1e3;// Matches internal divider within 0.45% of nominal Vref at nominal Vout = 5V

            // DesignTPS54426 runs this constructor through base() and then overwrites the name, so
            // everything else set here is shared by both parts.
            SchematicName="TPS54425";

            /*DesignSpecDefaults*/
            _DesignSpecDefaults = new DesignInput(1, DesignPriorities.Efficiency, ElementTypes.CapCeramic, false, true, true, false, 0.00126, true, 25, 700000, ControllerApplicationTypes.Simple, 0.0);
          // Set to the Default Channel

            {
                // Only channel index 0 receives defaults; the constructor arguments are
                // positional, so their order must match DesignInputChannel's parameter list.
                DesignInputChannel channelDefaultsChannel1 = new DesignInputChannel(1.05, 12, 12, 4, 0.001, 4.7, 0.021, 0.24, 10, 4, 10, 60, 0.0);
                _DesignSpecDefaults.SetChannel(0, channelDefaultsChannel1);
            }
        }
        #endregion //Constructor

        /// <summary>
        /// Get position in the array of elements by ElementRole
        /// </summary>
        /// <param name="role">ElementRole</param>
        /// <returns>position in array</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override Int32 GetPartPositionByRole(Int32 channelNum, ElementRoles role)
        {
            // -1 is the "no position" answer for any role this part does not place.
            Int32 returnValue = -1;

            // Case order differs from the enum order, but each ElementPositions member appears
            // exactly once. GetRoleByPartPosition must keep the exact reverse mapping, or round
            // trips between role and position break.
            switch (role)
            {
                case ElementRoles.Controller:
                    returnValue = (Int32)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    returnValue = (Int32)ElementPositions.CapacitorInBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    returnValue = (Int32)ElementPositions.CapacitorInHighFreq;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    returnValue = (Int32)ElementPositions.CapacitorSlowStart;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    returnValue = (Int32)ElementPositions.CapacitorOutHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    returnValue = (Int32)ElementPositions.CapacitorOutBulk;
                    break;               	
                case ElementRoles.ResistorCompBotDivider:
                    returnValue = (Int32)ElementPositions.ResistorCompBotDivider;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    returnValue = (Int32)ElementPositions.ResistorCompTopDivider;
                    break;
                case ElementRoles.Inductor:
                    returnValue = (Int32)ElementPositions.Inductor;
                    break;
                case ElementRoles.ResistorSlew:
                    returnValue = (Int32)ElementPositions.ResistorSlew;
                    break;
                case ElementRoles.CapacitorOptional1:
                    returnValue = (Int32)ElementPositions.CapacitorOptional1;
                    break;
                case ElementRoles.CapacitorOptional2:
                    returnValue = (Int32)ElementPositions.CapacitorOptional2;
                    break;
                case ElementRoles.CapacitorVdd:
                    returnValue = (Int32)ElementPositions.CapacitorVdd;
                    break;
                case ElementRoles.CapacitorOptional3:
                    returnValue = (Int32)ElementPositions.CapacitorOptional3;
                    break;
                default:
                    returnValue = -1;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Get ElementRole by position
        /// </summary>
        /// <param name="position">Position</param>
        /// <returns>ElementRole</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override ElementRoles GetRoleByPartPosition(Int32 position)
        {

            ElementRoles returnValue = ElementRoles.RoleNotDefined;

            // Negative positions are answered before the cast. Positive values beyond 13 still
            // cast without error and reach the default branch.
            if (position < 0)
            {
                return returnValue;
            }

            // Casting an Int32 to an enum never throws, so undefined values such as 14 land in
            // default and return RoleNotDefined.
            switch ((ElementPositions)position)
            {
                case ElementPositions.Controller:
                    returnValue = ElementRoles.Controller;
                    break;
                case ElementPositions.CapacitorInBulk:
                    returnValue = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    returnValue = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapacitorSlowStart:
                    returnValue = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    returnValue = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    returnValue = ElementRoles.CapacitorOutBulk;
                    break;              	
                case ElementPositions.ResistorCompBotDivider:
                    returnValue = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    returnValue = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorSlew:
                    returnValue = ElementRoles.ResistorSlew;
                    break;
                case ElementPositions.Inductor:
                    returnValue = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapacitorOptional1:
                    returnValue = ElementRoles.CapacitorOptional1;
                    break;
                case ElementPositions.CapacitorOptional2:
                    returnValue = ElementRoles.CapacitorOptional2;
                    break;
                case ElementPositions.CapacitorVdd:
                    returnValue = ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.CapacitorOptional3:
                    returnValue = ElementRoles.CapacitorOptional3;
                    break;
                default:
                    returnValue = ElementRoles.RoleNotDefined;
                    break;
            }

            return returnValue;

        }

        /// <summary>
        /// Get RefDes by position
        /// </summary>
        /// <param name="position">Position</param>
        /// <returns>RefDes</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override String GetDefaultRefDesByPosition(Int32 position)
        {

            // IsDefined checks the numeric value against DefaultRefDes, whose numbers line up with
            // ElementPositions. For example, position 4 (CapacitorOutBulk) yields "C9" and
            // position 8 (Inductor) yields "L1".
            if (Enum.IsDefined(typeof(DefaultRefDes), position))
            {
                return Enum.GetName(typeof(DefaultRefDes), position);
            }
            else
            {
                // Any value outside 0..13, including negatives, gets this fixed label instead of
                // an exception.
                return "NoRefDes";
            }
        }

        /// <summary>
        /// Return an array of elements, ordered by ElementPositions
        /// </summary>
        /// <returns>Array of elements</returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // GetValues returns the members sorted by underlying value, so callers receive
            // positions 0 through 13 in index order.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Checks if a socket is readonly
        /// </summary>
        /// <param name="pos">Position of the element</param>
        /// <returns>ReadOnly Status</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override Boolean GetSocketReadOnlyInfoByPosition(Int32 pos)
        {
            // Only the controller socket is read-only. An out-of-range or negative position simply
            // falls through to false.
            Boolean sensor = false;

            switch ((ElementPositions)pos)
            {
                case ElementPositions.Controller:
                    sensor = true;
                    break;
                default:
                    sensor = false;
                    break;
            }

            return sensor;
        }
        /// <summary>
        /// Get Socket Type by position
        /// </summary>
        /// <param name="position">Position</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public override SocketTypes GetSocketTypeByPosition(Int32 position)
        {
            SocketTypes sensor = SocketTypes.NotDefined;

            // Only negative positions are screened; every other value goes through the switch
            // below.
            if (position < 0)
            {
                return sensor;
            }

            switch ((ElementPositions)position)
            {
                // Both divider resistors share the divider socket type, because their values are
                // set together in CalculateSpecForCompensationSelection.
                case ElementPositions.ResistorCompBotDivider:
                case ElementPositions.ResistorCompTopDivider:
                    sensor = SocketTypes.OuputVoltageDivider;
                    break;

                // These six positions are exactly the parts filled by Decouple and by
                // CalculateSpecForSlowStartComponentSelection, so only their labels are editable.
                case ElementPositions.CapacitorSlowStart:
                case ElementPositions.CapacitorVdd:
                case ElementPositions.ResistorSlew:
                case ElementPositions.CapacitorOptional1:
                case ElementPositions.CapacitorOptional2:
                case ElementPositions.CapacitorOptional3:
                    sensor = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                // The controller, input and output capacitors and the inductor fall here.
                default:
                    sensor = SocketTypes.Normal;
                    break;
            }

            return sensor;

        }

        /// <summary>
        /// Set virtual decouling capacitors
        /// </summary>
        /// <param name="channelNum">Channel number</param>
        /// <returns>OperationResult</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult Decouple(Int32 channelNum)
        {
            // The leading newline separates this block from earlier text. Each later step's user
            // message is appended in call order, so one result carries the whole log. The
            // individual results' success flags are not read, and the returned flag is the true
            // set here.
            OperationResult userMessage = new OperationResult(true, "\nDecouple Routine Started.");

            //Capacitor Optional2
            OperationResult thisMessage = SelectVirtualCapacitorForRole(channelNum,
                 ElementRoles.CapacitorOptional2, 0.1e-06, 16, ToleranceSpecifications.TenPercent);
            userMessage.AddToUserMessage(thisMessage.UserMessage);

            //Resistor Slew
            thisMessage = SelectVirtualResistorForRole(channelNum,
                ElementRoles.ResistorSlew, 100e3, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            // The slew resistor is requested at 100 kOhm, one-sixteenth watt, one percent.
            userMessage.AddToUserMessage(thisMessage.UserMessage);

            /*Capacitor Optional1*/
            thisMessage = SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorOptional1,
                1e-06, 50, ToleranceSpecifications.TenPercent);
            // Optional capacitor 1 is requested at 1 µF with a 50 rating and ten percent
            // tolerance.
            userMessage.AddToUserMessage(thisMessage.UserMessage);

            // 0.1uF, 0603, 16V or better; a design variable to help layout
            thisMessage = SetCapacitorSocket("06033D104KAT2A", channelNum, ElementRoles.CapacitorOptional3, 1);   // add for TPS54425
            // Unlike the virtual selections above, this step places one real part by part number
            // in the CapacitorOptional3 socket.
            userMessage.AddToUserMessage(thisMessage.UserMessage);

            /*Capacitor Vdd*/
            thisMessage = SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd,
                100001.0, 25.0, ToleranceSpecifications.TenPercent);
            userMessage.AddToUserMessage(thisMessage.UserMessage);

            // Callers get a successful result even if an individual selection reported failure;
            // only the messages reveal it.
            return userMessage;
        }

        /// <summary>
        /// Skip loop calculations
        /// </summary>
        /// <returns>true</returns>
        public override Boolean SkipLoopCalculations()
        {
            // The answer is constant and ignores the design inputs, so every design of this part
            // skips loop calculations.
            return true;
        }

        /// <summary>
        /// Compensation Type2
        /// </summary>
        /// <param name="theInputsSpec">Input Specification</param>
        /// <param name="channelNumber">Channel Number</param>
        /// <param name="thePrefs">Design Preferences</param>
        /// <returns>OperationResult</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, Int32 channelNumber, DesignPreference thePrefs)
        {
            //Set Divider Bot
            var socketDividerBot = Channels.getSocket(channelNumber, ElementRoles.ResistorCompBotDivider);
            // A missing bottom socket is skipped silently, and the top divider is still calculated
            // below.
            if (socketDividerBot != null)
            {

                // The bottom resistor is the 22.1 kOhm default rounded to the closest standard
                // value, not a value derived from Vout.
                socketDividerBot.Target.ValueMax = DesignCalculations.FindStandardValueResistor(((Double)ResistorDividerBotValueDefault), StandardValueOptions.FindClosest);
                socketDividerBot.Target.WattageMax = Resistor.SixteenthWatt;
                socketDividerBot.Target.Tolerance = ToleranceSpecifications.OnePercent;
            }

            //Set Divider Top
            Double valueTopDivider;
            // The channel comes from _DesignSpecToUse, not from the theInputsSpec argument.
            var SpecToUse = _DesignSpecToUse;
            var channel = SpecToUse.GetChannel(channelNumber);
            // Above 2.5 V the reference term grows with Vout. At exactly 2.5 V the fixed 0.765
            // branch is used.
            if (channel.Vout > 2.5)
            {
                // Example at Vout = 5: 0.763 + 0.0017 * 5 = 0.7715, 5 / 0.7715 = 6.481, minus 1 is
                // 5.481, times 22100 gives about 121.1 kOhm before rounding to a standard value.
                valueTopDivider = ((Double)ResistorDividerBotValueDefault) * ((channel.Vout / ((0.763) + (0.0017) * channel.Vout)) - 1);
            }
            else
            {
                /*Apply Formula Vout = Vref_nominal*(1+(topDivider/botDivider)*/
                valueTopDivider = ((Double)ResistorDividerBotValueDefault) * ((channel.Vout / (0.765)) - 1);
            }
            // The divisors are positive constants in their branches, so this mainly rejects a NaN
            // or infinite Vout before it reaches FindStandardValueResistor.
            if (!Double.IsNaN(valueTopDivider) && !Double.IsInfinity(valueTopDivider))
            {
                var socketDividerTop = Channels.getSocket(channelNumber, ElementRoles.ResistorCompTopDivider);
                if (socketDividerTop != null)
                {
                    // At the default 1.05 V: 1.05 / 0.765 = 1.3725, minus 1 is 0.3725, times 22100
                    // gives about 8.23 kOhm, then rounded to the closest standard value.
                    socketDividerTop.Target.ValueMax = DesignCalculations.FindStandardValueResistor(valueTopDivider, StandardValueOptions.FindClosest);
                    socketDividerTop.Target.WattageMax = Resistor.SixteenthWatt;
                    socketDividerTop.Target.Tolerance = ToleranceSpecifications.OnePercent;
                }
            }
            else
            {
                // The bottom divider targets set above stay in place even when this failure is
                // returned.
                return new OperationResult(false, "Top divider calculation failed.");
            }

            return new OperationResult(true, "Top and bottom divider calculated successfully");
        }

        /// <summary>
        /// Select the correct inductor
        /// </summary>
        /// <param name="theInputSpec">The input spec.</param>
        /// <param name="channelNumber">The channel number.</param>
        /// <param name="calculationsForSelection">The calculations for selection.</param>
        /// <returns>
        /// Selection Results
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        override protected OperationResult SelectInductor(DesignInput theInputSpec, Int32 channelNumber, DesignCalculations calculationsForSelection)
        {
            // In this design the inductor we select must match variables in the Datablock
            DesignInput SpecToUse = _DesignSpecToUse;
            // The choice depends only on Vout from _DesignSpecToUse; current and input voltage
            // play no part.
            var channel = SpecToUse.GetChannel(channelNumber);

            // Boundaries are strict: exactly 1.5 V takes the second part and exactly 4.15 V the
            // third. For example, 1.05 V selects the first part, 3.3 V the second and 5 V the
            // third.
            if (channel.Vout < 1.5)
            {
                return SetInductorSocket("SPM6530T-1R5M", channelNumber, ElementRoles.Inductor, 1);
            }
            else if (channel.Vout < 4.15)
            {
                return SetInductorSocket("SPM6530T-2R2M", channelNumber, ElementRoles.Inductor, 1);
            }
            else
            {
                return SetInductorSocket("SPM6530T-3R3M", channelNumber, ElementRoles.Inductor, 1);
            }            
        }

        /// <summary>
        /// Calculate Slow Start
        /// </summary>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(Int32 channelNum)
        {
            // Voltage, tolerance and the needed flag are set before branching, so both the
            // computed and the fallback paths share them.
            var socket = Channels.getSocket(channelNum, ElementRoles.CapacitorSlowStart);
            socket.Target.VoltageMax = 25.0;
            socket.Target.VoltageRatingTarget = 25.0;
            socket.Target.Tolerance = ToleranceSpecifications.TenPercent;
            socket.Target.IsNeeded = true;

            Double Iss, Vbias;
            Double Vref;

            // When no soft start time is given, the fixed fallback in the else branch is used
            // instead of the formula.
            if (_DesignSpecUserInput.SoftStartTime != null)
            {
                // Despite its name, Iss holds the soft start time converted from milliseconds to
                // seconds, so 4 becomes 0.004.
                Iss = ((Double)_DesignSpecUserInput.SoftStartTime.Value / (1000.0));//SoftStart Time in Seconds 
                Vbias = 2.0e-6;

                // Vref is read from the selected controller, so a controller must be chosen before
                // this step runs.
                Vref = _Controller.Vref;

                // Rejecting zero or negative Vref avoids dividing by zero or producing a negative
                // capacitance. The socket settings made above are kept.
                if (Vref <= 0d)
                {
                    return new OperationResult(false, "Soft start time calculation failed. Vref <= 0.");
                }
                // Capacitance is the time in seconds times Vbias over Vref; for example, 4 ms with
                // Vref 0.765 gives 0.004 * 2e-6 / 0.765, about 10.5 nF.
                socket.Target.ValueMax = (Iss * Vbias) / Vref;
            }
            else
            {
                //SoftStart Time not specified
                socket.Target.ValueMax = 3.3e-9; //Offset value = C(ss) x  Vref/Vbias that equals 3.3 nF from default calculations 
            }

            // Both the computed and the fallback paths report success.
            return new OperationResult(true, "Soft start time calculated successfully.");
        }

        /// <summary>
        /// Select the correct HF Input Capacitor
        /// OVERRIDES default SelectCapacitorInputHighFreq()
        /// Always selects C3225X5R1E106M
        /// </summary>
        /// <param name="designInput">The design input.</param>
        /// <param name="channelNum">THe channel number.</param>
        /// <param name="calculationsForSelection">The calculations for selection.</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        override protected OperationResult SelectCapacitorInputHighFreq(DesignInput designInput, Int32 channelNum, DesignCalculations calculationsForSelection)
        {
            // The inputs are not consulted: two of this fixed capacitor are always placed in the
            // input high-frequency socket.
            return SetCapacitorSocket("C3225X5R1E106M", channelNum, ElementRoles.CapacitorInHighFreq, 2);
        }

    }
}
