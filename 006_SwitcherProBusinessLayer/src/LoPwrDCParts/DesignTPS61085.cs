/*
 * Sets up a design for the TPS61085 part on top of the DesignTPS61087 design it derives from, and
 * replaces only the steps that differ for this part. The constructor fixes the output bulk
 * capacitor to two 10 µF ceramic parts, looks up the schematic record, loads its XAML and stores
 * the default design inputs. The mapping overrides share the ElementPositions numbering to
 * translate between roles, socket positions, default reference designators, socket types and
 * read-only flags. The compensation step runs the gain-phase calculator first, then reads the
 * chosen inductor and output capacitor sockets to set R3, C6 and C7 limits, so those sockets must
 * already hold parts.
 */
using System;
using System.Globalization;

namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS61085 : DesignTPS61087
    {

        public DesignTPS61085()
        {

            // Replaces the inherited output capacitor specification with a fixed one, so the part
            // count, type and value set below are not chosen by the design flow.
            PartSpecificationCapacitorOutputBulk =
                new PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedValueFixedType();

            ((PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedValueFixedType)
                PartSpecificationCapacitorOutputBulk).FixedCapType = Enumerations.ElementTypes.CapCeramic;
            ((PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedValueFixedType)
                PartSpecificationCapacitorOutputBulk).FixedQty = 2;
            ((PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedValueFixedType)
                PartSpecificationCapacitorOutputBulk).FixedValue = 10E-6;

            var SchematicsTA = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // The id starts at 0 and is passed by ref for the adapter to fill in. If it comes back
            // null, the cast to int throws InvalidOperationException.
            int? id = new int?(0);
            SchematicsTA.GetDataByBasePartReference("TPS61085", ref id);
            _SchematicID = (int) id;
            LoadSchematicXamlFile();

            // The numeric arguments are kept as given. Only channel 0 gets a DesignInputChannel,
            // and the spec is stored in _DesignSpecDefaults only after that channel is set.
            var newDesignSpecDefaults =
                new Design.DesignInput(1, Enumerations.DesignPriorities.Efficiency, Enumerations.ElementTypes.CapCeramic,
                                       false, true, true, true, 12.38E-3, true, 25.0, 1200000,
                                       Enumerations.ControllerApplicationTypes.Simple, 0);
            var myDesignReqChannel0 = new Design.DesignInputChannel(15, 2.3, 6.0, .5, 1E-3, 4.0, 1.353, 1.57, 10, 4, 10, 60, 0);
            newDesignSpecDefaults.SetChannel(0, myDesignReqChannel0);
            _DesignSpecDefaults = newDesignSpecDefaults;
        }

        #region  BaseType Overrides

        /// <summary>
        /// Maps a role to its ElementPositions value as an int. Any role not listed returns -1,
        /// which callers should treat as "no socket".
        /// </summary>
        public override int GetPartPositionByRole(int ChannelNum, Design.ElementRoles Role)
        {
            int retPos = -1;
            switch (Role)
            {
                case Design.ElementRoles.Controller:
                    retPos = (int) ElementPositions.Controller;
                    break;
                case Design.ElementRoles.CapacitorInHighFreq:
                    retPos = (int) ElementPositions.CapInputHighFreq;
                    break;
                case Design.ElementRoles.CapacitorByPass:
                    retPos = (int) ElementPositions.CapByPass;
                    break;
                case Design.ElementRoles.Inductor:
                    retPos = (int) ElementPositions.Inductor;
                    break;
                case Design.ElementRoles.DiodeRectifier:
                    retPos = (int) ElementPositions.DiodeRectifier;
                    break;
                case Design.ElementRoles.CapacitorSlowStart:
                    retPos = (int) ElementPositions.CapSoftStart;
                    break;
                case Design.ElementRoles.CapacitorCompC6:
                    retPos = (int) ElementPositions.CapCompC6;
                    break;
                case Design.ElementRoles.ResistorCompR3:
                    retPos = (int) ElementPositions.ResCompR3;
                    break;
                case Design.ElementRoles.CapacitorCompC7:
                    retPos = (int) ElementPositions.CapCompC7;
                    break;
                case Design.ElementRoles.ResistorCompTopDivider:
                    retPos = (int) ElementPositions.ResDividerOutputTop;
                    break;
                case Design.ElementRoles.ResistorCompBotDivider:
                    retPos = (int) ElementPositions.ResDividerOutputBottom;
                    break;
                case Design.ElementRoles.CapacitorOutBulk:
                    retPos = (int) ElementPositions.CapOutBulk;
                    break;
                default:
                    retPos = -1;
                    break;
            }
            return retPos;
        }

        /// <summary>
        /// The reverse of GetPartPositionByRole. An int outside 0–11 still casts to the enum and
        /// falls to the default branch, so it returns RoleNotDefined. For example, Pos 6 gives
        /// CapacitorCompC7, and Pos 12 gives RoleNotDefined.
        /// </summary>
        public override Design.ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementPositions posEnum;

            try
            {
                posEnum = (ElementPositions) Pos;
            }
            catch (Exception)
            {
                return Design.ElementRoles.RoleNotDefined;
            }

            var retRole = Design.ElementRoles.RoleNotDefined;

            switch (posEnum)
            {
                case ElementPositions.Controller:
                    retRole = Design.ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputHighFreq:
                    retRole = Design.ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapByPass:
                    retRole = Design.ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.Inductor:
                    retRole = Design.ElementRoles.Inductor;
                    break;
                case ElementPositions.DiodeRectifier:
                    retRole = Design.ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.CapSoftStart:
                    retRole = Design.ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapCompC6:
                    retRole = Design.ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResCompR3:
                    retRole = Design.ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapCompC7:
                    retRole = Design.ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    retRole = Design.ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    retRole = Design.ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapOutBulk:
                    retRole = Design.ElementRoles.CapacitorOutBulk;
                    break;
                default:
                    retRole = Design.ElementRoles.RoleNotDefined;
                    break;
            }
            return retRole;
        }

        /// <summary>
        /// The position is used as the ordinal into DefaultRefDes, so the enum's member order sets
        /// each socket's label. Position 3 gives "L1", and position 12 fails Enum.IsDefined and
        /// gives "NoRefDes".
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            if (Enum.IsDefined(typeof (DefaultRefDes), Position))
            {
                return ((DefaultRefDes) Position).ToString(CultureInfo.InvariantCulture);
            }

            return "NoRefDes";
        }

        /// <summary>
        /// Enum.GetValues returns all twelve positions sorted by value, 0 through 11.
        /// </summary>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof (ElementPositions));
        }

        /// <summary>
        /// Only position 0, the controller, is read-only. Every other int returns false, including
        /// values outside the enum.
        /// </summary>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool retVal = false;
            var posEnum = (ElementPositions) Pos;
            switch (posEnum)
            {
                case ElementPositions.Controller:
                    retVal = true;
                    break;
                default:
                    retVal = false;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Groups sockets by how they may be edited. The bottom divider resistor has its own type,
        /// C7, R3, C6 and the top divider count as compensation, and the bypass capacitor allows
        /// label changes only. Every other position gets Normal, including an int outside 0–11,
        /// because the cast succeeds and falls to the default branch.
        /// </summary>
        public override Enumerations.SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions posEnum;

            try
            {
                posEnum = (ElementPositions) Pos;
            }
            catch (Exception)
            {
                return Enumerations.SocketTypes.NotDefined;
            }

            var retRole = Enumerations.SocketTypes.NotDefined;

            switch (posEnum)
            {
                case ElementPositions.ResDividerOutputBottom:
                    retRole = Enumerations.SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.CapCompC7:
                case ElementPositions.ResCompR3:
                case ElementPositions.CapCompC6:
                case ElementPositions.ResDividerOutputTop:
                    retRole = Enumerations.SocketTypes.Compensation;
                    break;
                case ElementPositions.CapByPass:
                    retRole = Enumerations.SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    retRole = Enumerations.SocketTypes.Normal;
                    break;
            }
            return retRole;
        }
        
        /// <summary>
        /// Selects one virtual part, the bypass capacitor, and adds progress text to the returned
        /// result.
        /// </summary>
        protected override Design.OperationResult Decouple(int ChannelNum)
        {
            var retVal = new Design.OperationResult(true, "\nDecouple Routine Started.");

            // Select Capacitor ByPass = 1uF, 16V, 1%
            double myCapacitorValue = Math.Pow(10, -6);
            Enumerations.ToleranceSpecifications myCapacitorTolerance = Enumerations.ToleranceSpecifications.OnePercent;
            double myCapacitorVoltRating = 16.0;

            // Math.Pow(10, -6) gives 1e-6 F. The tolerance and voltage rating above go into the
            // same call.
            Design.OperationResult tmpresult =
                SelectVirtualCapacitorForRole(ChannelNum, Design.ElementRoles.CapacitorByPass,
                                              myCapacitorValue, myCapacitorVoltRating, myCapacitorTolerance);
            if (!tmpresult.Success)
            {
                // On failure, the failed result is combined into retVal and returned at once, so
                // the completion messages are never added.
                return retVal += tmpresult;
            }
            retVal.AddToUserMessage("Capacitor ByPass  Selected.");

            retVal.AddToUserMessage("Standard Parts Selection Complete.");
            return retVal;
        }
        
        /// <summary>
        /// The calculator must retrieve as GainPhaseCalculatorTPS61087, or the cast throws
        /// InvalidCastException. If the type-2 calculation fails, its result is returned unchanged
        /// and no socket targets are touched.
        /// </summary>
        protected override Design.OperationResult CalculateSpecForCompensationSelection(Design.DesignInput theInputsSpec, int ChannelNum, Design.DesignPreference thePrefs)
        {
            // Calculate all control loop specifications
            Design.OperationResult operationResult;

            var myCalculator =
                (GainPhaseCalculators.GainPhaseCalculatorTPS61087)
                RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);
            operationResult = myCalculator.CalcType2CompensationValuesForNewDesign();

            if (operationResult.Success)
            {
                // Set maximum compesation resistor to 125 * Vin * Vout * Cout / (L * Idelta)

                var myDesignSpec = _DesignSpecToUse;
                Design.DesignInputChannel myDesignChannel = myDesignSpec.GetChannel(0);

                var myInductor = (Design.Inductor)Channels.getSocketComponent(ChannelNum, Design.ElementRoles.Inductor);

                Design.Socket myFinalCout = Channels.getSocket(ChannelNum, Design.ElementRoles.CapacitorOutBulk);
                // The effective output capacitance is the derated value of one part times the part
                // count. For example, 8e-6 F derated with a quantity of 2 gives 16e-6 F.
                double CoutNow = myFinalCout.ValueDerated * myFinalCout.Component.Quantity;

                // Idelta is (2 − inductor peak-to-peak current / 2) × (1 − minimum duty cycle),
                // using the inductor values calculated at maximum input voltage. With a 0.4 A
                // ripple and a duty cycle of 0.5, this gives (2 − 0.2) × 0.5 = 0.9. If it reaches
                // 0, the double divisions below give infinity rather than throwing.
                double IdeltaNow =
                   (2 - Channels.getSocket(ChannelNum, Design.ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent / 2) *
                    (1 - Channels.getCalculation(0).DutyCycleMin);

                Design.Socket mySocketR3 = Channels.getSocket(ChannelNum, Design.ElementRoles.ResistorCompR3);
                // Worked example: with VinMax 6, Vout 15, Cout 16e-6 and L 10e-6, 125 × 6 × 15 ×
                // 16e-6 = 0.18. Dividing by 10e-6 × 0.9 gives 20000 Ω before the value is rounded
                // to a standard one.
                mySocketR3.Target.ValueMax = (125 * myDesignChannel.VinMax * myDesignChannel.Vout * CoutNow) / (myInductor.Value * IdeltaNow);
                // Overwrites the raw limit with a standard resistor value, using the FindSmaller
                // option.
                mySocketR3.Target.ValueMax =
                    Design.DesignCalculations.FindStandardValueResistor(mySocketR3.Target.ValueMax,
                                                                        Enumerations.StandardValueOptions.FindSmaller);
                mySocketR3.Target.WattageMax = Design.Resistor.SixteenthWatt;

                Design.Socket mySocketC6 = Channels.getSocket(ChannelNum, Design.ElementRoles.CapacitorCompC6);
                // Uses the R3 limit after it has been rounded to a standard value, so R3 has to be
                // set first. Continuing the example, 15 × 16e-6 / (5 × 0.9 × 20000) ≈ 2.67e-9 F
                // before rounding.
                mySocketC6.Target.ValueMax = (myDesignChannel.Vout * CoutNow) / (5 * IdeltaNow * mySocketR3.Target.ValueMax);
                mySocketC6.Target.ValueMax =
                    Design.DesignCalculations.FindStandardValueCapacitor(mySocketC6.Target.ValueMax,
                                                                         Enumerations.StandardValueOptions.FindSmaller);
                mySocketC6.Target.VoltageMax = 16.0;
                Design.Socket mySocketC7 = Channels.getSocket(ChannelNum, Design.ElementRoles.CapacitorCompC7);
                // C7 gets a fixed 1e-17 F target instead of a derived one, and it is then rounded
                // with the same standard-value call as C6.
                mySocketC7.Target.ValueMax = (1.0E-17);// in Farads
                mySocketC7.Target.VoltageMax = 16.0;
                mySocketC7.Target.ValueMax =
                    Design.DesignCalculations.FindStandardValueCapacitor(mySocketC7.Target.ValueMax,
                                                                         Enumerations.StandardValueOptions.FindSmaller);

                // Returns a new success result, so any messages in the calculator's
                // operationResult are not passed on.
                return new Design.OperationResult(true, "\nCompensation Calculation Complete.");
            }
            return operationResult;
        }

        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
           // The "FreqHigh" picture is shown when the user gave no switching frequency, or when
           // the spec in use is exactly 1200000. Any other value shows "FreqLow". In both branches
           // the other picture is removed first, so only one frequency picture stays on the
           // schematic.
           if (!_DesignSpecUserInput.FrequencySwitching.HasValue || _DesignSpecToUse.FrequencySwitching == 1200000)
            {
                SchematicElementsRemovePicture("FreqLow");
                SchematicElementsAddNewPicture("FreqHigh");
            }
            else
            {
                SchematicElementsRemovePicture("FreqHigh");
                SchematicElementsAddNewPicture("FreqLow");
            }
        }

        #endregion

        /// <summary>
        /// Set default RefDesignators (Unprotected)
        /// </summary>
        public enum DefaultRefDes
        {
            U1,   		//      - Position 0 designator prefixes are 'U'
            C1,   		//      - Position 1 designator prefixes are 'C'
            C4,   		//      - Position 2 designator prefixes are 'C'
            L1,   		//      - Position 3 designator prefixes are 'L'
            D1,   		//      - Position 4 designator prefixes are 'D'
            C6,   		//      - Position 5 designator prefixes are 'C'
            C5,   		//      - Position 6 designator prefixes are 'C'
            R3,   		//      - Position 7 designator prefixes are 'R'
            C7,   		//      - Position 8 designator prefixes are 'C'
            R1,   		//      - Position 9 designator prefixes are 'R'
            R2,   		//      - Position 10 designator prefixes are 'R'
            C2    		//      - Position 11 designator prefixes are 'C'
        }

        /// <summary>
        /// These int values are the socket positions used by every mapping method, and the values
        /// index DefaultRefDes by ordinal. Renumbering or reordering a member changes the
        /// positions, roles, labels and socket types returned for it.
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0, 	//      - Position 0 Controller
            CapInputHighFreq = 1, 	//      - Position 1 CapInputHighFreq
            CapByPass = 2, 	//      - Position 2 CapByPass
            Inductor = 3, 	//      - Position 3 Inductor
            DiodeRectifier = 4, 	//      - Position 4 DiodeRectifier
            CapSoftStart = 5, 	//      - Position 5 CapSoftStart
            CapCompC7 = 6,		//	    - Position 6 CapCompC7
            ResCompR3 = 7, 	//      - Position 7 ResCompR3
            CapCompC6 = 8, 	//      - Position 8 CapCompC6
            ResDividerOutputTop = 9, 	//      - Position 9 ResDividerTop
            ResDividerOutputBottom = 10, 	//      - Position 10 ResDividerBottom
            CapOutBulk = 11    //      - Position 11 CapOutBulk
        }

    }
}
