/*
 * Builds a text-only analysis table for a power-supply design and provides two checks that flag
 * components driven past their ratings. CalculateAnalysis first adds design-wide rows, tagged with
 * channel "100". It then adds a fixed series of rows for each entry in Channels. Each row sets the
 * same thirteen string columns, with "-" as the placeholder. Values come from
 * _DesignSpecUserInput, _DesignSpecDefaults, _DesignCalcs, per-channel calculations and sockets,
 * and the AnalysisCalculate* helpers. IsVoltageStressed and IsCurrentStressed compare a calculated
 * value against a rated one, and when the rating is exceeded they add a warning to the shared
 * _DesignMessages list.
 */
using System;
using System.Data;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Design;
namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        /// <summary>
        /// Fills the out table and then returns a success result, since the method has no failure
        /// branch; any exception from the helpers or channel lookups propagates instead. Numbers
        /// are pre-formatted with string.Format, which uses the current culture because no provider
        /// is passed.
        /// </summary>
        protected virtual OperationResult CalculateAnalysis(ControllerTypes ContType, out DataTable AnalysisInfo)
        {

            // Every column is typed string, so callers get display text, not numbers to compute
            // with; "-" marks a cell that has no value.
            AnalysisInfo = new System.Data.DataTable("Analysis");
            AnalysisInfo.Columns.Add("Parameter", typeof(string));
            AnalysisInfo.Columns.Add("Channel", typeof(string));
            // Each parameter carries three groups of minimum/nominal/maximum columns: what the
            // user entered, the default used when the user left it blank, and what the design
            // calculation produced.
            AnalysisInfo.Columns.Add("User Input Minimum", typeof(string));
            AnalysisInfo.Columns.Add("User Input Nominal", typeof(string));
            AnalysisInfo.Columns.Add("User Input Maximum", typeof(string));
            AnalysisInfo.Columns.Add("Default Input Minimum", typeof(string));
            AnalysisInfo.Columns.Add("Default Input Nominal", typeof(string));
            AnalysisInfo.Columns.Add("Default Input Maximum", typeof(string));
                        
            // The calculated columns are filled from _DesignCalcs, TopCalc, socket results or the
            // AnalysisCalculate* helpers, depending on the row.
            AnalysisInfo.Columns.Add("Calculated Minimum", typeof(string));
            AnalysisInfo.Columns.Add("Calculated Nominal", typeof(string));
            AnalysisInfo.Columns.Add("Calculated Maximum", typeof(string));
            // Units holds the spelled-out unit and UnitAbreviation the short form; for several
            // rows (mVp-p, KHz, ms, mm) both hold the same text.
            AnalysisInfo.Columns.Add("Units", typeof(string));
            AnalysisInfo.Columns.Add("UnitAbreviation", typeof(string));

            //Input Voltage
            DataRow NewRow = AnalysisInfo.NewRow();
            NewRow["Parameter"] = "Input Voltage";
            // "100" is not a loop index, so design-level rows stay apart from per-channel rows
            // numbered 0 to Channels.Count-1, even though the input voltage values below are read
            // from channel 0's spec.
            NewRow["Channel"] = "100";
            // Two-decimal formatting, e.g. a VinMin of 12 becomes "12.00"; there is no null check
            // here, unlike the ripple row.
            NewRow["User Input Minimum"] = string.Format("{0:0.00}", _DesignSpecUserInput.GetChannel(0).VinMin);
            NewRow["User Input Nominal"] = "-";
            NewRow["User Input Maximum"] = string.Format("{0:0.00}", _DesignSpecUserInput.GetChannel(0).VinMax);
            NewRow["Default Input Minimum"] = "-";
            NewRow["Default Input Nominal"] = "-";
            NewRow["Default Input Maximum"] = "-";
            NewRow["Calculated Minimum"] = "-";
            NewRow["Calculated Nominal"] = "-";
            NewRow["Calculated Maximum"] = "-";
            NewRow["Units"] = "Volts";
            NewRow["UnitAbreviation"] = "V";
            AnalysisInfo.Rows.Add(NewRow);

            NewRow = AnalysisInfo.NewRow();
            NewRow["Parameter"] = "Input Ripple";
            NewRow["Channel"] = "100";
            NewRow["User Input Minimum"] = "-";
            NewRow["User Input Nominal"] = "-";
            // User and default ripple are mutually exclusive: the user column is filled only when
            // VinRipple is set, and the default column only when it is null. The factor of 1000
            // gives millivolts for the mVp-p unit, e.g. 0.05 becomes "50".
            NewRow["User Input Maximum"] = _DesignSpecUserInput.GetChannel(0).VinRipple != null ? string.Format("{0:0}", _DesignSpecUserInput.GetChannel(0).VinRipple * 1000) : "-";
            NewRow["Default Input Minimum"] = "-";
            NewRow["Default Input Nominal"] = "-";
            NewRow["Default Input Maximum"] = _DesignSpecUserInput.GetChannel(0).VinRipple == null ? string.Format("{0:0}", _DesignSpecDefaults.GetChannel(0).VinRipple * 1000) : "-";
            NewRow["Calculated Minimum"] = "-";
            NewRow["Calculated Nominal"] = "-";
            // A calculated ripple of zero shows "-". The helper is called twice, once for the test
            // and once for the value; 0.0123 formats as "12.3".
            NewRow["Calculated Maximum"] = AnalysisCalculateVinRippleMax() != 0 ? string.Format("{0:0.0}", AnalysisCalculateVinRippleMax() * 1000) : "-";
            NewRow["Units"] = "mVp-p";
            NewRow["UnitAbreviation"] = "mVp-p";
            AnalysisInfo.Rows.Add(NewRow);

            NewRow = AnalysisInfo.NewRow();
            NewRow["Parameter"] = "UVLO(Start)";
            NewRow["Channel"] = "100";
            NewRow["User Input Minimum"] = "-";
            NewRow["User Input Nominal"] = "-";
            NewRow["User Input Maximum"] = "-";
            NewRow["Default Input Minimum"] = "-";
            NewRow["Default Input Nominal"] = "-";
            NewRow["Default Input Maximum"] = "-";
            NewRow["Calculated Minimum"] = "-";
            // A zero from the UVLO helper is treated as no result and shows "-" rather than
            // "0.00".
            NewRow["Calculated Nominal"] = AnalysisCalculateUVLOVinStartNom() == 0 ? "-" : string.Format("{0:0.00}", AnalysisCalculateUVLOVinStartNom());
            NewRow["Calculated Maximum"] = "-";
            NewRow["Units"] = "Volts";
            NewRow["UnitAbreviation"] = "V";
            AnalysisInfo.Rows.Add(NewRow);

            NewRow = AnalysisInfo.NewRow();
            NewRow["Parameter"] = "UVLO(Stop)";
            NewRow["Channel"] = "100";
            NewRow["User Input Minimum"] = "-";
            NewRow["User Input Nominal"] = "-";
            NewRow["User Input Maximum"] = "-";
            NewRow["Default Input Minimum"] = "-";
            NewRow["Default Input Nominal"] = "-";
            NewRow["Default Input Maximum"] = "-";
            NewRow["Calculated Minimum"] = "-";
            NewRow["Calculated Nominal"] = AnalysisCalculateUVLOVinStopNom() == 0 ? "-" : string.Format("{0:0.00}", AnalysisCalculateUVLOVinStopNom());
            NewRow["Calculated Maximum"] = "-";
            NewRow["Units"] = "Volts";
            NewRow["UnitAbreviation"] = "V";
            AnalysisInfo.Rows.Add(NewRow);


            NewRow = AnalysisInfo.NewRow();
            NewRow["Parameter"] = "Switching Frequency";
            NewRow["Channel"] = "100";
            NewRow["User Input Minimum"] = "-";
            // Dividing by 1000 converts to kilohertz for the KHz unit and the result is rounded to
            // a whole number, e.g. 500000 becomes "500".
            NewRow["User Input Nominal"] = _DesignSpecUserInput.FrequencySwitching != null ? string.Format("{0:0}", (decimal)_DesignSpecUserInput.FrequencySwitching / 1000) : "-";
            NewRow["User Input Maximum"] = "-";
            NewRow["Default Input Minimum"] = "-";
            NewRow["Default Input Nominal"] = _DesignSpecUserInput.FrequencySwitching == null ? string.Format("{0:0}", (decimal)_DesignSpecDefaults.FrequencySwitching / 1000) : "-";
            NewRow["Default Input Maximum"] = "-";
            // The calculated min/nom/max frequencies appear only when the user supplied a
            // switching frequency; with the default in use, all three show "-".
            NewRow["Calculated Minimum"] = _DesignSpecUserInput.FrequencySwitching == null ? "-" : string.Format("{0:0}", _DesignCalcs.FrequencySwitchingMin / 1000);
            NewRow["Calculated Nominal"] = _DesignSpecUserInput.FrequencySwitching == null ? "-" : string.Format("{0:0}", _DesignCalcs.FrequencySwitchingNom / 1000);
            NewRow["Calculated Maximum"] = _DesignSpecUserInput.FrequencySwitching == null ? "-" : string.Format("{0:0}", _DesignCalcs.FrequencySwitchingMax / 1000);
            NewRow["Units"] = "KHz";
            NewRow["UnitAbreviation"] = "KHz";
            AnalysisInfo.Rows.Add(NewRow);

            NewRow = AnalysisInfo.NewRow();
            NewRow["Parameter"] = "Slow Start";
            NewRow["Channel"] = "100";
            NewRow["User Input Minimum"] = "-";
            // The user and default columns scale differently before formatting: the user value is
            // divided by 1000 and shown with three decimals, while the default is multiplied by
            // 1000 and shown with two.
            NewRow["User Input Nominal"] = _DesignSpecUserInput.SoftStartTime != null ? string.Format("{0:0.000}", _DesignSpecUserInput.SoftStartTime / 1000 ) : "-";
            NewRow["User Input Maximum"] = "-";
            NewRow["Default Input Minimum"] = "-";
            NewRow["Default Input Nominal"] = _DesignSpecUserInput.SoftStartTime == null ? string.Format("{0:0.00}", _DesignSpecDefaults.SoftStartTime * 1000) : "-";
            NewRow["Default Input Maximum"] = "-";
            NewRow["Calculated Minimum"] = "-";
            // The nested conditional shows "-" when the user gave no soft-start time or when the
            // helper returns zero; otherwise the value times 1000 is rounded to a whole number,
            // e.g. 0.0042 becomes "4".
            NewRow["Calculated Nominal"] = !_DesignSpecUserInput.SoftStartTime.HasValue ? "-" : AnalysisCalculateSoftStartNom() == 0 ? "-" : string.Format("{0:0}", AnalysisCalculateSoftStartNom() * 1000);
            NewRow["Calculated Maximum"] = "-";
            NewRow["Units"] = "ms";
            NewRow["UnitAbreviation"] = "ms";
            AnalysisInfo.Rows.Add(NewRow);

            NewRow = AnalysisInfo.NewRow();
            NewRow["Parameter"] = "Estimated PCB Area";
            NewRow["Channel"] = "100";
            NewRow["User Input Minimum"] = "-";
            NewRow["User Input Nominal"] = "-";
            NewRow["User Input Maximum"] = "-";
            NewRow["Default Input Minimum"] = "-";
            NewRow["Default Input Nominal"] = "-";
            NewRow["Default Input Maximum"] = "-";
            NewRow["Calculated Minimum"] = "-";
            // PCB area has no zero check, so a zero result appears as "0" rather than "-".
            NewRow["Calculated Nominal"] = string.Format("{0:0}", AnalysisCalculatePCBArea());
            NewRow["Calculated Maximum"] = "-";
            NewRow["Units"] = "mm²";
            NewRow["UnitAbreviation"] = "mm²";
            AnalysisInfo.Rows.Add(NewRow);

            NewRow = AnalysisInfo.NewRow();
            NewRow["Parameter"] = "Max Component Height";
            NewRow["Channel"] = "100";
            NewRow["User Input Minimum"] = "-";
            NewRow["User Input Nominal"] = "-";
            // User and default heights follow the same either/or pattern as ripple, keyed on
            // whether HeightMax was entered.
            NewRow["User Input Maximum"] = _DesignSpecUserInput.HeightMax == null ? "-" : string.Format("{0:0}", _DesignSpecUserInput.HeightMax);
            NewRow["Default Input Minimum"] = "-";
            NewRow["Default Input Nominal"] = "-";
            NewRow["Default Input Maximum"] = _DesignSpecUserInput.HeightMax == null ? string.Format("{0:0}", _DesignSpecDefaults.HeightMax) : "-";
            NewRow["Calculated Minimum"] = "-";
            NewRow["Calculated Nominal"] = "-";
            // The calculated maximum height is always shown, whichever of the user or default
            // limit applies.
            NewRow["Calculated Maximum"] = string.Format("{0:0}", AnalysisCalculateMaxHeight());
            NewRow["Units"] = "mm";
            NewRow["UnitAbreviation"] = "mm";
            AnalysisInfo.Rows.Add(NewRow);

            // Each channel always gets nine rows: output voltage, output ripple, output current,
            // inductor peak-to-peak current, current limit, gain margin, phase margin, upper FET
            // and crossover frequency. The lower FET, duty cycle and on-time rows are added only
            // when their conditions hold, so a channel has between 9 and 12 rows.
            for (int i = 0; i < Channels.Count; i++)
            {
                // TopCalc is fetched once per channel and supplies the margin, duty cycle, on-time
                // and crossover values used further down.
                DesignChannelCalculation TopCalc = Channels.getCalculation(i);
                NewRow = AnalysisInfo.NewRow();
                NewRow["Parameter"] = "Output Voltage";
                // Invariant culture keeps the channel column plain digits on any locale, matching
                // the literal "100" used for design rows.
                NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                NewRow["User Input Minimum"] = "-";
                NewRow["User Input Nominal"] = string.Format("{0:0.000}", _DesignSpecUserInput.GetChannel(i).Vout);
                NewRow["User Input Maximum"] = "-";
                NewRow["Default Input Minimum"] = "-";
                NewRow["Default Input Nominal"] = "-";
                NewRow["Default Input Maximum"] = "-";
                // Vout has only a user nominal; the calculated bounds come from per-channel
                // helpers and are always shown, even when zero.
                NewRow["Calculated Minimum"] = string.Format("{0:0.000}", AnalysisCalculateVoutMin(i));
                NewRow["Calculated Nominal"] = "-";
                NewRow["Calculated Maximum"] = string.Format("{0:0.000}", AnalysisCalculateVoutMax(i));
                NewRow["Units"] = "Volts";
                NewRow["UnitAbreviation"] = "V";
                AnalysisInfo.Rows.Add(NewRow);

                #region Output Ripple
                NewRow = AnalysisInfo.NewRow();
                NewRow["Parameter"] = "Output Ripple";
                NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                NewRow["User Input Minimum"] = "-";
                NewRow["User Input Nominal"] = "-";
                NewRow["User Input Maximum"] = _DesignSpecUserInput.GetChannel(i).VoRipple != null ? string.Format("{0:0}", (_DesignSpecUserInput.GetChannel(i).VoRipple * 1000)) : "-";
                NewRow["Default Input Minimum"] = "-";
                NewRow["Default Input Nominal"] = "-";
                // Unlike the input-ripple row, the default column depends only on the default
                // being nonzero, not on the user value being null, so both user and default ripple
                // can show at once.
                NewRow["Default Input Maximum"] = _DesignSpecDefaults.GetChannel(i).VoRipple == 0 ? "-" : string.Format("{0:0}", (_DesignSpecDefaults.GetChannel(i).VoRipple * 1000));
                NewRow["Calculated Minimum"] = "-";
                NewRow["Calculated Nominal"] = "-";
                // A zero calculated ripple shows "-"; otherwise volts times 1000 with one decimal,
                // e.g. 0.0087 becomes "8.7".
                NewRow["Calculated Maximum"] = AnalysisCalculateVoRippleMax(i) != 0 ?  string.Format("{0:0.0}", (AnalysisCalculateVoRippleMax(i) * 1000)) : "-";
                NewRow["Units"] = "mVp-p";
                NewRow["UnitAbreviation"] = "mVp-p";
                AnalysisInfo.Rows.Add(NewRow);
                #endregion

                #region Output Current
                NewRow = AnalysisInfo.NewRow();
                NewRow["Parameter"] = "Output Current";
                NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // IoutMin is optional and falls back to "-", whereas IoutMax is formatted directly
                // with three decimals.
                NewRow["User Input Minimum"] = _DesignSpecUserInput.GetChannel(i).IoutMin == null ?  "-" : string.Format("{0:0.000}", _DesignSpecUserInput.GetChannel(i).IoutMin);
                NewRow["User Input Nominal"] = "-";
                NewRow["User Input Maximum"] = string.Format("{0:0.000}", _DesignSpecUserInput.GetChannel(i).IoutMax);
                // The default minimum is shown whenever it is nonzero, whatever the user entered.
                NewRow["Default Input Minimum"] = _DesignSpecDefaults.GetChannel(i).IoutMin == 0 ? "-" :  string.Format("{0:0.000}", _DesignSpecDefaults.GetChannel(i).IoutMin);
                NewRow["Default Input Nominal"] = "-";
                NewRow["Default Input Maximum"] = "-";
                NewRow["Calculated Minimum"] = "-";
                NewRow["Calculated Nominal"] = "-";
                NewRow["Calculated Maximum"] = "-";
                NewRow["Units"] = "Amps";
                NewRow["UnitAbreviation"] = "A";
                AnalysisInfo.Rows.Add(NewRow);
                #endregion

                #region Peak To Peak Current
                NewRow = AnalysisInfo.NewRow();
                NewRow["Parameter"] = "Inductor Peak to Peak Current";
                NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                NewRow["User Input Minimum"] = "-";
                NewRow["User Input Nominal"] = "-";
                NewRow["User Input Maximum"] = "-";
                NewRow["Default Input Minimum"] = "-";
                NewRow["Default Input Nominal"] = "-";
                NewRow["Default Input Maximum"] = "-";
                // The inductor socket holds two results, one computed at maximum and one at
                // minimum input voltage. The minimum column takes GetSmaller over the two
                // peak-to-peak currents and the maximum column takes GetLarger, e.g. 0.9 and 1.2
                // give "0.900" and "1.200".
                NewRow["Calculated Minimum"] = string.Format("{0:0.000}", DesignCalculations.GetSmaller(Channels.getSocket(i,ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent, Channels.getSocket(i, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent));
                // The test compares the formatted text, so any current that rounds to "0.000"
                // (below 0.0005) is replaced with "-". The maximum column below has no such check.
                if (string.Compare(NewRow["Calculated Minimum"].ToString(), "0.000") == 0)
                {
                    NewRow["Calculated Minimum"] = "-";
                }

                NewRow["Calculated Nominal"] = "-";
                NewRow["Calculated Maximum"] = string.Format("{0:0.000}", DesignCalculations.GetLarger (Channels.getSocket(i, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent, Channels.getSocket(i, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent));
                NewRow["Units"] = "Amps";
                NewRow["UnitAbreviation"] = "A";
                AnalysisInfo.Rows.Add(NewRow);
                #endregion

                #region Current Limit Threshold
                NewRow = AnalysisInfo.NewRow();
                NewRow["Parameter"] = "Current Limit Threshold";
                NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                NewRow["User Input Minimum"] = "-";
                // The user limit is shown with one decimal, while the default limit below uses
                // three.
                NewRow["User Input Nominal"] = _DesignSpecUserInput.GetChannel(i).IoutCurrentLimit == null ? "-" : string.Format("{0:0.0}", _DesignSpecUserInput.GetChannel(i).IoutCurrentLimit);
                NewRow["User Input Maximum"] = "-";
                NewRow["Default Input Minimum"] = "-";
                NewRow["Default Input Nominal"] = _DesignSpecDefaults.GetChannel(i).IoutCurrentLimit == 0 ? "-" : string.Format("{0:0.000}", _DesignSpecDefaults.GetChannel(i).IoutCurrentLimit);
                NewRow["Default Input Maximum"] = "-";
                // All three calculated limits are shown only when the user entered a current
                // limit. The minimum and maximum helpers take no channel index; only the nominal
                // is computed for channel i.
                NewRow["Calculated Minimum"] = _DesignSpecUserInput.GetChannel(i).IoutCurrentLimit == null ? "-" : string.Format("{0:0.0}", AnalysisCalculateCurrentLimitMin());
                NewRow["Calculated Nominal"] = _DesignSpecUserInput.GetChannel(i).IoutCurrentLimit == null ? "-" : string.Format("{0:0.0}", AnalysisCalculateCurrentLimitNom(i));
                NewRow["Calculated Maximum"] = _DesignSpecUserInput.GetChannel(i).IoutCurrentLimit == null ? "-" : string.Format("{0:0.0}", AnalysisCalculateCurrentLimitMax());
                NewRow["Units"] = "Amps";
                NewRow["UnitAbreviation"] = "A";
                AnalysisInfo.Rows.Add(NewRow);
                #endregion

                #region Gain Margin
                NewRow = AnalysisInfo.NewRow();
                NewRow["Parameter"] = "Gain Margin";
                NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // Gain margin values are negated before display, e.g. a stored -12 shows as "12".
                // User and default follow the usual either/or pattern on GainMarginMin.
                NewRow["User Input Minimum"] = _DesignSpecUserInput.GetChannel(i).GainMarginMin == null ? "-" : string.Format("{0:0}", -_DesignSpecUserInput.GetChannel(i).GainMarginMin);
                NewRow["User Input Nominal"] = "-";
                NewRow["User Input Maximum"] = "-";
                NewRow["Default Input Minimum"] = _DesignSpecUserInput.GetChannel(i).GainMarginMin == null ? string.Format("{0:0}", -_DesignSpecDefaults.GetChannel(i).GainMarginMin) : "-";
                NewRow["Default Input Nominal"] = "-";
                NewRow["Default Input Maximum"] = "-";
                NewRow["Calculated Maximum"] = "-";
                NewRow["Calculated Minimum"] = "-";
                // Equals is used because double.NaN == double.NaN is false while NaN.Equals(NaN)
                // is true; a NaN margin shows "-", and so does a margin of exactly zero in the
                // else branch.
                if (TopCalc.GainMargin.Equals(double.NaN))
                {
                    NewRow["Calculated Nominal"] = "-";
                }
                else
                {
                    NewRow["Calculated Nominal"] = TopCalc.GainMargin == 0 ? "-" : String.Format("{0:0}", TopCalc.GainMargin);
                }
               
                NewRow["Units"] = "dB";
                NewRow["UnitAbreviation"] = "dB";
                // This runs after the normal fill, so when loop calculations are skipped the two
                // minimum-input cells are overwritten with "--", unlike the single-dash
                // placeholder used everywhere else.
                if (SkipLoopCalculations())
                {
                    NewRow["Default Input Minimum"] = "--";
                    NewRow["User Input Minimum"] = "--";
                }
                AnalysisInfo.Rows.Add(NewRow);
                #endregion

                #region Phase Margin
                NewRow = AnalysisInfo.NewRow();
                NewRow["Parameter"] = "Phase Margin";
                NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                NewRow["User Input Minimum"] = _DesignSpecUserInput.GetChannel(i).PhaseMarginMin == null ? "-" : string.Format("{0:0}", _DesignSpecUserInput.GetChannel(i).PhaseMarginMin);
                NewRow["User Input Nominal"] = "-";
                NewRow["User Input Maximum"] = "-";
                NewRow["Default Input Minimum"] = _DesignSpecUserInput.GetChannel(i).PhaseMarginMin == null ? string.Format("{0:0}", _DesignSpecDefaults.GetChannel(i).PhaseMarginMin) : "-";
                NewRow["Default Input Nominal"] = "-";
                NewRow["Default Input Maximum"] = "-";
                NewRow["Calculated Minimum"] = "-";
                // Phase margin treats only zero as no result; there is no separate NaN branch as
                // there is for gain margin.
                NewRow["Calculated Nominal"] = TopCalc.PhaseMargin == 0 ? "-" : String.Format("{0:0}", TopCalc.PhaseMargin);
                NewRow["Calculated Maximum"] = "-";
                NewRow["Units"] = "Deg.";
                NewRow["UnitAbreviation"] = "Deg.";
                // Same override as the gain-margin row: skipped loop calculations replace both
                // minimum-input cells with "--".
                if (SkipLoopCalculations())
                {
                    NewRow["Default Input Minimum"] = "--";
                    NewRow["User Input Minimum"] = "--";
                }
                AnalysisInfo.Rows.Add(NewRow);
                #endregion

                #region FET 
                NewRow = AnalysisInfo.NewRow();
                NewRow["Parameter"] = "Upper FET RDSon";
                NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                NewRow["User Input Minimum"] = "-";
                NewRow["User Input Nominal"] = "-";
                NewRow["User Input Maximum"] = "-";
                NewRow["Default Input Minimum"] = "-";
                NewRow["Default Input Nominal"] = "-";
                NewRow["Default Input Maximum"] = "-";
                // FET resistance is taken from the high-side socket at both input-voltage extremes
                // and converted to milliohms with whole-number rounding, e.g. 0.0123 becomes "12".
                NewRow["Calculated Minimum"] = string.Format("{0:0}", (DesignCalculations.GetSmaller(Channels.getSocket(i, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMax.Resistance, Channels.getSocket(i, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMin.Resistance) * 1000));
                NewRow["Calculated Nominal"] = "-";
                NewRow["Calculated Maximum"] = string.Format("{0:0}", (DesignCalculations.GetLarger(Channels.getSocket(i, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMax.Resistance, Channels.getSocket(i, ElementRoles.MosFETHighSide).ActualCalulatedWithVinMin.Resistance) * 1000));
                NewRow["Units"] = "mOhms";
                NewRow["UnitAbreviation"] = "mΩ";
                AnalysisInfo.Rows.Add(NewRow);

                // IsSynchronous is a design-wide flag on _DesignCalcs, so either every channel
                // gets a lower FET row or none does.
                if (_DesignCalcs.IsSynchronous)
                {
                    NewRow = AnalysisInfo.NewRow();
                    NewRow["Parameter"] = "Lower FET RDSon";
                    NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    NewRow["User Input Minimum"] = "-";
                    NewRow["User Input Nominal"] = "-";
                    NewRow["User Input Maximum"] = "-";
                    NewRow["Default Input Minimum"] = "-";
                    NewRow["Default Input Nominal"] = "-";
                    NewRow["Default Input Maximum"] = "-";
                    // The low-side socket is read the same way as the high side: smaller and
                    // larger resistance over the two input-voltage results, times 1000.
                    NewRow["Calculated Minimum"] = string.Format("{0:0}", (DesignCalculations.GetSmaller(Channels.getSocket(i, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMax.Resistance, Channels.getSocket(i, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMin.Resistance) * 1000));
                    NewRow["Calculated Nominal"] = "-";
                    NewRow["Calculated Maximum"] = string.Format("{0:0}", (DesignCalculations.GetLarger(Channels.getSocket(i, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMax.Resistance, Channels.getSocket(i, ElementRoles.MosFETLowSide).ActualCalulatedWithVinMin.Resistance) * 1000));
                    NewRow["Units"] = "mOhms";
                    NewRow["UnitAbreviation"] = "mΩ";
                    AnalysisInfo.Rows.Add(NewRow); 
                }
                #endregion

                #region Duty Cycle
                // The row is added only when ShowDutyCycleValueInAnalysis allows it; the duty
                // cycle fraction is shown as a percentage with one decimal, e.g. 0.4167 becomes
                // "41.7".
                if (ShowDutyCycleValueInAnalysis())
                {
                    NewRow = AnalysisInfo.NewRow();
                    NewRow["Parameter"] = "Duty Cycle";
                    NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    NewRow["User Input Minimum"] = "-";
                    NewRow["User Input Nominal"] = "-";
                    NewRow["User Input Maximum"] = "-";
                    NewRow["Default Input Minimum"] = "-";
                    NewRow["Default Input Nominal"] = "-";
                    NewRow["Default Input Maximum"] = "-";
                    NewRow["Calculated Minimum"] = string.Format("{0:0.0}", (TopCalc.DutyCycleMin * 100));
                    NewRow["Calculated Nominal"] = "-";
                    NewRow["Calculated Maximum"] = string.Format("{0:0.0}", (TopCalc.DutyCycleMax * 100));
                    NewRow["Units"] = "%";
                    NewRow["UnitAbreviation"] = "%";
                    AnalysisInfo.Rows.Add(NewRow);
                } 
                #endregion

                #region OnTime Min

                // When ShowOnTimeMinValueInAnalysis is false, no on-time row is added for this
                // channel.
                if (ShowOnTimeMinValueInAnalysis())
                {
                    NewRow = AnalysisInfo.NewRow();
                    NewRow["Parameter"] = "On Time Min(switch)";
                    NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    NewRow["User Input Minimum"] = "-";
                    NewRow["User Input Nominal"] = "-";
                    NewRow["User Input Maximum"] = "-";
                    NewRow["Default Input Minimum"] = "-";
                    NewRow["Default Input Nominal"] = "-";
                    NewRow["Default Input Maximum"] = "-";

                    // Under hysteretic control the on-time row is still added, but all three
                    // calculated cells are "-".
                    if (_Controller.ControlMethod == ControlMethods.Hysteretic)
                    {
                        NewRow["Calculated Minimum"] = "-";
                        NewRow["Calculated Nominal"] = "-";
                        NewRow["Calculated Maximum"] = "-";

                    }
                    else
                    {
                        // On-time is scaled by 10^9 to nanoseconds with one decimal, e.g. 1.5e-7
                        // becomes "150.0".
                        NewRow["Calculated Minimum"] = string.Format("{0:0.0}", (TopCalc.OnTimeMin * Math.Pow(10, 9)));
                        NewRow["Calculated Nominal"] = "-";
                        NewRow["Calculated Maximum"] = string.Format("{0:0.0}", (TopCalc.OnTimeMax * Math.Pow(10, 9)));
                    }
                    NewRow["Units"] = "ns";
                    NewRow["UnitAbreviation"] = "ns";
                    AnalysisInfo.Rows.Add(NewRow);
                } 
                #endregion

                #region Cross Over Frequency
                NewRow = AnalysisInfo.NewRow();
                NewRow["Parameter"] = "Cross Over Frequency";
                NewRow["Channel"] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                NewRow["User Input Minimum"] = "-";
                NewRow["User Input Nominal"] = "-";
                NewRow["User Input Maximum"] = "-";
                NewRow["Default Input Minimum"] = "-";
                NewRow["Default Input Nominal"] = "-";
                NewRow["Default Input Maximum"] = "-";
                NewRow["Calculated Minimum"] = "-";
                // The crossover value is divided by 1000 for KHz and rounded to a whole number,
                // e.g. 45000 becomes "45"; a zero result shows "-".
                NewRow["Calculated Nominal"] = (TopCalc.FrequencyCrossOverCalculated / 1000) == 0 ? "-" : string.Format("{0:0}", (TopCalc.FrequencyCrossOverCalculated / 1000));
                NewRow["Calculated Maximum"] = "-";
                NewRow["Units"] = "KHz";
                NewRow["UnitAbreviation"] = "KHz";
                AnalysisInfo.Rows.Add(NewRow);
                #endregion
            }

            // The message text is fixed and the flag is always true; callers read the table from
            // the out parameter.
            return new OperationResult(true, "successfully calculated analysis information.");
        }



        /// <summary>
        /// Uses a strict comparison, so a calculated value equal to the rating is not flagged. For
        /// example, 24 against a rating of 20 adds a VoltageRating warning for ChannelNum and
        /// returns true, while 24 against 24 returns false. A NaN on either side makes the
        /// comparison false, so nothing is flagged. Each flagged call adds a new message, so
        /// checking the same part twice records it twice.
        /// </summary>
        public bool IsVoltageStressed(double CalculatedVoltage, double RatedVoltage, string ErrorMessage, int ChannelNum = 0)
        {
            if (RatedVoltage < CalculatedVoltage)
            {
                _DesignMessages.Add(new DesignMessage(ErrorMessage, DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.VoltageRating, ChannelNum));
                return true;
            }
            return false;
            
        }

        /// <summary>
        /// Same rule as the voltage check but filed under the RMSCurrent category: a rating below
        /// the calculated current adds a warning for ChannelNum and returns true. An equal value,
        /// or a NaN on either side, returns false and adds nothing.
        /// </summary>
        public bool IsCurrentStressed(double CalculatedCurrent, double RatedCurrent, string ErrorMessage, int ChannelNum = 0)
        {
            if (RatedCurrent < CalculatedCurrent)
            {
                _DesignMessages.Add(new DesignMessage(ErrorMessage, DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.RMSCurrent, ChannelNum));
                return true;
            }
            return false;

        }

    }
}
