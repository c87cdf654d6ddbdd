using System;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.CustomMessages;

using SwitcherPro.BusinessLayer.AnalogCalculations;
using SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInductor;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;

using SwitcherPro2008.DataSets;


namespace SwitcherPro.BusinessLayer.LoPwrDCParts
{
    public class DesignTPS61087 : DesignBoost
    {
        #region Member Variables
        /// <summary>
        /// Positions (in the U1ChannelSockets.vb class module) of elements
        /// </summary>
        public enum ElementPositions
        {
            Controller = 0,
            CapInputHighFreq = 1,
            CapByPass = 2,
            Inductor = 3,
            DiodeRectifier = 4,
            CapSoftStart = 5,
            CapCompC7 = 6,
            ResCompR3 = 7,
            CapCompC6 = 8,
            ResDividerOutputTop = 9,
            ResDividerOutputBottom = 10,
            CapOutBulk = 11
        }
        /// <summary>
        /// Declared order sets the values 0 through 11, matching ElementPositions one to one.
        /// Reordering either enum breaks GetDefaultRefDesByPosition.
        /// </summary>
        public enum DefaultRefDes
        {
            //Must be compatible with ElementPositions above
            U1,
            C1,
            C3,
            L1,
            D1,
            C4,
            C7,
            R3,
            C6,
            R1,
            R2,
            C2
        }
        #endregion

        #region Constructor
        public DesignTPS61087()
        {
            //First Set the Behaviors Needed by the base class (from DesignBoost) to run
            RMSCurrentInductorCalculation = new RMSCurrentInductorCalculation40210();
            GateVoltageBehaviorHighSide = new GateVoltageIsVin(0);     //will be set inside the Design Process
            GateVoltageBehaviorLowSide = new GateVoltageIsVin(0);      //will be set inside the Design Process
            CustomMessagesBehavior = new CustomMessagesTPS61087();
            // A null top resistor target means the external divider resistor is not loaded by
            // default.
            ResistorDividerTopValueDefault = null;                  //none - Extrenal resistor no loaded by default
            ResistorDividerBotValueDefault = 18000;

            //Now Continue with rest of constructors code.
            //Load Schematic
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter TableAdapterSchematics = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            int? tmpSchID = 0;
            // The schematic ID comes back through the ref parameter. The cast throws if no
            // schematic row sets it to a value.
            TableAdapterSchematics.GetDataByBasePartReference("TPS61087", ref tmpSchID);
            _SchematicID = (int)tmpSchID;
            LoadSchematicXamlFile();

            // Default design inputs are used when the user has not overridden a value. The 1.2 MHz
            // frequency here matches one of the two frequencies DesignInputChecks allows.
            SwitcherPro.BusinessLayer.Design.DesignInput tmpDesignSpec = new SwitcherPro.BusinessLayer.Design.DesignInput(
               1,                                               //NumOfChannels
               DesignPriorities.Efficiency,                     //DesignPriorities theDesignPriorities -- MAximize Soft Start in "Lo pwr values"
               ElementTypes.CapCeramic,               //ElementTypes theElementTypeForSelecting,
               false,                                           //bool isUserOverridingToleranceOfCout,
               true,                                            //PowerGood
               true,                                            //Feed forward
               true,                                           //bool SoftStartNeeded,
               0.01238,                                         //double IdealSoftStart,
               true,                                          //bool adjVoltageBias,
               25,                                              //DiodeBlockingVoltageSafetyOffset
               1200000,                                         //SwitchingFrequency in Hz
               ControllerApplicationTypes.Simple,
               0.0                                              //CinForSchematicValue
               );

            //define Specs for Channel 1
            SwitcherPro.BusinessLayer.Design.DesignInputChannel tmpChannelSpec =
                new SwitcherPro.BusinessLayer.Design.DesignInputChannel(
                15,                                            //VoutMax,
                2.5,                                             //VoutMin,
                6,                                              //VinMax,
                0.5,                                            //VinMin,
                0.001,                                            //IoutMax,
                4,                                              //Min Allowed Ipk_coil threshold
                1.353,                                          //ControllerPeakCoilCurrent: 2.178 for 2MHz, 1.353 for 1.2 MHz, 1.57 for 1MHz
                1.57,                                           //MosfetPeakCoilCurrent   : 2 for 2Mhz    , 1.57  for 1.2 MHz, 1.65 1MHz
                10,                                             //MosFet Rdson mOhms,   
                4,                                              //Fall Time for MosFet (ns)
                10,                                             //Rise Time of MosFet (ns)
                60,                                             //Undervoltage Lockout (FOR FUTURE)
                0.0                                          //UserOverideVout
                );
            // The channel spec must be set on the input before it is stored as the default.
            tmpDesignSpec.SetChannel(0, tmpChannelSpec);

            _DesignSpecDefaults = tmpDesignSpec;
        }
        #endregion

        #region Abstract Methods Overriding

        /// <summary>
        /// Use the appropriate RMSCurrentInductorCalculation Calculation object to compute the correct RMS Current in Inductor at Given conditions
        /// </summary>
        /// <param name="channelNum">From 0 to number of Channels - 1</param>
        /// <returns>Result for the calculation by the specific calculation object</returns>
        protected override double CalculateRMSCurrentForInductorVinMax(int channelNum)
        {
            DesignInput tmpUsedSpec = _DesignSpecToUse;
            DesignInputChannel channel = tmpUsedSpec.GetChannel(channelNum);

            // The channel retrieved above is not used, and the computation is left to the RMS
            // calculation object chosen in the constructor.
            return RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMax(tmpUsedSpec, _DesignCalcs, Channels, channelNum);
        }
        /// <summary>
        /// Use the appropriate RMSCurrentInductorCalculation Calculation object to compute the correct RMS Current in Inductor at Given conditions
        /// </summary>
        /// <param name="channelNum">From 0 to number of Channels - 1</param>
        /// <returns>Result for the calculation by the specific calculation object</returns>
        protected override double CalculateRMSCurrentForInductorVinMin(int channelNum)
        {
            DesignInput tmpUsedSpec = _DesignSpecToUse;
            DesignInputChannel channel = tmpUsedSpec.GetChannel(channelNum);

            return RMSCurrentInductorCalculation.CalculateRMSCurrentForInductorVinMin(tmpUsedSpec, _DesignCalcs, Channels, channelNum);
        }



        /// <summary>
        /// Used to interface between Designs and Database
        /// </summary>
        /// <param name="ChannelNum">From 0 to NumOfChannels-1</param>
        /// <param name="Role">From ElementRoles Enumeration</param>
        /// <returns>Position within SwitcherProVDBDS.UnitsPositions table</returns>
        public override int GetPartPositionByRole(int ChannelNum, ElementRoles Role)
        {
            // The channel number is ignored: there is one channel, so roles map to fixed
            // positions. An unmapped role gives -1.
            int returnResult;
            switch (Role)
            {
                case ElementRoles.Controller:
                    returnResult = (int)ElementPositions.Controller;
                    break;
                case ElementRoles.CapacitorInHighFreq:
                    returnResult = (int)ElementPositions.CapInputHighFreq;
                    break;
                case ElementRoles.CapacitorByPass:
                    returnResult = (int)ElementPositions.CapByPass;
                    break;
                case ElementRoles.Inductor:
                    returnResult = (int)ElementPositions.Inductor;
                    break;
                case ElementRoles.DiodeRectifier:
                    returnResult = (int)ElementPositions.DiodeRectifier;
                    break;
                case ElementRoles.CapacitorSlowStart:
                    returnResult = (int)ElementPositions.CapSoftStart;
                    break;
                case ElementRoles.CapacitorCompC6:
                    returnResult = (int)ElementPositions.CapCompC6;
                    break;
                case ElementRoles.ResistorCompR3:
                    returnResult = (int)ElementPositions.ResCompR3;
                    break;
                case ElementRoles.CapacitorCompC7:
                    returnResult = (int)ElementPositions.CapCompC7;
                    break;
                case ElementRoles.ResistorCompTopDivider:
                    returnResult = (int)ElementPositions.ResDividerOutputTop;
                    break;
                case ElementRoles.ResistorCompBotDivider:
                    returnResult = (int)ElementPositions.ResDividerOutputBottom;
                    break;
                case ElementRoles.CapacitorOutBulk:
                    returnResult = (int)ElementPositions.CapOutBulk;
                    break;
                default:
                    returnResult = -1;
                    break;
            }
            return returnResult;
        }

        /// <summary>
        /// Used to interface between Designs and Database
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        public override ElementRoles GetRoleByPartPosition(int Pos)
        {
            ElementRoles theRole;
            ElementPositions elementPos;

            //verify element type is defined
            try
            {
                // Casting an int to an enum never throws, so this catch never runs. Undefined
                // positions reach the default case of the switch instead.
                elementPos = (ElementPositions)Pos;
            }
            catch
            {
                return ElementRoles.RoleNotDefined;
            }
            theRole = ElementRoles.RoleNotDefined;
            switch (elementPos)
            {
                case ElementPositions.Controller:
                    theRole = ElementRoles.Controller;
                    break;
                case ElementPositions.CapInputHighFreq:
                    theRole = ElementRoles.CapacitorInHighFreq;
                    break;
                case ElementPositions.CapByPass:
                    theRole = ElementRoles.CapacitorByPass;
                    break;
                case ElementPositions.Inductor:
                    theRole = ElementRoles.Inductor;
                    break;
                case ElementPositions.DiodeRectifier:
                    theRole = ElementRoles.DiodeRectifier;
                    break;
                case ElementPositions.CapSoftStart:
                    theRole = ElementRoles.CapacitorSlowStart;
                    break;
                case ElementPositions.CapCompC6:
                    theRole = ElementRoles.CapacitorCompC6;
                    break;
                case ElementPositions.ResCompR3:
                    theRole = ElementRoles.ResistorCompR3;
                    break;
                case ElementPositions.CapCompC7:
                    theRole = ElementRoles.CapacitorCompC7;
                    break;
                case ElementPositions.ResDividerOutputTop:
                    theRole = ElementRoles.ResistorCompTopDivider;
                    break;
                case ElementPositions.ResDividerOutputBottom:
                    theRole = ElementRoles.ResistorCompBotDivider;
                    break;
                case ElementPositions.CapOutBulk:
                    theRole = ElementRoles.CapacitorOutBulk;
                    break;
                default:
                    theRole = ElementRoles.RoleNotDefined;
                    break;
            }
            return theRole;
        }

        /// <summary>
        /// Provides a default reference designator for each element
        /// </summary>
        /// <param name="Position">The position to find the position at.</param>
        /// <returns>the Default reference designator</returns>
        public override string GetDefaultRefDesByPosition(int Position)
        {
            // Position indexes the designator enum, so both enums must keep the same order. For
            // example, position 5 (CapSoftStart) maps to C4.
            if (System.Enum.IsDefined(typeof(DefaultRefDes), Position)) return ((DefaultRefDes)Position).ToString();
            return "NoRefDes";
        }

        /// <summary>
        /// Provides the elements' enumeration in a designs so the controller can use it to fill data in.
        /// </summary>
        /// <returns>Returns an array with each element of the enumeration</returns>
        public override Array GetElementPositionsEnumerationArray()
        {
            return Enum.GetValues(typeof(ElementPositions));
        }

        /// <summary>
        /// Does the position passed correspond to a read only socket?
        /// </summary>
        /// <param name="Pos">Position to query</param>
        /// <returns></returns>
        public override bool GetSocketReadOnlyInfoByPosition(int Pos)
        {
            bool ReadOnly = false;
            // Every position except Controller, including undefined ones, is editable.
            ElementPositions myElementPositions = (ElementPositions)Pos;
            switch (myElementPositions)
            {
                case ElementPositions.Controller:
                    ReadOnly = true;
                    break;
                default:
                    ReadOnly = false;
                    break;
            }
            return ReadOnly;
        }

        /// <summary>
        /// For Interface to User
        /// </summary>
        /// <param name="Pos">To Determine the Socket Type**</param>
        /// <returns></returns>
        public override SocketTypes GetSocketTypeByPosition(int Pos)
        {
            ElementPositions elementPos;
            SocketTypes returnSocketType;
            //verify element type is defined
            try
            {
                elementPos = (ElementPositions)Pos;
            }
            catch
            {
                return SocketTypes.NotDefined;
            }
            returnSocketType = SocketTypes.NotDefined;
            switch (elementPos)
            {
                // The bottom divider is a design-only divider socket. The top divider is grouped
                // with the compensation parts.
                case ElementPositions.ResDividerOutputBottom:
                    //used for design only
                    returnSocketType = SocketTypes.OuputVoltageDivider;
                    break;
                case ElementPositions.CapCompC7:
                case ElementPositions.ResCompR3:
                case ElementPositions.CapCompC6:
                case ElementPositions.ResDividerOutputTop:
                    returnSocketType = SocketTypes.Compensation;
                    break;
                case ElementPositions.CapByPass:
                    returnSocketType = SocketTypes.OnlyLabelCanBeChanged;
                    break;
                default:
                    returnSocketType = SocketTypes.Normal;
                    break;

            }
            return returnSocketType;
        }

        /// <summary>
        ///This function selects elements for a specific channel.
        ///It is designed to be used specifically after the spec has been changed
        /// </summary>
        /// <param name="theInputsSpec">contains the specs for the design you want to update</param>
        /// <param name="ChannelNum">Channel number, from 0 to this.NumOfChannels-1</param>
        /// <param name="thePrefs">The preference to Calculate (if an empty object is passed then no preferences were set)</param>
        /// <returns>Returns a feedback message that is not meaningfull yet (it will have information in the future).</returns>
        protected override OperationResult CalculateSpecForCompensationSelection(DesignInput theInputsSpec, int ChannelNum, DesignPreference thePrefs)
        {
            // The returned channel is discarded, so this call only has an effect if GetChannel
            // rejects a bad index.
            theInputsSpec.GetChannel(ChannelNum);
            double tmpValue;
            Socket tmpSocket;   //used to store values in before updating object's variable


            //use Gain and Phase object
            GainPhaseCalculatorTPS61087 gainPhaseTPS61087 = (GainPhaseCalculatorTPS61087)RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            gainPhaseTPS61087.CalcType2CompensationValuesForNewDesign();

            // The R3 value is rounded down to a standard value, and C6 and C7 are rounded down the
            // same way. The what-if path below rounds these to the closest value instead.
            tmpValue = DesignCalculations.FindStandardValueResistor(gainPhaseTPS61087.R3, StandardValueOptions.FindSmaller);
            tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            tmpSocket.Target.ValueMax = tmpValue;
            tmpSocket.Target.WattageMax = Resistor.SixteenthWatt;      //wattage rating

            tmpValue = gainPhaseTPS61087.C6;
            tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            tmpSocket.Target.ValueMax = tmpValue;
            tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tmpSocket.Target.ValueMax, StandardValueOptions.FindSmaller); //Test if same as described above
            tmpSocket.Target.VoltageMax = 16;          //voltage rating

            tmpValue = gainPhaseTPS61087.C7;
            tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            tmpSocket.Target.ValueMax = tmpValue;
            tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tmpSocket.Target.ValueMax, StandardValueOptions.FindSmaller); //Test if same as described above
            tmpSocket.Target.VoltageMax = 16;          //voltage rating

            return new OperationResult(true, "\nCompensation Calculation Complete.");
        }

        /// <summary>
        /// This Calculates the target for the Soft Start capacitor.
        /// Does not select any part
        /// </summary>
        /// <param name="ChannelNum">Which Channel to Calculate</param>
        /// <returns></returns>
        protected override OperationResult CalculateSpecForSlowStartComponentSelection(int ChannelNum)
        {
            Socket tmpSocket;
            //Reference Voltage
            double Vref = _Controller.Vref;
            //Soft Start Time
            double tssSeconds = _DesignSpecDefaults.SoftStartTime;
            // A user soft-start time given in microseconds is converted to seconds, for example
            // 12380 us * 1e-6 = 0.01238 s. A null or non-positive user value falls back to the
            // spec in use, then to the default.
            if (_DesignSpecUserInput.SoftStartTime != null && _DesignSpecUserInput.SoftStartTime > 0)
            {
                tssSeconds = (double)(_DesignSpecUserInput.SoftStartTime * Math.Pow(10, -6)); //SoftStartTime is set in microseconds, but we need in seconds
            }
            else
            {
                if (_DesignSpecToUse.SoftStartTime > 0)
                {
                    tssSeconds = _DesignSpecToUse.SoftStartTime;
                }
            }
            //Charging Current
            double Iss = 10 * Math.Pow(10, -6); // 10uA
            //Formula:
            double valueCss = Iss * tssSeconds / Vref; //The answer will be in Farads

            tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorSlowStart);
            tmpSocket.Target.ValueMax = valueCss;
            tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tmpSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            tmpSocket.Target.VoltageMax = 6.3; //Voltage Rating

            return new OperationResult(true, "Slow Start Component values Calculated.");
        }

        protected override double AnalysisCalculateSoftStartNom()
        {
            // Tss (s) = Css (F) * Vref (V) / Iss (A)
            double Vref = _Controller.Vref;
            double Iss = 10 * Math.Pow(10, -6); // 10uA
            double Css = ((SwitcherPro.BusinessLayer.Design.Capacitor)Channels.getSocketComponent(0, ElementRoles.CapacitorSlowStart)).Value;

            // The inverse of the soft-start sizing formula, Tss = Css * Vref / Iss. It always
            // reads channel 0, whatever channel was sized.
            return Css * Vref / Iss;
        }

        /// <summary>
        /// Selects the ByPass capacitor for the channel
        /// </summary>
        /// <param name="ChannelNum">Channel Number, Zero Based</param>
        /// <returns></returns>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult feedBackResult = new OperationResult(true, "\nDecouple Routine Started.");

            OperationResult tmpResult;
            // This value is passed as the voltage argument for the bypass capacitor. The 16 V next
            // to it is the rating passed to the same call.
            double vin = System.Math.Pow(10, -6);
            ToleranceSpecifications vinTolerance = ToleranceSpecifications.OnePercent;

            double vc_tmp = 16;

            tmpResult = SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorByPass, vin, vc_tmp, vinTolerance);
            if (tmpResult.Success == false)
            {
                // On failure, the selection messages are appended to the start message and
                // returned, so the completion messages are not added.
                return feedBackResult += tmpResult;
            }
            feedBackResult.AddToUserMessage("Capacitor ByPass  Selected.");

            feedBackResult.AddToUserMessage("Standard Parts Selection Complete.");

            return feedBackResult;
        }

        protected override void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
        {
            // The high-frequency picture is shown when the user gave no frequency, or when the
            // frequency in use is 1.2 MHz. Any other frequency, which after the input checks means
            // 650 kHz, shows the low-frequency picture.
            if ((_DesignSpecUserInput.FrequencySwitching == null) || _DesignSpecToUse.FrequencySwitching == 1200000)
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

        public override OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum, SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTable FreqTable)
        {
            SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes frequencyType;
            double val;
            GainPhaseCalculator gainPhaseTMP = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            for (int rowLoop = 0; rowLoop < FreqTable.Rows.Count; rowLoop++)
            {
                // The FrequencyType and Value cells are parsed with the invariant culture, so the
                // values must be written in invariant format. A cell that does not parse throws a
                // FormatException.
                frequencyType = (SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes)int.Parse(FreqTable.Rows[rowLoop]["FrequencyType"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                val = double.Parse(Convert.ToString(FreqTable.Rows[rowLoop]["Value"], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);

                // Rows of Unknown type, or of any type other than FirstPole, FirstZero or
                // FreqIntCrossOver, leave the calculator unchanged.
                if (frequencyType != SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.NotDefined)
                {
                    if (frequencyType == SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FirstPole)
                        gainPhaseTMP.Fp1 = val;
                    else if (frequencyType == SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FirstZero)
                        gainPhaseTMP.Fz1 = val;
                    else if (frequencyType == SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FreqIntCrossOver)
                        gainPhaseTMP.Fint = val;
                }
            }
            gainPhaseTMP.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();

            //Apply Values to Design
            Socket tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            // The top divider takes the raw computed R1 with no standard-value rounding. R2 is
            // rounded down to a standard value or equal.
            tmpSocket.Target.ValueMax = gainPhaseTMP.R1;
            tmpSocket.Target.WattageMax = Resistor.SixteenthWatt;      //wattage rating

            tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            tmpSocket.Target.ValueMax = gainPhaseTMP.R2;
            tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(tmpSocket.Target.ValueMax, StandardValueOptions.FindSmallerOrEqual);
            tmpSocket.Target.WattageMax = Resistor.SixteenthWatt;      //wattage rating

            tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            tmpSocket.Target.ValueMax = gainPhaseTMP.R3;
            tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueResistor(tmpSocket.Target.ValueMax, StandardValueOptions.FindClosest);
            tmpSocket.Target.WattageMax = Resistor.SixteenthWatt;      //wattage rating

            tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            tmpSocket.Target.ValueMax = gainPhaseTMP.C6;
            tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tmpSocket.Target.ValueMax, StandardValueOptions.FindClosest); //Test if same as described above
            tmpSocket.Target.VoltageMax = 16;          //voltage rating

            tmpSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            tmpSocket.Target.ValueMax = gainPhaseTMP.C7;
            tmpSocket.Target.ValueMax = DesignCalculations.FindStandardValueCapacitor(tmpSocket.Target.ValueMax, StandardValueOptions.FindClosest); //Test if same as described above
            tmpSocket.Target.VoltageMax = 16;          //voltage rating

            // Component selection runs after all socket targets are set, so it sees the new
            // targets.
            SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);
            return new OperationResult(true, "Frequency Values Loaded into design.");
        }

        public override OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTable FreqTable)
        {
            // The table is cleared first, so each call leaves exactly the two rows below, First
            // Zero and First Pole.
            FreqTable.Rows.Clear();
            System.Data.DataRow tmpRow;
            GainPhaseCalculator gainPhaseTMP = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

            // A socket without a component keeps the calculator's populated value, so poles and
            // zeroes come from a mix of placed parts and computed values.
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider) != null)
            {
                gainPhaseTMP.R1 = ((SwitcherPro.BusinessLayer.Design.Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value;
            }
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider) != null)
            {
                gainPhaseTMP.R2 = ((SwitcherPro.BusinessLayer.Design.Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value;
            }
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3) != null)
            {
                gainPhaseTMP.R3 = ((SwitcherPro.BusinessLayer.Design.Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompR3)).Value;
            }
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6) != null)
            {
                gainPhaseTMP.C6 = ((SwitcherPro.BusinessLayer.Design.Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC6)).Value;
            }
            if (Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7) != null)
            {
                gainPhaseTMP.C7 = ((SwitcherPro.BusinessLayer.Design.Capacitor)Channels.getSocketComponent(ChannelNum, ElementRoles.CapacitorCompC7)).Value;
            }
            gainPhaseTMP.CalcPolesNZeroesType2BasedOnComponents();

            tmpRow = FreqTable.NewRow();
            tmpRow["FrequencyType"] = (int)SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FirstZero;
            tmpRow["Name"] = "First Zero";
            // Frequencies are rounded to whole hertz for display.
            tmpRow["Value"] = Math.Round(gainPhaseTMP.Fz1);
            tmpRow["Units"] = "Hz";
            FreqTable.Rows.Add(tmpRow);

            tmpRow = FreqTable.NewRow();
            tmpRow["FrequencyType"] = (int)SwitcherPro.BusinessLayer.Design.DesignEngine.FrequencyTypes.FirstPole;
            tmpRow["Name"] = "First Pole";
            tmpRow["Value"] = Math.Round(gainPhaseTMP.Fp1);
            tmpRow["Units"] = "Hz";
            FreqTable.Rows.Add(tmpRow);

            // Only the Value column stays editable. Those edits come back in through
            // SetDesignCompensationComponentsFromFrequenciesTable.
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;
            return new OperationResult(true, "Compensation Frequencies Loaded.");
        }

        #endregion

        protected override OperationResult DesignInputChecks()
        {
            OperationResult tmpOperationResult;
            OperationResult feedBackOptions = new OperationResult(true, "");
            // The base checks run first, and their failing result is returned unchanged, so the
            // device limits below never override a base failure.
            tmpOperationResult = base.DesignInputChecks();
            if (!tmpOperationResult.Success)// if we have a bad result then return without continuing
            {
                return tmpOperationResult;
            }

            double isw;
            DesignInput designSpec = _DesignSpecToUse;
            SwitcherPro.BusinessLayer.Design.DesignInputChannel theChannel = designSpec.GetChannel(0);
            // Switch current estimate with a 10% margin: Iout * Vout / VinMin * 1.1. With the
            // defaults, 0.001 A * 15 V / 0.5 V * 1.1 gives 0.033 A, well under the 3.2 A limit.
            isw = 1.1 * theChannel.IoutMax * theChannel.Vout / theChannel.VinMin;

            double iswLimit = 3.2;
            // The part number is matched exactly, so only the "TPS61085" controller gets the lower
            // 2 A limit and every other controller keeps 3.2 A.
            if (_Controller.PartNumber == "TPS61085")
            {
                // 2 A peak input current
                iswLimit = 2;
            }

            if (isw > iswLimit)
            {
                feedBackOptions.Success = false;
                feedBackOptions.UserMessage = "Switch current " + isw + "A is higher than datasheet specification (" + iswLimit + "A) for the device. " +
                    "Please lower your Iout and VoutMax or increase VinMin";
                return feedBackOptions;
            }

            // Only 650000 and 1200000 Hz pass this check. CalculateInductorTargetValue and the
            // schematic picture choice rely on these being the only two values.
            if (_DesignSpecToUse.FrequencySwitching != 650000 &&
                _DesignSpecToUse.FrequencySwitching != 1200000)
            {
                feedBackOptions.Success = false;
                feedBackOptions.UserMessage = "Incorrect switching frequency. According to the datasheet this device works " +
                    "only at 650kHz or 1200kHz";
                return feedBackOptions;
            }

            return feedBackOptions;
        }

        protected override double CalculateInductorTargetValue(int ChannelNum, double IoutToUse)
        {
            // A 3 uH target for 1.2 MHz and 6 uH for 650 kHz. IoutToUse is not used, so the target
            // depends only on the switching frequency.
            double tmpResult = 3e-6;

            if (_DesignSpecToUse.FrequencySwitching == 650000)
            {
                tmpResult = 6e-6;
            }

            return tmpResult;
        }

        /// <summary>
        /// Always reports success, so no minimum input voltage check is done for this design.
        /// </summary>
        protected override OperationResult CheckMinimumVin(int ChannelNum)
        {
            return new OperationResult(true, "Vin check completed successfully");
        }
    }
}
