/*
 * Sets up the design model for one low-power DC/DC converter part. The constructor picks
 * gate-voltage and message behaviors, looks up a schematic by base part reference, and builds
 * single-channel default specs. Two enums of the same length, kept in the same order, tie socket
 * positions to element roles, reference designators and socket types. For an adjustable output,
 * CalculateSpecForCompensationSelection writes maximum value and wattage targets into the
 * output-divider sockets, and SelectCompensationComponents later reads those targets to pick the
 * resistors, so it has to run second. Decouple fills the remaining support parts,
 * DesignInputChecks limits output current by input-voltage band, and the schematic hook shows
 * external compensation on or off depending on which top-divider resistor ended up in the socket.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Globalization;
using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro2008.DataSets;
using SwitcherPro.BusinessLayer.CustomMessages;



namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS6211x : DesignLoPwrDC
    {

        public DesignTPS6211x()
        {

            // The high side and low side get separate GateVoltageClamped objects built with
            // identical arguments.
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 5, 0, 1);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 5, 0, 1);

            CustomMessagesBehavior = new CustomMessagesPfmModeBase();


            // The schematic ID is passed by ref, starting at 0. If the adapter leaves it null, the
            // .Value read below throws InvalidOperationException. _SchematicID is assigned before
            // LoadSchematicXamlFile runs.
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter schematicsAdapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? schematicID = 0;
            schematicsAdapter.GetDataByBasePartReference("TPS62110", ref schematicID);
            _SchematicID = schematicID.Value;
            LoadSchematicXamlFile();

            // The arguments are positional, so each value must stay in the slot its trailing label
            // names. With numberOfChannels set to 1, channel index 0 below is the only channel to
            // fill.
            _DesignSpecDefaults = new DesignInput(
                1, //numberOfChannels, 
                DesignPriorities.Efficiency, //prioritySelected, 
                ElementTypes.CapCeramic, //capSeriesSelected,	
                false, // OnlyPartsInFavoriteList			
                true, // UseElementsInRepository
                true,//UseBuildingBlockElements 
                true, // ShowBuildingBlockElementReplacment
                0d,  //energyConstraint, 
                true, //interleavingSelected
                25, //temperature,		
                1000000, //FminSwitching
                ControllerApplicationTypes.Simple,//GateDriverSelected
                0 //BulkAlumResrThreshold
                );



            // Also positional: the labels give the constructor's parameter order, and swapping two
            // numbers silently changes which field gets them.
            DesignInputChannel inputToCh1 = new DesignInputChannel(
            3.3, //VinMax
            5, //VinMin,
            17, //Vout,
            1.5, //Iout,
            .001,//DeltaIout
            2, //IoutSlewRate,
            .1, //Turn_On_Capacitance
            .5, //Turn_Off_Capacitance
            10, //AnticipatedPCBlayerCount,
            4, //AnticipatedPCBlayerUnitWeight,
            10, //AnticipatedEnclosureSurfaceArea,
            30, // PhaseShiftDegree
            0); //ChannelNewInductorRipplePercentageFromDeltaI

            _DesignSpecDefaults.SetChannel(0, inputToCh1);



        }

        /// <summary>
        /// Ordinals line up with ElementPositions, so position n gets the nth name. For example,
        /// position 7 (ResDividerOutputTop) becomes R1 and position 8 (ResDividerOutputBottom)
        /// becomes R2, which match the R1/R2 wording in the selection messages.
        /// </summary>
        public enum DefaultRefDes : int
        {
            U1,
            C1,
            L1,
            R5,
            R6,
            R8,
            C2,
            R1,
            R2,
            C3,
            C4,
            C5

        }

        /// <summary>
        /// Values 0 through 11 are the socket indices used by every mapping method in this class.
        /// Adding or reordering a member means updating DefaultRefDes and both role switches
        /// together.
        /// </summary>
        public enum ElementPositions : int
        {
            Controller,
            CapInputHighFreq,
            Inductor,
            ResistorLBITopDivider,
            ResistorLBIBotDivider,
            ResistorENABLEPullUp,
            CapacitorVINAFilter,
            ResDividerOutputTop,
            ResDividerOutputBottom,
            CapacitorFeedForward,
            CapOutputHighFreq,
            CapOutputBulk

        }


        /// <summary>
        /// ChannelNum is not read, so every channel uses the same layout. Roles with no case here
        /// return -1, for example CapacitorDividerFeedbackTop and CapacitorDividerFeedbackBot,
        /// which SelectCompensationComponents updates. The compensation divider roles map to the
        /// ResDividerOutput positions even though the names differ.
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
                    ret = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.Inductor:
                    ret = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.ResistorLBITopDivider:
                    ret = (int)ElementPositions.ResistorLBITopDivider;
                    break;
                case ElementRoles.ResistorLBIBotDivider:
                    ret = (int)ElementPositions.ResistorLBIBotDivider;
                    break;
                case ElementRoles.ResistorENABLEPullUp:
                    ret = (int)ElementPositions.ResistorENABLEPullUp;
                    break;
                case ElementRoles.CapacitorVINAFilter:
                    ret = (int)ElementPositions.CapacitorVINAFilter;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    ret = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    ret = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.CapacitorFeedForward:
                    ret = (int)ElementPositions.CapacitorFeedForward;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    ret = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    ret = (int)ElementPositions.CapOutputBulk;
                    break;

                default:
                    ret = -1;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Casting an int to an enum does not check the range. Values such as -1 or 12 pass the
        /// cast, reach the default branch and yield RoleNotDefined.
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions pos;
            try {pos = (ElementPositions)Pos; }
            catch (Exception) { return ElementRoles.RoleNotDefined; }

            ElementRoles ret = ElementRoles.RoleNotDefined;

            switch (pos)
            {
                case ElementPositions.Controller:
                    ret = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputHighFreq:
                    ret = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.Inductor:
                    ret = ElementRoles.Inductor;
                    break;
                case ElementPositions.ResistorLBITopDivider:
                    ret = ElementRoles.ResistorLBITopDivider;
                    break;
                case ElementPositions.ResistorLBIBotDivider:
                    ret = ElementRoles.ResistorLBIBotDivider;
                    break;
                case ElementPositions.ResistorENABLEPullUp:
                    ret = ElementRoles.ResistorENABLEPullUp;
                    break;
                case ElementPositions.CapacitorVINAFilter:
                    ret = ElementRoles.CapacitorVINAFilter;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    ret = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    ret = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapacitorFeedForward:
                    ret = ElementRoles.CapacitorFeedForward;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    ret = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    ret = ElementRoles.CapacitorOutBulk;
                    break;
                default:
                    ret = ElementRoles.RoleNotDefined;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Enum.IsDefined matches the int against the defined values 0–11 and returns the member
        /// name. For example, 0 gives "U1" and 12 gives "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {

            if (Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                return ((DefaultRefDes)Position).ToString(CultureInfo.InvariantCulture);
            }
            else return "NoRefDes";


        }


        /// <summary>
        /// Return the Enum position enumeration array. Model specific.
        /// </summary>
        /// <returns> the Enum position enumeration array.</returns>   
        public override Array GetElementPositionsEnumerationArray()
        {
            // Enum.GetValues returns the members sorted by value, so callers see positions 0
            // through 11 in order.
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Only position 0 (Controller) is read-only. Any other number, including one outside the
        /// enum, falls through to false.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool ret = false;
            ElementPositions position = (ElementPositions)Pos;
            if (position == ElementPositions.Controller)
            {
                ret = true;
            }
            else ret = false;

            return ret;
        }


        /// <summary>
        /// The LBI divider, the enable pull-up and the VINA filter only allow a label change. The
        /// output-divider bottom is the voltage-divider socket. The top divider and the
        /// feed-forward capacitor are compensation sockets. Every other position, including an
        /// unknown number, becomes Normal.
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions pos;
            try { pos = (ElementPositions)Pos; }
            catch (Exception) { return SocketTypes.NotDefined; }
            SocketTypes ret = SocketTypes.NotDefined;

            switch (pos)
            {
                case ElementPositions.ResistorLBITopDivider:
                case ElementPositions.ResistorLBIBotDivider:
                case ElementPositions.ResistorENABLEPullUp:
                case ElementPositions.CapacitorVINAFilter:
                    ret = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    ret = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.ResDividerOutputTop:
                case ElementPositions.CapacitorFeedForward:
                    ret = SocketTypes.Compensation;
                    break;
                default:
                    ret = SocketTypes.Normal;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// The branch test reads Vout from theInputsSpec, but the resistor table reads Vout from
        /// _DesignSpecToUse. A Vout at or below the controller's Vref, or any other controller
        /// type, takes the fixed-output message path and leaves the targets untouched.
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            DesignInputChannel inputChannelSpec = theInputsSpec.GetChannel(ChannelNum);
            DesignChannelCalculation channelTargets = Channels.getCalculation(ChannelNum);

            if ((_Controller.ControllerType == ControllerTypes.TPS62110) && (inputChannelSpec.Vout > _Controller.Vref))
            {

                Socket Sck = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                // Both divider resistors get a sixteenth-watt wattage ceiling before the value
                // targets are set.
                Sck.Target.WattageMax = Resistor.SixteenthWatt;

                Sck = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                Sck.Target.WattageMax = Resistor.SixteenthWatt;


                // Every non-NaN Vout matches one branch of the table below, so this starting top
                // value is always replaced.
                double SerOption = 100000;
                double ParOption = 100 * 3300;

                double Vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;


                // Piecewise table of the top resistor in kΩ against Vout: 1.5→100, 1.8→220,
                // 2.5→390, 3.3→560, 5→510, 9 and above→680, with a fixed 13.3 kΩ below 1.5 V.
                // Exact breakpoints are matched by == on doubles, and between breakpoints the two
                // neighbouring (Vout, kΩ) pairs go to GetLinearInterpolation. The table is not
                // monotonic: it falls from 560 at 3.3 V to 510 at 5 V.
                if (Vout >= 9.0d)
                {
                    SerOption = 680 * 1000;

                }

                else if ((Vout > 5.0d) && (Vout < 9.0d))
                {
                    SerOption = 1000 * DesignCalculations.GetLinearInterpolation(9.0d, 680, 5.0d, 510, Vout);

                }


                else if (Vout == 5.0d)
                {
                    SerOption = 510 * 1000;

                }

                else if ((Vout > 3.3d) && (Vout < 5.0d))
                {
                    SerOption = 1000 * DesignCalculations.GetLinearInterpolation(5.0d, 510, 3.3d, 560, Vout);

                }


                else if (Vout == 3.3d)
                {
                    SerOption = 560 * 1000;

                }
                else if ((Vout > 2.5d) && (Vout < 3.3d))
                {
                    SerOption = 1000 * DesignCalculations.GetLinearInterpolation(3.3d, 560, 2.5d, 390, Vout);

                }
                else if (Vout == 2.5d)
                {
                    SerOption = 390 * 1000;

                }
                else if ((Vout > 1.8d) && (Vout < 2.5d))
                {
                    SerOption = 1000 * DesignCalculations.GetLinearInterpolation(2.5d, 390, 1.8d, 220, Vout);

                }
                else if (Vout == 1.8d)
                {
                    SerOption = 220 * 1000;

                }

                else if ((Vout > 1.5d) && (Vout < 1.8d))
                {
                    SerOption = 1000 * DesignCalculations.GetLinearInterpolation(1.8d, 220, 1.5d, 100, Vout);

                }
                else if (Vout == 1.5d)
                {
                    SerOption = 100 * 1000;

                }
                else if (Vout < 1.5d)
                {
                    SerOption = 13300;

                }




                // The top value is stored as computed, including interpolated non-standard values.
                // Only the bottom value is snapped below.
                Sck = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                Sck.Target.ValueMax = SerOption;

                // The bottom resistor is derived from the chosen top value, Vout and the
                // controller's Vref. It is then rounded down to a standard value no larger than
                // the computed one, overwriting the same ValueMax.
                ParOption = DesignCalculations.CalculateResistorDividerBottomResistor(SerOption, Vout, _Controller.Vref);
                Sck = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                Sck.Target.ValueMax = ParOption;
                Sck.Target.ValueMax = DesignCalculations.FindStandardValueResistor(Sck.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
                OperationResult ret = new OperationResult(true, "\nCompensation Calculation Complete.");
                return ret;
            }
            else
            {
                OperationResult ret = new OperationResult(true, "\nFixed Output, No External Compensation Needed.");
                return ret;


            }

        }

        /// <summary>
        /// Bottom-divider selection goes through the full compensation selection, so the top and
        /// bottom divider resistors are always picked together.
        /// </summary>
        protected override OperationResult SelectResistorForDividerBottom(int ChannelNum, DesignInput theInputSpec)
        {
            return SelectCompensationComponents(theInputSpec, ChannelNum, _DesignCalcs);

        }

        /// <summary>
        /// Uses the same controller-type and Vout-versus-Vref test as
        /// CalculateSpecForCompensationSelection, and reads the ValueMax and WattageMax that method
        /// left in the sockets.
        /// </summary>
        protected override OperationResult SelectCompensationComponents(DesignInput theInputSpec, int ChannelNum, DesignCalculations CalculationsForSelection)
        {
            OperationResult ret = new OperationResult(true, "Compensation Components Selection Started.");
            OperationResult r;




            DesignInputChannel channelInputSpec = theInputSpec.GetChannel(ChannelNum);
            DesignChannelCalculation channelTargets = Channels.getCalculation(ChannelNum);

            if ((_Controller.ControllerType == ControllerTypes.TPS62110) && (channelInputSpec.Vout > _Controller.Vref))
            {


                // Despite its name, this one-percent tolerance is applied to the two resistors.
                ToleranceSpecifications CapTol = ToleranceSpecifications.OnePercent;


                Socket Sck = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
                r = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompTopDivider,
                                                Sck.Target.ValueMax, Sck.Target.WattageMax, CapTol);
                // On failure the method adds a message, merges r into ret and returns at once, so
                // the bottom resistor is not attempted.
                if (!r.Success)
                {
                    ret.AddToUserMessage("Couldn't select R1 from the Database.");
                    return ret += r;
                }



                Sck = this.Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
                r = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorCompBotDivider,
                                    Sck.Target.ValueMax, Sck.Target.WattageMax, CapTol);
                if (!r.Success)
                {
                    ret.AddToUserMessage("Couldn't select R2 Resistor from the Database.");
                    return ret += r;
                }
            }
            else
            {
                // For a fixed output, both divider roles receive the same empty-resistor instance
                // with quantity 1, and both feedback capacitor roles receive one shared empty
                // capacitor.
                Resistor rVirtual = new Resistor();
                rVirtual.PopulateFromElementID(EmptyElementGUIDs.EmptyResistor);
                rVirtual.Quantity = 1;
                this.UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompTopDivider, rVirtual);
                this.UpdateElementByRole(ChannelNum, ElementRoles.ResistorCompBotDivider, rVirtual);

                Capacitor cNull = new Capacitor();
                cNull.PopulateFromElementID(EmptyElementGUIDs.EmptyCapacitor);
                this.UpdateElementByRole(ChannelNum, ElementRoles.CapacitorDividerFeedbackTop, cNull);
                this.UpdateElementByRole(ChannelNum, ElementRoles.CapacitorDividerFeedbackBot, cNull);


            }


            ret.AddToUserMessage("Compensation Components Selected.");
            return ret;




        }


        #region Schematic Specific Commands and Functions


        /// <summary>
        /// Schematic: Add new pictures and remove old special pictures; Update name value labels.
        /// Model specific.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {

            // Only channel 0 is inspected. The cast throws if the top-divider socket holds a
            // component that is not a Resistor. The empty resistor placed by
            // SelectCompensationComponents for a fixed output sends control to the else branch.
            Resistor fresistor = (Resistor)this.Channels.getSocketComponent(0, ElementRoles.ResistorCompTopDivider);
            if ((fresistor != null) && (fresistor.ElementType != ElementTypes.EmptyResistor))
            {
                SchematicElementsAddNewPicture("ExtCompOn");

            }
            else
            {
                // Name/value labels and pictures for both divider resistors and the feed-forward
                // capacitor are removed before the "ExtCompOff" picture is added.
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompBotDivider);
                SchematicNameValueLabelRemove(0, ElementRoles.ResistorCompTopDivider);
                SchematicNameValueLabelRemove(0, ElementRoles.CapacitorFeedForward);

                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompBotDivider);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.ResistorCompTopDivider);
                SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorFeedForward);

                SchematicElementsAddNewPicture("ExtCompOff");
            }

            return;





        }


        #endregion


        #region Additional NON-Mandatory Parts Behaviour Calculations


        /// <summary>
        /// Picks fixed-value support parts in order, and any failed selection returns at once with
        /// r merged into ret. VinMin and Vout are read from channel 0 whatever ChannelNum is. No
        /// controller-type check is made here, so the feed-forward capacitor is selected even for
        /// fixed outputs.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult ret = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult r;


            double resistVal = Math.Pow(10, 5);
            ToleranceSpecifications Tol = ToleranceSpecifications.OnePercent;
            double Wattage = Resistor.SixteenthWatt;


            // The LBI top resistor is 100 kΩ (10^5), one percent, sixteenth watt. Its value also
            // seeds the bottom-resistor calculation below.
            r = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorLBITopDivider, resistVal, Wattage, Tol);
            if (!r.Success) return ret += r;
            ret.AddToUserMessage("LBI Top Resistor Divider Selected.");

            double Vin = _DesignSpecToUse.GetChannel(0).VinMin;
            // This reference is a literal used only for the LBI divider. The output divider uses
            // _Controller.Vref instead.
            double Vref = 1.256;

            Tol = ToleranceSpecifications.OnePercent;
            Wattage = Resistor.SixteenthWatt;

            // The bottom resistor is derived from the 100 kΩ top, VinMin and the 1.256 V
            // reference, then snapped to a strictly smaller standard value. This differs from the
            // compensation divider's FindSmallerOrEqual. No success message is added for this
            // part.
            resistVal = DesignCalculations.CalculateResistorDividerBottomResistor(resistVal, Vin, Vref);
            resistVal = DesignCalculations.FindStandardValueResistor(resistVal, StandardValueOptions.FindSmaller);
            r = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorLBIBotDivider, resistVal, Wattage, Tol);
            if (!r.Success) return ret += r;

            // The enable pull-up is 1 MΩ (10^6) with the same tolerance and wattage as the LBI
            // resistors.
            resistVal = Math.Pow(10, 6);
            Tol = ToleranceSpecifications.OnePercent;
            Wattage = Resistor.SixteenthWatt;

            r = SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorENABLEPullUp, resistVal, Wattage, Tol);
            if (!r.Success) return ret += r;
            ret.AddToUserMessage("Enable Pulllup Resistor Selected.");

            // The VINA filter capacitor is 1 µF (10^-6 F) with a 5 V rating.
            double capVal = Math.Pow(10, -6);
            double voltRating = 5;
            Tol = ToleranceSpecifications.OnePercent;

            r = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVINAFilter, capVal, voltRating, Tol);
            if (!r.Success) return ret += r;
            ret.AddToUserMessage("Capacitor VINA Filter  Selected.");

            // The feed-forward capacitor defaults to 22 pF and drops to 10 pF when channel 0 Vout
            // is below 9 V. The 9 V threshold is the same point where the top-resistor table stops
            // growing.
            capVal = Math.Pow(10, -12) * 22;
            voltRating = 5;
            Tol = ToleranceSpecifications.OnePercent;
            if ( _DesignSpecToUse.GetChannel(0).Vout < 9)
            {
                capVal = Math.Pow(10, -12) * 10;
            }

            r = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorFeedForward, capVal, voltRating, Tol);
            if (!r.Success) return ret += r;
            ret.AddToUserMessage("Capacitor Feed Forward  Selected.");
            
            ret.AddToUserMessage("Non-Standard Parts Selection Complete.");
            return ret;
        }


        #endregion
        /// <summary>
        /// Base checks run first, and their failure result is returned unchanged. When every check
        /// passes, the method returns the local R with an empty message, not the base result.
        /// </summary>
        protected override OperationResult DesignInputChecks()
        {

            OperationResult ret;
            OperationResult R = new OperationResult(true, "");

            ret = base.DesignInputChecks();
            if (!ret.Success) return ret;

            DesignInput dSpec = _DesignSpecToUse;
            DesignInputChannel channel = dSpec.GetChannel(0);


                // Current limits by VinMin band, checked for channel 0 only: [3.0, 3.5) allows 0.1
                // A, [3.5, 4.3) allows 0.5 A, [4.3, 6) allows 1.2 A, and 6 or above allows 1.5 A.
                // For example, VinMin 4.0 with IoutMax 0.8 fails the 500 mA band. A VinMin below
                // 3.0 matches no band and is not limited here.
                if (channel.VinMin >= 3.0 && channel.VinMin < 3.5 && channel.IoutMax > (.100))
                {
                    R.Success = false;
                    R.UserMessage = "Max Iout current " + channel.IoutMax + "A is higher than datasheet specification (100 mA) for the device. Please lower your Iout and VoutMax or increase VinMin";
                    return R;
                }
                if (channel.VinMin >= 3.5 && channel.VinMin < 4.3 && channel.IoutMax > (.500))
                {
                    R.Success = false;
                    R.UserMessage = "Max Iout current " + channel.IoutMax + "A is higher than datasheet specification (500 mA) for the device. Please lower your Iout and VoutMax or increase VinMin";
                    return R;
                }
                if (channel.VinMin >= 4.3 && channel.VinMin < 6 && channel.IoutMax > (1.2))
                {
                    R.Success = false;
                    R.UserMessage = "Max Iout current " + channel.IoutMax + "A is higher than datasheet specification (1200 mA) for the device. Please lower your Iout and VoutMax or increase VinMin";
                    return R;
                }
                if (channel.VinMin >= 6 && channel.IoutMax > (1.5))
                {
                    R.Success = false;
                    R.UserMessage = "Max Iout current " + channel.IoutMax + "A is higher than datasheet specification (1500 mA) for the device. Please lower your Iout and VoutMax or increase VinMin";
                    return R;
                }

            return R;

        }


    



    }
}
