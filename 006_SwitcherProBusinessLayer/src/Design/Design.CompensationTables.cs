/*
 * Saves a new design with its per-channel inputs, and moves compensation and what-if data between
 * the design's sockets, a gain/phase calculator and DataTables.
 * RetrieveDesignCompensationFrequenciesTable reads the parts placed in the compensation sockets
 * into a populated GainPhaseCalculator and emits pole/zero rows.
 * SetDesignCompensationComponentsFromFrequenciesTable runs the other way: it turns edited
 * frequencies into resistor and capacitor targets, then selects parts. The component-table methods
 * read and write part values in ohms and picofarads, keyed by socket position. The what-if methods
 * copy one operating point between the calculator or spec and a test case. All of them share the
 * design's Channels, _Controller, _DesignSpecToUse and _DesignCalcs state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using SwitcherPro.BusinessLayer.PartSpecification.ResistorVoltageDivider;

using DataRow = System.Data.DataRow;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;
using SwitcherPro2008.DataSets.DesignInputDataSetTableAdapters;
namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Defines the base class for Design class objects.
    /// </summary>
    public partial class Design
    {
        /// <summary>
        /// Writes three things in order: the Designs row, which yields _DesignID, then one
        /// DesignInputs row per output channel keyed by that ID, then the element cross-references.
        /// Each step returns early with Success set to false, so a later step never runs after an
        /// earlier one has failed.
        /// </summary>
        protected OperationResult SaveNewDesignToDatabase(
            Guid UserID,
            Int32 FolderID,
            String NewDesignName)
        {
            // The result starts out successful and collects a running message log; each failure
            // branch below flips Success and returns this same object.
            OperationResult oResult = new OperationResult(true, "\nSaving design to database.");

            //Create the adapter which will insert and handle the data
            DesignsTableAdapter daDesigns = new DesignsTableAdapter();

            // Cleared before the insert, so the value read afterwards is the one returned through
            // the ref parameter by this insert, not an ID left over from an earlier design.
            _DesignID = null;

            //Insert the design
            try
            {
                // The ref argument receives the new design's key, which every DesignInputs row and
                // the cross-reference step depend on.
                daDesigns.InsertDesignReturnID(
                    NewDesignName,
                    UserID,
                    FolderID,
                    _SchematicID,
                    2, //New designs are considered in process
                    ref _DesignID);

                oResult.AddToUserMessage("Added new DesignID: " + _DesignID.ToString());
            }
            catch (Exception)
            {
                // The exception detail is dropped here, while the design-input step below appends
                // ex.Message.
                oResult.AddToUserMessage("Failed attempting to write a design to the Design table!");

                oResult.Success = false;
                return oResult;
            }
            //Insert each design input.
            DesignInputNullable DesignSpec = this._DesignSpecUserInput;
            DesignInputsTableAdapter daDesignInput = new DesignInputsTableAdapter();
            // A null output count saves one channel. For example, NumberOfOutputs == null makes
            // the loop run once, for channel 0.
            int NumChannels = DesignSpec.NumberOfOutputs ?? 1;
            try
            {
                for (int ChannelCount = 0; ChannelCount < NumChannels; ChannelCount++)
                {
                    // ChannelCount is both the index into the spec and the channel number stored
                    // in each row.
                    DesignInputChannelNullable channel = DesignSpec.GetChannel(ChannelCount);
                    var IoutMaxToSave = channel.IoutMax;
                    if (DesignSpec.NumberOfPhases > 1)
                    {
                        // For multiphase designs the stored output current is the per-phase
                        // current times the phase count, e.g. 10 A with 3 phases is saved as 30 A.
                        // Only the value written to the table changes; the channel object keeps
                        // the per-phase current.
                        IoutMaxToSave = channel.IoutMax * DesignSpec.NumberOfPhases;
                    }
                    // The casts convert the spec's nullable values to the column types the adapter
                    // expects. NumberOfPhases.Value throws InvalidOperationException when the
                    // phase count is null; that exception lands in the catch below and fails the
                    // save.
                    daDesignInput.Insert(
                        _DesignID,
                        ChannelCount,
                        (byte?)DesignSpec.NumberOfOutputs,
                        (decimal?)channel.Vout,
                        (decimal?)channel.VinMin,
                        (decimal?)channel.VinMax,
                        (byte?)channel.TransientStepVoltageMax,
                        (byte?)channel.WorstCaseTransientStep,
                        (decimal?)IoutMaxToSave,
                        (decimal?)channel.IoutMin,
                        (decimal?)channel.IoutCurrentLimit,
                        (decimal?)channel.VoRipple,
                        (decimal?)channel.VinRipple,
                        (byte?)channel.GainMarginMin,
                        (byte?)channel.PhaseMarginMin,
                        (byte?)DesignSpec.DesignPriority,
                        (byte?)DesignSpec.OutputCapacitorTypes,
                        DesignSpec.UseSheildedInductorOnly,
                        DesignSpec.SynchronousSwitchingOnly,
                        DesignSpec.SurfaceMountOnly,
                        DesignSpec.InternalSoftStart,
                        (decimal?)DesignSpec.SoftStartTime,
                        DesignSpec.InternalUVLO,
                        (decimal?)channel.DCMThreshold,
                        (byte?)DesignSpec.HeightMax,
                        DesignSpec.FrequencySwitching,
                        (byte?)DesignSpec.ControllerApplicationType,
                        (byte)DesignSpec.NumberOfPhases.Value);
                }
            }
            catch (Exception ex)
            {
                // Unlike the design-row failure above, this message includes the exception text.
                oResult.AddToUserMessage("Failed attempting to write a design input to the Design Inputs table!, " + ex.Message);

                oResult.Success = false;
                return oResult;
            }
            // Runs last because the cross-reference rows need the _DesignID set by the first
            // insert.
            OperationResult xRefSaveResult = SaveNewDesignElementsToDesignElementXRefTable();
            if (!xRefSaveResult.Success)
            {
                // Returns oResult combined with the failed cross-reference result, so the caller
                // gets both the earlier log and the failure.
                return oResult + xRefSaveResult;
            }

            oResult.AddToUserMessage("Design successfully saved.");

            return oResult;
        }
        

        /// <summary>
        /// Rebuilds FreqTable from the parts currently placed in the channel. Each compensation
        /// value that has a placed part overwrites the populated calculator's value. A routine
        /// chosen by which values are non-positive then computes the poles and zeros. Each finite,
        /// positive frequency becomes one row, rounded to whole hertz. No crossover (FcrossOver)
        /// row is produced here.
        /// </summary>
        public virtual OperationResult RetrieveDesignCompensationFrequenciesTable(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable)
        {
            //clear all Frequency holders
            FreqTable.Rows.Clear();

            DataRow TempRow;

            DesignInput DesignSpec = _DesignSpecToUse;
            DesignInputChannel channel = DesignSpec.GetChannel(0);

            //retrieve gain phase calculator
            GainPhaseCalculator GainPhaseCalc =
                    this.RetrievePopulatedGainPhaseCalculator(
                    this._Controller.ControllerType,ChannelNum);
            //Add the listed components as read only
            Socket SocketTopResistor = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);

            // A missing socket, or a socket with no part, leaves the calculator's populated value
            // for that element in place.
            if ((SocketTopResistor != null) && (SocketTopResistor.Component != null))
            {
                // The cast assumes a Resistor sits in this role; any other component type throws
                // InvalidCastException.
                GainPhaseCalc.R1 = ((Resistor)SocketTopResistor.Component).Value;
            }

            Socket SocketBotResistor = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);

            if ((SocketBotResistor != null) && (SocketBotResistor.Component != null))
            {
                GainPhaseCalc.R2 = ((Resistor)SocketBotResistor.Component).Value;
            }

            Socket SocketR3 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);

            if ((SocketR3 != null) && (SocketR3.Component != null))
            {
                GainPhaseCalc.R3 = ((Resistor)SocketR3.Component).Value;
            }

            Socket SocketR5 = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);

            if ((SocketR5 != null) && (SocketR5.Component != null))
            {
                GainPhaseCalc.R5 = ((Resistor)SocketR5.Component).Value;
            }

            Socket SocketC6 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);

            if ((SocketC6 != null) && (SocketC6.Component != null))
            {
                GainPhaseCalc.C6 = ((Capacitor)SocketC6.Component).Value;
            }

            Socket SocketC7 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);

            if ((SocketC7 != null) && (SocketC7.Component != null))
            {
                GainPhaseCalc.C7 = ((Capacitor)SocketC7.Component).Value;
            }

            Socket SocketC8 = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);

            if ((SocketC8 != null) && (SocketC8.Component != null))
            {
                GainPhaseCalc.C8 = ((Capacitor)SocketC8.Component).Value;
            }
            //calculate the pole and zero values for those currently loaded components.
            if ((GainPhaseCalc.R3 <= 0) &&
                (GainPhaseCalc.C6 <= 0) &&
                (GainPhaseCalc.C6 <= 0))
            {
                GainPhaseCalc.CalcPolesNZeroesInternalComponents();
            }
            else
            {
                if ((GainPhaseCalc.C8 <= 0) &&
                    (GainPhaseCalc.R5 <= 0))
                {
                    GainPhaseCalc.CalcPolesNZeroesType2BasedOnComponents();
                }
                else
                {
                    GainPhaseCalc.CalcPolesNZeroesType3BasedOnComponents();
                }
            }//END if GainPhaseCalc.R3 <= 0....
            // Each frequency gets a row only when it is finite and greater than zero, so a value
            // the chosen routine leaves at 0, NaN or infinity is simply omitted. Math.Round rounds
            // halves to even, e.g. 1234.6 gives 1235 and 2500.5 gives 2500.
            if (!double.IsInfinity(GainPhaseCalc.Fint) &&
                !double.IsNaN(GainPhaseCalc.Fint) &&
                (GainPhaseCalc.Fint > 0))
            {
                TempRow = FreqTable.NewRow();
                TempRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FreqIntCrossOver;
                TempRow["Name"] = "Int Pole Crossover";
                TempRow["Value"] = System.Math.Round(GainPhaseCalc.Fint);
                TempRow["Units"] = "Hz";
                FreqTable.Rows.Add(TempRow);
            }
            if (!double.IsInfinity(GainPhaseCalc.Fz1) &&
                !double.IsNaN(GainPhaseCalc.Fz1) &&
                (GainPhaseCalc.Fz1 > 0))
            {
                TempRow = FreqTable.NewRow();
                TempRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstZero;
                TempRow["Name"] = "First Zero";
                TempRow["Value"] = System.Math.Round(GainPhaseCalc.Fz1);
                TempRow["Units"] = "Hz";
                FreqTable.Rows.Add(TempRow);
            }
            if (!double.IsInfinity(GainPhaseCalc.Fz2) &&
                !double.IsNaN(GainPhaseCalc.Fz2) &&
                (GainPhaseCalc.Fz2 > 0))
            {
                TempRow = FreqTable.NewRow();
                TempRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.SecondZero;
                TempRow["Name"] = "Second Zero";
                TempRow["Value"] = System.Math.Round(GainPhaseCalc.Fz2);
                TempRow["Units"] = "Hz";
                FreqTable.Rows.Add(TempRow);
            }
            if (!double.IsInfinity(GainPhaseCalc.Fp1) &&
                !double.IsNaN(GainPhaseCalc.Fp1) &&
                (GainPhaseCalc.Fp1 > 0))
            {
                TempRow = FreqTable.NewRow();
                TempRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.FirstPole;
                TempRow["Name"] = "First Pole";
                TempRow["Value"] = System.Math.Round(GainPhaseCalc.Fp1);
                TempRow["Units"] = "Hz";
                FreqTable.Rows.Add(TempRow);
            }
            if (!double.IsInfinity(GainPhaseCalc.Fp2) &&
                !double.IsNaN(GainPhaseCalc.Fp2) &&
                (GainPhaseCalc.Fp2 > 0))
            {
                TempRow = FreqTable.NewRow();
                TempRow["FrequencyType"] = (int)DesignEngine.FrequencyTypes.SecondPole;
                TempRow["Name"] = "Second Pole";
                TempRow["Value"] = System.Math.Round(GainPhaseCalc.Fp2);
                TempRow["Units"] = "Hz";
                FreqTable.Rows.Add(TempRow);
            }
            //set FrequencyType, Name, and Units to read only
            FreqTable.Columns["FrequencyType"].ReadOnly = true;
            FreqTable.Columns["Name"].ReadOnly = true;
            FreqTable.Columns["Units"].ReadOnly = true;
            return new OperationResult(true, "Compensation frequencies loaded.");
        }

        /// <summary>
        /// Given the frequency values from the FreqTable object, find ideal
        /// components for the design.
        /// </summary>
        public virtual OperationResult SetDesignCompensationComponentsFromFrequenciesTable(int ChannelNum,DesignEngine.FrequencyTable FreqTable)
        {
            DesignEngine.FrequencyTypes rType;
            Double oVal;

            GainPhaseCalculator GainPhaseCalc =
                this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType,ChannelNum);

            // Computed once and applied as the voltage limit and rating target of every
            // compensation capacitor below.
            double VoltMax = CalculatePeakOutputVoltage(ChannelNum);
            double VoltRating = Capacitor.FindReasonableVoltageRatingForVoltage(VoltMax);

            for (int RowIndex = 0; RowIndex < FreqTable.Rows.Count; RowIndex++)
            {
                // Type and value are parsed with the invariant culture, so "1234.5" reads the same
                // on any locale. An unlisted type leaves the calculator unchanged. If two rows
                // share a type, the later row wins.
                rType = (DesignEngine.FrequencyTypes)
                    int.Parse(FreqTable.Rows[RowIndex]["FrequencyType"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                oVal = double.Parse(Convert.ToString(FreqTable.Rows[RowIndex]["Value"], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
                switch (rType)
                {
                    case DesignEngine.FrequencyTypes.FreqCrossOver:
                        GainPhaseCalc.FcrossOver = oVal;
                        break;
                    case DesignEngine.FrequencyTypes.FreqIntCrossOver: 
                        GainPhaseCalc.Fint = oVal;
                        break;
                    case DesignEngine.FrequencyTypes.FirstZero: 
                        GainPhaseCalc.Fz1 = oVal;
                        break;
                    case DesignEngine.FrequencyTypes.SecondZero:
                        GainPhaseCalc.Fz2 = oVal;
                        break;
                    case DesignEngine.FrequencyTypes.FirstPole: 
                        GainPhaseCalc.Fp1 = oVal;
                        break;
                    case DesignEngine.FrequencyTypes.SecondPole: 
                        GainPhaseCalc.Fp2 = oVal;
                        break;
                }
            }

            // With an op-amp, a positive Fp2 selects type 3. With a transconductance amplifier, a
            // finite Fz2 selects type 3. Either amplifier otherwise gets type 2. For any other
            // amplifier class neither routine runs, and the populated calculator values go to the
            // targets. A frequency with no row keeps its populated value.
            if (GainPhaseCalc.AmplifierInstance is AmplifierOpAmp)
            {
                if (GainPhaseCalc.Fp2 > 0) 
                {
                    GainPhaseCalc.CalcType3CompensationValuesForWhatIfCaseBasedOnFreq();
                }
                else
                {
                    GainPhaseCalc.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();
                }
            }
            else if (GainPhaseCalc.AmplifierInstance is AmplifierTransAmp)
            {
                if (double.IsInfinity(GainPhaseCalc.Fz2) || double.IsNaN(GainPhaseCalc.Fz2))
                {
                    GainPhaseCalc.CalcType2CompensationValuesForWhatIfCaseBasedOnFreq();
                }
                else
                {
                    GainPhaseCalc.CalcType3CompensationValuesForWhatIfCaseBasedOnFreq();
                }
            }

            //Now calculated the ideal components.
            Socket cSocket;

            // The top divider target takes R1 exactly as calculated; every other target below is
            // snapped to a standard value.
            cSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);
            if (cSocket != null)
            {
                cSocket.Target.ValueMax = GainPhaseCalc.R1;
                // Every compensation resistor target in this method gets the same
                // one-sixteenth-watt rating.
                cSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;
            }

            cSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);
            if (cSocket != null)
            {
                cSocket.Target.ValueMax = GainPhaseCalc.R2;

                // The bottom divider is snapped to a standard value no greater than R2, while R3,
                // R5 and the capacitors take the closest standard value.
                cSocket.Target.ValueMax =
                    DesignCalculations.FindStandardValueResistor(
                        cSocket.Target.ValueMax,
                        SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindSmallerOrEqual);
                cSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;
            }

            cSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR3);
            if (cSocket != null)
            {
                cSocket.Target.ValueMax = GainPhaseCalc.R3;


                cSocket.Target.ValueMax =
                    DesignCalculations.FindStandardValueResistor(
                        cSocket.Target.ValueMax,
                        SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
                cSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;
            }

            cSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompR5);
            if (cSocket != null)
            {
                cSocket.Target.ValueMax = GainPhaseCalc.R5;
                cSocket.Target.ValueMax =
                    DesignCalculations.FindStandardValueResistor(
                        cSocket.Target.ValueMax,
                        SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
                cSocket.Target.WattageRatingTarget = Resistor.SixteenthWatt;
            }

            cSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC6);
            if (cSocket != null)
            {
                cSocket.Target.ValueMax = GainPhaseCalc.C6;

                cSocket.Target.ValueMax =
                    DesignCalculations.FindStandardValueCapacitor(
                        cSocket.Target.ValueMax,
                        SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
                // Capacitor targets carry both the peak voltage they see and the rating chosen for
                // that voltage.
                cSocket.Target.VoltageMax = VoltMax;
                cSocket.Target.VoltageRatingTarget = VoltRating;
            }

            cSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC7);
            if (cSocket != null)
            {
                cSocket.Target.ValueMax = GainPhaseCalc.C7;

                cSocket.Target.ValueMax =
                    DesignCalculations.FindStandardValueCapacitor(
                        cSocket.Target.ValueMax,
                        SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);

                cSocket.Target.VoltageMax = VoltMax;
                cSocket.Target.VoltageRatingTarget = VoltRating;
            }

            cSocket = Channels.getSocket(ChannelNum, ElementRoles.CapacitorCompC8);
            if (cSocket != null)
            {
                cSocket.Target.ValueMax = GainPhaseCalc.C8;

                cSocket.Target.ValueMax =
                    DesignCalculations.FindStandardValueCapacitor(
                        cSocket.Target.ValueMax,
                        SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);

                cSocket.Target.VoltageMax = VoltMax;
                cSocket.Target.VoltageRatingTarget = VoltRating;
            }


            //Pick the parts for those specified components
            SelectCompensationComponents(_DesignSpecToUse, ChannelNum, _DesignCalcs);
            return new OperationResult(true, "Frequency falues loaded into design.");
        }

        /// <summary>
        /// Copies only the Name column into the reference designator of the part in each listed
        /// socket. SocketID is treated as a socket position and looked up across the whole design,
        /// not within one channel. The (int) unboxing requires the column to hold Int32 values. A
        /// socket with no part is skipped.
        /// </summary>
        public  OperationResult SetDesignCompensationComponentsNamesFromComponentTable(
            ref DesignEngine.ComponentTable CompTable)
        {
            if (CompTable.Rows.Count > 0)
            {
                int iSocketID;
                Socket cSocket;
                for (int i = 0; i < CompTable.Rows.Count; i++)
                {
                    iSocketID = (int)CompTable.Rows[i]["SocketID"];
                    cSocket = Channels.getSocket(iSocketID);
                    if (cSocket.Component != null)
                    {
                        cSocket.Component.RefDes = CompTable.Rows[i]["Name"].ToString();
                    }
                }
            }
            return new OperationResult(true, "Compensation names loaded.");
        }
        /// <summary>
        /// Lists every compensation socket in the channel that holds a non-empty resistor or
        /// capacitor. Each row stores the socket position, the reference designator, and the value
        /// in ohms or picofarads. Other part kinds and empty parts produce no row. The stored
        /// position is what the Set methods later pass to getSocket(int).
        /// </summary>
        public virtual OperationResult RetrieveDesignCompensationComponentsTable(int ChannelNum, ref DesignEngine.ComponentTable CompTable)
        {
            //clear any rows in the current CompTable
            CompTable.Rows.Clear();

            DataRow TempRow;

            //Go through the circuit channel and check for selected components in the
            //Compensation roles.
            //if there is a component add it to CompTable.
            List<Socket> SocketList = this.Channels.getSockets(ChannelNum);

            foreach (Socket s in SocketList)
            {
                // Only sockets whose position maps to the Compensation type are listed, so
                // power-stage parts in the same channel are left out.
                if (this.GetSocketTypeByPosition(s.Position) == SocketTypes.Compensation)
                {
                    if (s.Component != null)
                    {
                        TempRow = CompTable.NewRow();
                        TempRow["SocketID"] = s.Position;
                        TempRow["Name"] = s.Component.RefDes;
                        if (!s.Component.isEmpty())
                        {
                            if (s.Component is Resistor)
                            {
                                TempRow["Value"] = ((Resistor)s.Component).Value;
                                TempRow["Units"] = "Ω";
                                CompTable.Rows.Add(TempRow);
                            }
                            else if (s.Component is Capacitor)
                            {
                                // Farads are scaled to picofarads for display, e.g. 2.2e-9 F
                                // becomes 2200 pF, subject to floating-point error.
                                TempRow["Value"] = ((Capacitor)s.Component).Value * Math.Pow(10,12);
                                TempRow["Units"] = "pF";
                                CompTable.Rows.Add(TempRow);
                            }
                        }
                    }
                }
            }
            //Now sort the table entries by Units, then SocketID
            CompTable.DefaultView.Sort = "Units,SocketID";
            return new OperationResult(true, "Compensation Components Loaded.");
        }

        /// <summary>
        /// Writes edited table values back into the placed parts. Resistors are snapped to the
        /// closest standard value. Capacitors are converted from pF to farads and snapped. The
        /// divider is then made consistent from whichever side has a default: with a top default,
        /// the bottom is recomputed from Vout, Vref and the top; otherwise, with a bottom default,
        /// the top is recomputed from the bottom. If neither side has a default, the method throws.
        /// </summary>
        public virtual OperationResult SetDesignCompensationComponentsFromComponentTable(int ChannelNum, DesignEngine.ComponentTable CompTable)
        {
            double dblValue;
            string strName;
            int iSock;

            Socket cSocket;
            for (int i = 0; i < CompTable.Rows.Count; i++)
            {
                // Rows find their socket by position alone; ChannelNum is used only for the
                // divider step.
                iSock = int.Parse(CompTable.Rows[i]["SocketID"].ToString(), System.Globalization.CultureInfo.InvariantCulture);

                cSocket = this.Channels.getSocket(iSock);

                //It is possible that the socket does not have a component, when a 
                //Design has already been run.
                if (cSocket.Component != null)
                {
                    if (cSocket.Component is Resistor)
                    {
                        dblValue = double.Parse(CompTable.Rows[i]["Value"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        strName = CompTable.Rows[i]["Name"].ToString();
                        dblValue =
                            DesignCalculations.FindStandardValueResistor(
                                dblValue,
                                SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);

                        ((Resistor)cSocket.Component).Value = dblValue;
                        cSocket.Component.RefDes = strName;
                    }
                    else if (cSocket.Component is Capacitor)
                    {
                        dblValue = double.Parse(CompTable.Rows[i]["Value"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        strName = CompTable.Rows[i]["Name"].ToString();
                        //value is in pF
                        dblValue = dblValue * Math.Pow(10, -12);

                        if (dblValue > 0)
                        {
                            dblValue =
                                DesignCalculations.FindStandardValueCapacitor(
                                    dblValue,
                                    SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
                        }
                        else
                        {
                            // A zero or negative entry skips the standard lookup and becomes 1e-18
                            // F, so the capacitor keeps a tiny non-zero value. For example, 0 pF
                            // becomes 1e-18 F.
                            dblValue = 1.0 * Math.Pow(10, -18);
                        }
                        ((Capacitor)cSocket.Component).Value = dblValue;
                        cSocket.Component.RefDes = strName;
                    }
                }
            }
            GainPhaseCalculator GainPhaseCalc =
                this.RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType,ChannelNum);

            // The recomputed side overwrites whatever value the table just wrote for that
            // resistor. So, with a top default set, an edit to the bottom divider row is replaced
            // by the value derived from the top.
            if (this.ResistorDividerTopValueDefault != null)
            {
                //Retrieve the top resistor, to figure out the value
                //for the bottom
                double oRDivBotValue = PartSpecificationResistorVoltageDivider.CalculateValueForBottomResistorBasedOnTop(
                    _DesignSpecToUse.GetChannel(ChannelNum).Vout, 
                    _Controller.Vref,
                    ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompTopDivider)).Value);

                // The derived divider value is snapped to the closest standard resistor before it
                // is stored.
                oRDivBotValue = DesignCalculations.FindStandardValueResistor(oRDivBotValue,
                         SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);

                cSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompBotDivider);

                if ((cSocket != null) && (cSocket.Component != null))
                {
                    ((Resistor)cSocket.Component).Value = oRDivBotValue;
                }
            }
            else if (this.ResistorDividerBotValueDefault != null)
            {
                //Retrieve the Bottom resistor, to figure out the
                //value for the top.
                double oRDivTopValue = PartSpecificationResistorVoltageDivider.CalculateValueForTopResistorBasedOnBottom(
                    _DesignSpecToUse.GetChannel(ChannelNum).Vout,
                    _Controller.Vref,
                    ((Resistor)Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCompBotDivider)).Value);

                 oRDivTopValue = DesignCalculations.FindStandardValueResistor(
                    oRDivTopValue,
                    SwitcherPro.BusinessLayer.Enumerations.StandardValueOptions.FindClosest);
                cSocket = Channels.getSocket(ChannelNum, ElementRoles.ResistorCompTopDivider);

                if ((cSocket != null) && (cSocket.Component != null))
                {
                    ((Resistor)cSocket.Component).Value = oRDivTopValue;
                }
            }
            else
            {
                // Thrown rather than returned as a failed OperationResult, so callers must catch
                // it.
                throw new Exception("Error: in SetDesignCompensationComponentsFromComponentTable. " +
                              "No Default Resistor Divider Set.");
            }
            return new OperationResult(true, "Compensation values loaded into design.");
        }
        /// <summary>
        /// Given a test case, fill the values with the input from the design.
        /// </summary>
        public OperationResult RetrieveDesignWhatIfTestCase(int ChannelNum, ref DesignEngine.WhatIfTestCase TestCase)
        {

            GainPhaseCalculator GainPhaseCalc =
                this.RetrievePopulatedGainPhaseCalculator(
                    this._Controller.ControllerType,ChannelNum);

            DesignEngine.WhatIfCondition TempCond;
            if (TestCase.Conditions.ContainsKey("Vin"))
            {
                TempCond = (DesignEngine.WhatIfCondition)TestCase.Conditions["Vin"];
                TempCond.Value = GainPhaseCalc.voltsIn;
            }
            else
            {
                return new OperationResult(false, "TempCond object contained no Vin reference");
            }
            if (TestCase.Conditions.ContainsKey("Vout"))
            {
                TempCond = (DesignEngine.WhatIfCondition)TestCase.Conditions["Vout"];
                TempCond.Value = GainPhaseCalc.voltsOut;
            }
            else
            {
                return new OperationResult(false, "TempCond object contained no Vout reference");
            }
            if (TestCase.Conditions.ContainsKey("Load"))
            {
                TempCond = (DesignEngine.WhatIfCondition)TestCase.Conditions["Load"];
                // The shown load is rounded, e.g. 2.34567 becomes 2.346, but _TempIoutMax keeps
                // the unrounded current for later calculations.
                TempCond.Value = Math.Round(GainPhaseCalc.currentOut, 3);
                _DesignCalcs._TempIoutMax = GainPhaseCalc.currentOut;
            }
            else
            {
                return new OperationResult(false, "TempCond object contained no Load reference");
            }
            if (TestCase.Conditions.ContainsKey("SwitchingFreq"))
            {
                TempCond = (DesignEngine.WhatIfCondition)TestCase.Conditions["SwitchingFreq"];
                TempCond.Value = Math.Round(GainPhaseCalc.freqSwitching, 0);
            }
            else
            {
                return new OperationResult(false, "TempCond object contained no SwitchingFreq reference");
            }

            RetrieveWhatIfComponent(ChannelNum, TestCase, "Inductor", ElementRoles.Inductor);
            RetrieveWhatIfComponent(ChannelNum, TestCase, "OutputCap1", ElementRoles.CapacitorOutBulk);
            RetrieveWhatIfComponent(ChannelNum, TestCase, "OutputCap2", ElementRoles.CapacitorOutHighFreq);
            RetrieveWhatIfComponent(ChannelNum, TestCase, "OutputCap3", ElementRoles.CapacitorOutBulkExtra);
            RetrieveWhatIfComponent(ChannelNum, TestCase, "HighSideSwitch", ElementRoles.MosFETHighSide);

            // The same "LowSideRectifier" entry maps to a different role depending on whether the
            // design is synchronous.
            if (this._DesignCalcs.IsSynchronous)
            {
                RetrieveWhatIfComponent(ChannelNum, TestCase, "LowSideRectifier", ElementRoles.MosFETLowSide);
            }
            else
            {
                RetrieveWhatIfComponent(ChannelNum, TestCase, "LowSideRectifier", ElementRoles.DiodeRectifier);
            }

            return new OperationResult(true, "Compensation Components Loaded.");

        }

        /// <summary>
        /// Set the appropriate values for a design based on a test case.
        /// </summary>
        public OperationResult SetDesignWhatIfTestCase(int ChannelNum, DesignEngine.WhatIfTestCase TestCase)
        {
            DesignInputChannel Channel = _DesignSpecToUse.GetChannel(ChannelNum);

            DesignEngine.WhatIfCondition TempCond;
            if (TestCase.Conditions.ContainsKey("Vin"))
            {
                TempCond = (DesignEngine.WhatIfCondition)TestCase.Conditions["Vin"];
                Channel.OverrideVinMax(TempCond.Value);
                Channel.OverrideVinMin(TempCond.Value);
            }
            else
            {
                return new OperationResult(false, "TempCond object contained no Vin reference");
            }
            if (TestCase.Conditions.ContainsKey("Vout"))
            {
                TempCond = (DesignEngine.WhatIfCondition)TestCase.Conditions["Vout"];
                Channel.OverridedVout(TempCond.Value);
            }
            else
            {
                return new OperationResult(false, "TempCond object contained no Vout reference");
            }

            DesignChannelCalculation Calc = Channels.getCalculation(ChannelNum);
            if (TestCase.Conditions.ContainsKey("Load"))
            {
                TempCond = (DesignEngine.WhatIfCondition)TestCase.Conditions["Load"];
                // Saved before the Load override below, so _TempIoutMax holds channel 0's current
                // from before this test case.
                this._DesignCalcs._TempIoutMax = _DesignSpecToUse.GetChannel(0).IoutMax;
                Channel.OverrideIoutMax(TempCond.Value);
                Channel.OverrideIoutMin(TempCond.Value);
                Calc.IoMinVinMax = TempCond.Value;
                Calc.IoMinVinMin = TempCond.Value;
            }
            else
            {
                return new OperationResult(false, "TempCond object contained no Load reference");
            }
            if (TestCase.Conditions.ContainsKey("SwitchingFreq"))
            {
                TempCond = (DesignEngine.WhatIfCondition)TestCase.Conditions["SwitchingFreq"];

                // The (int) cast truncates toward zero for the spec, e.g. 500000.7 becomes 500000,
                // while the min and max in _DesignCalcs keep the exact value.
                _DesignSpecToUse.OverrideFrequencySwitching((int)TempCond.Value);
                _DesignCalcs.FrequencySwitchingMax = TempCond.Value;
                _DesignCalcs.FrequencySwitchingMin = TempCond.Value;
            }
            else
            {
                return new OperationResult(false, "TempCond object contained no SwitchingFreq reference");
            }

            SetWhatIfComponent(ChannelNum, TestCase, "Inductor", ElementRoles.Inductor);
            SetWhatIfComponent(ChannelNum, TestCase, "OutputCap1", ElementRoles.CapacitorOutBulk);
            SetWhatIfComponent(ChannelNum, TestCase, "OutputCap2", ElementRoles.CapacitorOutHighFreq);
            SetWhatIfComponent(ChannelNum, TestCase, "OutputCap3", ElementRoles.CapacitorOutBulkExtra);
            SetWhatIfComponent(ChannelNum, TestCase, "HighSideSwitch", ElementRoles.MosFETHighSide);

            // Picks the same role as the retrieve method, so a test case round-trips to the same
            // low-side socket.
            if (this._DesignCalcs.IsSynchronous)
            {
                SetWhatIfComponent(ChannelNum, TestCase, "LowSideRectifier", ElementRoles.MosFETLowSide);
            }
            else
            {
                SetWhatIfComponent(ChannelNum, TestCase, "LowSideRectifier", ElementRoles.DiodeRectifier);
            }
            return new OperationResult(true, "Compensation components loaded.");
        }
    }
}
