/*
 * Models a MOSFET switch: it loads the part's electrical and package data from a database view,
 * works out on-resistance at a given gate voltage and temperature, and estimates power loss. An
 * instance gets its values either from PopulateFromElementID, which copies a view row into the
 * validated properties and scales stored units to base units, or from the full constructor.
 * CalcMosFETRdson interpolates between the three rated gate-voltage points and then scales for
 * temperature. Its result suits the Rdson argument of CalculateLoss, which wants on-resistance at
 * the operating temperature and gate voltage. Both calculations signal failure by returning -1
 * rather than throwing, and CalcMosFETRdson also fills an out message for some of these failures.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows;

using SwitcherPro2008.DataSets.Core;
using ElementDataSet = SwitcherPro2008.DataSets.Core.ElementDataSet;
using SwitcherPro2008.DataSets;

using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Enumerations;

#endregion // Using Directives

namespace SwitcherPro.BusinessLayer.Design
{
	/// <summary>
	/// A class for creating a mosfet.
	/// </summary>
	[Serializable]
	public class MosFET : ActiveDevice,IComparable
	{

        #region Class Variables

        /// <summary>
        /// True for an N-channel part. PopulateFromElementID sets it to true when the column is
        /// null.
        /// </summary>
        public bool NType;

        /// <summary>
        /// Backing fields for the properties below. Most setters silently ignore out-of-range
        /// values, so a rejected assignment keeps the previous value, which is 0 on a new object.
        /// </summary>
        private double _RDSon25;
        private double _RDSon45;
        private double _RDSon10;
        private double _GateCharge;
        private double _GateDrainCharge;
        private double _GateSourceCharge;
        private double _SwitchCharge;
        private double _ThresholdVoltage;
        private double _GateResistance;
        private double _CapacitanceOutput;
        private double _ForwardTransconductance;
        private double _RdsonSlope25to125degC;
        private double _FallTime;
        private double _DeadTime;
        private double _Ratio125to25;

        #endregion // Class Variables

		#region Public Member Functions
        /// <summary>
        /// On-resistance at 2.5 V gate drive. Only values in (0, 10] are kept, so 10 itself is
        /// accepted and serves as the "not specified" marker that CalcMosFETRdson checks for.
        /// </summary>
        public double RDSon25
        {
            get { return _RDSon25; }
            set
            {
                if ((value > 0) & (value <= 10))
                {
                    _RDSon25 = value;
                }
            }
        }
        /// <summary>
        /// On-resistance at 4.5 V gate drive, with the same (0, 10] acceptance rule as RDSon25.
        /// </summary>
        public double RDSon45
        {
            get { return _RDSon45; }
            set
            {
                if ((value > 0) & (value <= 10))
                {
                    _RDSon45 = value;
                }
            }
        }
        /// <summary>
        /// On-resistance at 10 V gate drive, with the same (0, 10] acceptance rule; CalcMosFETRdson
        /// uses it for any gate voltage of 10 V or more.
        /// </summary>
        public double RDSon10
        {
            get { return _RDSon10; }
            set
            {
                if ((value > 0) & (value <= 10))
                {
                    _RDSon10 = value;
                }
            }
        }
        /// <summary>
        /// Total gate charge in coulombs. CalculateLoss multiplies it by gate voltage and frequency
        /// to get gate-drive loss; negative values are ignored.
        /// </summary>
        public double GateCharge
        {
            get { return _GateCharge; }
            set
            {
                if (value >= 0)
                {
                    _GateCharge = value;
                }
            }
        }
        public double GateDrainCharge
        {
            get { return _GateDrainCharge; }
            set
            {
                if (value >= 0)
                {
                    _GateDrainCharge = value;
                }
            }
        }
        public double GateSourceCharge
        {
            get { return _GateSourceCharge; }
            set
            {
                if (value >= 0)
                {
                    _GateSourceCharge = value;
                }
            }
        }
        public double SwitchCharge
        {
            get { return _SwitchCharge; }
            set
            {
                if (value >= 0)
                {
                    _SwitchCharge = value;
                }
            }
        }
        public double ThresholdVoltage
        {
            get { return _ThresholdVoltage; }
            set
            {
                if (value >= 0)
                {
                    _ThresholdVoltage = value;
                }
            }

        }
        public double GateResistance
        {
            get { return _GateResistance; }
            set
            {
                if (value >= 0)
                {
                    _GateResistance = value;
                }
            }
        }
        /// <summary>
        /// Output capacitance in farads, used for the 0.5·C·V²·f term in CalculateLoss.
        /// </summary>
        public double CapacitanceOutput
        {
            get { return _CapacitanceOutput; }
            set
            {
                if (value >= 0)
                {
                    _CapacitanceOutput = value;
                }
            }
        }
        public double ForwardTransconductance
        {
            get { return _ForwardTransconductance; }
            set
            {
                if (value >= 0)
                {
                    _ForwardTransconductance = value;
                }
            }
        }
        /// <summary>
        /// RdsonSlope25to125degC in percent per degree C.
        /// </summary>
        public double RdsonSlope25to125degC
        {
            get { return _RdsonSlope25to125degC; }
            // Only 0 to 0.05 inclusive is stored; anything else leaves the old value.
            set
            {
                if (value >= 0 && value <= 0.05)
                {
                    _RdsonSlope25to125degC = value;
                }
            }
        }
        /// <summary>
        /// Fall time in seconds. There is no range check, but CalculateLoss substitutes 10 ns
        /// whenever this is zero or negative.
        /// </summary>
        public double FallTime
        {
            get { return _FallTime; }
            set
            {
                _FallTime = value;
            }
        }
        /// <summary>
        /// Dead time in seconds. CalculateLoss substitutes 10 ns when it is zero or negative.
        /// </summary>
        public double DeadTime
        {
            get { return _DeadTime; }
            set
            {
                if (value >= 0)
                {
                    _DeadTime = value;
                }
            }
        }
        /// <summary>
        /// Ratio of on-resistance at 125 °C to that at 25 °C. There is no range check;
        /// CalcMosFETRdson falls back to a fixed slope when the ratio is 1 or less, including the
        /// default of 0.
        /// </summary>
        public double Ratio125to25
        {
            get { return _Ratio125to25; }
            set
            {
                _Ratio125to25 = value;
            }
        }

        /// <summary>
        /// Looks up the part in a table the caller has already loaded, and queries the element
        /// table only when that table has no row for the GUID.
        /// </summary>
        public bool PopulateFromElementID(Guid GUID, MosFETDataSet.MosFETViewDataTable MosFETTable)
        {

            return PopulateFromElementIDInternal(GUID, MosFETTable);
        }

        /// <summary>
        /// Returns true when the object was filled, either from a view row or as an empty socket.
        /// Returns false when the GUID matches neither.
        /// </summary>
        private bool PopulateFromElementIDInternal(Guid GUID, MosFETDataSet.MosFETViewDataTable MosFETTableToUse)
        {
            MosFETDataSet.MosFETViewDataTable tbl;
            MosFETDataSet.MosFETViewRow row;

            // The GUID is formatted as "D" (hex digits and hyphens only) so it can be embedded in
            // the DataTable filter expression.
            DataRow[] rows = MosFETTableToUse.Select("GUID='" + GUID.ToString("D", System.Globalization.CultureInfo.InvariantCulture) + "'");

            // No view row: the GUID may still name the placeholder "EmptyMosFET" element, which
            // has no MOSFET data. That element is set up with just its identity and the
            // EmptyMosFET type, so isEmpty and BuildTooltip treat it as an open socket.
            if (rows.Length < 1)
            {
                // query the table for the element type
                SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter myAdap = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
                ElementDataSet.ElementsDataTable myTable = myAdap.GetData(GUID);
                if (myTable.Rows.Count > 0)
                {
                    // It was an empty MOSFET that was passed in.
                    if (myTable[0].ElementPartNumber == "EmptyMosFET")
                    {
                        this.GUID = myTable[0].GUID;
                        this.PartNumber = myTable[0].ElementPartNumber;
                        this.ManufacturerName = "";
                        this._elementType = SwitcherPro.BusinessLayer.Enumerations.ElementTypes.EmptyMosFET;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else // qurey returned no rows
                {
                    return false;
                }
            }
            else
            {

                // The first match is copied into a fresh typed table so the typed row accessors
                // can be used without touching the caller's table.
                tbl = new MosFETDataSet.MosFETViewDataTable();

                tbl.ImportRow(rows[0]);
                row = tbl[0];

                // Every nullable column falls back to a default, so a partly filled row still
                // loads. Values go through the property setters, so out-of-range values are
                // silently dropped.
                if (row.IsAreaNull())
                    Area = 0;
                else
                    Area = row.Area;

                if (row.IsNull("MosFETBreakDownVoltage"))
                    BreakdownVoltage = 0;
                else
                    BreakdownVoltage = row.MosFETBreakDownVoltage;

                if (row.IsNull("MosFETCapacitanceOutput"))
                    CapacitanceOutput = 0;
                else
                    CapacitanceOutput = (((double)row.MosFETCapacitanceOutput) * Math.Pow(10, -12));

                if (row.IsCost1KNull())
                    Cost1K = 0;
                else
                    Cost1K = (double)row.Cost1K;

                if (row.IsCost1MNull())
                    Cost1M = 0;
                else
                    Cost1M = (double)row.Cost1M;

                if (row.IsNull("MosFETForwardCurrentRating"))
                    CurrentForward = 0;
                else
                    CurrentForward = (double)row.MosFETForwardCurrentRating;

                if (row.IsNull("ElementSimpleDescription"))
                    Database_Description = "";
                else
                    Database_Description = row.ElementSimpleDescription;

                if (row.IsNull("MosFETForwardTransconductance"))
                    ForwardTransconductance = 0;
                else
                    ForwardTransconductance = (double)row.MosFETForwardTransconductance;

                if (row.IsNull("MosFETGateCharge"))
                    GateCharge = 0;
                else
                    GateCharge = (double)row.MosFETGateCharge * Math.Pow(10, -9);

                if (row.IsNull("MosFETGateDrainCharge"))
                    GateDrainCharge = 0;
                else
                    GateDrainCharge = (double)row.MosFETGateDrainCharge * Math.Pow(10, -9);

                if (row.IsNull("MosFETGateResistance"))
                    GateResistance = 0;
                else
                    GateResistance = (double)row.MosFETGateResistance;

                if (row.IsNull("MosFETGateSourceCharge"))
                    GateSourceCharge = 0;
                else
                    GateSourceCharge = (double)row.MosFETGateSourceCharge * Math.Pow(10, -9);

                if (row.IsHeightNull())
                    Height = 0;
                else
                    Height = row.Height;

                // GUID is only overwritten when present; GetElementTypeByID at the end depends on
                // it.
                if (!row.IsNull("GUID"))
                    this.GUID = row.GUID;

                if (row.IsNull("ManufacturerName"))
                    ManufacturerName = "";
                else
                    ManufacturerName = row.ManufacturerName;

                if (row.IsNull("MosFETPowerDissipationMax"))
                    MaxPowerDissapation = 0;
                else
                    MaxPowerDissapation = (double)row.MosFETPowerDissipationMax;

                if (row.IsNull("MountTypeID"))
                    MountType = MountTypes.SurfaceMount;
                else
                    MountType = (MountTypes)row.MountTypeID;

                if (row.IsNull("ElementNotRecommendForNewDesign"))
                    NotRecommendForNewDesign = false;
                else
                    NotRecommendForNewDesign = row.ElementNotRecommendForNewDesign;

                if (row.IsNull("MosFETIsNType"))
                    NType = true;
                else
                    NType = row.MosFETIsNType;

                if (row.IsNull("MosFETNumChannels"))
                    NumChannels = 0;
                else
                    NumChannels = row.MosFETNumChannels;

                if (row.IsNull("PackageName"))
                    PackageName = "";
                else
                    PackageName = row.PackageName;

                if (row.IsNull("ElementPartNumber"))
                    PartNumber = "";
                else
                    PartNumber = row.ElementPartNumber;

                // Quantity and the ambient temperature range are not read from the row and are
                // always reset here.
                Quantity = 1;

                // A missing on-resistance defaults to 10 ohms. CalcMosFETRdson reads 10 or more as
                // "not specified" and does not return it as a valid on-resistance.
                if (row.IsNull("MosFETRDson10"))
                    RDSon10 = 10;
                else
                    RDSon10 = (double)row.MosFETRDson10;

                if (row.IsNull("MosFETRDSon2_5"))
                    RDSon25 = 10;
                else
                    RDSon25 = (double)row.MosFETRDSon2_5;

                if (row.IsNull("MosFETRDson4_5"))
                    RDSon45 = 10;
                else
                    RDSon45 = (double)row.MosFETRDson4_5;

                if (row.IsNull("RegionID"))
                    Region = RegionType.WorldWide;
                else
                    Region = (RegionType)row.RegionID;

                if (row.IsNull("MosFETRJunctionAmbient"))
                    ResJunctionAmbient = 0;
                else
                    ResJunctionAmbient = (double)row.MosFETRJunctionAmbient;

                if (row.IsNull("MosFETRJunctionCase"))
                    ResJunctionCase = 0;
                else
                    ResJunctionCase = (double)row.MosFETRJunctionCase;

                if (row.IsNull("MosFETReverseRecoveryCharge"))
                    ReverseRecoveryCharge = 0;
                else
                    ReverseRecoveryCharge = (double)row.MosFETReverseRecoveryCharge * Math.Pow(10, -9);

                if (row.IsNull("MosFETSwitchCharge"))
                    SwitchCharge = 0;
                else
                    SwitchCharge = (double)row.MosFETSwitchCharge * Math.Pow(10, -9);

                TempAmbMax = 125;
                TempAmbMin = -40;

                if (row.IsNull("MosFETThresholdVoltage"))
                    ThresholdVoltage = 0;
                else
                    ThresholdVoltage = (double)row.MosFETThresholdVoltage;

                // A null fall time becomes 10 ns. Otherwise the stored value is scaled by 1e-12,
                // so 15000 becomes 1.5E-08 seconds.
                if (row.IsNull("MosFETFallTime"))
                    FallTime = 1E-08;
                else
                    FallTime = row.MosFETFallTime * 1E-12;

                // Written straight to the backing field, so the DeadTime setter's non-negative
                // check is not applied here; scaled by 1e-12 like fall time.
                if (row.IsNull("MosFETDeadTime"))
                    _DeadTime = 0;
                else
                    _DeadTime = row.MosFETDeadTime * 1E-12;

                if (row.IsNull("MosFET125to25Ratio"))
                    _Ratio125to25 = 0;
                else
                    _Ratio125to25 = (double)row.MosFET125to25Ratio;

                // Element type is resolved last, from the GUID set above.
                this._elementType = Element.GetElementTypeByID(this.GUID);

            return true;
            }
        }

        /// <summary>
        /// Queries the view for this single GUID, then fills the object through the same path as
        /// the table-based overload.
        /// </summary>
        public override bool PopulateFromElementID( Guid GUID )
        {
            SwitcherPro2008.DataSets.MosFETDataSetTableAdapters.MosFETViewTableAdapter myAdap = new SwitcherPro2008.DataSets.MosFETDataSetTableAdapters.MosFETViewTableAdapter();
            SwitcherPro2008.DataSets.MosFETDataSet.MosFETViewDataTable myTable = new SwitcherPro2008.DataSets.MosFETDataSet.MosFETViewDataTable();

            myTable = myAdap.GetDataByID(GUID);
            return PopulateFromElementIDInternal(GUID, myTable);
        }



        /// <summary>
        /// True only when the element type is EmptyMosFET, as set for the placeholder element
        /// during population.
        /// </summary>
        public override bool isEmpty()
        {
            return this.ElementType == ElementTypes.EmptyMosFET;
        }



		#endregion // Public Member Functions

		#region Protected Member Functions

		/// <summary>
		/// One-line spec summary: part number, formatted voltage and current ratings, package, and
		/// area with a "mm²" suffix.
		/// </summary>
		protected override string  PrintSpecs()
		{
			return  string.Format("PN={0}, Voltage Rating={1}, Current Rating={2}, Package={3}, Area={4}", this.PartNumber, Formatter.ConvertToUserFriendlyValue(this.BreakdownVoltage.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts), Formatter.ConvertToUserFriendlyValue(this.CurrentForward.ToString(CultureInfo.InvariantCulture), ElectricalUnitTypes.Ohms),this.PackageName, this.Area + "mm²" );
		}
		protected override void BuildTooltip()
		{
			string		typeStr			= "";
			string		lockedStr		= "";
			string		partNumberStr		= "";
			string		manufacturerStr	= "";
			string		quantityStr		= "";
			string		packageStr		= "";

			// An empty socket gets a fixed one-line tooltip and skips all part details.
			if (this.ElementType == SwitcherPro.BusinessLayer.Enumerations.ElementTypes.EmptyMosFET)
			{
				this.ToolTip_HTML = "<table><tr><td nowrap><b>" + "Open Transistor Socket" + "</b><br/>"+ "</td></tr></table>";
                return;
			}
			
			typeStr                     = "Transistor";
			lockedStr			        = this.isLocked ? "Locked" : "Unlocked";
			partNumberStr	    = "PN: " + this.PartNumber;
			manufacturerStr					= "Mfr: " + this.ManufacturerName;

            // Parts with more than one channel always show "Qty: 1/2", whatever Quantity holds.
            if (this.NumChannels > 1)
            {
                quantityStr = "Qty: 1/2";
            }
            else
            {
                quantityStr= "Qty: " + this.Quantity;
            }

			packageStr				    = "Package: " + this.PackageName;



			// Builds the tooltip as a single HTML table cell, one field per line.
			this.ToolTip_HTML =
				"<table><tr><td nowrap><b>" + typeStr + "</b><br/>"
				+ lockedStr + "<br>"
				+ partNumberStr + "<br>"
				+ manufacturerStr + "<br>"
				+ quantityStr + "<br>"
				+ packageStr + "</td></tr></table>";
		}
		#endregion // Protected Member Functions

		#region Public Member Functions

		///<summary>
		/// Returns the MosFET RDSon with respect to temperature under the given gate voltage
		///</summary>
        ///<param name="GateVoltageOnFET">The gate voltage applied to the FET in volts</param>
        ///<param name="TemperatureToCalculateAtDegreesC">This is the desired temperature the FET is operating at to be used in the rdson calc</param>
		///<param name="Message">Outputs any error message string that results from the computation.</param>
        public double CalcMosFETRdson(double GateVoltageOnFET,// +, any number, not real high voltages
            double TemperatureToCalculateAtDegreesC,// +, -40 to 250
            out string Message)
		{
			// Returns on-resistance in ohms, or -1 on failure. Early input failures leave Message
			// empty; range and specification failures explain themselves in Message.
			double MosFET_RdsOn;
            double b;
            double DeltaTemp;
            double MosFETRDsonDelta;

            Message = "";

            // A gate voltage below threshold returns -1 with no message; with the default
            // threshold of 0, any positive voltage passes this check.
            if (GateVoltageOnFET < _ThresholdVoltage)
                return -1;
            if (GateVoltageOnFET <= 0)
                return -1;
            // A rating of 0 means it was never set (the setters refuse 0), so the calculation
            // stops. A rating of 10 passes here and is handled in the branches below.
            if (RDSon25 <= 0)
                return -1;
            if (RDSon45 <= 0)
                return -1;
            if (RDSon10 <= 0)
                return -1;
            if ((TemperatureToCalculateAtDegreesC > 250) || (TemperatureToCalculateAtDegreesC < -40))
            {
                Message = "Junction Temperature used to calculate rdson was out of range." + "\n" + "Temperature was " + Formatter.ConvertToUserFriendlyValue(TemperatureToCalculateAtDegreesC.ToString(CultureInfo.InvariantCulture), SwitcherPro.BusinessLayer.Enumerations.ElectricalUnitTypes.DegreesC);
                return -1;
            }

            // Start the calc 

            if (GateVoltageOnFET == 2.5)
            {
                MosFET_RdsOn = RDSon25;

            }
            else if (GateVoltageOnFET == 4.5)
            {
                MosFET_RdsOn = RDSon45;

            }
            else if (GateVoltageOnFET >= 10)
            {
                MosFET_RdsOn = RDSon10;

            }
            else if ((GateVoltageOnFET >= 0.7) & (GateVoltageOnFET < 4.5) & (RDSon25 < 10) & (RDSon45 < 10))
            {
                MosFET_RdsOn = RDSon25 + (RDSon45 - RDSon25) * (GateVoltageOnFET - 2.5) / 2.0;

            }
            else if ((GateVoltageOnFET >= 6) & (GateVoltageOnFET < 10) & (RDSon10 < 10) & (RDSon45 < 10))
            {
                MosFET_RdsOn = (RDSon10 + (RDSon45 - RDSon10) * (10 - GateVoltageOnFET) / (10 - 4.5));

            }
            else if ((GateVoltageOnFET >= 4.5) & (GateVoltageOnFET < 6))
            {
                if ((RDSon45 < 10) & (RDSon10 < 10))
                {
                    MosFET_RdsOn = (RDSon10 + (RDSon45 - RDSon10) * (10 - GateVoltageOnFET) / (10 - 4.5));
                }
                else if ((RDSon25 < 10) & (RDSon45 < 10))
                {
                    // Slope in ohms per volt between the 2.5 V and 4.5 V points. For 0.02 and
                    // 0.012 it is −0.004, so 5 V gives 0.012 − 0.002 = 0.010.
                    b = (RDSon45 - RDSon25) / (4.5 - 2.5);
                    MosFET_RdsOn = (RDSon45 + (GateVoltageOnFET - 4.5) * (b));

                }
                else
                {
                    Message = "This device doesn't have a good rdson specification between 4.5 and 6 Volts";
                    return -1;
                }

            }
            else
            {
                Message = "This device doesn't have a good rdson specifications.";
                return -1;
            }

            // Catches a value taken directly from a rating still set to the 10 Ω marker, and any
            // extrapolation that goes negative.
            if (MosFET_RdsOn >= 10 || MosFET_RdsOn < 0)
            {
                Message = "Calculated rdson at 25 deg C was no good.";
                return -1;
            }

            if (TemperatureToCalculateAtDegreesC == 25)
                return MosFET_RdsOn;

            // Linear temperature scaling around 25 °C: the coefficient per degree is (Ratio125to25
            // − 1)/100, since 125 − 25 = 100 degrees.
            DeltaTemp = TemperatureToCalculateAtDegreesC - 25;
            MosFETRDsonDelta = (Ratio125to25 - 1.0) / 100.0;

            // A ratio of 1 or less, including an unset 0, falls back to 0.45% per degree.
            if (MosFETRDsonDelta <= 0)
            {
                MosFETRDsonDelta = 4.5E-03;
            }

            MosFETRDsonDelta *= DeltaTemp;

            // R·(1 + coef·ΔT). With R 0.01 and ratio 1.5 at 100 °C: 0.005·75 = 0.375, giving
            // 0.01375. At −40 °C with the fallback slope: 0.0045·−65 = −0.2925, giving 0.007075.
            MosFET_RdsOn = MosFET_RdsOn + (MosFET_RdsOn * MosFETRDsonDelta);

            // Below 25 °C a steep ratio can push the result to zero or below, which is rejected
            // here. Note this check accepts exactly 10, unlike the one above.
            if (MosFET_RdsOn > 10 || MosFET_RdsOn <= 0)
            {
                Message = "Calculated rdson at estimate temp was no good.";
                return -1;
            }
			return MosFET_RdsOn;

		}

        /// <summary>
        /// Calculates the loss for a given a list of operating conditions. 
        /// </summary>
        /// <param name="VoltageDrainToSource">VoltageDrainToSource is the drain to source voltage of the FET</param>
        /// <param name="VoltageGate">Voltage Gate is the voltage applied to the Gate of the FET in Volts</param>
        /// <param name="RMSCurrent">Iout_RMS is the RMS Current through the FET (Amps)</param>
        /// <param name="Iout_For_Body_Diode">Iout_For_Body_Diode is the amount of current seen by the body diode that is not low side synchronous. this could get tricky. if this is a row FET then this would always be the full load current, but if this FET isn't the lowside synch fet and the highside isn't dead timing properly (who would do that?) then this would be the load less what the low side portion of the FET has seen in terms of current.</param>
        /// <param name="DutyCycle">DutyCycle of the FET</param>
        /// <param name="FreqSwitching">The Frequency the FET is switching at (will probably be the operating freq or close)</param>
        /// <param name="Rdson">The rdson of the FET</param>
        /// <param name="AdditionalGateResistance">Resistance of other resistors in the gate drive path.</param>
        /// <param name="LowSidePosition">LowSidePosition is a yes/no flag stating whether we are calculating the loss in a synch rectifier application or not.</param>
        public double CalculateLoss(double VoltageDrainToSource,// Positive
            double VoltageGate,// Positive
            double RMSCurrent,// Total Current over the Device, or each device... If two parallel, then total current
            double Iout_For_Body_Diode, //If a synch rectifier would be the iout at the low side portion of the switching
            double DutyCycle, //Between 0 and 1
            double FreqSwitching, //Hz
            double Rdson, //at appl temp and vgs for cond
            double AdditionalGateResistance,// Other resistors in the gate drive path.
            bool LowSidePosition // Just a flag indicating that is looking at doing body diode stuff.
            )
        {
            // Returns total loss in watts as the sum of the terms below, or -1 when an input fails
            // validation. Quantity is the divisor for the per-device conduction, switching and
            // body-diode terms, so it must be at least 1.
            double TotalLoss;
            double ConductionLoss;
            double GateLoss;
            double outputCapacitanceLoss;
            double bodyDiodeLoss;
            double bodyDiodeDeadTime;
            double ReverseRecoveryLoss;
            double reverseRecoveryChargeToUse;
            double diodeForwardVoltage;

            TotalLoss = 0.0;

            if (Rdson <= 0 || Rdson > 10)
                return -1;
            if (VoltageDrainToSource <= 0)
                return -1;
            if (VoltageGate <= 0)
                return -1;
            if (RMSCurrent < 0)
                return -1;
            if (DutyCycle < 0 || DutyCycle > 1)
                return -1;
            if (FreqSwitching < 0)
                return -1;


            // RMSCurrent is the total shared by Quantity parallel parts, so each part dissipates
            // (I/Q)²·R. For 10 A, 0.01 Ω and Q = 2 that is 0.25 W.
            ConductionLoss = (RMSCurrent * RMSCurrent * Rdson) / (Quantity * Quantity);
            TotalLoss += (ConductionLoss);


            // Only a switch that is not in the low-side position gets the voltage–current overlap
            // loss during turn-off. It is driven by Iout_For_Body_Diode, not RMSCurrent: 12 V ·
            // 500 kHz · 10 A · 10 ns = 0.6 W.
            if (!LowSidePosition)
            {
                double Tf;

                if (FallTime <= 0)
                {
                    Tf = 10E-09;
                }
                else
                {
                    Tf = FallTime;
                }

                outputCapacitanceLoss = VoltageDrainToSource * FreqSwitching * (Iout_For_Body_Diode / Quantity) * Tf;
                TotalLoss += outputCapacitanceLoss;
            }


            // Gate-drive loss Qg·Vg·f, not divided by Quantity: 20 nC · 5 V · 500 kHz = 0.05 W.
            GateLoss = GateCharge * VoltageGate * FreqSwitching;

            TotalLoss += GateLoss;


            // Output capacitance charge loss, added in both positions; the variable is reused, so
            // the earlier switching value has already been added to the total.
            outputCapacitanceLoss = 0.5 * CapacitanceOutput * Math.Pow(VoltageDrainToSource, 2) * FreqSwitching;

            TotalLoss += outputCapacitanceLoss;


            // Low-side position adds body-diode conduction during dead time and reverse-recovery
            // loss instead of the overlap term.
            if (LowSidePosition)
            {
                if (this.DeadTime <= 0)
                {
                    bodyDiodeDeadTime = 10E-09;
                }
                else
                {
                    bodyDiodeDeadTime = this.DeadTime;
                }
                diodeForwardVoltage = 0.7;
                // A fixed 0.7 V forward drop conducts for the dead time each cycle: 0.7 · 10 A ·
                // 500 kHz · 10 ns = 0.035 W with Q = 1.
                bodyDiodeLoss = diodeForwardVoltage * Iout_For_Body_Diode * FreqSwitching * bodyDiodeDeadTime / (Quantity);

                TotalLoss += bodyDiodeLoss;

                // A zero or negative recovery charge uses 100 pC, which gives 100e-12 · 500 kHz ·
                // 12 V = 0.6 mW; this term is not divided by Quantity.
                if (ReverseRecoveryCharge <= 0)
                {
                    reverseRecoveryChargeToUse = 100E-12;
                }
                else
                {
                    reverseRecoveryChargeToUse = ReverseRecoveryCharge;
                }
                ReverseRecoveryLoss = reverseRecoveryChargeToUse * FreqSwitching * VoltageDrainToSource;
                TotalLoss += ReverseRecoveryLoss;

            }

            return TotalLoss;
        }
        

        #endregion // Public Member Functions

        #region IComparable Members
        /// <summary>
        /// Determines wether two MOSFET objects have the same properties and values.
        /// </summary>
        /// <param name="obj">The MOSFET being compared to this MOSFET</param>
        /// <returns>An int with a value of 0 if the two objects have the same properties and values.
        /// If they are not the same then the int value is 1</returns>
        public override int CompareTo(Object obj)
        {
            // Returns 0 only when obj is a MosFET, the base comparison returns 0, and every listed
            // property is exactly equal; otherwise it returns 1. It never returns a negative
            // value, so it tests equality rather than giving an ordering.
            int theResult = 1;

            if (obj is MosFET)
            {
                // NType and RdsonSlope25to125degC are not part of this comparison.
                Boolean a = ((base.CompareTo(obj) == 0) &&
                            (this.RDSon25 == ((MosFET)obj).RDSon25) &&
                            (this.RDSon45 == ((MosFET)obj).RDSon45) &&
                            (this.RDSon10 == ((MosFET)obj).RDSon10) &&
                            (this.GateCharge == ((MosFET)obj).GateCharge) &&
                            (this.GateDrainCharge == ((MosFET)obj).GateDrainCharge) &&
                            (this.GateSourceCharge == ((MosFET)obj).GateSourceCharge) &&
                            (this.SwitchCharge == ((MosFET)obj).SwitchCharge) &&
                            (this.ThresholdVoltage == ((MosFET)obj).ThresholdVoltage) &&
                            (this.GateResistance == ((MosFET)obj).GateResistance) &&
                            (this.CapacitanceOutput == ((MosFET)obj).CapacitanceOutput) &&
                            (this.ForwardTransconductance == ((MosFET)obj).ForwardTransconductance) &&
                            (this.FallTime == ((MosFET)obj).FallTime) &&
                            (this.DeadTime == ((MosFET)obj).DeadTime) &&
                            (this.Ratio125to25 == ((MosFET)obj).Ratio125to25));
                
                if (a == true)//Not only do they have the same class but they have the same values
                {
                    theResult = 0;
                }
            }

            return theResult;
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates a MosFET object with no input of any values
        /// </summary>
        public MosFET()
        {
        }

        /// <summary>
        /// Each value goes through its property setter, so an out-of-range argument silently leaves
        /// that property at 0. An rdSon25 of 12, for example, stays 0, and CalcMosFETRdson then
        /// returns -1.
        /// </summary>
        public MosFET(double rdSon25, double rdon45, double rdSon10, double gateCharge, double gateDrainCharge, double gateSourceCharge, double switchCharge, double thresholdVoltage, double gateResistance, double capacitanceOutput, double forwardTransconductance, double rdsonSlope25to125degC, double fallTime, double deadTime, double ratio125to25, int qty)
        {
            setConstructorValues(rdSon25, rdon45, rdSon10, gateCharge, gateDrainCharge, gateSourceCharge, switchCharge, thresholdVoltage, gateResistance, capacitanceOutput, forwardTransconductance, rdsonSlope25to125degC, deadTime, ratio125to25, qty);
            FallTime = fallTime;
        }

        /// <summary>
        /// Fall time is not a parameter here; the constructor assigns it afterwards.
        /// </summary>
        private void setConstructorValues(double rdSon25, double rdon45, double rdSon10, double gateCharge, double gateDrainCharge, double gateSourceCharge, double switchCharge, double thresholdVoltage, double gateResistance, double capacitanceOutput, double forwardTransconductance, double rdsonSlope25to125degC, double deadTime, double ratio125to25, int qty)
        {
            RDSon25 = rdSon25;
            RDSon45 = rdon45;
            RDSon10 = rdSon10;
            GateCharge = gateCharge;
            GateDrainCharge = gateDrainCharge;
            GateSourceCharge = gateSourceCharge;
            SwitchCharge = switchCharge;
            ThresholdVoltage = thresholdVoltage;
            GateResistance = gateResistance;
            CapacitanceOutput = capacitanceOutput;
            ForwardTransconductance = forwardTransconductance;
            RdsonSlope25to125degC = rdsonSlope25to125degC;
            DeadTime = deadTime;
            Ratio125to25 = ratio125to25;
            Quantity = qty;
        }

        #endregion
	}
}
