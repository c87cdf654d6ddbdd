using System;
using System.Linq;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using System.Globalization;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Derived class for representing switcherpro designs for the TPS542x family of parts.
    /// </summary>
    public class DesignTPS542xFamily : DesignSWIFT
    {
        /// <summary>
        /// Enumeration - lists which parts are in which specification
        /// </summary>
        public enum ElementPositions
        {
            /// <summary>
            /// These values are the socket indices returned by GetPartPositionByRole.
            /// GetDefaultRefDesByPosition casts the same integer to DefaultRefDes, so both enums
            /// must keep the same order: position 8 is R1 and position 9 is R2.
            /// </summary>
            Controller = 0,
            CapInputBulk,
            CapInputHighFreq,
            CapBoot,
            DiodeRectifier,
            Inductor,
            CapOutputHighFreq,
            CapOutputBulk,
            ResDividerOutputTop,
            ResDividerOutputBottom
        }
        /// <summary>
        /// Enumeration - lists all the reference designators
        /// </summary>
        public enum DefaultRefDes
        {
            /// <summary>
            /// Controller
            /// </summary>
            U1,
            /// <summary>
            /// Input Bulk Capacitor
            /// </summary>
            C1,
            /// <summary>
            /// Input High Frequency Capacitor
            /// </summary>
            C9,
            /// <summary>
            /// Boot Capacitor
            /// </summary>
            C3,
            /// <summary>
            /// Diode Rectifier
            /// </summary>
            D1,
            /// <summary>
            /// Inductor
            /// </summary>
            L1,
            /// <summary>
            /// Output High Freq Capacitor
            /// </summary>
            C10,
            /// <summary>
            /// Output Bulk Capacitor
            /// </summary>
            C2,
            /// <summary>
            /// Compensation Top Resistor
            /// </summary>
            R1,
            /// <summary>
            /// Compensation Bottom Resistor
            /// </summary>
            R2
        } //defaultrefdes

        /// <summary>
        /// Default constructor - initializes sub classes
        /// </summary>
        public DesignTPS542xFamily() : base()
        {
            //=========================initialize the baseclass
            this.PartSpecificationCapacitorOutputBulk = new SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedCompTPS542x();
            // The high-side gate drive is a fixed 8.0 V. There is no low-side driver, so that
            // behavior reports the gate voltage as not available.
            this.GateVoltageBehaviorHighSide = new GateVoltageIsFixed(8.0); //only a high side driver gate voltage
            this.GateVoltageBehaviorLowSide = new GateVoltageNotAvailable(); //high side driver only
            this.CustomMessagesBehavior = new SwitcherPro.BusinessLayer.CustomMessages.CustomMessagesTPS542x();
        } //ct DesignTPS542xFamily

        /// <summary>
        /// Get Part Position by Role.  Given a Channel - find what position by index corresponds to a certain role.
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="Role"></param>
        /// <returns></returns>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // -1 marks a role that has no socket in this family. This is also what the default
            // case returns.
            int SwiftPartIndex = -1;
            switch (Role)
            {

                case ElementRoles.Controller:
                    SwiftPartIndex = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    SwiftPartIndex = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    SwiftPartIndex = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.CapacitorBoot:
                    SwiftPartIndex = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.DiodeRectifier:
                    SwiftPartIndex = (int)ElementPositions.DiodeRectifier;
                    break;
                case ElementRoles.Inductor:
                    SwiftPartIndex = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    SwiftPartIndex = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    SwiftPartIndex = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    SwiftPartIndex = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    SwiftPartIndex = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                default:
                    SwiftPartIndex = -1;
                    break;
            } //sw
            return SwiftPartIndex;
        } //GetPartPositionByRole

        /// <summary>
        /// Get Role by part position
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions thisPartPosition;
            try
            {
                // A cast to ElementPositions keeps any int, even one with no matching member.
                // Undefined positions reach the default case and map to RoleNotDefined.
                thisPartPosition = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            ElementRoles ElementRole = ElementRoles.RoleNotDefined;
            switch (thisPartPosition)
            {
                case ElementPositions.CapBoot:
                    ElementRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapInputBulk:
                    ElementRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    ElementRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    ElementRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    ElementRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.Controller:
                    ElementRole = ElementRoles.Controller;
                    break;
                case ElementPositions.DiodeRectifier:
                    ElementRole = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.Inductor:
                    ElementRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    ElementRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    ElementRole = ElementRoles.ResistorCompTopDivider;
                    break;
                default:
                    //RoleNotDefined
                    ElementRole = ElementRoles.RoleNotDefined;
                    break;
            } //switch                    
            return ElementRole;
        } //GetRoleByPartPosition

        /// <summary>
        /// Get List of Ref Des.
        /// </summary>
        /// <param name="Position"></param>
        /// <returns></returns>
        public override string GetDefaultRefDesByPosition(int Position)
        {

            // Casting an int to an enum never throws. IsDefined is what rejects positions outside
            // 0 to 9, and those return "NoRefDes".
            if (Enum.IsDefined(typeof(DefaultRefDes), ((DefaultRefDes)Position)))
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            } //if
            else { return "NoRefDes"; }

        } //GetDefaultRefDesByPosition

        /// <summary>
        /// Get Element Positions
        /// </summary>
        /// <returns></returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            // This returns all ten positions in declared order, 0 to 9.
            return Enum.GetValues(typeof(ElementPositions));
        } //GetElementPositionsEnumerationArray

        /// <summary>
        /// Get Socket ReadOnly Info by Position
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override Boolean GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool RetVal = false;
            // Only the controller socket (position 0) is read-only. Every other value, including
            // undefined ones, gives false.
            ElementPositions p = (ElementPositions)Pos;
            if (p == ElementPositions.Controller)
            {
                RetVal = true;
            } //if
            else
            {
                RetVal = false;
            } //el
            return RetVal;
        } //GetSocketReadOnlyInfoByPosition

        /// <summary>
        /// Get Socket Type by Position.  If special socket type needed, adjust here.
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions parstSpecNumber;
            try
            {
                // Undefined positions, like every position not named below, fall to the default
                // case and give SocketTypes.Normal.
                parstSpecNumber = (ElementPositions)Pos;
            } //try
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            } //catch

            var RetVal = SocketTypes.NotDefined;
            switch (parstSpecNumber)
            {
                // The boot capacitor socket allows only its label to change. The bottom divider is
                // typed as the output-voltage divider and the top divider as compensation.
                case ElementPositions.CapBoot:
                    RetVal = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    RetVal = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    RetVal = SocketTypes.Compensation;
                    break;
                default:
                    RetVal = SocketTypes.Normal;
                    break;
            } //sw
            return RetVal;
        } //GetSocketTypeByPosition

        /// <summary>
        /// Calculate Spec For Compensation Selection, and when calculation is complete kick off compensation selection.
        /// </summary>
        /// <param name="theInputsSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="thePrefs"></param>
        /// <returns></returns>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            DesignInputChannel thisChannelInputs = theInputsSpec.GetChannel(ChannelNum);
            double ValueHighMin;
            double Value1LowMax;
            Socket ThePart;
            // Both bounds are exclusive. At exactly 1.21 V or 1.25 V the divider is still needed
            // and gets sized. The early return leaves the R1 and R2 targets as they were.
            if (thisChannelInputs.Vout > 1.21 && thisChannelInputs.Vout < 1.25)
            {
                // SelectCompensationComponents reads this IsNeeded flag to decide whether to fill
                // both divider sockets with the empty resistor. So this flag must be set on every
                // run, in both branches.
                Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider).Target.IsNeeded = false;
                return new OperationResult(true, "\nCompensation Calculation Complete - no divider needed.");
            }
            else
            {
                // The flag is set before the targets so that a design which earlier dropped the
                // divider brings it back.
                Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider).Target.IsNeeded = true;
                //Set voltage divider values.
                SetVoltageDividerValues(ChannelNum, out ValueHighMin, out Value1LowMax);

                ThePart = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                ThePart.Target.ValueMax = ValueHighMin;
                // The top and bottom resistors get the same 1/16 W rating and 1% tolerance.
                // SelectCompensationComponents then selects against these maxima.
                ThePart.Target.WattageMax = Resistor.SixteenthWatt;
                ThePart.Target.Tolerance = ToleranceSpecifications.OnePercent;
                ThePart = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                ThePart.Target.ValueMax = Value1LowMax;
                ThePart.Target.WattageMax = Resistor.SixteenthWatt;
                ThePart.Target.Tolerance = ToleranceSpecifications.OnePercent;

                return new OperationResult(true, "\nCompensation Calculation Complete.");
            }
        } //CalculateSpecForCompensationSelection

        /// <summary>
        /// Select the components used for compensation.
        /// </summary>
        /// <param name="theInputSpec"></param>
        /// <param name="ChannelNum"></param>
        /// <param name="CalculationsForSelection"></param>
        /// <returns></returns>
        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum,
                                                               DesignCalculations CalculationsForSelection)
        {
            OperationResult RetVal = new OperationResult(true, "Compensation Components Selection Started.");
            OperationResult TopResult;
            if (Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider).Target.IsNeeded == false)
            {
                //Zero out both R1 and R2.
                Resistor ThisPart = new Resistor();
                // One Resistor instance, built from the empty-resistor ID, is placed in both R1
                // and R2. SchematicAddRemoveSpecialHandles checks only R1 for emptiness and relies
                // on both being set together.
                ThisPart.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                ThisPart.Quantity = 1;
                Channels.setSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider, ThisPart);
                Channels.setSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider, ThisPart);
            }
            else
            {
                //fix the tolerances
                const ToleranceSpecifications tolerance = SwitcherPro.BusinessLayer.Enumerations.ToleranceSpecifications.OnePercent;
                Socket ThePart = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                // R1 is selected first. If it fails, R2 is not tried and the R1 result is merged
                // into the returned message.
                TopResult = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompTopDivider,
                    ThePart.Target.ValueMax, ThePart.Target.WattageMax, tolerance);
                if (TopResult.Success == false)
                {
                    RetVal.AddToUserMessage("Couldn't select and R1 Resistor from the Database.");
                    return RetVal = RetVal + TopResult;
                } //if
                // RetVal is replaced here, so the "Started" message and the R1 outcome are dropped
                // when R2 succeeds.
                RetVal = SelectResistorForDividerBottom(ChannelNum, theInputSpec);
                if (RetVal.Success == false)
                {
                    RetVal.AddToUserMessage("Couldn't select and R2 Resistor from the Database.");
                    return RetVal = RetVal + TopResult;
                } //if
            }
            RetVal.AddToUserMessage("Compensation Components Selected.");
            return RetVal;
        } //SelectCompensationComponents

        /// <summary>
        /// Select Resistor for Divider Bottom
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="theInputSpec"></param>
        /// <returns></returns>
        protected override OperationResult SelectResistorForDividerBottom(int ChannelNum, DesignInput theInputSpec)
        {
            Socket ThePart = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            return SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompBotDivider, ThePart.Target.ValueMax, ThePart.Target.WattageMax, ToleranceSpecifications.OnePercent);
        } //SelectResistorForDividerBottom

        /// <summary>
        /// Gain of PWM - a fixed value for this family.
        /// </summary>
        /// <param name="VinMax"></param>
        /// <param name="VinMin"></param>
        /// <returns></returns>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            // The PWM gain is the constant 25 for this family. VinMax and VinMin are not used.
            return 25;
        }

        /// <summary>
        /// Analysis - Soft Start - Min
        /// </summary>
        /// <returns></returns>
        protected override Double AnalysisCalculateSoftStartMin()
        {
            // The soft-start bounds come only from the controller's internal timing.
            return _Controller.SoftStartInternalTimeMin;
        } //AnalysisCalculateSoftStartMin

        /// <summary>
        /// Analysis - Soft Start - Max
        /// </summary>
        /// <returns></returns>
        protected override Double AnalysisCalculateSoftStartMax()
        {
            return _Controller.SoftStartInternalTimeMax;
        } //AnalysisCalculateSoftStartMax

        /// <summary>
        /// Controller loss scales linearly with input voltage. For example, a bias current of 0.003
        /// A at 12 V gives 0.036 W.
        /// </summary>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {
            //Controller Loss = biasCurrent * Vin
            return _Controller.BiasCurrent * Vin;
        } //AnalysisCalculateControllerLoss

        /// <summary>
        /// Calculate Inductor Specs For Selection.
        /// </summary>
        /// <param name="theInputSpec"></param>
        /// <param name="ChannelNumber"></param>
        /// <param name="thePrefs"></param>
        /// <returns></returns>
        protected override OperationResult CalculateInductorSpecsForInductorSelection(DesignInput theInputSpec, int ChannelNumber,
                                                                             DesignPreference thePrefs)
        {
            OperationResult RetVal;
            //Grab the inductor socket for this channel
            Socket ThePart = Channels.getSocket(ChannelNumber, ElementRoles.Inductor);
            //Do the standard calcs
            RetVal = base.CalculateInductorSpecsForInductorSelection(theInputSpec, ChannelNumber, thePrefs);
            if (RetVal.Success == false) { return RetVal; }
            // ValueMin is read only after the base call has filled it. A failed base call returns
            // early, so this value is never adjusted.
            double m_IndVal = ThePart.Target.ValueMin;
            // This reads channel 0 whatever ChannelNumber is. Outputs of 6 V and up, or a base
            // inductance of 0.0001 H (100 uH) and up, keep the value the base calculation
            // produced.
            if (theInputSpec.GetChannel(0).Vout >= 6.0 || m_IndVal >= 0.0001)
            {
                //6 volts and up, no adjustment
                //100uH and up, no adjustment
            }
            else if (theInputSpec.GetChannel(0).Vout <= 2.0)
            {
                //0-2 volts adjust up by 2x
                m_IndVal *= 2.0;
                // Doubling happens before rounding. A base of 4.7 uH becomes 9.4 uH and then the
                // nearest standard value.
                m_IndVal = DesignCalculations.FindStandardValueInductor(m_IndVal, StandardValueOptions.FindClosest);
            } //if
            else
            {//Vout = (2,6) adjust it up by our adjustment multiplier
                // This is a straight line from 2.0x at 2 V down to 1.0x at 6 V, so it meets the 2x
                // branch below and the unadjusted branch above. At Vout = 4 V the adjustment is
                // -0.25*4 + 2.5 = 1.5, so 10 uH becomes 15 uH before rounding.
                double m = (-.25), b = (2.5), y;
                y = theInputSpec.GetChannel(0).Vout;
                double adjustment = m * y + b;
                m_IndVal *= adjustment;
                // FindLarger rounds up so the scaled value is not reduced again by rounding. The
                // branch for 2 V and below uses FindClosest instead.
                m_IndVal = Design.DesignCalculations.FindStandardValueInductor(m_IndVal, StandardValueOptions.FindLarger);
            } //el

            //2nd: set the range.
            ThePart.Target.ValueMin = m_IndVal;
            // The upper bound always comes from the controller. It can end up below the adjusted
            // minimum if the scaling pushes the minimum past InductanceMax.
            ThePart.Target.ValueMax = _Controller.InductanceMax;
            // The message reports the final minimum after rounding, including the unadjusted case.
            RetVal.AddToUserMessage("Inductor Value Adjusted to = " + Mathematics.Formatter.ConvertToUserFriendlyValue(m_IndVal.ToString(CultureInfo.InvariantCulture), ElementTypes.Inductor) + " to keep cap value smaller.");
            //Done - return
            return RetVal;
        } //CalculateInductorSpecsForInductorSelection

        /// <summary>
        /// Controls when to remove the divider resistors from the schematic.
        /// </summary>
        protected override void SchematicAddRemoveSpecialHandles()
        {
            Socket p = Channels.getSocket(0, ElementRoles.ResistorCompTopDivider);
            // Only the top divider is tested. R2 is assumed empty whenever R1 is, because
            // SelectCompensationComponents empties them together.
            if (p != null && p.Component.isEmpty())
            { //empty no divider chosen
                SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider); //Remove R1 (top) Handle
                SchematicHandleRemoveBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider); //Remove R2 (Bottom) Handle
            } //if 
        } //SchematicAddRemoveSpecialHandles

        /// <summary>
        /// Controls when to remove pictures and labels.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            Socket p = Channels.getSocket(0, ElementRoles.ResistorCompTopDivider);
            // With an empty divider the no-divider image replaces both resistor pictures and
            // labels. Otherwise R1 and R2 pictures are added.
            if (p.Component.isEmpty())
            { //empty - no divider chosen
                SchematicElementsAddNewPicture("ImageNoDivider"); //Add No Divider Picture
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompTopDivider); //Remove Resistor 1 Divider Name Value Label
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompBotDivider); //Remove Resistor 2 Divider Name Value Label
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider); //Remove R2 Divider Picture
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider); //Remove R1 Divider Picture
            } //if
            else
            {
                SchematicElementsAddNewPicture("ImageR1"); //Add R1 Picture
                SchematicElementsAddNewPicture("ImageR2"); //Add R2 Picture
            } //el
        } //SchematicAddRemoveSpecialPicturesAndNameValueLabels

    } //DesignTPS542xFamily
} //ns
