/*
 * Base class for every part placed in a design. It holds shared part data such as GUID, part
 * number, quantity, package, cost and lock and visibility flags. Static helpers read a design's
 * element rows through table adapters and keep them in the ASP.NET runtime cache for five seconds.
 * PopulateFromDesignPosition finds the row for a position, lets the virtual PopulateFromElementID
 * fill part data from the element's GUID, overlays the design-specific quantity and flags, and
 * rebuilds the tooltip last. GetElementBOMDescriptionByID builds the right subclass for an element
 * type and formats a one-line bill-of-materials text from its fields.
 */
using System;
using System.Globalization;

using System.Data;

namespace SwitcherPro.BusinessLayer.Design
{
    using SwitcherPro2008.DataSets;
    using SwitcherPro2008.DataSets.Core;
    using DesignElementDataSet = SwitcherPro2008.DataSets.Core.DesignElementDataSet;
    using ElementDataSet = SwitcherPro2008.DataSets.Core.ElementDataSet;
    using SwitcherPro2008.DataSets.ElementDataSetTableAdapters;
    using SwitcherPro.BusinessLayer.Enumerations;
    using System.Web;


    /// <summary>
    /// Clone relies on MemberwiseClone, so copies share every reference-typed field with the
    /// original.
    /// </summary>
    [Serializable]
    public class Element : ICloneable, IComparable
    {
        private Guid _guid;
        private string _ManufacturerName;
        private int _quantity;
        private string _partNumber;
        /// <summary>
        /// No public setter exists; it changes only through PopulateFromDesignPosition or
        /// OverrideLock.
        /// </summary>
        private bool _isLocked;
        private bool _isVisisble;
		private bool _isReadOnly;
        private decimal _Area = 0.0M;
        private decimal _Height = 0.0M;

        /// <summary>
        /// Subclasses assign this, for example in a constructor or in PopulateFromElementID;
        /// ElementType exposes it read-only.
        /// </summary>
        protected ElementTypes _elementType;
        
        public string BOM_Description; //was in optional
        public string Database_Description; //was in optional
        public string SchematicValueLabelDescription; //was in optional

        public string OnClickParameters; //was in optional
        public string OnRightClickParameters; //was in optional

        public bool NotRecommendForNewDesign = false; //was in optional

        public string PackageName; //was in optional
        public MountTypes MountType; //was in optional
        public double Cost1K = 0.0; //was in optional
        public double Cost1M = 0.0; //was in optional
        public double TempAmbMin; //was in optional
        public double TempAmbMax; //was in optional
        public string RefDes; //was in optional
        public RegionType Region;//was in optional
        
        #region PROPERTIES

        public Guid GUID
        {
            get { return this._guid; }
            set { this._guid = value; }
        }

        public ElementTypes ElementType
        {
            get { return _elementType; }
        }

        public string ManufacturerName
        {
            get { return _ManufacturerName; }
            set { _ManufacturerName = value; }
        }

        public int Quantity
        {
            get { return _quantity; }
            set
            {
                // A negative quantity is ignored and the previous value stays, which also covers
                // the -1 returned when no design row is found.
                if (value >= 0)
                {
                    _quantity = value;
                }
            }
        }

        public bool isLocked
        {
            get { return _isLocked; }
        }

        public bool isVisible
        {
            get { return _isVisisble; }
            set { _isVisisble = value; }
        }

        public string PartNumber
        {
            get { return _partNumber; }
            set { _partNumber = value; }
        }

        public decimal Area
        {
            get { return this._Area; }
            set
            {
                // Negative area is ignored; Height below uses the same rule.
                if (value >= 0.0M)
                {
                    this._Area = value;
                }
            }
        }

        public decimal Height
        {
            get { return this._Height; }
            set 
            {
                if (value >= 0.0M)
                {
                    this._Height = value;
                }
            }
        }


        public virtual bool isEmpty()
        {
            // The base class reports every instance as empty.
            return true;
        }
        #endregion

        /// <summary>
        /// Initial placeholder markup. BuildTooltip writes the same text in the base class and
        /// replaces it after a load from a design position.
        /// </summary>
        public string ToolTip_HTML =
                "<table><tr><td nowrap><b>" + "Element Tooltip Not Implemented" + "</b><br/>" +
                "</td></tr></table>";

        public Element() 
        {
            // Elements start visible; every other field keeps its default until it is populated.
            _isVisisble = true;
        }


        /// <summary>
        /// Equality check over eight properties, returning only 0 or 1, never a negative value.
        /// GUID, RefDes, package, cost and the temperature fields are not compared, so two
        /// different parts with the same part number and quantity compare as 0. Strings are
        /// compared with ==, which is ordinal and case-sensitive.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            int returnvalue = 1;

            if (obj is Element)
            {
                bool allMatched = ((this.Area == ((Element)obj).Area)
                && (this.ElementType == ((Element)obj).ElementType)
                && (this.Height == ((Element)obj).Height)
                && (this.isLocked == ((Element)obj).isLocked)
                && (this.isVisible == ((Element)obj).isVisible)
                && (this.ManufacturerName == ((Element)obj).ManufacturerName)
                && (this.PartNumber == ((Element)obj).PartNumber)
                && (this.Quantity == ((Element)obj).Quantity));

                if (allMatched)
                {
                    returnvalue = 0;
                }

            }

            return returnvalue;
        }


        /// <summary>
        /// When no row exists at the position, the lookup returns a null GUID and GUID.Value throws
        /// InvalidOperationException.
        /// </summary>
        public static ElementTypes GetElementTypeFromDesignPosition(int DesignID, int Position)
        {
             Guid? GUID;
                    int Qty;
                    bool isLocked;
                    string RefDes;
                    bool isVisisble;
					bool isReadOnly;
                    GetElementIDAndQtyFromDesignPosition(DesignID, Position, out GUID, out Qty, out isLocked, out RefDes, out isVisisble, out isReadOnly);
                    return GetElementTypeByID(GUID.Value);
 
        }


		/// <summary>
		/// Finds the design row whose ElementPosition equals Position. When the design has no rows
		/// or no row matches, it returns a null GUID, quantity -1, RefDes "NA" and false for every
		/// flag.
		/// </summary>
		public static void GetElementIDAndQtyFromDesignPosition(int DesignID, int Position, out System.Guid? GUID, out int Qty, out bool isLocked, out string RefDes, out bool isVisisble, out bool isReadOnly)
        {
            SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters.DesignElementsTableAdapter dea = new SwitcherPro2008.DataSets.DesignElementDataSetTableAdapters.DesignElementsTableAdapter();
            DesignElementDataSet.DesignElementsDataTable det = null;

            // Invariant culture keeps the key stable under any server culture; design 42 gives
            // "Design_42_ElementTable".
            string CachedName = "Design_" + DesignID.ToString(CultureInfo.InvariantCulture) + "_ElementTable";

            // The cache is read twice, and the entry can expire between the check and the read.
            // The null test below then reloads it.
            if (HttpRuntime.Cache[CachedName] != null)
            {
                det = (DesignElementDataSet.DesignElementsDataTable)HttpRuntime.Cache[CachedName];
            }

            if (det == null)
            {
                det = dea.GetData(DesignID);
                // Absolute five-second expiry with no sliding renewal, so changes to a design's
                // rows can take up to five seconds to appear here.
                HttpRuntime.Cache.Insert(CachedName, det, null, DateTime.UtcNow.AddSeconds(5), System.Web.Caching.Cache.NoSlidingExpiration);
            }


            if (det.Rows.Count == 0)
            {
                GUID = null;
                Qty = -1;
                RefDes = "NA";
                isLocked = false;
                isVisisble = false;
				isReadOnly = false;
                return;
            }



            // A linear scan that returns on the first row with a matching position, so a duplicate
            // position resolves to the earlier row.
            for (int i = 0; i < det.Rows.Count; i++)
            {
                if (det[i].ElementPosition == Position)
                {
                    GUID = det[i].ElementGUID;
                    Qty = det[i].Quantity;
                    isLocked = det[i].IsElementLocked;
                    RefDes = det[i].ElementName;
                    isVisisble = det[i].IsVisible;
					isReadOnly = det[i].IsReadOnly;
                    return;
                }

            }

            GUID = null;
            Qty = -1;
            isLocked = false;
            isVisisble = false;
            RefDes = "NA";
			isReadOnly = false;

        }

        /// <summary>
        /// The only way outside a database load to change the lock state.
        /// </summary>
        public void OverrideLock(bool isLocked)
        {
            this._isLocked = isLocked;
        }

        public static ElementTypes GetElementTypeByID(Guid ElementGUID)
        {
            ElementsTableAdapter ea = new ElementsTableAdapter();
            ElementDataSet.ElementsDataTable et = new ElementDataSet.ElementsDataTable();
            et = ea.GetData(ElementGUID);
            if (et.Rows.Count > 0)
            {
                // Only the first returned row is used; an unknown GUID falls through to
                // ElementTypes.Invalid.
                return (ElementTypes)et[0].ElementType;
            }
            return ElementTypes.Invalid;
        }

        /// <summary>
        /// Chooses a subclass from the stored type, loads it from the GUID and formats fields for
        /// that kind of part. Types with no case, Invalid among them, get a plain Element whose
        /// load does nothing. None of the branches then match, so the result is "".
        /// </summary>
        public static string GetElementBOMDescriptionByID(Guid ElementGUID)
        {


            ElementTypes et = Element.GetElementTypeByID(ElementGUID);

            Element e;
            switch(et)
            {
                 // All four physical capacitor types and the virtual capacitor share the Capacitor
                 // class; the type is still needed below for the ceramic default.
                 case ElementTypes.CapAluminum:
                 case ElementTypes.CapCeramic:
                 case ElementTypes.Electrolytic:
                 case ElementTypes.CapPolymerAluminum:
                 case ElementTypes.VirtualCapacitor:
                    e = new Capacitor();
                    break;
                 case ElementTypes.VirtualResistor:
                    e=new Resistor();
                    break;
                 case ElementTypes.Controller:
                    e = new Controller();
                    break;
                 case ElementTypes.Diode :
                    e =new Diode();
                    break;

                 case ElementTypes.Inductor:
                    e=new Inductor();
                    break;

                 case ElementTypes.MosFET :
                    e=new MosFET();

                    break;
                 default:
                    e = new Element();
                    break;
            }

            e.PopulateFromElementID(ElementGUID);


            if (e is Capacitor)
            {
                string Type = "Capacitor";
                string SubType = ((CapacitorSubTypes)((Capacitor)e).SubType).ToString();
                // A ceramic or virtual capacitor with no subtype is labelled "Ceramic" instead of
                // "NA".
                if ((et == ElementTypes.CapCeramic) || ((et == ElementTypes.VirtualCapacitor)))
                {
                        if (((Capacitor)e).SubType == CapacitorSubTypes.NA)
                        {
                            SubType = "Ceramic";
                        }
                }
               
                string Val = SwitcherPro.BusinessLayer.Mathematics.Formatter.FormatCapacitorValueUserFriendly(((Capacitor)e).Value.ToString(CultureInfo.InvariantCulture));
                string Volts = SwitcherPro.BusinessLayer.Mathematics.Formatter.ConvertToUserFriendlyValue(((Capacitor)e).VoltageRating.ToString(CultureInfo.InvariantCulture),ElectricalUnitTypes.Volts);
                string Tol = ((Capacitor)e).Tolerance.ToString(CultureInfo.InvariantCulture) + "%";
                // Produces "Capacitor, subtype, value, voltage, tolerance%", with the tolerance
                // used as stored: 10 becomes "10%".
                return (Type + ", " + SubType + ", " + Val + ", " + Volts + ", " + Tol);
                
            }


            else if (e is Resistor)
            {
                string Type = "Resistor"; ;
                string SubType = ((Resistor)e).MountType.ToString();
                string Val = SwitcherPro.BusinessLayer.Mathematics.Formatter.FormatResistorValueUserFriendly(((Resistor)e).Value.ToString(CultureInfo.InvariantCulture));
                string Volts = SwitcherPro.BusinessLayer.Mathematics.Formatter.ConvertToUserFriendlyValue(((Resistor)e).WattageRating.ToString(CultureInfo.InvariantCulture),ElectricalUnitTypes.Watts);
                // Resistor tolerance is multiplied by 100 first, so 0.01 becomes "1%". Capacitor
                // tolerance above is not scaled.
                string Tol = (((Resistor)e).Tol * 100).ToString(CultureInfo.InvariantCulture) + "%";
                return (Type + ", " + SubType + ", " + Val + ", " + Volts + ", " + Tol);

            }


            else if (e is Inductor)
            {
                string Type = "Inductor";
                string Val = SwitcherPro.BusinessLayer.Mathematics.Formatter.FormatInductorValueUserFriendly(((Inductor)e).Value.ToString(CultureInfo.InvariantCulture));
                string Amps = SwitcherPro.BusinessLayer.Mathematics.Formatter.ConvertToUserFriendlyValue(((Inductor)e).RMSCurrentRating.ToString(CultureInfo.InvariantCulture),ElectricalUnitTypes.Amps);
                string DCR = SwitcherPro.BusinessLayer.Mathematics.Formatter.ConvertToUserFriendlyValue(((Inductor)e).DCR.ToString(CultureInfo.InvariantCulture),ElectricalUnitTypes.Ohms);

                return (Type + ", " + Val + ", " + Amps + ", " + DCR);

            }

            else if (e is Controller)
            {

                Controller c = (Controller)e;
                string Type;
                // Either internal MOSFET is enough to label the part a converter rather than a
                // controller.
                if (c.MosFETInternalHighSide || c.MosFETInternalLowSide)
                {
                    Type = "IC, Converter";
                }
                else
                {
                    Type = "IC, Controller";
                }
                string NumPins = ((Controller)e).PinCount + " pins";
                return (Type + ", " + NumPins);
            }

            else if(e is Diode)
            {
                string Type = "Diode";
                string SubType = ((Diode)e).SubType.ToString();
                string Volts = SwitcherPro.BusinessLayer.Mathematics.Formatter.ConvertToUserFriendlyValue(((Diode)e).BreakdownVoltage.ToString(CultureInfo.InvariantCulture),ElectricalUnitTypes.Volts);
                string Amps = SwitcherPro.BusinessLayer.Mathematics.Formatter.ConvertToUserFriendlyValue(((Diode)e).CurrentForward.ToString(CultureInfo.InvariantCulture),ElectricalUnitTypes.Amps);
                return (Type + ", " + SubType + ", " + Volts + ", " + Amps);
            }

            else if (e is MosFET)
            {
                string Type = "Transistor";

                string SubType;
                // NType true gives "NFET"; anything else gives "PFET".
                if (((MosFET)e).NType)
                {
                    SubType = "NFET";
                }
                else
                {
                    SubType = "PFET";
                }

                string Volts = SwitcherPro.BusinessLayer.Mathematics.Formatter.ConvertToUserFriendlyValue(((MosFET)e).BreakdownVoltage.ToString(CultureInfo.InvariantCulture),ElectricalUnitTypes.Volts);
                string Amps = SwitcherPro.BusinessLayer.Mathematics.Formatter.ConvertToUserFriendlyValue(((MosFET)e).CurrentForward.ToString(CultureInfo.InvariantCulture),ElectricalUnitTypes.Amps);
                string Rds = SwitcherPro.BusinessLayer.Mathematics.Formatter.ConvertToUserFriendlyValue(((MosFET)e).RDSon25.ToString(CultureInfo.InvariantCulture),ElectricalUnitTypes.Ohms);

                return (Type + ", " + SubType + ", " + Volts + ", " + Amps + ", " + Rds);

            }

            return "";
        }

        public virtual bool PopulateFromElementID(Guid GUID)
        {
            // The base class loads nothing and reports failure; subclasses override this to read
            // their own data.
            return false;

        }


        /// <summary>
        /// Order matters. Part data is loaded from the GUID first, then the design row's quantity,
        /// lock, name, visibility and read-only flag overwrite it, and the tooltip is built last so
        /// it can see all loaded values.
        /// </summary>
        public void PopulateFromDesignPosition(int DesignID, int Position)
        {            
            #region PopulateByID
            Guid? GUID = new Guid?();
            int Qty;
            bool isLocked;
            string RefDes;
            bool isVisisble;
			bool isReadOnly;
            GetElementIDAndQtyFromDesignPosition(DesignID, Position, out GUID, out Qty, out isLocked, out RefDes, out isVisisble,out isReadOnly);
            // Throws InvalidOperationException when the position has no row, so nothing after this
            // line runs for a missing element.
            this.PopulateFromElementID(GUID.Value);
            // Overrides any quantity PopulateFromElementID set, for example OptionalLine's 0.
            this.Quantity = Qty;
            this._isLocked = isLocked;
            this.RefDes = RefDes;
            this._isVisisble = isVisisble;
			this._isReadOnly = isReadOnly;
            #endregion

            this.BuildTooltip();





        }

        /// <summary>
        /// Base tooltip is a fixed placeholder; PopulateFromDesignPosition calls this after loading
        /// so overrides can use the loaded fields.
        /// </summary>
        protected virtual void BuildTooltip()
        {

            this.ToolTip_HTML =
                "<table><tr><td nowrap><b>" + "Element Tooltip Not Implemented" + "</b><br/>" +
                "</td></tr></table>";

        }

        protected virtual string PrintSpecs()
        {
            // PackageName may be null, which string.Format prints as empty text.
            return string.Format("PN= {0}, Type= {1}, Package={2}",PartNumber,ElementType.ToString(),PackageName );
        }

        /// <summary>
        /// Returns a shallow copy of the actual runtime type, so subclass fields are copied as
        /// well.
        /// </summary>
        public object Clone()
        {
            Element e = new Element();
            e = (Element)this.MemberwiseClone();
            return e;
        }

    }
}
