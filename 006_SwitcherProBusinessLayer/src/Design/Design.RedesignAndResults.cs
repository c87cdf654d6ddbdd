/*
 * Reruns the part-selection and calculation pipeline for a design loaded from the database using
 * new inputs, saves the result as a new design, and answers follow-up queries about the design in
 * memory. ReDesignWithInput loads Channels by design ID and, for each channel, derives
 * _DesignSpecToUse from the user input and defaults, then calculates and selects parts one by one
 * before recalculating the channel. The getters further down read _DesignSpecToUse, _DesignCalcs,
 * Channels and _Controller, so they expect a design to be loaded or redesigned first. Several of
 * them recalculate and change that shared state as a side effect.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using SwitcherPro.BusinessLayer.Enumerations;
using JalroBex.ProTools.Elements;
using JalroBex.ProTools.PartsLibrary;
using JalroBex.ProTools.PartsLibrary.Provider;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.MosFETDataSetTableAdapters;
using SwitcherPro.BusinessLayer.PartSpecification;
using SwitcherPro.BusinessLayer.PartSpecification.ResistorVoltageDivider;
using SwitcherPro.BehaviorErrors;

#endregion


namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        #region Public Methods

        /// <summary>
        /// Any failing step appends its messages and returns _designOutput immediately, so nothing
        /// is saved and later channels are not processed. DesignPref is passed by ref but only read
        /// and stored in _DesignPref here. On success the returned output carries the new design
        /// ID.
        /// </summary>
        public DesignOutput ReDesignWithInput(int DesignId, string NewDesignName, Guid UserId,int FolderId,
            DesignInputNullable theNewDesignSpec, ref DesignPreference DesignPref)
        {
            OperationResult result;
            DateTime LogFileDate;

            DateTime StartTime = DateTime.Now;
            // _designOutput is a field that is replaced on each call, so messages from every
            // channel and the final summary collect in the one object that is returned.
            _designOutput = new DesignOutput("Design " + NewDesignName + " started at "
                + StartTime.ToShortDateString() + ", " + StartTime.ToLongTimeString() + ".");

            // Populate Channels given this Design ID.
            result = PopulateFromDatabase(DesignId);
            // A load failure returns a separate DesignOutput with ID -1, so the start message
            // built above is not included in what the caller receives.
            if (!result.Success)
                return new DesignOutput(-1, "Failed to load the original design from the database");

            int NumChannels = Channels.Count;
            
            _DesignSpecUserInput = theNewDesignSpec;


            for (int DesignChNum = 0; DesignChNum < NumChannels; DesignChNum++)
            {
                // Status moves NotStarted, StartedComponentSelection, FinishedComponentSelection,
                // DesignComplete. A channel halted midway keeps the last status it reached.
                Channels.getCalculation(DesignChNum).ChangeDesignStatus(DesignStatus.NotStarted);
                
                _designOutput.AddUserMessage(String.Format("\nStarting design for Channel {0}...", DesignChNum));
                _DesignPref = DesignPref;
                // Each channel starts from the caller's input object. Any changes
                // DesignInputAdjustments makes to it are on that same reference, because it is not
                // copied here.
                _DesignSpecUserInput = theNewDesignSpec;

                DesignInputAdjustments(DesignChNum,_DesignSpecUserInput);
                // Every later step reads _DesignSpecToUse. It must therefore be rebuilt after the
                // per-channel adjustments and before the checks, so that null inputs are already
                // replaced by _DesignSpecDefaults.
                _DesignSpecToUse = _DesignSpecUserInput.GetNonNullVersion(_DesignSpecDefaults); // Note: GetNonNullVersion -- null nullables become default values.
                RecordDesignInputs();

                // A failed check stops the whole redesign, not just this channel. Channels already
                // processed stay modified in memory but are never saved.
                result = DesignInputChecks();
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Design inputs failed basic checks.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                // On success the step's message is added without a type argument, which keeps it
                // apart from the PrimaryMessage entries used for halting errors. Every step below
                // follows this same pattern.
                _designOutput.AddUserMessage(result.UserMessage);

                // Basic design values are computed before any part spec, because the
                // calculate-then-select pairs that follow depend on this channel's precomputed
                // state.
                result = PreCalculate_Basic_Design_Information_For_Part_Selection(_DesignSpecToUse, DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Unable to precalculate basic information for this design. ", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                // Component selection runs in a fixed order: timing, sync, current-limit resistor,
                // RC snubber, slow-start, UVLO, then compensation and decoupling. Each pair first
                // calculates a target specification and then picks a part from the database for
                // it.
                Channels.getCalculation(DesignChNum).ChangeDesignStatus(DesignStatus.StartedComponentSelection);

                result = CalculateResistorSpecForTimingResistor(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a timing-resistor specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = SelectResistorForTimingResistor(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select a timing-resistor from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = CalculateResistorSpecForSyncResistor(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a sync-resistor specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = SelectResistorForSyncResistor(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select a sync-resistor from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = CalculateResistorSpecForCurrentLimitResistor(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a Current Limit Resistor specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = SelectResistorForCurrentLimitResistor(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select a Current Limit Resistor from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = CalculateSpecForSnubberRCCircuit(DesignChNum,false);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate an RC snubber circuit specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = SelectSnubberRCCircuit(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select an RC snubber circuit from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = CalculateSpecForSlowStartComponentSelection(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a slow-start component specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = SelectSlowStartComponents(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select a slow-start component from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = CalculateSpecForUVLOComponentSelection(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to calculate a UVLO component specificaiton.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);

                result = SelectUVLOComponents(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select UVLO components from the database.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                // When SkipLoopCalculations is true, both compensation and the feedback divider
                // targets are left untouched. Decouple still runs.
                _designOutput.AddUserMessage(result.UserMessage); 
                //  If the components are locked do not change the compensation 
                if (!SkipLoopCalculations())
                {
                    // Locked compensation parts are kept. Only the divider targets are refreshed,
                    // so a changed output voltage still gets matching divider resistors.
                    if (!isCompensationLocked(DesignChNum))
                    {
                        // Compensation is calculated from the resolved spec and the caller's
                        // preferences, and the parts are then selected using the shared
                        // _DesignCalcs.
                        result = CalculateSpecForCompensationSelection(_DesignSpecToUse, DesignChNum, DesignPref);
                        if (!result.Success)
                        {
                            _designOutput.AddUserMessage("Error in compensation calculation.", DesignMessageTypes.PrimaryMessage);
                            _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                            _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                            return _designOutput;
                        }

                        _designOutput.AddUserMessage(result.UserMessage);

                        result = SelectCompensationComponents(_DesignSpecToUse, DesignChNum, _DesignCalcs);
                        if (!result.Success)
                        {
                            _designOutput.AddUserMessage("Error in selecting compensation components.", DesignMessageTypes.PrimaryMessage);
                            _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                            _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                            return _designOutput;
                        }

                        _designOutput.AddUserMessage(result.UserMessage);
                    }
                    else
                    {
                        double divTop=double.MinValue;
                        double divBot=double.MinValue;
                        // The out parameters overwrite the MinValue placeholders with the computed
                        // top and bottom divider values.
                        SetVoltageDividerValues(DesignChNum, out divTop, out divBot);
                        Socket R7 = Channels.getSocket(DesignChNum, ElementRoles.ResistorCompTopDivider);
                        // Each divider socket target gets its computed value as ValueMax, a
                        // sixteenth-watt rating and one-percent tolerance. Part selection for
                        // these sockets then works from these targets.
                        R7.Target.ValueMax = divTop;
                        R7.Target.WattageRatingTarget = Resistor.SixteenthWatt;
                        R7.Target.Tolerance = ToleranceSpecifications.OnePercent;
                        Socket R8 = Channels.getSocket(DesignChNum, ElementRoles.ResistorCompBotDivider);
                        R8.Target.ValueMax = divBot;
                        R8.Target.WattageRatingTarget = Resistor.SixteenthWatt;
                        R8.Target.Tolerance = ToleranceSpecifications.OnePercent; 
                    }
                }

                result = Decouple(DesignChNum);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Designer failed to select standard parts in Decouple. ", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);


                Channels.getCalculation(DesignChNum).ChangeDesignStatus(DesignStatus.FinishedComponentSelection);

                //Remove all messages before perform design
                _DesignMessages.ClearAll(DesignChNum);

                // After selection, the basic calculations are recomputed with the chosen parts. A
                // failure means the new inputs do not work with the selected parts.
                result = Update_Basic_Design_Calculations(DesignChNum,false,false);
                if (!result.Success)
                {
                    _designOutput.AddUserMessage("Changed inputs caused design calculations to fail.", DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                    _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                    return _designOutput;
                }

                _designOutput.AddUserMessage(result.UserMessage);


                Channels.getCalculation(DesignChNum).ChangeDesignStatus(DesignStatus.DesignComplete);

            } // for DesignChNum
            
            // Extra components are created once, after every channel has completed.
            result=SetExtraComponents();
            if (!result.Success)
            {
                _designOutput.AddUserMessage("Designer failed to create some components. ", DesignMessageTypes.PrimaryMessage);
                _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                return _designOutput;
            }

            _designOutput.AddUserMessage(result.UserMessage);
            
            // Errors are tested before warnings. If FailOnError is off but FailOnWarning is on, a
            // design with errors and no warnings passes. If FailOnError is on and there are no
            // errors, warnings are still tested.
            DesignErrors designerrors = new DesignErrors();
            
            bool failed = false;

            // DesignHasErrors looks across all channels' messages, not only the last channel's.
            if (designerrors.FailOnError && _DesignMessages.DesignHasErrors())
            {
                failed = true;

            }
            else if (designerrors.FailOnWarning && _DesignMessages.DesignHasWarnings())
            {
                failed = true;
            }
            else
            {
                failed = false;

            }

            if (failed)
            {
                _designOutput.AddUserMessage("Error building the design. The designer could not successfully build a warning-free design with this device and these inputs.", DesignMessageTypes.PrimaryMessage);

                // Every collected design message is copied into the output as "Type:Text" so the
                // caller can see why the build was rejected.
                foreach (DesignMessage message in _DesignMessages.GetAll())
                {
                    _designOutput.AddUserMessage(message.Type + ":" + message.Text, DesignMessageTypes.PrimaryMessage);
                }

                _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                return _designOutput;

            }


            // Saving happens only after every channel, the extra components and the error policy
            // have succeeded. It creates a new design under UserId and FolderId with
            // NewDesignName.
            result = SaveNewDesignToDatabase(UserId, FolderId, NewDesignName);
            if (!result.Success)
            {
                _designOutput.AddUserMessage("Designer failed to save the database with the design.", DesignMessageTypes.PrimaryMessage);
                _designOutput.AddUserMessage(result.UserMessage, DesignMessageTypes.PrimaryMessage);
                _designOutput.AddUserMessage("Design halted.", DesignMessageTypes.PrimaryMessage);
                return _designOutput;
            }

            _designOutput.AddUserMessage(result.UserMessage);

            // Report design success and time.
            LogFileDate = DateTime.Now;
            _designOutput.AddUserMessage("Design " + NewDesignName + " finished at " + LogFileDate.ToShortDateString()
                + ", " + LogFileDate.ToLongTimeString() + ".");
            // Subtracting DateTime values gives a TimeSpan, which is written in its default
            // hh:mm:ss.fffffff form.
            _designOutput.AddUserMessage("Total design time = " + LogFileDate.Subtract(StartTime));

            // The output's DesignId is assigned only on this success path, from DesignID after the
            // save.
            _designOutput.DesignId = DesignID.Value;

            return _designOutput;

        }

        /// <summary>
        /// Gets the MOSFET built into the controller for a channel and role. It returns null when
        /// the controller has no internal MOSFETs or none matches the channel and position.
        /// </summary>
        public MosFET GetInternalMosfetByChannelAndRole(int channelNum, ElementRoles MosFETRole)
        {
            MosFETViewTableAdapter mosfetView = new MosFETViewTableAdapter();
            MosFETDataSet.MosFETViewDataTable mosfetVDataTable = new MosFETDataSet.MosFETViewDataTable();

            // This first query only tests whether the controller has any internal MOSFETs. Its
            // rows are replaced by the narrower query below.
            mosfetVDataTable = mosfetView.GetInternalMosFETsDataByControllerID(this._Controller.GUID);

            if (mosfetVDataTable.Rows.Count == 0)
                return null;

            int position = 0;

            // MosFETLowSide maps to position 1. Every other role, including high side, maps to
            // position 0.
            if (MosFETRole == ElementRoles.MosFETLowSide)
                position = 1;

            MosFET Mosfet = new MosFET();
            mosfetVDataTable = mosfetView.GetInternalMosFETsDataByControllerIDAndPositionAndChannel(this._Controller.GUID, (byte)position, channelNum);

            if (mosfetVDataTable.Rows.Count > 0)
            {
                // Only the first matching row is used. The element is loaded by its GUID and given
                // a quantity of one.
                Mosfet.PopulateFromElementID(mosfetVDataTable[0].GUID);
                Mosfet.Quantity = 1;
                return Mosfet;

            }
            return null;
        }

        /// <summary>
        /// Reports the lock flag of the first compensation socket that holds a component. Empty
        /// compensation sockets are skipped, and any further compensation sockets are not
        /// consulted.
        /// </summary>
        public bool isCompensationLocked(int ChannelNum)
        {
            List<Socket> sockets = Channels.getSockets(ChannelNum);

            foreach (Socket socket in sockets)
            {
                if (GetSocketTypeByPosition(socket.Position) == SocketTypes.Compensation && socket.Component != null)
                    return socket.Component.isLocked;
            }

            // A channel with no filled compensation socket counts as unlocked, so
            // ReDesignWithInput will recalculate its compensation.
            return false; //  if there is no compensation
        }

        public virtual OperationResult GetLoopResponseCurves(ControllerTypes ContType,
                                                int ChannelNum,
                                                out LoopResponseCurve[] Curves,
                                                out LoopDetails Details) 
        {

            // Virtual so that controller-specific designs can replace the loop gain and phase
            // calculation. Here it simply delegates.
            return CalculateLoopGainAndPhase(ContType,
                                                ChannelNum,
                                                out Curves,
                                                out Details);
        }

        /// <summary>
        /// Gives the values shown for what-if tests: maximum duty cycle and inductor ripple at
        /// minimum input, both rounded to three decimals, plus the minimum inductance.
        /// </summary>
        public void RetrieveDesignWhatIfTestCaseOutputs(int ChannelNum, out double Ilpp, out double DutyCycle, out double MinLCalculated)
        {
            DutyCycle = Channels.getCalculation(ChannelNum).DutyCycleMax;
            // Math.Round uses banker's rounding by default, so 0.41666 becomes 0.417 and an exact
            // midpoint rounds to the even digit.
            DutyCycle = Math.Round(DutyCycle, 3);
            
            Ilpp = Channels.getSocket(ChannelNum, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent; // Ipk - Iout
            Ilpp = Math.Round(Ilpp, 3);
            // The minimum inductance is computed for _DesignCalcs._TempIoutMax. A negative result
            // is clamped to 0 so the caller never sees a negative inductance.
            MinLCalculated = CalculateInductorTargetValue(ChannelNum, _DesignCalcs._TempIoutMax);
            if (MinLCalculated < 0)
                MinLCalculated = 0;
        }

        /// <summary>
        /// Builds a dataset of measured board efficiency for the board whose output voltage is
        /// closest to this channel's. It returns null when the controller has no board
        /// measurements.
        /// </summary>
        public BoardMeasurementsDataSet GetEfficiencyCurveMeasured(int ChannelNum)
        {
            BoardMeasurementsDataSet boardMeasurementsDataSet = new BoardMeasurementsDataSet();
            BoardSpecificationRepository boardMeasurementsRepository = new BoardSpecificationRepository();

            // The dataset is new, so clearing its board spec rows leaves it with an empty table to
            // import matches into.
            boardMeasurementsDataSet.BoardSpecifications.Rows.Clear();

            // The controller GUID goes through a string and back into a Guid before the repository
            // query.
            BoardMeasurementsDataSet.BoardSpecificationsDataTable tempBoardSpecDT = boardMeasurementsRepository.GetBoardSpecsByControllerId(new Guid(this._Controller.GUID.ToString()), true, false);

            //There is no board measurement data
            if (tempBoardSpecDT.Rows.Count == 0)
                return null;

            EfficiencyMeasurementRepository efficiencyMeasurementsRepository = new EfficiencyMeasurementRepository();

            // Only the measurement set whose VoutMax matches this value is returned, not the data
            // for every board voltage.
            double VoutMeasure = FindClosestVoutMeasuredData(tempBoardSpecDT, ChannelNum);

            BoardMeasurementsDataSet.MeasuredEfficiencyDataTable measurementDataTable;
            foreach (BoardMeasurementsDataSet.BoardSpecificationsRow boardSpecRow in tempBoardSpecDT)
            {
                // Matching uses exact floating-point equality, so only rows whose VoutMax converts
                // to exactly the returned value are included.
                if ((double)boardSpecRow.VoutMax == VoutMeasure)
                {
                    measurementDataTable = efficiencyMeasurementsRepository.GetMeasurementsByBoardSpecId(new Guid(boardSpecRow.BoardSpecID.ToString()));

                    boardMeasurementsDataSet.BoardSpecifications.ImportRow(boardSpecRow);

                    // Merge appends each matching board's measurement rows, so several boards at
                    // the same Vout all add points to MeasuredEfficiency.
                    boardMeasurementsDataSet.MeasuredEfficiency.Merge((DataTable)measurementDataTable);
                }
            }
            //validate power loss which satisfy idea efficiency curve
            AnalysisCalculateEfficiencyAtLoad(ChannelNum, _DesignSpecToUse.GetChannel(ChannelNum).IoutMax,
                   _DesignSpecToUse.GetChannel(ChannelNum).VinMax,
                   _DesignSpecToUse.GetChannel(ChannelNum).Vout);
            // Before returning, the efficiency analysis has been run at the channel's maximum
            // output current, maximum input voltage and Vout.
            return boardMeasurementsDataSet;
        }

        /// <summary>
        /// Generates curve for efficiency vs iout for this design.
        /// </summary>
        /// <param name="ChannelNum">The channel to generate the curve for</param>
        /// <returns> A EffciencyCurve object which will be binded to the chart. </returns>
        public virtual EfficiencyCurve GetEfficiencyCurve(int ChannelNum)
        {
            EfficiencyCurve aCurve;

            // The curve has 40 points. IoutMin is 5% of the per-channel maximum current; for
            // example, an IoutMax of 10 A gives 0.5 A.
            int num_of_curve_pts = 40;
            double IoutMin = 0;
            double IoutMax = 0;
            double IoutInterval;
            double IoutThis;
            double VinMin;
            double VinMax;
            double Vout;
            
            IoutMin = _DesignSpecToUse.GetChannel(ChannelNum).IoutMax * 0.05;
            IoutMax = _DesignSpecToUse.GetChannel(ChannelNum).IoutMax;
            // In multiphase mode the curve spans the total current, per-phase IoutMax times the
            // phase count. For example, 10 A with 2 phases gives 20 A, while IoutMin stays at 5%
            // of the per-phase value.
            if (_DesignMode == DesignOperationMode.MultiPhase)
                IoutMax = IoutMax * _DesignSpecUserInput.NumberOfPhases.Value;

            IoutMin = AdjustMinCurrentRangeForCurve(IoutMin, IoutMax);
            
            // The points start one interval above IoutMin and end exactly at IoutMax. For example,
            // IoutMin 0.5 and IoutMax 10 give an interval of 0.2375, with points from 0.7375 to
            // 10.
            IoutInterval = (IoutMax - IoutMin) / num_of_curve_pts;
            VinMin = _DesignSpecToUse.GetChannel(ChannelNum).VinMin;
            VinMax = _DesignSpecToUse.GetChannel(ChannelNum).VinMax;
            Vout = _DesignSpecToUse.GetChannel(ChannelNum).Vout;

            // Create a blank curve
            aCurve = new EfficiencyCurve();

            // Set the curve's data.
            for (int i = 0; i < num_of_curve_pts; i++)
            {
                IoutThis = IoutMin + IoutInterval * (i + 1);
                // Each point is evaluated at this load for minimum input, nominal output and
                // maximum input voltage, and added to aCurve.
                SetGraphDataPoints(ChannelNum, IoutThis, VinMin, Vout, VinMax, aCurve);
            }

            // The basic calculations are rerun at the design inputs after the sweep. Its result is
            // not checked.
            Update_Basic_Design_Calculations(ChannelNum,false,false);
            double marksCount = 4;
            aCurve.CurrentIntervalToLabel = marksCount;
            aCurve.MinCurrentOnAxis = 0;
            double tempCurrentAxisMaxValue = 0;
            // The axis maximum is IoutMax rounded up to the next 0.1 below 1 A, and to the next
            // whole amp otherwise. Adding half a step before rounding forces the round-up: 0.73
            // becomes 0.8, 7.3 becomes 8, and 7.6 rounds directly to 8.
            if (IoutMax < 1)
            {
                if (Math.Round(IoutMax, 1) >= IoutMax)
                    tempCurrentAxisMaxValue = Math.Round(IoutMax, 1);
                else
                    tempCurrentAxisMaxValue = Math.Round(IoutMax + 0.05, 1);
            }
            else
            {
                if (Math.Round(IoutMax) >= IoutMax)
                    tempCurrentAxisMaxValue = Math.Round(IoutMax);
                else
                    tempCurrentAxisMaxValue = Math.Round(IoutMax + 0.5);
            }

            aCurve.MaxCurrentOnAxis = tempCurrentAxisMaxValue;
            // The axis starts at 0, but the major mark spacing is measured from IoutMin. For
            // example, an axis maximum of 8 and IoutMin 0.4 give marks every 1.52.
            aCurve.CurrentMajorMarkInterval = (tempCurrentAxisMaxValue - IoutMin) / 5;

            return aCurve;
        }

        public virtual double AdjustMinCurrentRangeForCurve(double iMin, double iMax)
        {
            // By default the 5% minimum is returned unchanged. Subclasses can override this to
            // move the curve's lower current bound.
            return iMin;
        }

        public virtual OperationResult GetAnalysisInformation(ControllerTypes ContType, out DataTable AnalysisData) 
        {
            // Virtual pass-through to CalculateAnalysis, so subclasses can supply their own
            // analysis table.
            return CalculateAnalysis(ContType, out AnalysisData);
        }

        public virtual OperationResult GetOutputVoltage(int ChannelNum, 
                                                out double VoltageOutput, 
                                                out double VoltageOutputMinLimit, 
                                                out double VoltageOutputMaxLimit)
        {
            // Reports the current Vout together with the range this controller and minimum input
            // allow. It always returns success.
            VoltageOutput = _DesignSpecToUse.GetChannel(ChannelNum).Vout;

            // The upper limit is the highest output reachable at minimum input and maximum duty
            // cycle, capped by the controller's VoutMax. For example, 12 V × 0.9 = 10.8 V, reduced
            // to 5 V if VoutMax is 5.
            VoltageOutputMaxLimit = _DesignSpecToUse.GetChannel(ChannelNum).VinMin * _Controller.DutyCycleMax;
            if (_Controller.VoutMax < VoltageOutputMaxLimit)
                VoltageOutputMaxLimit = _Controller.VoutMax;

            // Switching frequency times minimum on-time gives the smallest usable duty cycle. For
            // example, with frequency in Hz and time in seconds, 500 kHz × 100 ns = 0.05, so 12 V
            // gives 0.6 V, raised to VoutMin if that is higher.
            double minimumDutyCycle = _DesignSpecToUse.FrequencySwitching * _Controller.MinimumControllableOnTime;
            
            VoltageOutputMinLimit = _DesignSpecToUse.GetChannel(ChannelNum).VinMin * minimumDutyCycle;
            if (_Controller.VoutMin > VoltageOutputMinLimit)
                VoltageOutputMinLimit = _Controller.VoutMin;

            return new OperationResult(true, "GetOutputVoltage Succeeded.");
        }
        
        /// <summary>
        /// Gets the design input object from the design, and returns it.
        /// </summary>
        /// <returns></returns>
        public DesignInputNullable GetDesignInputFromDesign()
        {
            // Returns the same input object ReDesignWithInput stores, not a copy.
            return _DesignSpecUserInput;
        }

        public int GetChannelNumFromElementPostion(int ElementPosition)
        {
            // Maps an element's socket position to the channel that owns it.
            return Channels.getChannelNumFromSocketPosition(ElementPosition);
        }

        /// <summary>
        /// Sets a new output voltage and reports the divider resistor value that produces it, the
        /// voltage it actually gives and the bottom resistor's wattage. Range errors return failure
        /// before any state is touched.
        /// </summary>
        public virtual OperationResult CalculateNewOutputVoltage(int ChannelNum, double DesiredVoltageOutput, 
                out double CalculatedResistorValue, out double CalculatedOutputVoltage, out double CalculatedWattageRating)
        {
            CalculatedOutputVoltage = 0;
            CalculatedResistorValue = 0;
            CalculatedWattageRating = 0;

            if (DesiredVoltageOutput > _Controller.VoutMax)
                return new OperationResult(false, "Controller doesn't support Vout greater than" + _Controller.VoutMax + "V");

            if (DesiredVoltageOutput < _Controller.VoutMin)
                return new OperationResult(false, "Controller doesn't support Vout less than" + _Controller.VoutMin + "V");

            // The new Vout is written into the shared spec before recalculating, so it stays in
            // place even if the recalculation below fails.
            _DesignSpecToUse.GetChannel(ChannelNum).Vout = DesiredVoltageOutput;

            OperationResult result = Update_Basic_Design_Calculations(ChannelNum, false, false);

            if (!result.Success)
            {
                result.AddToUserMessage("This Vout won't work with this design.");
                return result;
            }

            Resistor ResistorTop = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider);
            Resistor ResistorBot = (Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider);
            double divTop = double.MinValue;
            double divBot = double.MinValue;

            // When both divider resistors are already chosen, their values are passed in. An
            // exception there becomes a failed result, while the other branch lets exceptions
            // propagate.
            if (ResistorTop != null && ResistorBot != null)
            {
                try
                {
                    SetVoltageDividerValues(ChannelNum, out divTop, out divBot,
                    ResistorTop.Value,
                    ResistorBot.Value);
                }
                catch (Exception ex)
                {
                    return new OperationResult(false, ex.Message);
                }
            }
            else
                SetVoltageDividerValues(ChannelNum, out divTop, out divBot);
            
            // When a default top value exists, the top is fixed and the computed bottom is
            // reported. Otherwise, if only a bottom default exists, the top is reported. If
            // neither default exists, an exception is thrown.
            if (ResistorDividerTopValueDefault != null)
            {
                CalculatedResistorValue = divBot;
            }
            else if (ResistorDividerBotValueDefault != null)
            {
                CalculatedResistorValue = divTop;
            }
            else
            {
                throw new Exception("Error: CalculateNewOutputVoltage, both resistors default value can't be null.");
            }

            // The voltage is recomputed from Vref and the final divider pair, so the caller sees
            // what the divider actually gives rather than the requested value.
            CalculatedOutputVoltage = PartSpecificationResistorVoltageDivider.CalculateVoltageOutputBasedOnResistorDivider(_Controller.Vref, divTop, divBot);
            CalculatedWattageRating = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider).Target.WattageMax;

            return new OperationResult(true, "CalculateNewOutputVoltage Succeeded.");
        }

        /// <summary>
        /// Returns a datatable containing all stress information found on the summary page
        /// </summary>
        public virtual OperationResult GetStressInformation(ControllerTypes ContType, out DataTable StressData)
        {
            // Virtual pass-through to CalculateStress, so controller-specific designs can change
            // the stress table.
            return CalculateStress(ContType, out StressData);
        }
        #endregion

    }
}
