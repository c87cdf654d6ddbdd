/*
 * Builds the string-only DataTable behind the power stress table for the current design: one row
 * per populated part in each channel, then at most one combined converter row. For each channel it
 * fetches sockets by role, takes the larger of the VinMin and VinMax results where both exist, and
 * formats ratings, calculated values, power and junction temperature with units. Each row's
 * current and voltage are passed to IsCurrentStressed and IsVoltageStressed, and the messages for
 * any that fail are stored in the row. Internal FETs get no row of their own. Their figures are
 * summed or maxed in locals across channels and written after the loop, and the converter current
 * may then be replaced by the last inductor current. The method reads the instance members
 * Channels, _Controller, _DesignCalcs, _DesignSpecToUse and DesignID, and calls CalculateLoss on
 * internal FET components.
 */
using System;
using System.Data;
using System.Linq;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Mathematics;
using System.Web;
using System.Diagnostics;

namespace SwitcherPro.BusinessLayer.Design
{
    public partial class Design
    {
        /// <summary>
        /// Gets the information required to populate the Power Stress Table.
        /// </summary>
        protected virtual OperationResult CalculateStress(Enumerations.ControllerTypes ContType, out DataTable StressInfo)
        {
            // Every column is a string, because values are stored already formatted with units, or
            // as "-" where a value does not apply.
            StressInfo = new DataTable("Stress");
            // These column names are the keys for every dr[...] assignment below and for the
            // Select filter near the end, so a renamed column needs each of those strings changed
            // too.
            StressInfo.Columns.Add("Device", typeof(System.String));
            StressInfo.Columns.Add("Rated Voltage", typeof(System.String));
            StressInfo.Columns.Add("Calculated Voltage", typeof(System.String));
            StressInfo.Columns.Add("Rated Current (RMS)", typeof(System.String));
            StressInfo.Columns.Add("Calculated Current (RMS)", typeof(System.String));
            StressInfo.Columns.Add("Error Message", typeof(System.String));
            StressInfo.Columns.Add("Power", typeof(System.String));
            // Only FET, diode and converter rows put a junction temperature here; capacitor,
            // inductor and sense-resistor rows store "-".
            StressInfo.Columns.Add("Calculated Max Temp", typeof(System.String));

            // Each part block assigns s before it reads it, so a block reads only the socket it
            // just fetched, never one left from an earlier role.
            Socket s;
            // The flag is set once before the channel loop, so one dual-FET result applies to the
            // labelling and row skipping of every channel.
            bool UseDoubleFETSForPowerDissipation = false;

            // A new adapter is created on every call, and the query runs against the database each
            // time the table is built.
            SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters.DesignElementsTableAdapter deDataAdap = new SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters.DesignElementsTableAdapter();
            // Only the row count of this result is read; no column of the returned rows is used.
            SwitcherPro2008.DataSets.Core.DesignElementDataSet.DesignElementsDataTable DE = deDataAdap.GetDataByDualFets(DesignID);
            // A non-zero, even count of dual-FET rows for this design sets
            // UseDoubleFETSForPowerDissipation. When it is set, the high-side row is labelled as a
            // combined switch/rectifier and the separate sync-rectifier row is left out.
            if (DE.Rows.Count > 0 && DE.Rows.Count % 2 == 0)
            {
                // For example, 2 or 4 rows set the flag. Zero rows and odd counts such as 1 or 3
                // leave it false.
                UseDoubleFETSForPowerDissipation = true;
            }

            // NewRow gives a row with the table's columns that is not in the table yet. It only
            // appears after the matching Rows.Add call.
            DataRow dr;
            // These totals start at zero and grow across all channels. Since GetLarger starts from
            // zero, a design with no internal FET shows zeros, but in that case no converter row
            // is added.
            double MaxLoss = 0;
            // If no channel has an inductor with a component, this stays 0 and the converter
            // override at the end writes 0 A.
            double ActualCurrent = 0;
            // Holds the highest s.Target.VoltageMax seen on any internal FET socket across all
            // channels.
            double MaximumVoltage = 0;
            // Holds the highest BreakdownVoltage of any internal FET. The converter voltage check
            // compares it with MaximumVoltage even when the two maxima come from different FETs.
            double MaximumVoltageRating = 0;
            // Sum of the chosen losses of every internal FET. For example, two channels each with
            // 0.5 W high-side and 0.3 W low-side losses give 1.6 W.
            double MaximumPowerDissipation = 0;
            // Set only after the loop, from one or both of the two Temp fields below, depending on
            // which FETs are internal.
            double MaximumTempForMosfetOnly = 0;
            // Holds the largest CurrentForward rating among internal FETs. This is the rated
            // current of the converter row.
            double MaximumCurrent = 0;
            // Both controller-loss values are recalculated for each channel, so the internal
            // high-side block reads the current channel's figures.
            double ControllerLoss = 0;
            double ControllerLossForMinimumVin = 0;
            // These two hold a single channel's junction temperature, not a running maximum.
            double TempCaculatedHighSideFET = 0;
            double TempCaculatedLowSideFET = 0;

            // Rows are added per channel in a fixed order: input caps, output caps, inductor,
            // switches, rectifier, sense resistor. The single converter row comes after the loop.
            for (int i = 0; i < Channels.Count; i++)
            {
                DesignChannelCalculation calc = Channels.getCalculation(i);

                //Bulk Input Caps
                s = Channels.getSocket(i, ElementRoles.CapacitorInBulk);
                // Input cap sockets are checked for null directly. Output parts are first checked
                // with GetPartPositionByRole, and the socket is then used without a null check.
                if (s != null && s.Component != null && !s.Component.isEmpty())
                {
                    // The cast throws InvalidCastException if the socket holds a component that is
                    // not a Capacitor.
                    Capacitor TempCap = (Capacitor)s.Component;

                    // Current stays the total for the socket. The shown and checked values divide
                    // it by Quantity, but the power formula below uses it undivided.
                    double Current = s.WorstCaseRMS.RMSCurrent;

                    dr = StressInfo.NewRow();
                    // A null RefDes is concatenated as an empty string, so the Device text becomes
                    // " (Bulk Input Cap)". The fallback name below is used only in the error
                    // messages.
                    dr["Device"] = TempCap.RefDes + " (Bulk Input Cap)";
                    // Values are turned to text with the invariant culture before formatting. This
                    // keeps the decimal point fixed whatever the server culture is.
                    dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).VoltageRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                    dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(s.Target.VoltageMax.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                    dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).ACCurrentRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                    // A Quantity of zero does not throw here. The division is floating point and
                    // gives Infinity, or NaN when Current is also zero.
                    dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((Current) / s.Component.Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                    string ElementName;
                    // The RefDes test chooses the name used in the error text, so a part without a
                    // designator still gets a readable message.
                    if (s.Component.RefDes == null)
                    {
                        ElementName = "Bulk Input Capacitor";
                    }
                    else
                    {
                        ElementName = s.Component.RefDes;
                    }

                    string Error;
                    // The message is built before the test and passed along with the channel
                    // index. It is only written into the row when the test returns true.
                    Error = ElementName + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                    // The current is divided by the number of parallel parts, so each part is
                    // checked against its own AC rating. For example, 3 A over quantity 3 gives 1
                    // A per part.
                    if (IsCurrentStressed(Current / ((Capacitor)TempCap).Quantity, ((Capacitor)TempCap).ACCurrentRating, Error, i))
                    {
                        dr["Error Message"] = Error;
                    }
                    else
                    {
                        // Setting an empty string here means the voltage step sees either "" or
                        // the current message, and decides from that whether to join with a break.
                        dr["Error Message"] = "";
                    }

                    Error = ElementName + " calculated voltage is greater than rated voltage for the device.";
                    // Compares the socket's target maximum voltage with the capacitor's voltage
                    // rating. These are the same two values shown in the voltage columns above.
                    if (IsVoltageStressed(s.Target.VoltageMax, ((Capacitor)TempCap).VoltageRating, Error, i))
                    {
                        // Messages are joined with an HTML line break, because the table is shown
                        // in a web page and one row can carry both a current and a voltage
                        // message.
                        if (dr["Error Message"].ToString() == "") { dr["Error Message"] = Error; }
                        else { dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + Error; }
                    }

                    // Capacitor power is the full RMS current squared times ESR divided by
                    // quantity. For example, 2 A through ESR 0.01 Ω with quantity 2 gives 4 ×
                    // 0.005 = 0.02 W. The current check above uses the per-unit current, Current /
                    // Quantity.
                    dr["Power"] = Formatter.ConvertToUserFriendlyValue(((System.Math.Pow(Current, 2) * (TempCap.MaxESR / ((Capacitor)TempCap).Quantity))).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                    // Capacitors get no temperature, so the column shows "-".
                    dr["Calculated Max Temp"] = "-";
                    // The row is attached only after every column is filled, so a part whose
                    // socket check failed adds no partial row.
                    StressInfo.Rows.Add(dr);
                }

                //High Freq Input Caps
                s = Channels.getSocket(i, ElementRoles.CapacitorInHighFreq);
                // The null test on s protects channels whose high-frequency input socket is
                // absent.
                if (s != null && s.Component != null && !s.Component.isEmpty())
                {
                    Capacitor TempCap = (Capacitor)s.Component;

                    double Current = s.WorstCaseRMS.RMSCurrent;

                    dr = StressInfo.NewRow();
                    dr["Device"] = TempCap.RefDes + " (High Freq. Input Cap)";
                    dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).VoltageRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                    dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(s.Target.VoltageMax.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                    dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).ACCurrentRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                    // For example, 1.5 A across quantity 3 shows 0.5 A per part, the same figure
                    // that is passed to the current check below.
                    dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((Current / s.Component.Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                    string ElementName;
                    if (TempCap.RefDes == null)
                    {
                        ElementName = "High-Frequency Input Capacitor";
                    }
                    else
                    {
                        ElementName = TempCap.RefDes;
                    }

                    string Error;
                    Error = ElementName + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                    if (IsCurrentStressed(Current / ((Capacitor)TempCap).Quantity, ((Capacitor)TempCap).ACCurrentRating, Error, i))
                    {
                        dr["Error Message"] = Error;
                    }
                    else
                    {
                        dr["Error Message"] = "";
                    }

                    Error = ElementName + " calculated voltage is greater than rated voltage for the device.";
                    if (IsVoltageStressed(s.Target.VoltageMax, ((Capacitor)TempCap).VoltageRating, Error, i))
                    {
                        if (dr["Error Message"].ToString() == "") { dr["Error Message"] = Error; }
                        else { dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + Error; }
                    }

                    // Same capacitor power formula: for example, 1 A through 0.03 Ω ESR with
                    // quantity 3 gives 1 × 0.01 = 0.01 W.
                    dr["Power"] = Formatter.ConvertToUserFriendlyValue(((System.Math.Pow(Current, 2) * (TempCap.MaxESR / ((Capacitor)TempCap).Quantity))).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                    dr["Calculated Max Temp"] = "-";
                    StressInfo.Rows.Add(dr);
                }

                //Bulk Output Caps
                if (GetPartPositionByRole(i, ElementRoles.CapacitorOutBulk) != -1)
                {
                    s = Channels.getSocket(i, ElementRoles.CapacitorOutBulk);
                    // The socket is not tested for null here; only a position other than -1 from
                    // the lookup above comes before this read.
                    if (s.Component != null && !s.Component.isEmpty())
                    {
                        Capacitor TempCap = (Capacitor)s.Component;

                        double Current = s.WorstCaseRMS.RMSCurrent;

                        dr = StressInfo.NewRow();
                        // The label is the same as the one the extra bulk output block uses, so
                        // the two roles can only be told apart by RefDes.
                        dr["Device"] = TempCap.RefDes + " (Bulk Output Cap)";
                        dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).VoltageRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                        dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(s.Target.VoltageMax.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                        dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).ACCurrentRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                        dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((Current / s.Component.Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                        string ElementName;
                        if (TempCap.RefDes == null)
                        {
                            ElementName = "Bulk Output Capacitor";
                        }
                        else
                        {
                            ElementName = TempCap.RefDes;
                        }

                        string Error;
                        Error = ElementName + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                        if (IsCurrentStressed(Current / ((Capacitor)TempCap).Quantity, ((Capacitor)TempCap).ACCurrentRating, Error, i))
                        {
                            dr["Error Message"] = Error;
                        }
                        else
                        {
                            dr["Error Message"] = "";
                        }

                        Error = ElementName + " calculated voltage is greater than rated voltage for the device.";
                        if (IsVoltageStressed(s.Target.VoltageMax, ((Capacitor)TempCap).VoltageRating, Error, i))
                        {
                            if (dr["Error Message"].ToString() == "") { dr["Error Message"] = Error; }
                            else { dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + Error; }
                        }

                        // The power is the full current squared times the combined ESR of the
                        // parallel parts. It is not the loss of one part.
                        dr["Power"] = Formatter.ConvertToUserFriendlyValue(((System.Math.Pow(Current, 2) * (TempCap.MaxESR / ((Capacitor)TempCap).Quantity))).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                        dr["Calculated Max Temp"] = "-";
                        StressInfo.Rows.Add(dr);
                    }
                }

                //High Freq Output Caps
                if (GetPartPositionByRole(i, ElementRoles.CapacitorOutHighFreq) != -1)
                {
                    s = Channels.getSocket(i, ElementRoles.CapacitorOutHighFreq);
                    // Virtual capacitors are skipped, so they never get a stress row.
                    if (s.Component != null && !s.Component.isEmpty() && s.Component.ElementType != Enumerations.ElementTypes.VirtualCapacitor)
                    {
                        Capacitor TempCap = (Capacitor)s.Component;

                        double Current = s.WorstCaseRMS.RMSCurrent;

                        dr = StressInfo.NewRow();
                        dr["Device"] = TempCap.RefDes +" (High Freq. Output Cap)";
                        dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).VoltageRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                        dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(s.Target.VoltageMax.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                        dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).ACCurrentRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                        dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((Current / s.Component.Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                        string Error;
                        // This block has no fallback name, so a null RefDes gives a message that
                        // starts with " calculated current".
                        Error = TempCap.RefDes + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                        if (IsCurrentStressed(Current / ((Capacitor)TempCap).Quantity, ((Capacitor)TempCap).ACCurrentRating, Error, i))
                        {
                            dr["Error Message"] = Error;
                        }
                        else
                        {
                            dr["Error Message"] = "";
                        }

                        Error = TempCap.RefDes + " calculated voltage is greater than rated voltage for the device.";
                        if (IsVoltageStressed(s.Target.VoltageMax, ((Capacitor)TempCap).VoltageRating, Error, i))
                        {
                            if (dr["Error Message"].ToString() == "") { dr["Error Message"] = Error; }
                            else { dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + Error; }
                        }

                        dr["Power"] = Formatter.ConvertToUserFriendlyValue(((System.Math.Pow(Current, 2) * (TempCap.MaxESR / ((Capacitor)TempCap).Quantity))).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                        dr["Calculated Max Temp"] = "-";
                        StressInfo.Rows.Add(dr);
                    }
                }

                //Extra Bulk Output Caps
                if (GetPartPositionByRole(i, ElementRoles.CapacitorOutBulkExtra) != -1)
                {
                    s = Channels.getSocket(i, ElementRoles.CapacitorOutBulkExtra);
                    if (s.Component != null && !s.Component.isEmpty())
                    {
                        Capacitor TempCap = (Capacitor)s.Component;

                        // Extra bulk output caps use the larger of the VinMax and VinMin results,
                        // while the other caps use WorstCaseRMS.
                        double Current = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.RMSCurrent, s.ActualCalulatedWithVinMin.RMSCurrent);

                        dr = StressInfo.NewRow();
                        dr["Device"] = TempCap.RefDes + " (Bulk Output Cap)";
                        dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).VoltageRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                        dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(s.Target.VoltageMax.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                        dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((Capacitor)TempCap).ACCurrentRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                        dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((Current / s.Component.Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                        string ElementName;
                        if (TempCap.RefDes == null)
                        {
                            ElementName = "Extra Bulk Output Capacitor";
                        }
                        else
                        {
                            ElementName = TempCap.RefDes;
                        }

                        string Error;
                        Error = ElementName + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                        if (IsCurrentStressed(Current / ((Capacitor)TempCap).Quantity, ((Capacitor)TempCap).ACCurrentRating, Error, i))
                        {
                            dr["Error Message"] = Error;
                        }
                        else
                        {
                            dr["Error Message"] = "";
                        }

                        Error = ElementName + " calculated voltage is greater than rated voltage for the device.";
                        if (IsVoltageStressed(s.Target.VoltageMax, ((Capacitor)TempCap).VoltageRating, Error, i))
                        {
                            if (dr["Error Message"].ToString() == "") { dr["Error Message"] = Error; }
                            else { dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + Error; }
                        }

                        // Because Current here is the larger corner value, this power is the worst
                        // of the two corners, not the WorstCaseRMS figure used by the other caps.
                        dr["Power"] = Formatter.ConvertToUserFriendlyValue(((System.Math.Pow(Current, 2) * (TempCap.MaxESR / ((Capacitor)TempCap).Quantity))).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                        dr["Calculated Max Temp"] = "-";
                        StressInfo.Rows.Add(dr);
                    }
                }

                //Output Inductor
                if (GetPartPositionByRole(i, ElementRoles.Inductor) != -1)
                {
                    s = Channels.getSocket(i, ElementRoles.Inductor);
                    // Unlike the capacitor blocks, this has no isEmpty test, so any non-null
                    // inductor component gets a row.
                    if (s.Component != null)
                    {
                        Inductor TempVar = (Inductor)s.Component;

                        // For example, VinMax 3.2 A and VinMin 2.9 A give 3.2 A. That is the value
                        // shown, checked against RMSCurrentRating, and squared for power.
                        double RMSCurrent = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.RMSCurrent, s.ActualCalulatedWithVinMin.RMSCurrent);

                        double Current = RMSCurrent;

                        // This value is kept after the loop for the converter current override.
                        ActualCurrent = Current;

                        dr = StressInfo.NewRow();
                        dr["Device"] = TempVar.RefDes + " (Output Inductor)";
                        // Voltage cells are "-", and no voltage check is run for the inductor.
                        dr["Rated Voltage"] = "-";
                        dr["Calculated Voltage"] = "-";
                        dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((Inductor)TempVar).RMSCurrentRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                        dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((RMSCurrent).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                        string Error;
                        // No fallback name is used, so a null RefDes gives a message with no
                        // device name at its start.
                        Error = TempVar.RefDes + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                        // The inductor current is compared undivided, because no quantity is
                        // applied to the inductor.
                        if (IsCurrentStressed(RMSCurrent, ((Inductor)TempVar).RMSCurrentRating, Error, i))
                        {
                            dr["Error Message"] = Error;
                        }
                        else
                        {
                            dr["Error Message"] = "";
                        }

                        // Inductor power is the RMS current squared times DCR, not divided by
                        // quantity. For example, 3 A with DCR 0.02 Ω gives 0.18 W.
                        dr["Power"] = Formatter.ConvertToUserFriendlyValue(((System.Math.Pow(RMSCurrent, 2) * ((Inductor)TempVar).DCR)).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                        dr["Calculated Max Temp"] = "-";
                        StressInfo.Rows.Add(dr);
                    }
                }

                //High Side FET
                if (!_Controller.MosFETInternalHighSide)
                {
                    // A missing high-side position skips the row, and with it the dual-FET
                    // Switch/Rectifier label.
                    if (GetPartPositionByRole(i, ElementRoles.MosFETHighSide) != -1)
                    {
                        s = Channels.getSocket(i, ElementRoles.MosFETHighSide);
                        if (s.Component != null)
                        {
                            MosFET TempVar = (MosFET)s.Component;

                            // Current, loss and junction temperature each take the larger of the
                            // two Vin corners on their own, so one row can mix values from
                            // different corners.
                            double RMSCurrent = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMin.RMSCurrent, s.ActualCalulatedWithVinMax.RMSCurrent);
                            // For example, a VinMin loss of 0.8 W and a VinMax loss of 1.1 W give
                            // 1.1 W, whichever corner produced the current shown.
                            double Loss = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMin.Loss, s.ActualCalulatedWithVinMax.Loss);
                            double JunctionTemp = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMin.JunctionTemperature, s.ActualCalulatedWithVinMax.JunctionTemperature);

                            double Current = RMSCurrent;

                            dr = StressInfo.NewRow();
                            if (UseDoubleFETSForPowerDissipation == true)
                            {
                                // With dual FETs, the low-side RefDes is added to the label,
                                // because the separate low-side row is not shown.
                                Socket Rsocket = Channels.getSocket(i, ElementRoles.MosFETLowSide);
                                // The low-side socket can be absent or empty. In that case the
                                // label keeps only the high-side designator.
                                if (Rsocket != null && Rsocket.Component != null)
                                {
                                    dr["Device"] = TempVar.RefDes + "/" + Rsocket.Component.RefDes + " (Switch/Rectifier)";
                                }
                                else
                                {
                                    dr["Device"] = TempVar.RefDes + " (Switch/Rectifier)";
                                }
                            }
                            else
                            {
                                dr["Device"] = TempVar.RefDes + " (Power Switch)";
                            }

                            // A FET is rated by BreakdownVoltage and CurrentForward, and these
                            // take the place of the capacitor voltage and AC current ratings.
                            dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(((MosFET)TempVar).BreakdownVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                            dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(s.Target.VoltageMax.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                            dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((MosFET)TempVar).CurrentForward.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                            // For example, 8 A over two parallel FETs shows 4 A. The check below
                            // uses the same 4 A against one part's CurrentForward.
                            dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((Current / s.Component.Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                            string ElementName;
                            if (TempVar.RefDes == null)
                            {
                                ElementName = "High Side FET";
                            }
                            else
                            {
                                ElementName = TempVar.RefDes;
                            }

                            string Error;
                            Error = ElementName + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                            if (IsCurrentStressed(Current / ((MosFET)TempVar).Quantity, ((MosFET)TempVar).CurrentForward, Error, i))
                            {
                                dr["Error Message"] = Error;
                            }
                            else
                            {
                                dr["Error Message"] = "";
                            }

                            Error = ElementName + " calculated voltage is greater than rated voltage for the device.";
                            // With the dual-FET flag set, this check still uses only the high-side
                            // part's breakdown voltage.
                            if (IsVoltageStressed(s.Target.VoltageMax, ((MosFET)TempVar).BreakdownVoltage, Error, i))
                            {
                                if (dr["Error Message"].ToString() == "") { dr["Error Message"] = Error; }
                                else { dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + Error; }
                            }

                            // The loss is split evenly across parallel parts to give the power per
                            // part.
                            dr["Power"] = Formatter.ConvertToUserFriendlyValue((Loss / ((MosFET)TempVar).Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                            // The junction temperature is not divided by quantity. It is the
                            // larger of the two corners' values for this socket.
                            dr["Calculated Max Temp"] = Formatter.ConvertToUserFriendlyValue(JunctionTemp.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.DegreesC);
                            StressInfo.Rows.Add(dr);
                        }
                    }
                }

                //Low Side FET or Catch Diode

                if (!_Controller.MosFETInternalLowSide)
                {
                    // A synchronous design shows a low-side FET, and a non-synchronous design
                    // shows a catch diode in the rectifier position.
                    if (_DesignCalcs.IsSynchronous)
                    {
                        // In the synchronous case a missing low-side position skips the row, while
                        // the non-synchronous branch below does no position lookup.
                        if (GetPartPositionByRole(i, ElementRoles.MosFETLowSide) != -1)
                        {
                            s = Channels.getSocket(i, ElementRoles.MosFETLowSide);
                            if (s.Component != null)
                            {
                                MosFET TempVar1 = (MosFET)s.Component;

                                double RMSCurrent = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMin.RMSCurrent, s.ActualCalulatedWithVinMax.RMSCurrent);
                                double Loss = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.Loss, s.ActualCalulatedWithVinMin.Loss);
                                double JunctionTemp = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.JunctionTemperature, s.ActualCalulatedWithVinMin.JunctionTemperature);

                                double Current1 = RMSCurrent;

                                dr = StressInfo.NewRow();
                                dr["Device"] = TempVar1.RefDes + " (Sync. Rectifier)";
                                dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(((MosFET)TempVar1).BreakdownVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                                dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(s.Target.VoltageMax.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                                dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((MosFET)TempVar1).CurrentForward.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                                // For example, 6 A over quantity 2 shows 3 A per FET.
                                dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((Current1 / TempVar1.Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                                string ElementName;
                                if (TempVar1.RefDes == null)
                                {
                                    ElementName = "Low Side FET";
                                }
                                else
                                {
                                    ElementName = TempVar1.RefDes;
                                }

                                string Error;
                                Error = ElementName + " calculated current (RMS) is greater than rated current (RMS) for the device.";

                                // The per-part current is checked against one part's
                                // CurrentForward, as for the high-side FET.
                                if (IsCurrentStressed(Current1 / ((MosFET)TempVar1).Quantity, ((MosFET)TempVar1).CurrentForward, Error, i))
                                {
                                    dr["Error Message"] = Error;
                                }
                                else
                                {
                                    dr["Error Message"] = "";
                                }

                                Error = ElementName + " calculated voltage is greater than rated voltage for the device.";
                                if (IsVoltageStressed(s.Target.VoltageMax, ((MosFET)TempVar1).BreakdownVoltage, Error, i))
                                {
                                    if (dr["Error Message"].ToString() == "") { dr["Error Message"] = Error; }
                                    else { dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + Error; }
                                }

                                // For example, a loss of 1.2 W over quantity 2 shows 0.6 W per
                                // FET.
                                dr["Power"] = Formatter.ConvertToUserFriendlyValue((Loss / ((MosFET)TempVar1).Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                                dr["Calculated Max Temp"] = Formatter.ConvertToUserFriendlyValue(JunctionTemp.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.DegreesC);
                                // When the dual-FET flag is set, this row is built but never
                                // added. The low-side part then appears only in the combined
                                // "Switch/Rectifier" label of the high-side row.
                                if (!UseDoubleFETSForPowerDissipation)
                                {
                                    StressInfo.Rows.Add(dr);
                                }
                            }
                        }
                    }
                    else
                    {
                        //Catch Diode
                        s = Channels.getSocket(i, ElementRoles.DiodeRectifier);
                        if (s.Component != null)
                        {
                            // The cast throws InvalidCastException if the rectifier socket holds
                            // something other than a Diode.
                            Diode TempVar1 = (Diode)s.Component;
                            if (TempVar1 != null)
                            {
                                double RMSCurrent = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMin.RMSCurrent, s.ActualCalulatedWithVinMax.RMSCurrent);
                                double Loss = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.Loss, s.ActualCalulatedWithVinMin.Loss);
                                double JunctionTemp = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.JunctionTemperature, s.ActualCalulatedWithVinMin.JunctionTemperature);

                                double Current1 = RMSCurrent;

                                dr = StressInfo.NewRow();
                                dr["Device"] = TempVar1.RefDes + " (Catch Diode)";
                                dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(((Diode)TempVar1).BreakdownVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                                dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(s.Target.VoltageMax.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                                dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(((Diode)TempVar1).CurrentForward.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                                // For example, 4 A across two diodes shows 2 A, which is also the
                                // value checked against CurrentForward.
                                dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((Current1 / TempVar1.Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                                string ElementName;
                                if (TempVar1.RefDes == null)
                                {
                                    // A diode without a RefDes is named "Rectifier" in its
                                    // messages, but its Device cell becomes just " (Catch Diode)".
                                    ElementName = "Rectifier";
                                }
                                else
                                {
                                    ElementName = TempVar1.RefDes;
                                }

                                string Error;
                                Error = ElementName + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                                if (IsCurrentStressed(Current1 / ((Diode)TempVar1).Quantity, ((Diode)TempVar1).CurrentForward, Error, i))
                                {
                                    dr["Error Message"] = Error;
                                }
                                else
                                {
                                    dr["Error Message"] = "";
                                }

                                Error = ElementName + " calculated voltage is greater than rated voltage for the device.";
                                if (IsVoltageStressed(s.Target.VoltageMax, ((Diode)TempVar1).BreakdownVoltage, Error, i))
                                {
                                    if (dr["Error Message"].ToString() == "") { dr["Error Message"] = Error; }
                                    else { dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + Error; }
                                }

                                // The diode loss is split by quantity like the FET loss, so the
                                // cell shows watts per diode.
                                dr["Power"] = Formatter.ConvertToUserFriendlyValue((Loss / ((Diode)TempVar1).Quantity).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                                dr["Calculated Max Temp"] = Formatter.ConvertToUserFriendlyValue(JunctionTemp.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.DegreesC);
                                // The diode row is added whatever the dual-FET flag is, because
                                // that flag only affects the synchronous low-side row.
                                StressInfo.Rows.Add(dr);

                            }
                        }
                    }
                }

                // The sense resistor is checked in every channel, whether the design is
                // synchronous and whether FETs are internal.
                if (GetPartPositionByRole(i, ElementRoles.ResistorCurrentSense) != -1)
                {
                    s = Channels.getSocket(i, ElementRoles.ResistorCurrentSense);
                    // The cast is done before the null test. Casting null to a reference type
                    // gives null, and isEmpty is reached only after the null test passes.
                    Resistor crr = (Resistor)s.Component;
                    if (s.Component != null && !crr.isEmpty())
                    {
                        // For example, losses of 0.05 W at VinMin and 0.07 W at VinMax give 0.07 W
                        // for the wattage check and the Power cell.
                        double Loss = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMin.Loss, s.ActualCalulatedWithVinMax.Loss);
                        double Current = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMin.RMSCurrent, s.ActualCalulatedWithVinMax.RMSCurrent);

                        dr = StressInfo.NewRow();
                        dr["Device"] = crr.RefDes + " (Current Sense Resistor)";
                        dr["Rated Voltage"] = "-";
                        dr["Calculated Voltage"] = "-";
                        dr["Rated Current (RMS)"] = "-";
                        // The current is shown undivided, since no quantity is applied to the
                        // sense resistor.
                        dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue((Current).ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                        string Error;
                        Error = crr.RefDes + " calculated wattage is greater than rated wattage for this device.";
                        // The sense resistor's loss is compared with its wattage rating through
                        // the same threshold test used for current. Its rated voltage and current
                        // are shown as "-".
                        if (IsCurrentStressed(Loss, crr.WattageRating, Error, i))
                        {
                            dr["Error Message"] = Error;
                        }
                        else
                        {
                            dr["Error Message"] = "";
                        }

                        // The same larger-corner loss that was compared with WattageRating is
                        // shown as the row's power.
                        dr["Power"] = Formatter.ConvertToUserFriendlyValue(Loss.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                        dr["Calculated Max Temp"] = "-";
                        StressInfo.Rows.Add(dr);
                    }
                }

                // Controller loss is worked out at both input voltage limits of this channel. The
                // values are used only when the high-side FET is internal.
                ControllerLoss = AnalysisCalculateControllerLoss(_DesignSpecToUse.GetChannel(i).VinMax);
                // Both calls run for every channel, even when no FET is internal.
                ControllerLossForMinimumVin = AnalysisCalculateControllerLoss(_DesignSpecToUse.GetChannel(i).VinMin);


                //Internal FET(s)
                if (_Controller.MosFETInternalHighSide)
                {
                    // The socket is still read by role, and its component is the FET whose losses
                    // are counted as the controller's.
                    s = Channels.getSocket(i, ElementRoles.MosFETHighSide);
                    if (s.Component != null)
                    {
                        MosFET MOTemp = (MosFET)s.Component;
                        // Both loss runs happen before the ActualCalulatedWithVin* values below
                        // are read. VinMax is paired with DutyCycleMin and VinMin with
                        // DutyCycleMax, both at the minimum switching frequency.
                        MOTemp.CalculateLoss(_DesignSpecToUse.GetChannel(i).VinMax, s.ActualCalulatedWithVinMax.GateVoltage, s.ActualCalulatedWithVinMax.RMSCurrent, _DesignSpecToUse.GetChannel(i).IoutMax, Channels.getCalculation(i).DutyCycleMin, _DesignCalcs.FrequencySwitchingMin, s.ActualCalulatedWithVinMax.Resistance, 0, false);
                        MOTemp.CalculateLoss(_DesignSpecToUse.GetChannel(i).VinMin, s.ActualCalulatedWithVinMin.GateVoltage, s.ActualCalulatedWithVinMin.RMSCurrent, _DesignSpecToUse.GetChannel(i).IoutMax, Channels.getCalculation(i).DutyCycleMax, _DesignCalcs.FrequencySwitchingMin, s.ActualCalulatedWithVinMin.Resistance, 0, false);
                        
                        // For example, 0.6 W plus a controller loss of 0.2 W at VinMax against 0.5
                        // W plus 0.15 W at VinMin keeps 0.8 W.
                        double RMSCurrent = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMin.RMSCurrent, s.ActualCalulatedWithVinMax.RMSCurrent);
                        // Controller loss is added only to the internal high-side FET. Each Vin
                        // corner gets its own controller loss: VinMax with ControllerLoss and
                        // VinMin with ControllerLossForMinimumVin. The larger of the two sums is
                        // kept.
                        double Loss = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.Loss + ControllerLoss, s.ActualCalulatedWithVinMin.Loss + ControllerLossForMinimumVin);
                        double JunctionTemp = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.JunctionTemperature, s.ActualCalulatedWithVinMin.JunctionTemperature);

                        // This is overwritten on every channel, so the converter temperature comes
                        // from the last channel that has an internal high-side FET.
                        TempCaculatedHighSideFET = JunctionTemp;

                        // MaxLoss collects the largest RMS current, not a power. It is reported in
                        // the "Calculated Current (RMS)" column of the converter row.
                        MaxLoss = DesignCalculations.GetLarger(MaxLoss, RMSCurrent);

                        // Losses add up across all channels and both internal FETs. The voltage
                        // and current figures below keep the maximum instead.
                        MaximumPowerDissipation += Loss;
                        // Voltage, breakdown rating and current rating keep their maximum across
                        // channels and both FET positions, while loss is added.
                        MaximumVoltage = DesignCalculations.GetLarger(MaximumVoltage, s.Target.VoltageMax);
                        MaximumVoltageRating = DesignCalculations.GetLarger(MaximumVoltageRating, MOTemp.BreakdownVoltage);
                        MaximumCurrent = DesignCalculations.GetLarger(MaximumCurrent, MOTemp.CurrentForward);
                    }
                }

                // The internal low-side FET gets the same two CalculateLoss runs, but no
                // controller loss is added to it.
                if (_Controller.MosFETInternalLowSide)
                {
                    s = Channels.getSocket(i, ElementRoles.MosFETLowSide);
                    if (s.Component != null)
                    {
                        MosFET MOTemp = (MosFET)s.Component;
                        MOTemp.CalculateLoss(_DesignSpecToUse.GetChannel(i).VinMax, s.ActualCalulatedWithVinMax.GateVoltage, s.ActualCalulatedWithVinMax.RMSCurrent, _DesignSpecToUse.GetChannel(i).IoutMax, Channels.getCalculation(i).DutyCycleMin, _DesignCalcs.FrequencySwitchingMin, s.ActualCalulatedWithVinMax.Resistance, 0, false);
                        MOTemp.CalculateLoss(_DesignSpecToUse.GetChannel(i).VinMin, s.ActualCalulatedWithVinMin.GateVoltage, s.ActualCalulatedWithVinMin.RMSCurrent, _DesignSpecToUse.GetChannel(i).IoutMax, Channels.getCalculation(i).DutyCycleMax, _DesignCalcs.FrequencySwitchingMin, s.ActualCalulatedWithVinMin.Resistance, 0, false);
                        
                        double RMSCurrent = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMin.RMSCurrent, s.ActualCalulatedWithVinMax.RMSCurrent);
                        // For example, 0.4 W at VinMax and 0.35 W at VinMin add 0.4 W to
                        // MaximumPowerDissipation.
                        double Loss = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.Loss, s.ActualCalulatedWithVinMin.Loss);
                        double JunctionTemp = DesignCalculations.GetLarger(s.ActualCalulatedWithVinMax.JunctionTemperature, s.ActualCalulatedWithVinMin.JunctionTemperature);

                        // Like the high-side temperature, this keeps only the last channel's
                        // value.
                        TempCaculatedLowSideFET = JunctionTemp;

                        MaxLoss = DesignCalculations.GetLarger(MaxLoss, RMSCurrent);

                        // This adds to the same total as the high side, so one converter power
                        // covers both internal FETs in every channel.
                        MaximumPowerDissipation += Loss ;
                        MaximumVoltage = DesignCalculations.GetLarger(MaximumVoltage, s.Target.VoltageMax);
                        MaximumVoltageRating = DesignCalculations.GetLarger(MaximumVoltageRating, MOTemp.BreakdownVoltage);
                        MaximumCurrent = DesignCalculations.GetLarger(MaximumCurrent, MOTemp.CurrentForward);
                    }
                }
            }

            //Converter
            if (IsEfficiencyCalculated())
            {
                // The converter row needs at least one internal FET. Designs with only external
                // FETs end without it.
                if (_Controller.MosFETInternalHighSide || _Controller.MosFETInternalLowSide)
                {
                    if (_Controller.MosFETInternalHighSide && _Controller.MosFETInternalLowSide)
                    {
                        // With both FETs internal, the hotter junction is reported. Otherwise the
                        // temperature of the single internal FET is used.
                        MaximumTempForMosfetOnly = DesignCalculations.GetLarger(TempCaculatedHighSideFET, TempCaculatedLowSideFET);
                    }
                    else if (_Controller.MosFETInternalHighSide)
                    {
                        MaximumTempForMosfetOnly = TempCaculatedHighSideFET;
                    }
                    else
                    {
                        MaximumTempForMosfetOnly = TempCaculatedLowSideFET;
                    }

                    dr = StressInfo.NewRow();
                    // A null controller RefDes gives the Device text " (Converter)". The Select
                    // below builds the same string, so it still matches.
                    dr["Device"] = _Controller.RefDes + " (Converter)";
                    dr["Rated Voltage"] = Formatter.ConvertToUserFriendlyValue(MaximumVoltageRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                    dr["Calculated Voltage"] = Formatter.ConvertToUserFriendlyValue(MaximumVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
                    dr["Rated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(MaximumCurrent.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                    // MaxLoss holds the largest internal FET RMS current. For example, channel
                    // currents of 3 A and 5 A give 5 A here.
                    dr["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(MaxLoss.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);

                    string ElementName;
                    if (_Controller.RefDes == null)
                    {
                        ElementName = "Controller";
                    }
                    else
                    {
                        ElementName = _Controller.RefDes;
                    }
                    
                    string Error;
                    Error = ElementName + " calculated current (RMS) is greater than rated current (RMS) for the device.";
                    // Channel index 0 is passed because the converter row combines all channels.
                    if (IsCurrentStressed(MaxLoss, MaximumCurrent, Error, 0))
                    {
                        dr["Error Message"] = Error;
                    }
                    else
                    {
                        dr["Error Message"] = "";
                    }

                    Error = ElementName + " calculated voltage is greater than rated voltage for the device.";
                    // The voltage check compares the highest target voltage seen against the
                    // highest breakdown rating seen, across both internal FETs and all channels.
                    if (IsVoltageStressed(MaximumVoltage, MaximumVoltageRating, Error, 0))
                    {
                        if (dr["Error Message"].ToString() == "") { dr["Error Message"] = Error; }
                        else { dr["Error Message"] = dr["Error Message"].ToString() + "<br/>" + Error; }
                    }

                    // The Power cell shows the summed loss of all internal FETs in all channels,
                    // not a per-part or per-channel value.
                    dr["Power"] = Formatter.ConvertToUserFriendlyValue(MaximumPowerDissipation.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Watts);
                    // For example, high-side 95 °C and low-side 80 °C show 95 °C when both FETs
                    // are internal.
                    dr["Calculated Max Temp"] = Formatter.ConvertToUserFriendlyValue(MaximumTempForMosfetOnly.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.DegreesC);
                    // Only this one converter row is added after the loop, however many channels
                    // there are.
                    StressInfo.Rows.Add(dr);
                }

            }

            //Use this if you need to move Actual Current to controller.
            if (IsEfficiencyCalculated())
            {
                // This block needs both FETs internal and a synchronous design. Both FETs internal
                // also meets the condition that added the converter row, so Select always finds
                // that row here and curdr[0] exists.
                if (_DesignCalcs.IsSynchronous && _Controller.MosFETInternalHighSide && _Controller.MosFETInternalLowSide)
                {
                    // The name is rebuilt with the same expression used for the converter Device
                    // cell, so a changed suffix must be changed in both places.
                    string rowname = _Controller.RefDes + " (Converter)";
                    // Single quotes in RefDes are doubled so the Select filter stays a valid
                    // string literal. The name must match the "Device" text written for the
                    // converter row character for character.
                    DataRow[] curdr = StressInfo.Select("Device = '" + rowname.Replace("'", "''") + "'");
                    // This overwrites the converter's calculated current with ActualCurrent.
                    // ActualCurrent holds the output inductor RMS current from the last channel in
                    // the loop that had an inductor. The current stress check made earlier for
                    // this row is not rerun.
                    curdr[0]["Calculated Current (RMS)"] = Formatter.ConvertToUserFriendlyValue(ActualCurrent.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
                }
            }

            // The method returns success whenever it gets this far. Stress findings are written
            // into the row text and do not change this result.
            return new OperationResult(true, "successfully calculated Stress information.");
        }

    }
}
