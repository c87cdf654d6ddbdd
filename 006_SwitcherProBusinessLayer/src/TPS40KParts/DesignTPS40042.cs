/*
 * Sets up a buck converter design for the TPS40042 controller on top of DesignBuck. The
 * constructor installs gate-voltage behaviours and divider defaults, looks up the schematic ID by
 * part reference, loads the schematic and seeds design-wide and channel-0 defaults. Overrides add
 * part-specific maths: a current-limit threshold from the low-side FET resistance, a PWM gain from
 * VinMax, and a Vref chosen from the requested output voltage, which flows into a custom label and
 * then onto the schematic. The two enumerations are paired by ordinal, so one position index
 * yields both a reference designator and a role. The mapping methods convert between roles,
 * positions, designators and socket kinds.
 */
using System;
using System.Globalization;
using SwitcherPro.BusinessLayer.Common;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.TPS40KParts
{
    public class DesignTPS40042 : DesignBuck
    {


        #region Enumerations
        /// <summary>
        /// The member at ordinal n is the designator shown for the part at ElementPositions ordinal
        /// n. For example, 2 gives R7 for ResistorVddFilter and 17 gives Vref for
        /// VrefSchematicLabel. Both enums have nineteen members, so reordering or inserting in one
        /// without the other shifts every later pairing.
        /// </summary>
        public enum DefaultRefDes
        {
            U1,
            C1,
            R7,
            R3,
            C4,
            C3,
            R5,
            R6,
            C5,
            R8,
            C6,
            C7,
            Q2A,
            Q2B,
            L1,
            C8,
            C10,
            Vref,
            C2
        }

    /// <summary>
    /// These ordinals are the socket indices used across the design. SchematicNameValueLabels is
    /// indexed directly by VrefSchematicLabel (17), and GetPartPositionByRole,
    /// GetRoleByPartPosition and GetSocketTypeByPosition all switch on these names.
    /// </summary>
    public enum ElementPositions
    {
        Controller,
        CapacitorInBulk,
        ResistorVddFilter,
        ResistorCompR3,
        CapacitorCompC6,
        CapacitorCompC7,
        ResistorCompBotDivider,
        ResistorCompR5,
        CapacitorCompC8,
        ResistorCompTopDivider,
        CapacitorVdd,
        CapacitorBoot,
        MosFETHighSide,
        MosFETLowSide,
        Inductor,
        CapacitorOutBulk,
        CapacitorOutHighFreq,
        VrefSchematicLabel,
        CapacitorInHighFreq
    }
    #endregion

        /// <summary>
        /// The order of the steps matters. The schematic ID must be filled before
        /// LoadSchematicXamlFile runs. SetDefaultInputs must create _DesignSpecDefaults before
        /// SetChannel(0, ...) is called on it.
        /// </summary>
        public DesignTPS40042()
            : base()
        {
            this.GateVoltageBehaviorHighSide = new GateVoltageCustomTPS4004x();
            this.GateVoltageBehaviorLowSide = new GateVoltageCustomTPS4004x();
            this.ResistorDividerTopValueDefault = 20000;
            this.ResistorDividerBotValueDefault = null;


            // The ID starts at 0 and is passed by ref so the table adapter can overwrite it with
            // the schematic matching "TPS40042". If the adapter leaves it null, .Value throws
            // InvalidOperationException and construction fails.
            int? SchematicID = 0;
            new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter().GetDataByBasePartReference("TPS40042", ref SchematicID);
            this._SchematicID = SchematicID.Value;
            this.LoadSchematicXamlFile();
            this.SetDefaultInputs();

            DesignInputChannel ProposedChannelInput = this.SetDesignInputForChannel();
            this._DesignSpecDefaults.SetChannel(0, ProposedChannelInput);

            // Both FETs get a 30 nC gate-charge spec (30 × 10^-9 C).
            this._GateChargeLowerFETSpec = 30 * Math.Pow(10, -9);
            this._GateChargeUpperFETSpec = 30 * Math.Pow(10, -9);
        }



        /// <summary>
        /// Takes the larger of the low-side FET's resistance at VinMin and at VinMax. The threshold
        /// is 0.198 divided by that resistance, so the worse resistance gives the lower limit. For
        /// example, 8 mΩ and 10 mΩ give 0.198 / 0.010 = 19.8 A. With no low-side socket, nothing is
        /// recomputed and the controller's existing threshold is returned.
        /// </summary>
        protected override double AnalysisCalculateCurrentLimitNom(int ChannelNum)
        {
            double Rdson = 0;
            Socket SktLowerFET = this.Channels.getSocket(ChannelNum, ElementRoles.MosFETLowSide);

            if (SktLowerFET != null)
            {
                Rdson = DesignCalculations.GetLarger(SktLowerFET.ActualCalulatedWithVinMin.Resistance, SktLowerFET.ActualCalulatedWithVinMax.Resistance);
                this._Controller.SetCurrentLimitThresholdNom(0.198 / Rdson);
            }

            return (this._Controller.CurrentLimitThresholdNom);
        }



        /// <summary>
        /// Runs the base adjustments first, then derives Vref from the user's Vout. Vout is always
        /// read from channel 0, whatever ChannelNum is passed.
        /// </summary>
        protected override void DesignInputAdjustments(int ChannelNum, DesignInputNullable UsersInputSpec)
        {
            base.DesignInputAdjustments(ChannelNum, UsersInputSpec);
            this.SetExternalVref(UsersInputSpec.GetChannel(0).Vout);
        }

        /// <summary>
        /// Picks Vref from Vout in three bands. Below 1.5 V, Vref equals Vout (1.2 gives 1.2).
        /// Strictly between 1.5 and 3, Vref is Vout/2 (2.5 gives 1.25). Above 3, Vref is Vout/3 (5
        /// gives about 1.667). Vout of exactly 1.5 or 3, or null, leaves the controller's Vref
        /// unchanged. The label then carries whatever Vref the controller holds.
        /// </summary>
        private void SetExternalVref(double? Vout)
        {
            // add CustomLabel with value -> Vref

            CustomLabel Label = new CustomLabel();

            if (Vout < 1.5 && Vout != null)
            {
                this._Controller.SetVref((double)Vout);
            }
            else if (Vout > 3 && Vout != null)
            {
                this._Controller.SetVref((double)(Vout / 3));
            }
            else if (Vout > 1.5 && Vout < 3 && Vout != null)
            {
                this._Controller.SetVref((double)(Vout / 2));
            }

            Label.Value = this._Controller.Vref;
            Label.isVisible = true;
            // The CustomLabel role maps to the VrefSchematicLabel position in
            // GetPartPositionByRole, so this stores the Vref value in that socket.
            this.UpdateElementByRole(0, ElementRoles.CustomLabel, Label);
        }

        /// <summary>
        /// Writes the controller's Vref into the label at the VrefSchematicLabel index. The value
        /// is formatted with the invariant culture so the decimal separator does not depend on
        /// locale. Then, if any label reads exactly "Short", only the first such label is changed
        /// to "Open". Find returns null when none matches, so nothing else changes in that case.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            SchematicNameValueLabel SchNameValLabel = this.SchematicNameValueLabels[(int)ElementPositions.VrefSchematicLabel];

            SchNameValLabel.Value.Text = Formatter.ConvertToUserFriendlyValue(this._Controller.Vref.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts);

            //replace the first occurance of "Short" with "Open"
            SchematicNameValueLabel SchNameValLabelOpen = this.SchematicNameValueLabels.Find(sch_Obj => (sch_Obj.Value.Text == "Short"));
            if (SchNameValLabelOpen != null)
            {
                SchNameValLabelOpen.Value.Text = "Open";
            }
        }

        /// <summary>
        /// Builds the design-wide defaults as a single channel with efficiency priority, ceramic
        /// filter capacitors and a 600 kHz maximum operating frequency. The constructor calls this
        /// before it adds the channel defaults to the object created here.
        /// </summary>
        private void SetDefaultInputs()
        {
            this._DesignSpecDefaults = new DesignInput(
            1, // one channel at the moment        
            DesignPriorities.Efficiency, // priority
            ElementTypes.CapCeramic, // filter cap type
            false, // CheckBoxPilotingRippleAT... 
            true, // CheckBoxUseMaxSwitchFreqAT... 
            true, // capicitor
            true, // polymer
            .0045, // esr cap filter
            true, // output stage... 
            25, // temp rise
            600000, // max operating frequency
            ControllerApplicationTypes.Simple, // controller application
            2 // secondary+
            );
        }

        /// <summary>
        /// Supplies the default inputs for one channel; the constructor stores them as channel 0.
        /// Each argument's meaning follows its inline comment, in the order the DesignInputChannel
        /// constructor expects.
        /// </summary>
        private DesignInputChannel SetDesignInputForChannel()
        {
            return new DesignInputChannel(
                1.5,  // v_out
                3,  // v_out_min
                5.5,  // i_in_rated
                15,  // fsw_min
                0.1,  // i_out_ripple_perc_max
                20,  // VinMax
                0.01,  // VinMaxRippleNom
                0.03,  // VinMaxRippleMax
                10,  // i_out
                4,  // i_slope_perc
                10,  // i_out_filter_ripple_perc_nom
                45,  // i_slope_start_perc
                0.0  // Ripple Current Override Percentage
                );
        }
        #region LoadBrowser1Data

        /// <summary>
        /// Assigns three fixed virtual parts: the VDD capacitor, the boot capacitor and the VDD
        /// filter resistor. Each selection's user message is appended to the status in that order,
        /// followed by a completion line, so the caller receives a running log of the routine.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult Status = new OperationResult(true, "\nDecouple Routine Started.");
            // cap 1 microfarad, 6.3V, 10 percent
            OperationResult RetVal = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVdd, Math.Pow(10, -6), 6.3, ToleranceSpecifications.TenPercent);
            Status.AddToUserMessage(RetVal.UserMessage);

            // cap 220 nanofarads, 6.3V, 10 percent
            RetVal = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, 22*Math.Pow(10, -8), 6.3, ToleranceSpecifications.TenPercent);
            Status.AddToUserMessage(RetVal.UserMessage);

            // resistor 1 ohm, 1 percent
            RetVal = this.SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorVddFilter, 1.0, 0.25, ToleranceSpecifications.OnePercent);
            Status.AddToUserMessage(RetVal.UserMessage);

            Status.AddToUserMessage("Standard Parts Selection Complete.");
            return Status;
        }

        /// <summary>
        /// Reads VinMax from channel 0 of _DesignSpecToUse and divides it by the ramp constant. For
        /// example, 20 V / 0.87 ≈ 22.99. A larger constant would lower the gain.
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            double VramConstant = 0.87; // use max value from the spec don't use a lower value incase a great controller is used
            return this._DesignSpecToUse.GetChannel(0).VinMax / VramConstant;
        }

        

        /// <summary>
        /// Inverse of GetRoleByPartPosition for the nineteen roles used by this design; CustomLabel
        /// maps to VrefSchematicLabel. Any other role yields -1, which callers must check before
        /// using the result as an index.
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            int RetVal = -1;

            switch (Role)
            {
                case ElementRoles.Controller:
                    RetVal = (int)(ElementPositions.Controller);
                    break;
                case ElementRoles.Inductor:
                    RetVal = (int)(ElementPositions.Inductor);
                    break;
                case ElementRoles.CapacitorOutBulk:
                    RetVal = (int)(ElementPositions.CapacitorOutBulk);
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    RetVal = (int)(ElementPositions.CapacitorOutHighFreq);
                    break;
                case ElementRoles.CapacitorInBulk:
                    RetVal = (int)(ElementPositions.CapacitorInBulk);
                    break;
                case ElementRoles.CustomLabel:
                    RetVal = (int)(ElementPositions.VrefSchematicLabel);
                    break;
                case ElementRoles.MosFETHighSide:
                    RetVal = (int)(ElementPositions.MosFETHighSide);
                    break;
                case ElementRoles.MosFETLowSide:
                    RetVal = (int)(ElementPositions.MosFETLowSide);
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    RetVal = (int)(ElementPositions.ResistorCompBotDivider);
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    RetVal = (int)(ElementPositions.ResistorCompTopDivider);
                    break;
                case ElementRoles.ResistorCompR5:
                    RetVal = (int)(ElementPositions.ResistorCompR5);
                    break;
                case ElementRoles.ResistorCompR3:
                    RetVal = (int)(ElementPositions.ResistorCompR3);
                    break;
                case ElementRoles.CapacitorCompC6:
                    RetVal = (int)(ElementPositions.CapacitorCompC6);
                    break;
                case ElementRoles.CapacitorCompC7:
                    RetVal = (int)(ElementPositions.CapacitorCompC7);
                    break;
                case ElementRoles.CapacitorCompC8:
                    RetVal = (int)(ElementPositions.CapacitorCompC8);
                    break;
                case ElementRoles.CapacitorBoot:
                    RetVal = (int)(ElementPositions.CapacitorBoot);
                    break;
                case ElementRoles.CapacitorVdd:
                    RetVal = (int)(ElementPositions.CapacitorVdd);
                    break;
                case ElementRoles.ResistorVddFilter:
                    RetVal = (int)(ElementPositions.ResistorVddFilter);
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    RetVal = (int)(ElementPositions.CapacitorInHighFreq);
                    break;
                default:
                    RetVal = -1;
                    break;
            }
            return RetVal;
        }

        #endregion

        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions Location;
            try
            {
                // Casting an int to an enum keeps any value, so positions outside 0–18 are not
                // rejected here and fall through to the default branch, giving RoleNotDefined.
                Location = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return ElementRoles.RoleNotDefined;
            }

            ElementRoles ActualRole = ElementRoles.RoleNotDefined;

            switch (Location)
            {
                case ElementPositions.Controller:
                    ActualRole = ElementRoles.Controller;
                    break;
                case ElementPositions.Inductor:
                    ActualRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapacitorOutBulk:
                    ActualRole = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.CapacitorOutHighFreq:
                    ActualRole = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapacitorInBulk:
                    ActualRole = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.VrefSchematicLabel:
                    ActualRole = ElementRoles.CustomLabel;
                    break;
                case ElementPositions.MosFETHighSide:
                    ActualRole = ElementRoles.MosFETHighSide;
                    break;
                case ElementPositions.MosFETLowSide:
                    ActualRole = ElementRoles.MosFETLowSide;
                    break;
                case ElementPositions.ResistorCompBotDivider:
                    ActualRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.ResistorCompTopDivider:
                    ActualRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResistorCompR5:
                    ActualRole = ElementRoles.ResistorCompR5;
                    break;
                case ElementPositions.ResistorCompR3:
                    ActualRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapacitorCompC6:
                    ActualRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.CapacitorCompC7:
                    ActualRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.CapacitorCompC8:
                    ActualRole = ElementRoles.CapacitorCompC8;
                    break;
                case ElementPositions.CapacitorBoot:
                    ActualRole = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapacitorVdd:
                    ActualRole = ElementRoles.CapacitorVdd;
                    break;
                case ElementPositions.ResistorVddFilter:
                    ActualRole = ElementRoles.ResistorVddFilter;
                    break;
                case ElementPositions.CapacitorInHighFreq:
                    ActualRole = ElementRoles.CapacitorInHighFreq;
                    break;
                default:
                    ActualRole = ElementRoles.RoleNotDefined;
                    break;
            }

            return ActualRole;

        }

        /// <summary>
        /// Enum.IsDefined accepts only 0–18. For example, 14 gives "L1", while 19 or -1 gives
        /// "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            string RetVal = null;
            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                RetVal = ((DefaultRefDes)Position).ToString();
            }
            else
            {
                RetVal = "NoRefDes";
            }

            return RetVal;
        }

        /// <summary>
        /// Get the values of the element positions enumeration.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            // Enum.GetValues orders the values by magnitude. Since these run 0–18, the array is in
            // position order.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Certain parts are read only when the application launches,
        /// which makes it easier for the end user
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            // Only the controller and the Vref label are read-only. Every other value, including
            // an out-of-range one, returns false.
            bool RetVal = false;
            ElementPositions Location = (ElementPositions)Pos;
            if (Location == ElementPositions.Controller || Location == ElementPositions.VrefSchematicLabel)
            {
                RetVal = true;
            }
            else
            {
                RetVal = false;
            }

            return RetVal;
        }

        /// <summary>
        /// Sorts positions into three socket kinds. The VDD filter resistor, the bottom divider
        /// resistor, and the VDD and boot capacitors allow only label changes. The six compensation
        /// parts, including the top divider resistor, are Compensation sockets. Everything else is
        /// Normal, and because the cast keeps any integer, out-of-range positions are also Normal
        /// rather than NotDefined.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions Location;
            try
            {
                Location = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                return SocketTypes.NotDefined;
            }

            SocketTypes RetVal = SocketTypes.NotDefined;

            switch (Location)
            {
                    //added box for resistors and capacitors VDD and BOOT cap
                case ElementPositions.ResistorVddFilter:
                case ElementPositions.ResistorCompBotDivider:
                case ElementPositions.CapacitorVdd:
                case ElementPositions.CapacitorBoot:
                    RetVal = SocketTypes.OnlyLabelCanBeChanged;
                    break;

                //added 'compensated' boxes for comp capacitors and resistors
                case ElementPositions.ResistorCompR3:
                case ElementPositions.CapacitorCompC6:
                case ElementPositions.CapacitorCompC7:
                case ElementPositions.ResistorCompR5:
                case ElementPositions.CapacitorCompC8:
                case ElementPositions.ResistorCompTopDivider:
                    RetVal = SocketTypes.Compensation;
                    break;
                default:
                    RetVal = SocketTypes.Normal;
                    break;
            }

            return RetVal;
        }
    }
}
