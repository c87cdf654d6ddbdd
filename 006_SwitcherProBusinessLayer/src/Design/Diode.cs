/*
 * Models a diode part: forward voltages, switching time, junction capacitance, leakage current and
 * a diode subtype, layered on the inherited device data. PopulateFromElementID fills an instance
 * from one row of the diode view keyed by GUID and converts the database's scaled units into SI
 * units. If no such row exists, it falls back to the general elements table and marks the object
 * as an empty diode socket. BuildTooltip and PrintSpecs turn the loaded values into HTML tooltip
 * text and a one-line summary. CompareTo acts as an equality test over both the inherited and the
 * diode-specific values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using SwitcherPro.BusinessLayer.Enumerations;

using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.DiodeDataSetTableAdapters;

namespace SwitcherPro.BusinessLayer.Design
{
    [Serializable()]
    public class Diode : ActiveDevice, IComparable
    {
        #region Member variables

        private double _VoltageForward0;
        private double _VoltageForward;
        private double _TimeSwitching;
        private double _JunctionCapacitance;
        /// <summary>
        /// Public field with no validation. PopulateFromElementID sets it from DiodeTypeID, or to
        /// Rectifier when that column is null.
        /// </summary>
        public DiodeTypes SubType;
        private double _LeakageCurrent;

        #endregion

        #region Properties

        /// <summary>
        /// [V] On-state voltage
        /// </summary>
        public double VoltageForward0
        {
            get { return this._VoltageForward0; }
            // Zero or negative values are silently ignored and the previous value stays. The other
            // positive-only setters behave the same way, so assigning 0 on a fresh object leaves
            // the default 0.
            set { if (value > 0) this._VoltageForward0 = value; }
        }

        /// <summary>
        /// [V]
        /// </summary>
        public double VoltageForward
        {
            get { return this._VoltageForward; }
            set { if (value > 0) this._VoltageForward = value; }
        }

        /// <summary>
        /// [s]
        /// </summary>
        public double TimeSwitching
        {
            get { return this._TimeSwitching; }
            set { if (value > 0) this._TimeSwitching = value; }
        }

        /// <summary>
        /// [F]
        /// </summary>
        public double JunctionCapacitance
        {
            get { return this._JunctionCapacitance; }
            set { if (value > 0) this._JunctionCapacitance = value; }
        }

        /// <summary>
        /// [A]
        /// </summary>
        public double LeakageCurrent
        {
            get { return this._LeakageCurrent; }
            // Unlike the other diode setters, this one accepts zero, because a leakage current of
            // 0 A is a valid value.
            set { if (value >= 0) this._LeakageCurrent = value; }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns true when the object was filled from a diode row or recognised as an empty
        /// diode, and false when the GUID matches neither.
        /// </summary>
        public override bool PopulateFromElementID(Guid GUID)
        {
            DiodeViewTableAdapter Table = new DiodeViewTableAdapter();
            DiodeDataSet.DiodeViewDataTable diodeTable = Table.GetDataByID(GUID);
            // No diode row was found, so the GUID is checked against the general elements table
            // instead.
            if (diodeTable.Rows.Count < 1)
            {
                //database table doesn't match element type, not a valid diode or not an empty diode
                SwitcherPro2008.DataSets.Core.ElementDataSetTableAdapters.ElementsTableAdapter myAdapter = new SwitcherPro2008.DataSets.ElementDataSetTableAdapters.ElementsTableAdapter();
                SwitcherPro2008.DataSets.Core.ElementDataSet.ElementsDataTable elements = myAdapter.GetData(GUID);
                if (0 < elements.Rows.Count)
                {
                    // Only the first matching element row is checked. Its part number must equal
                    // "EmptyDiode" exactly; any other part number makes the method return false.
                    if ("EmptyDiode" == elements[0].ElementPartNumber)
                    {
                        this.GUID = elements[0].GUID;
                        this.PartNumber = elements[0].ElementPartNumber;
                        this.ManufacturerName = "";
                        this._elementType = ElementTypes.EmptyDiode;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
           
           
            // Only the first row is used if the view returns several. Each nullable column below
            // falls back to 0, "", false or an enum default.
            DiodeDataSet.DiodeViewRow myRow = diodeTable[0];
            if (myRow.IsAreaNull())
                this.Area = 0;
            else
                this.Area = myRow.Area;
           
            if (myRow.IsCost1KNull())
                this.Cost1K = 0;
            else
                this.Cost1K = Convert.ToDouble(myRow.Cost1K);

            if (myRow.IsCost1MNull())
                this.Cost1M = 0;
            else
                this.Cost1M = Convert.ToDouble(myRow.Cost1M);

            if (myRow.IsNull("ElementPartNumber"))
                this.PartNumber = "";
            else
                PartNumber = myRow.ElementPartNumber;
            
            if (myRow.IsNull("ElementSimpleDescription"))
                this.Database_Description = "";
            else
                Database_Description = myRow.ElementSimpleDescription;

            if (myRow.IsHeightNull())
                this.Height = 0;
            else
                this.Height = myRow.Height;

            // When GUID is null the GUID property keeps its previous value. That value is also
            // what GetElementTypeByID receives at the end.
            if (!myRow.IsNull("GUID"))
                this.GUID = myRow.GUID;

            if (myRow.IsNull("ElementNotRecommendForNewDesign"))
                NotRecommendForNewDesign = false;
            else
                NotRecommendForNewDesign = myRow.ElementNotRecommendForNewDesign;

            if (myRow.IsNull("DiodeBreakdownVoltage"))
                this.BreakdownVoltage = 0;
            else
                this.BreakdownVoltage = Convert.ToDouble(myRow.DiodeBreakdownVoltage);
            if (myRow.IsNull("DiodeCurrentForward"))
                this.CurrentForward = 0;
            else
                this.CurrentForward = Convert.ToDouble(myRow.DiodeCurrentForward);
            // The stored value is read as picofarads and scaled to farads. A stored 47 becomes
            // 4.7e-11 F.
            if (myRow.IsNull("DiodeJunctionCapacitance"))
                this.JunctionCapacitance = 0;
            else
                this.JunctionCapacitance = (Convert.ToDouble(myRow.DiodeJunctionCapacitance) * Math.Pow(10, -12));
            // The stored value is read as microamps. A stored 5 becomes 5e-6 A.
            if (myRow.IsNull("DiodeLeakageCurrent"))
                this.LeakageCurrent = 0;
            else
                this.LeakageCurrent = (Convert.ToDouble(myRow.DiodeLeakageCurrent) * Math.Pow(10, -6));
            if (myRow.IsNull("DiodeNumChannels"))                
                NumChannels = 0;
            else
                NumChannels = myRow.DiodeNumChannels;
            if (myRow.IsNull("DiodePowerDissipationMax"))
                this.MaxPowerDissapation = 0;
            else
                MaxPowerDissapation = Convert.ToDouble(myRow.DiodePowerDissipationMax);
            // The stored value is read as nanocoulombs. A stored 30 becomes 3e-8 C.
            if (myRow.IsNull("DiodeReverseRecoveryCharge"))
                this.ReverseRecoveryCharge = 0;
            else
                this.ReverseRecoveryCharge = (Convert.ToDouble(myRow.DiodeReverseRecoveryCharge) * Math.Pow(10, -9));
            if (myRow.IsNull("DiodeRJunctionAmbient"))
                this.ResJunctionAmbient = 0;
            else
                this.ResJunctionAmbient = Convert.ToDouble(myRow.DiodeRJunctionAmbient);
            if (myRow.IsNull("DiodeRJunctionCase"))
                this.ResJunctionCase = 0;
            else
                this.ResJunctionCase = Convert.ToDouble(myRow.DiodeRJunctionCase);
            // The stored value is read as microseconds. A stored 0.05 becomes 5e-8 s.
            if (myRow.IsNull("DiodeTimeSwitching"))
                this.TimeSwitching = 0;
            else
                this.TimeSwitching = (Convert.ToDouble(myRow.DiodeTimeSwitching) * Math.Pow(10, -6));
            // The integer ID is cast straight to DiodeTypes. An ID with no matching member still
            // produces an enum value, with no exception.
            if (myRow.IsNull("DiodeTypeID"))
                this.SubType = DiodeTypes.Rectifier;
            else
                this.SubType = (DiodeTypes)myRow.DiodeTypeID;
            if (myRow.IsNull("DiodeVoltageForward"))
                this.VoltageForward = 0;
            else
                this.VoltageForward = Convert.ToDouble(myRow.DiodeVoltageForward);
            if (myRow.IsNull("DiodeVoltageForward0"))
                this.VoltageForward0 = 0;
            else
                this.VoltageForward0 = Convert.ToDouble(myRow.DiodeVoltageForward0);
            if (myRow.IsNull("ManufacturerName"))
                this.ManufacturerName = "";
            else
                this.ManufacturerName = myRow.ManufacturerName;
            if (myRow.IsNull("MountTypeID"))
                MountType = MountTypes.SurfaceMount;
            else
                MountType = (MountTypes)myRow.MountTypeID;
            if (myRow.IsNull("PackageName"))
                this.PackageName = "";
            else
                this.PackageName = myRow.PackageName;
            if (myRow.IsNull("RegionID"))
                this.Region = RegionType.WorldWide;
            else
                this.Region = (RegionType)myRow.RegionID;
            // These are fixed defaults, not read from the row: quantity 1 and an ambient range of
            // -40 to 125.
            this.Quantity = 1;      
            TempAmbMax = 125;
            TempAmbMin = -40;

            // This must run after GUID has been assigned above, because the element type is looked
            // up by that GUID.
            this._elementType = Element.GetElementTypeByID(this.GUID);
            return true;
        }
        /// <summary>
        /// True only for the empty-diode socket type set by the fallback branch of
        /// PopulateFromElementID.
        /// </summary>
        public override bool isEmpty()
        {
            if (this.ElementType == ElementTypes.EmptyDiode)
                return true;
            else
                return false;
        }

        /// <summary>
        /// An empty socket gets a one-line title. Any other diode gets a table with lock state,
        /// part number, manufacturer, quantity and package, separated by line breaks.
        /// </summary>
        protected override void BuildTooltip()
        {
            string Type = "";
            string Locked = "";
            string PN = "";
            string Mfr = "";
            string Qty = "";
            string Package = "";
            if (this.ElementType == ElementTypes.EmptyDiode)
            {
                ToolTip_HTML = "<table><tr><td nowrap><b>" + "Open Diode Socket" + "</b><br/>" + "</td></tr></table>";
            }
            else
            {
                Type = "Diode";
                Locked = isLocked ? "Locked" : "Unlocked";
                PN = "PN: " + PartNumber;
                Mfr = "Mfr: " + ManufacturerName;
                Qty = "Qty: " + this.Quantity;
                Package = "Package: " + this.PackageName;
                ToolTip_HTML = "<table><tr><td nowrap><b>" + Type + "</b><br/>" + Locked + "<br>" + PN + "<br>" + Mfr + "<br>" + Qty + "<br>" + Package + "</td></tr></table>";
            }
        }

        protected override string PrintSpecs()
        {
            // Values are turned into strings with the invariant culture before formatting, so the
            // formatter always sees '.' as the decimal separator. Area is printed as-is with an
            // "mm²" suffix.
            return string.Format("PN={0}, Type={1}, Voltage Rating={2}, Current Rating={3}, Package={4}, Area={5}",
                PartNumber, this.ElementType.ToString(),
            Formatter.ConvertToUserFriendlyValue(BreakdownVoltage.ToString(System.Globalization.CultureInfo.InvariantCulture), ElectricalUnitTypes.Volts),
            Formatter.ConvertToUserFriendlyValue(CurrentForward.ToString(System.Globalization.CultureInfo.InvariantCulture), ElectricalUnitTypes.Amps),
            PackageName, Area + "mm²");
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Returns 0 only when obj is a Diode, the base comparison returns 0, and all five diode
        /// values match exactly with ==. Every other case returns 1, including non-diodes and null,
        /// so this never gives -1 and does not define an ordering.
        /// </summary>
        public override int CompareTo(object obj)
        {
            int iRes = 1;
            if (obj is Diode)
            {
                Boolean bIsEqual = base.CompareTo(obj) == 0 &&
                                 this.JunctionCapacitance == ((Diode)obj).JunctionCapacitance &&
                                 this.LeakageCurrent == ((Diode)obj).LeakageCurrent &&
                                 this.VoltageForward == ((Diode)obj).VoltageForward &&
                                 this.VoltageForward0 == ((Diode)obj).VoltageForward0 &&
                                 this.TimeSwitching == ((Diode)obj).TimeSwitching;
                                 
                if (bIsEqual)
                    iRes = 0;
            }

            return iRes;
        }

        #endregion

        #region Constructors

        public Diode() { }
    
        /// <summary>
        /// Values go through the property setters, so non-positive voltages, switching time or
        /// capacitance, and negative leakage, are dropped and stay 0.
        /// </summary>
        public Diode(
            double voltageForward0,
            double voltageForward,
            double switchingTime,
            double junctionCapacitance,
            double leakageCurrent,
            int qty
        )
        {
            VoltageForward0 = voltageForward0;
            VoltageForward = voltageForward;
            TimeSwitching = switchingTime;
            JunctionCapacitance = junctionCapacitance;
            LeakageCurrent = leakageCurrent;
            Quantity = qty;
        }

        #endregion
    }
}
