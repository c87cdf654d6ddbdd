using System;
using System.Linq;
using System.Globalization;

using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;


namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Selects an inductor from the database that satifies the criteria laid out 
    /// in the input.
    /// </summary>
    /// 
    /// <remarks>
    /// The information from the design input object (such as Vin, Vout, Iout...)
    /// are used to select an inductor.
    /// The DCR of the inductor is the criterion that matters most for finding the 
    /// inductor.  The  max MOSFET resistance parameter is used to calculate a
    /// maximum inductor voltage drop.
    /// If an initial inductor selection fails, the selection criteria is slightly
    /// relaxed.
    /// The selector gives preference to exact inductance values at first.  If no
    /// inductor is found, the selector then tries standard inductance values. In addition,
    /// the exact inductance algorithm also allows for a larger inductor value just in
    /// case an exact inductor value could not be found.  If the selector cannot find an 
    /// inductor based on the exact inductance criteria, the algorithm then tries to 
    /// calculate the minimum required inductance and finds the next largest standard 
    /// value from there.
    /// </remarks> 
    /// 
    internal class DatabaseInductorSelector
    {

        #region constants
        /// <summary>
        /// Upper bound on inductance for the selector; it is validated as non-negative but not used
        /// to filter the database query.
        /// </summary>
        private const Double DEFAULT_MAX_INDUCTOR_VALUE = 0.35e-3;   //350uH
        /// <summary>
        /// Kept as the upper bound on acceptable inductor DCR; only checked for being non-negative
        /// here.
        /// </summary>
        private const Double ZERO_CURRENT_INDUCTOR_DCR = 100.0;  //Ohms

        /// <summary>
        /// Max Unknown Rdson Fet.
        /// </summary>
        /// <remarks>
        /// Designs that do not have max fet Rdson available
        /// can still have a max inductor DCR calculated.  This is the
        /// value used to calculate the DCR.  For some very low duty 
        /// cycle designs this value may need to be increased.
        /// </remarks> 
        private const Double DEFAULT_MAX_UNKNOWN_FET_RDSON = 0.100; //Ohms

        /// <summary>
        /// Min Unknown Rdson Fet.
        /// </summary>
        /// <remarks>
        /// If can calculate a min Rdson for the FET, which is the input voltage - the
        /// output voltage divided by the max output current, however we also 
        /// want to know the Rdson in the case that there is not enough 
        /// voltage drop across the inductor such that there is no Rdson 
        /// calculation available.  For applications where the inductor voltage drop
        /// would be smaller, such as dual synchronous buck applications with low input
        /// voltage, this constant may be decreased.
        /// </remarks> 
        private const Double DEFAULT_MIN_UNKNOWN_FET_RDSON = 0.00025;

        /// <summary>
        /// Floor for the loosened saturation-current upper limit in the first query, so a tiny
        /// target current still yields a usable search window.
        /// </summary>
        private const Double DEFAULT_MIN_SAT_CURRENT = 0.5;  //Amps
        private const Double DEFAULT_MIN_RMS_CURRENT = 0.5;  //Amps
        /// <summary>
        /// With 10 steps, an Rdson range of 0.1 to 0.00025 Ohm is walked down in steps of about
        /// 0.00998 Ohm, each step leaving more headroom for inductor DCR.
        /// </summary>
        private const int FET_RDSON_STEPS = 10; // divide the Rdson range into this many steps.
        #endregion
        
        #region constructors and other member variables
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inputSpec">Design input.</param>
        /// <param name="calculationsForSelection">Calculations needed for selecting an inductor.</param>
        /// <param name="channels">Element channels.</param>
        /// <remarks>Defaults are used for maximum Rdson and minimum Rdson of the output high 
        /// side FET and several other algorithm parameters including the maximum inductor
        /// DCR value. </remarks>
        public DatabaseInductorSelector(DesignInput inputSpec,
                                        DesignCalculations calculationsForSelection,
                                        ElementChannels channels)
        {
            this._inputSpec = inputSpec;
            this._calculationsForSelection = calculationsForSelection;
            this._channels = channels;
            this._minFetRdson = DEFAULT_MIN_UNKNOWN_FET_RDSON;
            this._maxFetRdson = DEFAULT_MAX_UNKNOWN_FET_RDSON;
            this._maxInductorValue = DEFAULT_MAX_INDUCTOR_VALUE;
            this._zeroCurrentInductorDcr = ZERO_CURRENT_INDUCTOR_DCR;
            this._defaultMinRmsCurrent = DEFAULT_MIN_RMS_CURRENT;
            this._defaultMinSatCurrent = DEFAULT_MIN_SAT_CURRENT;
            this._callerProvidedRdson = false;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inputSpec">Design input.</param>
        /// <param name="calculationsForSelection">Calculations needed for selecting an inductor.</param>
        /// <param name="channels">Element channels.</param>
        /// <param name="upperFETRdson">Rdson of the upper fet.</param>
        /// <remarks>Defaults are used for maximum Rdson and minimum Rdson of the output high 
        /// side FET and several other algorithm parameters including the maximum inductor
        /// DCR value.</remarks>
        public DatabaseInductorSelector(DesignInput inputSpec,
                                        DesignCalculations calculationsForSelection,
                                        ElementChannels channels,
                                        Double upperFETRdson)
        {
            // This constructor leaves the inductance, DCR, saturation and RMS limits at zero, so
            // the floors applied in FindInductor become zero.
            this._inputSpec = inputSpec;
            this._calculationsForSelection = calculationsForSelection;
            this._channels = channels;
            this._maxFetRdson = upperFETRdson;
            // Min equals max, so the Rdson step delta is zero and SelectInductor tries exactly one
            // Rdson.
            this._minFetRdson = upperFETRdson;
            this._callerProvidedRdson = true;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inputSpec">Design input.</param>
        /// <param name="calculationsForSelection">Calculations needed for selecting an inductor.</param>
        /// <param name="channels">Element channels.</param>
        /// <param name="maxFetRdson">Max Rdson of the upper fet.</param>
        /// <param name="minFetRdson">Min Rdson of upper fet.</param>
        /// <param name="maxInductorValue">Maximum acceptable inductor value.</param>
        /// <param name="zeroCurrentInductorDcr">Upper bound on acceptable inductor DCR.</param>
        /// <param name="defaultMinSatCurrent">Minimum saturation current rating of inductor.</param>
        /// <param name="defaultMinRmsCurrent">Minimum RMS current rating of inductor.</param>
        /// <remarks>
        /// Maximum and minimum upper FET Rdson is needed to decide what the maximum inductor
        /// DCR will be.  The zero current inductor DCR parameter can generally be set to infinity.</remarks> 
        public DatabaseInductorSelector(DesignInput inputSpec,
                                        DesignCalculations calculationsForSelection,
                                        ElementChannels channels,
                                        Double maxFetRdson,
                                        Double minFetRdson,
                                        Double maxInductorValue,
                                        Double zeroCurrentInductorDcr,
                                        Double defaultMinSatCurrent,
                                        Double defaultMinRmsCurrent)
        {
            this._inputSpec = inputSpec;
            this._calculationsForSelection = calculationsForSelection;
            this._channels = channels;
            this._maxFetRdson = maxFetRdson;
            this._minFetRdson = minFetRdson;
            this._maxInductorValue = maxInductorValue;
            this._zeroCurrentInductorDcr = zeroCurrentInductorDcr;
            this._defaultMinSatCurrent = defaultMinSatCurrent;
            this._defaultMinRmsCurrent = defaultMinRmsCurrent;
            this._callerProvidedRdson = false;
        }
        #endregion

        /// <summary>
        /// Main method for selecting an inductor.
        /// selects the best inductor based on priorities (size, cost, or efficiency)
        /// channelNum in begins with 0 for channel 1.
        /// </summary>
        ///<param name="channelNum">Number representing the output voltage channel to select the inductor for.</param>
        /// <returns>
        /// True when inductor found.  False when inductor not found or other error.
        /// </returns>
        public OperationResult SelectInductor(int channelNum)
        {
            // Validation accumulates every failing check into one message rather than stopping at
            // the first.
            OperationResult operationResultOut = ValidateInputs();
            if (!operationResultOut.Success)
            {
                return operationResultOut;
            }
            Socket socket = this._channels.getSocket(channelNum, ElementRoles.Inductor);
            DesignInputChannel channel = this._inputSpec.GetChannel(channelNum);
            if (socket == null || channel == null)
            {
                operationResultOut.Success = false;
                operationResultOut.UserMessage = ERROR_STR2;
                return operationResultOut;
            }
            double vout = this._inputSpec.GetChannel(channelNum).Vout;
            double vin = this._inputSpec.GetChannel(channelNum).VinMin;
            double Iout = this._inputSpec.GetChannel(channelNum).IoutMax;

            double upperFetRdson = this._maxFetRdson;
            
            
            // Iout is a divisor in the Rdson and DCR formulas, so zero or negative current must
            // stop here.
            if (Iout <= 0)
            {
                operationResultOut.Success = false;
                operationResultOut.UserMessage = ERROR_STR4;
                return operationResultOut;
            }

            // A caller-provided Rdson is used as given; otherwise the largest Rdson the headroom
            // allows is derived.
            if (!this._callerProvidedRdson)
            {
                //calculate what the maximum upper FET Rdson would be
                upperFetRdson = (vin - vout) / Iout;
                //if the upper FET Rdson meets a certain criteria then use the Max Rdson parameter used to find the database inductor.  otherwise use the max rdson of SwitcherPro.
                //this is done to make sure we have enough voltage drop across the inductor
                //without causing the Rdson calc to go through the roof.
                if (upperFetRdson >= this._minFetRdson)
                {
                    // Example: Vin 12, Vout 3.3, Iout 2 gives 4.35 Ohm, clamped to the 0.1 Ohm
                    // default max.
                    upperFetRdson = Math.Min(upperFetRdson, this._maxFetRdson);
                }
            }
            // Derived before the loop so the Rdson sweep always has FET_RDSON_STEPS equal steps
            // down to the minimum.
            Double upperFetRdsonDelta = (upperFetRdson - _minFetRdson) / FET_RDSON_STEPS;
            bool foundInductor = false;
            Guid inductorGuid;
            double inductorDCRMax;
            // Sweeps Rdson from high to low; a lower FET drop leaves a larger allowed inductor
            // DCR, loosening the search on each pass.
            while (upperFetRdson >= this._minFetRdson)
            {
                Nullable<double> inductorDCR = CalculateInductorDCR(upperFetRdson, vout, vin, Iout);

                if (!inductorDCR.HasValue)
                {
                    // A missing DCR means no voltage headroom at this Rdson; stepping down may
                    // still leave room, unless Rdson is fixed.
                    if (!this._callerProvidedRdson && upperFetRdsonDelta > 0)
                    {
                        upperFetRdson -= upperFetRdsonDelta;
                        continue;
                    }

                    operationResultOut.Success = false;
                    operationResultOut.AddToUserMessage(ERROR_STR1);
                    break;
                }
                // Set once any DCR budget exists, even if no part then matches; the final check
                // only catches a complete lack of headroom.
                foundInductor = true;
                inductorDCRMax = (double)inductorDCR;
                operationResultOut = this.FindInductor(socket, channelNum, inductorDCRMax, out inductorGuid);
                if (operationResultOut.Success)
                {
                    Inductor inductor = new Inductor();
                    inductor.PopulateFromElementID(inductorGuid);
                    inductor.Quantity = 1;
                    // The socket's target DCR range records the budget the chosen part was
                    // selected against.
                    socket.Target.ResistanceMax = inductorDCRMax;

                    socket.Target.ResistanceMin = 0;

                    this._channels.setSocketComponent(channelNum, ElementRoles.Inductor, inductor);
                    operationResultOut.AddToUserMessage(inductor.PartNumber + " selected.");
                    break;
                }
                // A zero delta means there is only one Rdson to try, so the loop would otherwise
                // repeat forever.
                if (upperFetRdsonDelta <= 0)
                {
                    break;
                }
                upperFetRdson -= upperFetRdsonDelta;
            }

            if (!foundInductor)
            {
                operationResultOut.Success = false;
                operationResultOut.UserMessage = ERROR_STR1;
            }
            return operationResultOut;
        }
        #region validation
        /// <summary>
        /// Checks every field rather than returning early, so the user sees all configuration
        /// problems together.
        /// </summary>
        OperationResult ValidateInputs()
        {
            OperationResult opResult = new OperationResult(true, "");
            if (this._inputSpec == null)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: DesignInput is null.");
            }
            if (this._calculationsForSelection == null)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: DesignCalculations is null.");
            }
            if (this._channels == null)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: ElementChannels is null.");
            }
            if (this._maxInductorValue < 0)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: max Inductor value is < 0.");
            }
            if (this._zeroCurrentInductorDcr < 0)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: zero current inductor DCR is < 0.");
            }
            if (this._maxFetRdson < 0)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: max FET Rdson is < 0.");
            }
            if (this._minFetRdson < 0)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: min FET Rdson is < 0.");
            }
            if (this._defaultMinSatCurrent < 0)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: min saturation current is < 0.");
            }
            if (this._defaultMinRmsCurrent < 0)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: min RMS current is <0.");
            }
            // Min above max would make the step delta negative and the sweep loop wrong.
            if (this._minFetRdson > this._maxFetRdson)
            {
                opResult.Success = false;
                opResult.AddToUserMessage("Database inductor selector: min FET Rdson is > max FET Rdson.");
            }
            return opResult;
        }
        #endregion
        /// <summary>
        /// Performs database lookup based on various parameters:
        /// 
        /// Inductance range
        /// RMS and saturation current
        /// Max height
        /// Max DCR
        /// 
        /// </summary>
        private OperationResult FindInductor(
                                Socket socket,
                                int channelNum,
                                double targetDCRMax,
                                out Guid inductorGuid)
        {
            OperationResult result = new OperationResult(false, "");

            inductorGuid = Guid.Empty;
            bool failure = false;

            // Stays 0 until the larger-standard-value steps, so failure messages before then
            // report 0 as the upper inductance.
            double valueMinExact = 0;//can serve as minimum for range and also contain the exact inductor vale. it
                                //is max for the range in this case though.
            double valueMin = socket.Target.ValueMin;
            double valueMax = socket.Target.ValueMax;
            double rmsMax = socket.Target.CurrentRmsMax;
            // The first query allows current ratings up to 20% above target, but never below the
            // configured floor.
            double rmsMaxLoose = rmsMax * 1.2;
            rmsMaxLoose = Math.Max(rmsMaxLoose, this._defaultMinRmsCurrent);
            double satMax = socket.Target.CurrentSatMax;
            double satMaxLoose = satMax * 1.2;
            satMaxLoose = Math.Max(satMaxLoose, this._defaultMinSatCurrent);
            // The cast to short truncates any fractional height.
            Nullable<short> maxHeightConstraint = (short)this._inputSpec.HeightMax;
            SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable inductors = new SwitcherPro2008.DataSets.Core.InductorDataSet.InductorViewDataTable();
            SwitcherPro2008.DataSets.InductorDataSetTableAdapters.InductorViewTableAdapter inductorAdapter = new SwitcherPro2008.DataSets.InductorDataSetTableAdapters.InductorViewTableAdapter();

            double valueMinLoose = 0;
            InductorSelectionSteps indSelectionSteps = InductorSelectionSteps.ExactInductance;
            // Each pass widens the inductance or current window until the query returns rows or
            // the steps run out.
            do
            {
                switch (indSelectionSteps)
                {

                    case InductorSelectionSteps.ExactInductance:
                        // First pass requires exactly the target minimum inductance.
                        valueMinLoose = valueMin;
                        indSelectionSteps = InductorSelectionSteps.RmsAndSat150Percent;
                        break;
                    case InductorSelectionSteps.RmsAndSat150Percent:
                        satMaxLoose = satMax * 1.5;
                        rmsMaxLoose = rmsMax * 1.5;
                        indSelectionSteps = InductorSelectionSteps.LargerInductanceAndRmsAndSat180Percent;
                        break;
                    case InductorSelectionSteps.LargerInductanceAndRmsAndSat180Percent:
                        // Moves to the next larger standard value, capped at the socket's ValueMax
                        // so the range never exceeds the target.
                        valueMinExact = DesignCalculations.FindStandardValueInductor(valueMin, StandardValueOptions.FindLarger);
                        if (valueMinExact > valueMax)
                        {
                            valueMinExact = valueMax;
                        }
                        valueMinLoose = valueMinExact;
                        satMaxLoose = satMax * 1.8;
                        rmsMaxLoose = rmsMax * 1.8;
                        indSelectionSteps = InductorSelectionSteps.LargerInductanceAndRmsAndSat200Percent;
                        break;
                    case InductorSelectionSteps.LargerInductanceAndRmsAndSat200Percent:
                        // Each later step bumps one more standard value up from the previous one.
                        valueMinExact = DesignCalculations.FindStandardValueInductor(valueMinExact, StandardValueOptions.FindLarger);
                        if (valueMinExact > valueMax)
                        {
                            valueMinExact = valueMax;
                        }
                        valueMinLoose = valueMinExact;
                        satMaxLoose = satMax * 2;
                        rmsMaxLoose = rmsMax * 2;
                        indSelectionSteps = InductorSelectionSteps.LargerInductanceAndRmsAndSat500Percent;
                        break;
                    case InductorSelectionSteps.LargerInductanceAndRmsAndSat500Percent:
                        valueMinExact = DesignCalculations.FindStandardValueInductor(valueMinExact, StandardValueOptions.FindLarger);
                        if (valueMinExact > valueMax)
                        {
                            valueMinExact = valueMax;
                        }
                        valueMinLoose = valueMinExact;
                        satMaxLoose = satMax * 5;
                        rmsMaxLoose = rmsMax * 5;
                        indSelectionSteps = InductorSelectionSteps.Failure;
                        break;
                    // Reached only after all loosened queries return nothing; the message reports
                    // the widest window searched.
                    case InductorSelectionSteps.Failure:
                        failure = true;
                        result.AddToUserMessage(String.Format(ERROR_STR6,
                                                              Formatter.ConvertToUserFriendlyValue(valueMin.ToString(CultureInfo.InvariantCulture), ElementTypes.Inductor),
                                                              Formatter.ConvertToUserFriendlyValue(valueMinExact.ToString(CultureInfo.InvariantCulture), ElementTypes.Inductor),
                                                              String.Format("{0:0.000}", (object)rmsMax),
                                                              String.Format("{0:0.000}", (object)rmsMaxLoose),
                                                              String.Format("{0:0.000}", (object)satMax),
                                                              String.Format("{0:0.000}", (object)satMaxLoose),
                                                              String.Format("{0:0.0000}", (object)targetDCRMax)));
                        break;
                    default:
                        failure = true;
                        result.UserMessage = ERROR_STR7;  
                        break;
                }
                if (failure)
                {
                    break;
                }
                // The argument order pairs each lower bound with its loosened upper bound; the
                // region filter is passed as null.
                inductors = inductorAdapter.GetDataByValueAndRmsAndSATandHeightAndRegionAndDCR(
                                                                                                (decimal)valueMinLoose,
                                                                                                (decimal)valueMin,
                                                                                                (decimal)rmsMax,
                                                                                                (decimal)rmsMaxLoose,
                                                                                                (decimal)satMax,
                                                                                                (decimal)satMaxLoose,
                                                                                                maxHeightConstraint,
                                                                                                null,
                                                                                                (decimal)targetDCRMax);
            } while (inductors.Rows.Count <= 0);
            // Without this check, the empty table would fall through to the sorting and indexing
            // below.
            if (failure)
            {
                return result;
            }
            result.AddToUserMessage(String.Format("{0} Inductors found in the database.", inductors.DefaultView.Count)); 
            
            // Sort keys give primary priority first, then tie-breakers, ending with part number so
            // the order is deterministic.
            switch (this._inputSpec.DesignPriority)
            {
                case DesignPriorities.Size:
                    inductors.DefaultView.Sort = "Area,InductorDCR,ElementPartNumber";
                    break;
                case DesignPriorities.Efficiency:
                    inductors.DefaultView.Sort = "InductorDCR,Area,ElementPartNumber";
                    break;
                case DesignPriorities.Cost:
                    inductors.DefaultView.Sort = "Cost1K,Area,ElementPartNumber";
                    break;
                default:
                    failure = true;
                    result.UserMessage = ERROR_STR5;
                    break;
            }
            if (!failure)
            {
                // Lists every candidate in sorted order in the message, for the user's reference.
                foreach (System.Data.DataRowView rowView in inductors.DefaultView)
                {
                    result.AddToUserMessage(String.Format("{0}, value = {1}. DCR = {2}.", 
                                                        rowView["ElementPartNumber"], 
                                                        Formatter.ConvertToUserFriendlyValue(rowView["ElementValue"].ToString(), ElementTypes.Inductor),
                                                        Formatter.ConvertToUserFriendlyValue(rowView["InductorDCR"].ToString(), ElectricalUnitTypes.Ohms)));
                }
                // Row 0 of the sorted view is the best match for the chosen priority.
                inductorGuid = (Guid)(inductors.DefaultView[0][DataBaseSchemaMapping.InductorTableColumnName.GUID]);
                result.Success = true;
            }
            return result;
        }
        #region inductor selection calculations
        /// <summary>
        /// Calculates the DCR of the inductor based on the input criteria.
        /// </summary>
        /// <returns>Inductor DCR or null if error.</returns>
        private Nullable<double> CalculateInductorDCR(
                                                    double upperFetRdson,
                                                    double vout,
                                                    double vin,
                                                    double iout)
        {
            Nullable<double> inductorDCR = null;
            double temp;
            // DCR budget is whatever resistance remains after the FET. Example: (12-3.3)/2 - 0.1 =
            // 4.25 Ohm.
            temp = (((vin - vout) / iout) - upperFetRdson);
            // Zero or negative leaves no voltage for the inductor, so null is returned.
            if (temp > 0)
            {
                inductorDCR = temp;
            }
            return inductorDCR;
        }
        #endregion

        private enum InductorSelectionSteps
        {
            ExactInductance,
            RmsAndSat150Percent,
            LargerInductanceAndRmsAndSat180Percent,
            LargerInductanceAndRmsAndSat200Percent,
            LargerInductanceAndRmsAndSat500Percent,
            Failure
        }
        private const string ERROR_STR1 = "The input voltage minus the sum of the voltage drop across the upper FET and the inductor is less than the ouput voltage.  Select a smaller ouput current or increase the difference between Vin and Vout.";
        private const string ERROR_STR2 = "Error: No inductor socket or channel found.";
        private const string ERROR_STR3 = "Error: Unknown DesignPriority in DatabaseInductorSelector.";
        private const string ERROR_STR4 = "Error: Output current is zero.";
        private const string ERROR_STR5 = "Unknown DatabaseInductorSelector case.";
        private const string ERROR_STR6 = "No inductors found in the database that have the following parameters.\n" +
                                          "Inductance = {0} to {1} and\n" +
                                          "RMS Current rating between {2} and {3} Amps, and \n" +
                                          "SAT current rating between {4} and {5} Amps and DCR <= {6} Ohms.";
        private const string ERROR_STR7 = "Unknown InductorSelectionSteps case.";
        #region member variables
        private DesignInput _inputSpec;
        private DesignCalculations _calculationsForSelection;
        private ElementChannels _channels;
        private bool _callerProvidedRdson;
        private double _maxInductorValue;
        private double _zeroCurrentInductorDcr;//if i wanted to calculate dcr maximum with max rdson of the fets i can set this value high. it is an upper bound on acceptable inductor dcr.
        private double _maxFetRdson;
        private double _minFetRdson;
        private double _defaultMinSatCurrent;
        private double _defaultMinRmsCurrent;
        #endregion member variables
   }
}
