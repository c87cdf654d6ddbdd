using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
using SwitcherPro2008.DataSets.Core.ElementDataSetTableAdapters;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Data;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// This class holds all the information pertinent to the DesignTPS54611.
    /// </summary>
    public class DesignTPS54611 : DesignSWIFT
    {
        /// <summary>
        /// This enum allows the referencing of the parts in a design by their index when stored in their respective lists.
        /// It is a single channel design so all design lists will always be at index 0 
        /// for all parts
        /// </summary>
        public enum ElementPositions : int
        {
            /// <summary>
            /// Controller / Regulator
            /// </summary>
            Controller = 0,
            /// <summary>
            /// Resistor PowerGood
            /// </summary>
            ResPowerGood = 1,
            /// <summary>
            /// CapBoot
            /// </summary>
            CapBoot = 2,
            /// <summary>
            /// Inductor
            /// </summary>
            Inductor = 3,
            /// <summary>
            /// CapOutputBulk
            /// </summary>
            CapOutputBulk = 4,
            /// <summary>
            /// CapOutputHighFreq
            /// </summary>
            CapOutputHighFreq = 5,
            /// <summary>
            /// ResTiming (Timing Resistor)
            /// </summary>
            ResTiming = 6,
            /// <summary>
            /// CapSlowStart
            /// </summary>
            CapSlowStart = 7,
            /// <summary>
            /// CapInputHighFreq
            /// </summary>
            CapInputHighFreq = 8,
            /// <summary>
            /// CapVBias
            /// </summary>
            CapVBias = 9,
            /// <summary>
            /// CapInputBulk
            /// </summary>
            CapInputBulk = 10,
            /// <summary>
            /// OptionSyncPinToVin
            /// </summary>
            OptionSyncPinToVin = 11

        }
        /// <summary>
        /// This enum is a list of default reference designators associated with each part
        /// The descriptor (as indicated by the comment), while correct generally does not 
        /// neccessarily reflect the part.  The part that is in the location read from the list 
        /// indicated by the comment is what actually goes in that position.
        /// </summary>
        public enum DefaultRefDes : int
        {
            /// <summary>
            /// Controller / Regulator
            /// </summary>
            U1 = ElementPositions.Controller,
            /// <summary>
            /// Resistor PowerGood
            /// </summary>
            R1 = ElementPositions.ResPowerGood,
            /// <summary>
            /// Capacitor Boot
            /// </summary>
            C3 = ElementPositions.CapBoot,
            /// <summary>
            /// Inductor
            /// </summary>
            L1 = ElementPositions.Inductor,
            /// <summary>
            /// Capacitor Output Bulk, Electrolytic or Ceramic
            /// </summary>
            C2 = ElementPositions.CapOutputBulk,
            /// <summary>
            /// Capacitor Output, High Frequency, Decoupling, Ceramic
            /// </summary>
            C10 = ElementPositions.CapOutputHighFreq,
            /// <summary>
            /// Resistor Timing
            /// </summary>
            R4 = ElementPositions.ResTiming,
            /// <summary>
            /// Capacitor Slow Start
            /// </summary>
            C5 = ElementPositions.CapSlowStart,
            /// <summary>
            /// Capacitor Input, High Frequency, Decoupling, Ceramic
            /// </summary>
            C9 = ElementPositions.CapInputHighFreq,
            /// <summary>
            /// Capacitor VBias
            /// </summary>
            C6 = ElementPositions.CapVBias,
            /// <summary>
            /// Capacitor Input Bulk Electrolytic or Ceramic
            /// </summary>
            C1 = ElementPositions.CapInputBulk,
            /// <summary>
            /// Optional Element.  Allows a connection from the fsel Pin to Vin
            /// </summary>
            LineSyncToVin = ElementPositions.OptionSyncPinToVin
        }
        /// <summary>
        /// This enumeration defines the different configurations the sync pin and frequency setting resistor/line
        /// can have.  Each option corresponds to a different internally defined switching frequency.
        /// The frequency is chosen by configuring the sync pin (aka FSEL Pin)
        /// </summary>
        public enum SwitchingFreqSetting : int
        {
            internal550Khz = 0,
            internal350Khz = 1,
            externallyProgrammed = 2
        }
        /// <summary>
        /// This property allows the external determination of how the sync pin is configured
        /// </summary>
        public SwitchingFreqSetting FreqSetting;
        /// <summary>
        /// This stores the description of the sync pin configuration as determined by the user before turning this design into an analysis topology
        /// </summary>
        protected Boolean isSyncPinConnectedToVin;

        /// <summary>
        /// This is the single constructor for the design.  Every variable that is required must
        /// be initialized here.
        /// </summary>
        public DesignTPS54611()
        {
            //----Required Abstract Characteristics---------------------
            GateVoltageBehaviorHighSide = new AnalogCalculations.GateVoltage.GateVoltageIsVin(0);
            GateVoltageBehaviorLowSide = new AnalogCalculations.GateVoltage.GateVoltageIsVin(0);
            PartSpecificationCapacitorOutputBulk = new PartSpecification.CapacitorSpec.PartSpecificationOutputCapacitorFixedCompTPS5431x();
            //----Required Abstract Methods to Single Out the Correct Schematic
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter adapter = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? value = 0;
            adapter.GetDataByBasePartReference("TPS54611", ref value);
            // Nullable<int>.Value throws if the lookup leaves the value null, so a missing
            // "TPS54611" schematic row stops construction here.
            _SchematicID = value.Value;
            // Runs only after _SchematicID is set, because it loads the file for that ID.
            LoadSchematicXamlFile();

            //------Default Design Specification-----------------
            _DesignSpecDefaults = new SwitcherPro.BusinessLayer.Design.DesignInput
            (1,
            DesignPriorities.Efficiency,
            ElementTypes.CapPolymerAluminum,
            false, //Input Capacitor Pi
            true, //RemoteSense
            true, //Trintop //this variable is meaningness on this design
            true, //Slow Start
            .0029999999999999999999999999999999999999865, //SoftStartTime
            true, //SWIFT
            25, //ambienttemp
            550000, //SwitFreq
            ControllerApplicationTypes.Simple,
            0);  // internal soft start set point

            // Argument order is fixed by the DesignInputChannel constructor. The inline labels
            // name each slot, so keep values and labels together when editing.
            DesignInputChannel theChannelInputSpec = new DesignInputChannel
                (0.9, //Vout                
                3, //IoutMIN
                6, //IpeakA
                6, //Itran
                0.1, //Vin_Max
                6.5, //Vin_Min
                .066, //Vripple
                .30, //Vtran
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP, //Itran_step
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                10, //Tradd
                60, //Tsub
                0); //InitialTransCurrent (forced to IoutMin)
            // The design is single channel, so the only channel spec goes in slot 0.
            _DesignSpecDefaults.SetChannel(0, theChannelInputSpec);


            //-----Design Parameters Specification
            FreqSetting = SwitchingFreqSetting.internal550Khz;

        }
        /// <summary>
        /// since this design has a fixed topology this method just returns the element number based on the
        /// part type as defined in the element table for a given topology.  This will very by design, and will need 
        /// to be implemented during the initial creation of the design.  It requires detailed knowledge of the 
        /// design to provide the correct return number.  Any value less than zero is an error.
        /// </summary>
        /// <param name="Role">The Element role we seek to find the listposition for.</param>
        /// <returns>Integer: The Number List Position</returns>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // Negative means the role has no socket in this design. Callers must check for it
            // before using the value as a list index.
            int toreturn = -1;
            switch (Role)
            {
                //All must be implemented to match with file SchematicData
                case ElementRoles.Controller:
                    // Each position returned here must equal the one GetRoleByPartPosition maps
                    // back to the same role. The two switches have to stay mirror images.
                    toreturn = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInBulk:
                    toreturn = (int)ElementPositions.CapInputBulk;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    toreturn = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.Inductor:
                    toreturn = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.CapacitorBoot:
                    toreturn = (int)ElementPositions.CapBoot;
                    break;
                case ElementRoles.CapacitorOutHighFreq:
                    toreturn = (int)ElementPositions.CapOutputHighFreq;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    toreturn = (int)ElementPositions.CapOutputBulk;
                    break;
                case ElementRoles.ResistorTiming:
                    toreturn = (int)ElementPositions.ResTiming;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    toreturn = (int)ElementPositions.CapSlowStart;
                    break;
                case ElementRoles.CapacitorVBias:
                    toreturn = (int)ElementPositions.CapVBias;
                    break;
                // Option1 is the role for the optional line from the FSEL pin to Vin.
                // SelectResistorForTimingResistor and the schematic trace code both rely on this
                // mapping.
                case ElementRoles.Option1:
                    toreturn = (int)ElementPositions.OptionSyncPinToVin;
                    break;
                case ElementRoles.ResistorPowerGood:
                    toreturn = (int)ElementPositions.ResPowerGood;
                    break;
                // Includes any role this fixed topology lacks, such as compensation parts.
                default:
                    toreturn = -1;
                    break;
            }

            return toreturn;

        }
        /// <summary>
        /// This function receives inputs about the position of the number in the Element List and 
        /// returns the Element Role
        /// </summary>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            // Casting an int to an enum does not throw for values outside the enum. Out-of-range
            // positions are handled by the default branch below, not by the catch.
            ElementPositions EnumVersionPos;
            ElementRoles roletoreturn;
            try
            {
                EnumVersionPos = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                roletoreturn = ElementRoles.RoleNotDefined;
                return roletoreturn;
            }
            // Every ElementPositions member must be listed. A missing one falls through to
            // RoleNotDefined.
            switch (EnumVersionPos)
            {
                case ElementPositions.Controller:
                    roletoreturn = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputBulk:
                    roletoreturn = ElementRoles.CapacitorInBulk;
                    break;
                case ElementPositions.CapInputHighFreq:
                    roletoreturn = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.Inductor:
                    roletoreturn = ElementRoles.Inductor;
                    break;
                case ElementPositions.CapBoot:
                    roletoreturn = ElementRoles.CapacitorBoot;
                    break;
                case ElementPositions.CapOutputHighFreq:
                    roletoreturn = ElementRoles.CapacitorOutHighFreq;
                    break;
                case ElementPositions.CapOutputBulk:
                    roletoreturn = ElementRoles.CapacitorOutBulk;
                    break;
                case ElementPositions.ResTiming:
                    roletoreturn = ElementRoles.ResistorTiming;
                    break;
                case ElementPositions.CapSlowStart:
                    roletoreturn = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapVBias:
                    roletoreturn = ElementRoles.CapacitorVBias;
                    break;
                case ElementPositions.OptionSyncPinToVin:
                    roletoreturn = ElementRoles.Option1;
                    break;
                case ElementPositions.ResPowerGood:
                    roletoreturn = ElementRoles.ResistorPowerGood;
                    break;
                default:
                    roletoreturn = ElementRoles.RoleNotDefined;
                    break;
            }
            return roletoreturn;
        }
        /// <summary>
        /// This function returns the default reference designator (as a string) for a given 
        /// position.
        /// </summary>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Guards the cast, so positions with no DefaultRefDes member get the "NoRefDes" text
            // instead of a bare number from ToString.
            if (System.Enum.IsDefined(typeof(DefaultRefDes), Position))
            {
                DefaultRefDes theVal = (DefaultRefDes)Position;
                // The enum member name is the label, e.g. position 6 gives "R4".
                return theVal.ToString();
            }
            else
            {
                return "NoRefDes";
            }
        }
        public override Array GetElementPositionsEnumerationArray()
        {
            // The length of this array defines how many socket positions the design has, 0 through
            // 11.
            return Enum.GetValues(typeof(ElementPositions));
        }
        /// <summary>
        /// This function is used to determine if the analysis design's socket is one that
        /// may only have it's part number (internal name) and no other
        /// information (like description, or manufacturing part number) changed
        /// this applies for instance to the controller.
        /// </summary>
        public override Boolean GetSocketReadOnlyInfoByPosition(int Pos)
        {
            Boolean toreturn = false;
            // No range check is done. Undefined positions fall to the default and report false.
            ElementPositions enumval = (ElementPositions)Pos;
            switch (enumval)
            {
                case ElementPositions.Controller:
                    toreturn = true;
                    break;
                case ElementPositions.OptionSyncPinToVin: //This is the Line that connects
                    //the Fsel pin (by design in this case) to the Vin Line in the schematic
                    //This must be true or the schematic will not display the traces properly.
                    toreturn = true;
                    break;
                default:
                    toreturn = false;
                    break;
            }
            return toreturn;
        }
        /// <summary>
        /// This function returns the socket type by position (for a list)
        /// Normal: An element is normally placed here
        /// OnlyLabelCanBeChanged: This element is normally only a virtual component, 
        /// but one may change the internal name of the virtual component
        /// NotDefined: There is no socket here!
        /// </summary>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            
            // Support parts that Decouple and the timing/slow-start sizing pick as virtual parts
            // are label-only. The controller, power parts and the option line report Normal.
            ElementPositions enumval;
            SocketTypes toreturn;
            try
            {
                // As in GetRoleByPartPosition, this cast does not throw. Unknown positions end up
                // Normal through the default branch, not NotDefined.
                enumval = (ElementPositions)Pos;
            }
            catch (Exception)
            {
                
                return SocketTypes.NotDefined;
            }
            toreturn = SocketTypes.NotDefined;
            switch (enumval)
            {
                case ElementPositions.CapBoot:
                    toreturn = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResTiming:
                    toreturn = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapSlowStart:
                    toreturn = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.CapVBias:
                    toreturn = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                case ElementPositions.ResPowerGood:
                    toreturn = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    toreturn = SocketTypes.Normal;
                    break;

            }
            return toreturn;
        }

        #region LOOP ANALYSIS METHODS (ABSTRACT OVERRIDES)

        /// <summary>
        /// Since this part has internal compensation this method does
        /// nothing of consequence but return Success.  It is 
        /// provided for compliance with the abstract method in the
        /// DesignBase class which is a must implement
        /// </summary>
        protected override OperationResult CalculateSpecForCompensationSelection(
            DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // Success lets the base design flow continue without compensation parts.
            return new OperationResult(true, "Internally Compensated Part.");
        }
        /// <summary>
        /// Since this part has internal compensation this method does
        /// nothing of consequence but return Success.  It is 
        /// provided for compliance with the abstract method in the
        /// DesignBase class which is a must implement
        /// </summary>
        protected override OperationResult SelectCompensationComponents(
            DesignInput theInputSpec, int ChannelNum, Design.DesignCalculations CalculationsForSelection)
        {
            return new OperationResult(true, "not needed for internally compensated parts.");
        }
        /// <summary>
        /// Since this part has internal compensation this method does
        /// nothing of consequence but return Success.  It is 
        /// provided for compliance with the abstract method in the
        /// DesignBase class which is a must implement
        /// </summary>
        public override OperationResult SetDesignCompensationComponentsFromComponentTable(int ChannelNum, DesignEngine.ComponentTable CompTable)
        {
            return new OperationResult(true, "not needed for internally compensated parts.");
        }
        /// <summary>
        /// Since this part has internal compensation this method does
        /// nothing of consequence but return Success.  It is 
        /// provided for compliance with the abstract method in the
        /// DesignBase class which is a must implement
        /// </summary>
        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, DesignEngine.FrequencyTable FreqTable)
        {
            return new OperationResult(true, "not needed for internally compensated parts.");
        }
        /// <summary>
        /// Since this part has internal compensation this method does
        /// nothing of consequence but return Success.  It is 
        /// provided for compliance with the abstract method in the
        /// DesignBase class which is a must implement
        /// </summary>
        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {
            return new OperationResult(true, "not needed for internally compensated parts.");
        }
        #endregion
        /// <summary>
        /// This method calculates the Gain required by the PWM Part using the formulae found in 
        /// TPS54611 Loop Compensation Design Procedure Spreadsheet
        /// </summary>
        protected override double CalculateGainOfPWM(double VinMax, double VinMin)
        {
            // The PWM gain is taken as VinMax alone. VinMin is not used here.
            return VinMax;
        }
        
        #region DECOUPLING METHODS (ABSTRACT OVERRIDES)
        /// <summary>
        /// This function is used to place the correct input capacitors that are not auto-selected 
        /// in the typical flow of the wizard, but which are required to be added to the design in
        /// specific situations.  The function is only called from the routine SelectDecouplingComponents
        /// within the base class.  If there are no components to be placed other than the base standard
        /// parts then this function becomes a virutal function and does not need to be overriden
        /// from the base class in your individual design class.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            // The result stays successful whatever the selection calls below return, since their
            // results are not checked.
            OperationResult theResult = null;
            theResult = new OperationResult(true, "\nDecouple Routine Started.");
            //Add Capacitor in series with the boot pin.
            //4-16V 10% from DigiKey
            SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, 4.7 * Math.Pow(10, -8), 16, ToleranceSpecifications.TenPercent);
            //Add Capacitor on the VBias pin.
            //4-16V 10 % from DigiKey
            SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorVBias, Math.Pow(10, -8), 16, ToleranceSpecifications.TenPercent);
            //Add Resistor on the PGOOD Pin
            //10kOhm 1% from DigiKey
            SelectVirtualResistorForRole(ChannelNum, ElementRoles.ResistorPowerGood, 10000, .001, ToleranceSpecifications.OnePercent);

            theResult.AddToUserMessage("Standard Parts Selection Complete.");
            return theResult;
        }

        #endregion
        /// <summary>
        /// This method should never be called.  For all WEBENCH designs losses as calculated 
        /// involving the controller are used only in the summary calculations performed during
        /// the cost benefit analysis.  The way the controller losses are calculated however is design
        /// unique in that the controller loss values required to query the power need to be set
        /// for each design (Vin, Iin, Vbias, Ibias, Iq, Ron, etc...) for but calculate once.
        /// </summary>
        protected override double AnalysisCalculateControllerLoss(double Vin)
        {

            // Only the bias current times Vin is counted as controller loss here, e.g. 0.01 A at 5
            // V gives 0.05 W.
            return (_Controller.BiasCurrent * Vin);
        }
        #region SLOW START METHODS
        /// <summary>
        /// This calculates the specification for the Slow Start Capacitor based directly upon the 
        /// way the user intended to configure the design originally.  Either is Needed (because that
        /// was chosen and the switching frequncy was not externally controlled) or is not.
        /// </summary>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            
            // A null socket means the channel has no slow-start role, and this is reported as a
            // failure.
            Socket theCap = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);

            if (theCap == null)
            {
                return new OperationResult(false, "no Slow Start Cap Socket found in the design.");
            }
            else
            {
                // The internal soft-start setting takes precedence over the requested time, so the
                // cap is not needed whatever the time.
                if (this._DesignSpecToUse.InternalSoftStart)
                {
                    theCap.Target.IsNeeded = false;
                    return new OperationResult(true, "No Slow Start Cap Needed.");
                }
                else
                {
                    // Times up to 3.35 ms are treated as covered without an external cap.
                    if (this._DesignSpecToUse.SoftStartTime <= 0.00335)
                    {
                        theCap.Target.IsNeeded = false;
                        return new OperationResult(true, "No Slow Start Cap Needed.");
                    }
                    else
                    {
                        theCap.Target.IsNeeded = true;
                        // C = t × 5 µA / 1.2 V. For example, 6 ms gives 0.006 × 5e-6 / 1.2 =
                        // 2.5e-8 F (25 nF), which is then rounded to the closest standard value.
                        theCap.Target.ValueMin = (_DesignSpecToUse.SoftStartTime * 0.000005) / 1.2;
                        theCap.Target.ValueMin = DesignCalculations.FindStandardValueCapacitor(theCap.Target.ValueMin, StandardValueOptions.FindClosest);
                        // Min and max are set equal so that only the single standard value
                        // matches.
                        theCap.Target.ValueMax = theCap.Target.ValueMin;
                        //This value forces theecap to be solid, because the SS pin is not a hard limit
                        theCap.Target.VoltageMax = 1.2;
                        theCap.Target.VoltageRatingTarget = Capacitor.FindReasonableVoltageRatingForVoltage(theCap.Target.VoltageMax);
                        return new OperationResult(true, "Slow Start Cap Value Calculated.");
                    }

                }

            }
            
        }
        #endregion
        /// <summary>
        /// This function looks at the switching frequency determination made by the user to determine which sync pin/frequency setting 
        /// (as described by the FSEL pin is to be used.  Each is internally hardwired to a specific frequency as described within the parts
        /// datasheet.
        /// </summary>
        protected override OperationResult CalculateResistorSpecForTimingResistor(int ChannelNum)
        {
            // A missing socket is reported as failure before any frequency check, so
            // isSyncPinConnectedToVin keeps its previous value in that case.
            Socket theRes = Channels.getSocket(ChannelNum, ElementRoles.ResistorTiming);

            if (theRes == null)
            {
                return new OperationResult(false, "no Timing Resistor Socket found in the design.");
            }
            else
            {
                // This flag must be set before SelectResistorForTimingResistor runs. That method
                // reads it to show or hide the FSEL-to-Vin line.
                if (_DesignSpecToUse.FrequencySwitching == 550000)
                {
                    isSyncPinConnectedToVin = true;
                }
                else
                {
                    isSyncPinConnectedToVin = false;
                }

                // The two fixed internal frequencies need no resistor. Only an exact match counts,
                // so 550001 Hz is sized as externally programmed.
                if ((_DesignSpecToUse.FrequencySwitching == 550000) || (_DesignSpecToUse.FrequencySwitching == 350000))
                {
                    theRes.Target.IsNeeded = false;
                    return new OperationResult(true, "No Timing Resistor Needed.");
                }
                else
                {
                    theRes.Target.IsNeeded = true;
                    // R = 5e10 / fs, e.g. 500 kHz gives 100 kΩ. It is rounded to a standard value
                    // before the limits below are applied.
                    theRes.Target.ValueMin = (Math.Pow(10, 5) * 5 * Math.Pow(10, 5)) / _DesignSpecToUse.FrequencySwitching;
                    theRes.Target.ValueMin = DesignCalculations.FindStandardValueResistor(theRes.Target.ValueMin, StandardValueOptions.FindClosest);
                    // The limits are applied after rounding, so the result is always in the 68 kΩ
                    // to 180 kΩ range. 250 kHz gives 200 kΩ, which is limited to 180 kΩ.
                    if (theRes.Target.ValueMin > 180000)
                    {
                        theRes.Target.ValueMin = 180000;
                    }
                    if (theRes.Target.ValueMin < 68000)
                    {
                        theRes.Target.ValueMin = 68000;
                    }
                    // The wattage is based on the clamped value, taking bias voltage squared over
                    // R. For example, 3.3 V across 100 kΩ is about 1.1e-4 W.
                    theRes.Target.WattageMax = Math.Pow(_Controller.BiasVoltage, 2) / theRes.Target.ValueMin;
                    return new OperationResult(true, "Timing Resistor Spec Calculated.");
                }
            }
        }
        /// <summary>
        /// This function overrides the standard selection method in order to make it work the way its supposed to.
        /// In this case the method must determine which configuration of the sync pin the user wants (FSEL Pin External or Internal).
        /// </summary>
        protected override OperationResult SelectResistorForTimingResistor(int ChannelNum)
        {
            // Channel 0 is passed rather than ChannelNum, which is valid only because the design
            // is single channel.
            OperationResult theResult = base.SelectResistorForTimingResistor(0);
            if (!theResult.Success)
            {
                return new OperationResult(false, "Timing Res Could not be selected.");
            }
            //also set the sync to vin if we are using the internal high freq setting
            OperationResult theTemp = null;
            SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter adapter = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
            SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable theDT = new SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable();
            // Looks up the catalogue row for the optional line element. With no row, the FSEL line
            // cannot be placed and failure is added to the result.
            theDT = adapter.GetData(EmptyElementGUIDs.OptionalLine);
            if (theDT.Rows.Count < 1)
            {
                theTemp = new OperationResult(false, "Couldn't Connect FSEL Pin to Vin");
                theResult += theTemp;
                return theResult;
            }
            else
            {
                Element theElement = new Element();
                // A new Element is made with only the GUID and visibility set. Visibility is what
                // SchematicAddRemoveSpecialPicturesAndNameValueLabels checks to draw the FSEL
                // trace.
                theElement.GUID = theDT[0].GUID;
                if (isSyncPinConnectedToVin)
                {
                    theElement.isVisible = true;
                }
                else
                {
                    theElement.isVisible = false;
                }
                Channels.setSocketComponent(0, ElementRoles.Option1, theElement);
            }
            return theResult;
        }
        /// <summary>
        /// This function calculates the desired cross over frequency specification used to select
        /// parts.  This is independent of the actual cross over frequency of the design as it is running
        /// because this frequency will be adjusted during control loop design after selection.
        /// 
        /// This design utilizes a different calculation method than the underlying base class, where the 
        /// cross over frequency is a function of the swithcing frequency not the input target from the user.
        /// </summary>
        protected override double CalculateFrequencyCrossOverTarget(double SwitchingFreq)
        {
            // The crossover is a fraction of fs, capped at 70 kHz. For example, 550 kHz × 0.2 =
            // 110 kHz is capped to 70 kHz.
            double toreturn = SwitchingFreq * KagrSpec;
            if (toreturn > 70000)
            {
                toreturn = 70000;
            }
            // Writes back the effective ratio after the cap, e.g. 70000 / 550000 ≈ 0.127, so later
            // uses of KagrSpec match the capped crossover.
            _KagrSpec = toreturn / SwitchingFreq;
            return toreturn;
        }
        /// <summary>
        /// This function when called determines the design for the purpose of analysis and 
        /// calculation which configuration of the sync pin is desired and sets a property of the
        /// design for easy use later.  Each configuration represents an internally hardwired
        /// specific frequency.
        /// </summary>
        protected void AnalysisCalculateFreqSwitchingSetting()
        {
            
            // Uses exact matching like the timing resistor sizing. Any other frequency is treated
            // as externally programmed.
            if (this._DesignSpecToUse.FrequencySwitching == 350000)
            {
                FreqSetting = SwitchingFreqSetting.internal350Khz;
            }
            else if (this._DesignSpecToUse.FrequencySwitching == 550000)
            {
                FreqSetting = SwitchingFreqSetting.internal550Khz;
            }
            else
            {
                FreqSetting = SwitchingFreqSetting.externallyProgrammed;
            }
        }
        /// <summary>
        /// This function is used to configure the position of any graphics elements within
        /// any schematic that is associated with this design.  Many of these schematics will 
        /// not have pictures or other graphics such as traces.  In those cases, this function
        /// becomes a virtual method, and will be appropriately ignored.  If a specific design needs
        /// to add (or remove as well if needed) special graphics to it's schematic for a particular situation
        /// or configuration, then that functionality must be implemented here as an overriden method from the base
        /// design class in order to function correctly.  Graphics that are a function of a parts existence are automatically
        /// handled within the base class and do not need to be handled within this function for the child class.
        /// 
        /// Typically this function is called before any required schematic update (following the dropping or removal (deleting)
        /// of a part as part of the design wizard.
        /// </summary>
        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            // Each of the three blocks below checks for a null socket and a null component first.
            // A missing socket or part skips that trace silently.
            Socket optionalLine = Channels.getSocket(0, ElementRoles.Option1);
            if ((optionalLine != null))
            {
                if (optionalLine.Component != null)
                {
                    // The trace is added only while the line is visible, which happens when fs is
                    // exactly 550 kHz.
                    if (optionalLine.Component.isVisible)
                    {
                        //add the picture to connect vin to the fsel pin
                        this.SchematicElementsAddNewPicture("FSELTrace");
                    }
                }
            }
            //add/remove the Slow Start Trace
            optionalLine = Channels.getSocket(0, ElementRoles.CapacitorSlowStart);

            if ((optionalLine != null))
            {
                if (optionalLine.Component != null)
                {
                    // An empty slow-start part has both its label and its picture removed. For the
                    // timing resistor below, only the label is removed.
                    if (optionalLine.Component.isEmpty())
                    {
                        // Remove the value label
                        this.SchematicNameValueLabelRemove(0, ElementRoles.CapacitorSlowStart);
                        // remove Element Picture
                        this.SchematicPictureElementRemovePicturesBasedOnElementRole(0, ElementRoles.CapacitorSlowStart);
                    }
                    else
                    {
                        //add the picture if needed for slow start
                        this.SchematicElementsAddNewPicture("SSTrace");
                    }
                }
            }
            //add/remove the resistor timing trace if R4 is not DNP
            optionalLine = Channels.getSocket(0, ElementRoles.ResistorTiming);
            if ((optionalLine != null))
            {
                if (optionalLine.Component != null)
                {
                    if (optionalLine.Component.isEmpty())
                    {
                        // Remove the value label
                        this.SchematicNameValueLabelRemove(0, ElementRoles.ResistorTiming);
                    }
                    else
                    {
                        //add the picture if needed for the timing resistor
                        this.SchematicElementsAddNewPicture("RTResistorOn");
                    }
                }
            }
        }

    }
}
