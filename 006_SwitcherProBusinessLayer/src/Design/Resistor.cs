/*
 * Models a resistor part by its resistance, tolerance class and wattage rating, on top of the
 * shared element data. PopulateFromElementID fills an instance from the resistor view keyed by
 * GUID. When there is no row, it recognises two reserved GUIDs: an empty socket and an open,
 * burned-out resistor with an extremely high resistance. FindReasonableWattageRatingForWattage
 * picks a rating above a computed dissipation. Tol converts the tolerance class to a fraction.
 * BuildTooltip, PrintSpecs and CompareTo present the part and test two resistors for equality.
 */
using System;
using System.Data.SqlClient;
using System.Windows;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro2008.DataSets.Core;

namespace SwitcherPro.BusinessLayer.Design
{
    [Serializable]
    public class Resistor : Element, IComparable
    {
        /// <summary>
        /// Shared rating constants: 0.0625 W and 0.1 W.
        /// </summary>
        public static double SixteenthWatt = 1.0 / 16;
        public static double TenthWatt = 1.0 / 10;

        #region Member Variables
        private double _Value = 0;
        private ToleranceSpecifications _Tolerance = 0;
        private double _WattageRating = 0;
        #endregion

        #region Constructors
        /// <summary>
        /// Assignments go through the property setters, so a negative value or a zero tolerance is
        /// ignored. The wattage rating is stored unchecked.
        /// </summary>
        public Resistor(double value, ToleranceSpecifications tolerance, double wattageRating, int quantity)
        {
            Value = value;
            Tolerance = tolerance;
            WattageRating = wattageRating;
            Quantity = quantity;
        }

        public Resistor()
        {
            
        }
        #endregion

        #region Properties
        public double Value
        {
            get { return _Value; }
            // Negative resistance is ignored; 0 is accepted.
            set { if (value >= 0) { _Value = value; } }
        }
        public ToleranceSpecifications Tolerance
        {
            get { return _Tolerance; }
            // A zero enum value is rejected, so a fresh Resistor keeps tolerance 0 until a nonzero
            // class is assigned.
            set{ if (value != 0) {_Tolerance = value; } }
        }
        /// <summary>
        /// Maps the tolerance class to a fraction, for example FivePercent to 0.05.
        /// </summary>
        public Double Tol
        {
            get 
            {
                double tol = 0;
                switch (this._Tolerance)
                {
                    case ToleranceSpecifications.OnePercent: tol = .01; break;
                    case ToleranceSpecifications.FivePercent: tol = .05; break;
                    case ToleranceSpecifications.TenPercent: tol = .10; break;
                    // Any other class throws, including the 0 held by a resistor whose tolerance
                    // was never set.
                    default: throw new System.SystemException("Tolerance used not a valid case. In Resistor Class. Tol method.");
                }

                return tol;
            }
        }
        /// <summary>
        /// No range check here, unlike Value and Tolerance.
        /// </summary>
        public double WattageRating
        {
            get { return this._WattageRating; }
            set { this._WattageRating = value; }
        }
        #endregion


        #region Public functions
        /// <summary>
        /// Steps a dissipation up to a rating with margin. Examples: 0.05 gives 0.0625, 0.08 gives
        /// 0.1, 0.095 gives 0.125, 0.2 gives 0.25, 0.3 gives 0.5, 0.5 gives 1, and 1.5 gives 2.
        /// From 1.9 upward it adds 10%, so 3 gives 3.3. NaN fails every comparison and is returned
        /// unchanged.
        /// </summary>
        public static double FindReasonableWattageRatingForWattage(double WattsOnRes)
        {
            if (WattsOnRes < 1.0 / 16)
                WattsOnRes = 1.0 / 16;
            else if (WattsOnRes < 0.09)
                WattsOnRes = 0.1;
            else if (WattsOnRes < 0.1)
                WattsOnRes = 0.125;
            else if (WattsOnRes < 0.22)
                WattsOnRes = 0.25;
            else if (WattsOnRes < 0.4)
                WattsOnRes = 0.5;
            else if (WattsOnRes < 0.9)
                WattsOnRes = 1;
            else if (WattsOnRes < 1.9)
                WattsOnRes = 2;
            else if (WattsOnRes >= 1.9)
                WattsOnRes += WattsOnRes * 0.1;
            return WattsOnRes;
        }
        #endregion

        #region Overridden functions
        /// <summary>
        /// Returns true for a database resistor or either reserved GUID, and false otherwise.
        /// </summary>
        public override bool PopulateFromElementID(Guid GUID)
        {
            SwitcherPro2008.DataSets.Core.ResistorDataSetTableAdapters.ResistorViewTableAdapter myAdapter = new SwitcherPro2008.DataSets.ResistorDataSetTableAdapters.ResistorViewTableAdapter();
            ResistorDataSet.ResistorViewDataTable myTable = myAdapter.GetDataByID(GUID);
            if (myTable.Rows.Count < 1)
            {
                //Element is empty resistor
                if (Enumerations.EmptyElementGUIDs.EmptyResistor == GUID)
                {
                    // Empty-socket branch: all costs, dimensions and the resistance are zeroed so
                    // the socket adds nothing.
                    this.Area = 0;
                    this.Height = 0;
                    this.Cost1K = 0; //in case used for base calcs by accident
                    this.Cost1M = 0; //in case used for base calcs by accident
                    this.NotRecommendForNewDesign = false;
                    this.ManufacturerName = "";
                    this.MountType = MountTypes.SurfaceMount;
                    this.PackageName = "";
                    this.Region = RegionType.WorldWide;
                    this.Quantity = 1;

                    this.GUID = Enumerations.EmptyElementGUIDs.EmptyResistor;
                    this.PartNumber = "EmptyResistor";
                    Value = 0;
                    this.TempAmbMax = 125;
                    this.TempAmbMin = -40;
                    this.Tolerance = ToleranceSpecifications.OnePercent;
                    this._WattageRating = 0;
                    this._elementType = ElementTypes.EmptyResistor;
                    return true;
                }
                else if (Enumerations.EmptyElementGUIDs.OpenResistor == GUID)
                {
                    //THIS GUID IS FOR A BURNED RESISTOR (OPEN) MODEL FOR TRANSFORMER LEAKAGE INDUCTANCE
                    this.Area = 0;
                    // Open-resistor branch: the same neutral defaults as the empty socket, but
                    // with near-infinite resistance and a tiny rating.
                    this.Height = 0;
                    this.Cost1K = 0; //in case used for base calcs by accident
                    this.Cost1M = 0; //in case used for base calcs by accident
                    this.NotRecommendForNewDesign = false;
                    this.ManufacturerName = "NA";
                    this.MountType = MountTypes.SurfaceMount;
                    this.PackageName = "";
                    this.Region = RegionType.WorldWide;
                    this.Quantity = 1;

                    this.GUID = Enumerations.EmptyElementGUIDs.OpenResistor;
                    this.PartNumber = "OpenResistor";
                    // The enormous resistance makes the part act as an open circuit in
                    // calculations.
                    Value = 999999999999999996;//this is a REALLY high value for a burned out resistor
                    this.TempAmbMax = 125;
                    this.TempAmbMin = -40;
                    this.Tolerance = ToleranceSpecifications.OnePercent;
                    // The rating is written to the field directly, bypassing the property.
                    this._WattageRating = 0.000000000000000001;
                    this._elementType = ElementTypes.OpenResistor;
                    BuildTooltip();
                    return true;
                }
                // No row and neither reserved GUID, so the object is left partly unset.
                return false;//database table doesn't match element type, not a valid resistor
            }

            ResistorDataSet.ResistorViewRow myRow = myTable[0];
            if (myRow.IsAreaNull())
                this.Area = 0;
            else
                this.Area = (decimal)myRow.Area;

            if (myRow.IsHeightNull())
                this.Height = 0;
            else
                this.Height = (decimal)myRow.Height;

            if (myRow.IsCost1KNull())
                this.Cost1K = 0;
            else
                this.Cost1K = Convert.ToDouble(myRow.Cost1K);

            if (myRow.IsCost1MNull())
                this.Cost1M = 0;
            else
                this.Cost1M = Convert.ToDouble(myRow.Cost1M);

            // These are fixed for every database resistor rather than read from the row.
            this.NotRecommendForNewDesign = false;

            this.ManufacturerName = "Standard";

            if (myRow.IsNull("MountTypeID"))
                this.MountType = MountTypes.SurfaceMount;
            else
                this.MountType = (MountTypes)myRow.MountTypeID;

            if (myRow.IsNull("PackageName"))
                this.PackageName = "";
            else
                this.PackageName = myRow.PackageName;

            if (myRow.IsNull("RegionID"))
                this.Region = RegionType.WorldWide;
            else
                this.Region = (RegionType)myRow.RegionID;

            this.Quantity = 1;
            if (!myRow.IsNull("GUID"))
                this.GUID = myRow.GUID;


            if (myRow.IsNull("ElementPartNumber"))
                this.PartNumber = "";
            else
                this.PartNumber = myRow.ElementPartNumber;


            if (myRow.IsValueNull())
                this.Value = 0;
            else
                this.Value = Convert.ToDouble(myRow.Value);

            this.TempAmbMax = 125;
            this.TempAmbMin = -40;
            // The stored integer is cast to the enum, so a stored 0 is ignored by the setter.
            if (myRow.IsNull("Tolerance"))
                this.Tolerance = ToleranceSpecifications.OnePercent;
            else
                this.Tolerance = (ToleranceSpecifications)myRow.Tolerance;

            if (myRow.IsNull("WattRating"))
                this._WattageRating = 0;
            else
                this._WattageRating = Convert.ToDouble(myRow.WattRating);


            // This must come after GUID is set, since both the type lookup and the tooltip depend
            // on it.
            this._elementType = Element.GetElementTypeByID(this.GUID);
            BuildTooltip();
            return true;
        }

        /// <summary>
        /// Both socket types get a one-line title. A real resistor shows "N/A" as its part number
        /// and "Standard" as its manufacturer.
        /// </summary>
        protected override void BuildTooltip()
        {
            string Type = "";
            string Locked = "";
            string PN = "";
            string Mfr = "";
            string Qty = "";
            string Package = "";
            if (this.ElementType == ElementTypes.EmptyResistor)
            {
                this.ToolTip_HTML = "<table><tr><td nowrap><b>" + "Short Resistor Socket" + "</b><br/>" + "</td></tr></table>";
            }
            else if (this.ElementType == ElementTypes.OpenResistor)
            {
                this.ToolTip_HTML = "<table><tr><td nowrap><b>" + "Open Resistor Socket" + "</b><br/>" + "</td></tr></table>";
            }
            else
            {
                Type = "Resistor";
                Locked = isLocked ? "Locked" : "Unlocked";
                PN = "PN: N/A";
                Mfr = "Mfr: " + "Standard";
                Qty = "Qty: " + this.Quantity;
                Package = "Package: " + this.PackageName;
                this.ToolTip_HTML = "<table><tr><td nowrap><b>" + Type + "</b><br/>" + Locked + "<br>" + PN + "<br>"
                                   + Mfr + "<br>" + Qty + "<br>" + Package + "</td></tr></table>";
            }
            
        }

        /// <summary>
        /// Resistance and wattage are printed with the invariant culture before unit formatting;
        /// area is printed with an "mm²" suffix.
        /// </summary>
        protected override string PrintSpecs()
        {
            return string.Format("Value={0}, Wattage Rating={1}, Package={2}, Area={3}", 
            Formatter.ConvertToUserFriendlyValue(Value.ToString(System.Globalization.CultureInfo.InvariantCulture),ElectricalUnitTypes.Ohms),
            Formatter.ConvertToUserFriendlyValue(WattageRating.ToString(System.Globalization.CultureInfo.InvariantCulture), ElectricalUnitTypes.Watts),
            PackageName, Area + "mm²");
        }

        public override bool isEmpty()
        {
            if (this.ElementType == ElementTypes.EmptyResistor)
                return true;
            else
                return false;
        }

        public bool IsOpen()
        {
            if (this.ElementType == ElementTypes.OpenResistor)
                return true;
            else
                return false;
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Returns 0 only for a Resistor that matches the base comparison, resistance, tolerance
        /// and rating exactly. Otherwise it returns 1, never -1.
        /// </summary>
        public override int CompareTo(object obj)
        {
            int iRes = 1;
            if (obj is Resistor)
            {
                Boolean bIsEqual = base.CompareTo(obj) == 0 &&
                                 this.Value == ((Resistor)obj).Value &&
                                 this.Tolerance == ((Resistor)obj).Tolerance &&
                                 this.WattageRating == ((Resistor)obj).WattageRating;
                if (bIsEqual)
                    iRes = 0;
            }

            return iRes;
        }

        #endregion
    }
}
