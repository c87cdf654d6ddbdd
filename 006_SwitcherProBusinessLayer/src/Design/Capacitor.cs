/*
 * Models a capacitor part for the design layer. It holds capacitance, ratings, ESR, tolerance,
 * loss tangent and ESL, and loads them from a database view by element GUID. From these it derives
 * complex impedance, ripple loss, DC-bias derated capacitance and a suggested voltage rating.
 * Impedance(double) turns a frequency into a complex s and hands it to Impedance(Complex), which
 * treats Quantity identical parts as connected in parallel. ToolTip_HTML_UpdateEffectiveValue
 * calls BuildTooltip to regenerate the HTML tooltip and then splices a derated-value line in front
 * of its "ESR:" line, so the two must keep the same label text.
 */
using System;
using System.Linq;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.Core;
using CapacitorDataSet = SwitcherPro2008.DataSets.Core.CapacitorDataSet;
using SwitcherPro.BusinessLayer.Mathematics;


namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Inherited members used here, such as Quantity, PartNumber, ElementType, Area and
    /// ToolTip_HTML, come from Element.
    /// </summary>
    [Serializable()]
    public class Capacitor:Element, IComparable
    {
        #region Members
        private double _Value;//Capacitance in F, can not be 0, if 0 it is considered open capacitor position for multilayer ceramic caps
        private double _VoltageRating;//Rated voltage in V, can not be 0
        private double _ACCurrentRating;//Ripple Rating in A, if 0 a dcCurrent is not limited by part.
        private double _MinESR;//In Ohms units, if no min ESR, ESR for min = max
        private double _MaxESR;//In Ohms Units, Must be at least above 0
        private double _Tolerance;
        private double _TanP;//If no Tan P, set to zero;
        private double _ESL;//units of H
        /// <summary>
        /// Set by PopulateFromElementID from the SubTypeID column, or NA when that column is null.
        /// </summary>
        public Enumerations.CapacitorSubTypes SubType;
        #endregion

        #region Properties

        public double Value
        {
            get
            {
                return (this._Value);
            }
            // Accepts only values strictly between 0 and 10. Anything else, including 0, is
            // ignored and the field keeps its previous value, which is 0 on a new object.
            set
            {
                if ((value > 0) && (value < 10))//10 F seems sufficent.
                {
                    this._Value = value;
                }
            }  
        }

        public double VoltageRating
        {
            get 
            {
                return (this._VoltageRating);
            }
            // This setter and each one below ignores 0 and negative values, so a rating can never
            // be cleared back to 0 through its property.
            set
            {
                if (value > 0)
                {
                    this._VoltageRating = value;
                }
            }
        }

        public double ACCurrentRating
        {
            get
            {
                return (this._ACCurrentRating);
            }
            set
            {
                if (value > 0)
                {
                    this._ACCurrentRating = value;
                }
            }
        }

        public double MinESR
        {
            get 
            {
                return (this._MinESR);
            }
            set
            {
                if (value > 0)
                {
                    this._MinESR = value;
                }
            }
        }
        
        public double MaxESR
        {
            get
            {
                return (this._MaxESR);
            }
            set
            {
                if (value > 0)
                {
                    this._MaxESR = value;
                }
            }
        }

        public double Tolerance
        {
            get
            {
                return (this._Tolerance);
            }
            set
            {
                if (value > 0)
                {
                    this._Tolerance = value;
                }
            }
        }

        public double TanP
        {
            get
            {
                return (this._TanP);
            }
            set
            {
                if (value > 0)
                {
                    this._TanP = value;
                }
            }
        }

        public double ESL
        {
            get
            {
                return (this._ESL);
            }
            set
            {
                if (value > 0)
                {
                    this._ESL = value;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Returns the series R-L-C impedance of Quantity identical parts in parallel: capacitance
        /// is multiplied by Quantity while ESR and ESL are divided by it. Example: 10 µF, 5 mΩ max
        /// ESR and 1 nH with Quantity 2 act as 20 µF, 2.5 mΩ and 0.5 nH.
        /// </summary>
        public Complex Impedance(Complex s)
        {
            Complex impedance;
            if (Quantity >= 1)
            {
                Complex capImpedance;
                // A zero capacitance is an open socket, modelled as a very large reactance so the
                // position acts as an open circuit.
                if (Value != 0) 
                    capImpedance = 1 / (s * Value * (double)Quantity);
                else  //open socket
                    capImpedance = new Complex(0, 1e19);

                // Only the maximum ESR enters the impedance, so MinESR and TanP have no effect on
                // the result.
                double trEsr = _MaxESR;
                var rEsr = new Complex(trEsr/Quantity, 0);
                var eslImpedance = (s * (ESL)) / Quantity;
                impedance = (capImpedance + rEsr + eslImpedance);
                
            }
            else
            {  //it is assumed if there is no cap at the location, it is NOT an open capacitor position
                // With no part fitted the position adds a huge reactance and so behaves as an open
                // circuit, the same as an open socket.
                impedance = new Complex(0, 1e19);
            }

            return impedance;
        }
      
        /// <summary>
        /// Builds s as 2π·f times (0, −1) and delegates; for f = 1 MHz, s ≈ (0, −6.283e6).
        /// </summary>
        public Complex Impedance(double frequencyHz)
        {
            Complex j = new Complex(0,-1);
            Complex s = 2 * Math.PI * j * frequencyHz;
            return Impedance(s);
        }

        /// <summary>
        /// Goes through the property setters, so a value outside (0, 10) F leaves Value at 0.
        /// </summary>
        public Capacitor(double value, int quantity)
        {
            this.Value = value;
            this.Quantity = quantity;
        }
        /// <summary>
        /// Each argument passes through its validating setter, so a zero or negative input is
        /// dropped and the field stays at 0. For example, minESR = 0 leaves MinESR at 0 rather than
        /// copying MaxESR as the database path does.
        /// </summary>
        public Capacitor(double capacitance, double voltageRating, double acCurrentRating, double minESR, double maxESR, double tolerance, double tanP, double esl, int qty)
        {
            this.Value = capacitance;
            this.VoltageRating = voltageRating;
            this.ACCurrentRating = acCurrentRating;
            this.MinESR = minESR;
            this.MaxESR = maxESR;
            this.Tolerance = tolerance;
            this.TanP = tanP;
            this.ESL = esl;
            this.Quantity = qty;
        }
        /// <summary>
        /// All values stay at their defaults until set through properties or PopulateFromElementID.
        /// </summary>
        public Capacitor()
        {
            //Nothing to do here 
        }

        /// <summary>
        /// Records the type only when it is one of the six capacitor types listed; any other
        /// ElementTypes value leaves _elementType as it was. No electrical values are set here.
        /// </summary>
        public Capacitor(Enumerations.ElementTypes Type)
        {

            switch (Type)
            {
                case Enumerations.ElementTypes.VirtualCapacitor:
                case Enumerations.ElementTypes.CapAluminum:
                case Enumerations.ElementTypes.CapCeramic:
                case Enumerations.ElementTypes.CapPolymerAluminum:
                case Enumerations.ElementTypes.EmptyCapacitor:
                case Enumerations.ElementTypes.Electrolytic:
                    this._elementType = Type;   
                break;
            }
        }
        #endregion //Constructors

        #region IComparable Impementation
        /// <summary>
        /// Works as an equality test rather than an ordering. It returns 0 only when the base
        /// comparison is 0 and capacitance, AC rating, both ESRs, TanP, tolerance and voltage
        /// rating all match exactly; otherwise it returns 1, never a negative number. ESL and
        /// SubType are not compared.
        /// </summary>
        public override int CompareTo(object obj)
        {
            int compare = 1;
            if (obj is Capacitor)
            {
                if ((base.CompareTo(obj) == 0) &&
                    (this.Value == ((Capacitor)obj).Value) &&
                    (this.ACCurrentRating == ((Capacitor)obj).ACCurrentRating) &&
                    (this.MaxESR == ((Capacitor)obj).MaxESR) &&
                    (this.MinESR == ((Capacitor)obj).MinESR) &&
                    (this.TanP == ((Capacitor)obj).TanP) &&
                    (this.Tolerance == ((Capacitor)obj).Tolerance) &&
                    (this.VoltageRating == ((Capacitor)obj).VoltageRating)
                    )
                {
                    compare = 0;
                }
            }
            return compare;
        }
        #endregion

        #region Methods
        #region BusinessLayer
        /// <summary>
        /// Loads this capacitor from the view row whose ID matches GUID, returning false with
        /// nothing changed when no row comes back. Null columns map to defaults. Because most
        /// values go through the setters, a default of 0 for Value, a rating or MaxESR leaves
        /// whatever the object already held.
        /// </summary>
        public override bool PopulateFromElementID(Guid GUID)
        {
            SwitcherPro2008.DataSets.CapacitorDataSetTableAdapters.CapacitorViewTableAdapter capViewTA = new SwitcherPro2008.DataSets.CapacitorDataSetTableAdapters.CapacitorViewTableAdapter();
            CapacitorDataSet.CapacitorViewDataTable capViewDataTable = new CapacitorDataSet.CapacitorViewDataTable();

            //Populate from the view
            capViewDataTable = capViewTA.GetDataByID(GUID);

            if (capViewDataTable.Rows.Count < 1)
            {   //this part can not be found in the database.
                return false;
            }

            // Only the first returned row is used.
            CapacitorDataSet.CapacitorViewRow row = capViewDataTable[0];
            if (row.IsNull("CapacitorACCurrentRating"))
            { 
                this.ACCurrentRating = 0; 
            }
            else 
            { 
                this.ACCurrentRating = (double?)row.CapacitorACCurrentRating ?? 0; 
            }


            if (row.IsNull("PackageArea")) 
            { 
                this.Area = 0; 
            }
            else 
            { 
                this.Area = (decimal)row.PackageArea; 
            }


            if (row.IsNull("Cost1K"))
            { 
                this.Cost1K = 0; 
            }
            else 
            { 
                this.Cost1K = (double?)row.Cost1K ?? 0; 
            }

            if (row.IsNull("Cost1M"))
            { 
                this.Cost1M = 0; 
            }
            else 
            { 
                this.Cost1M = (double?)row.Cost1M ?? 0; 
            }

            if (row.IsNull("ElementSimpleDescription"))
            { 
                this.Database_Description = ""; 
            }
            else 
            { 
                this.Database_Description = row.ElementSimpleDescription; 
            }

            if (row.IsNull("PackageHeight"))
            { 
                this.Height = 0; 
            }
            else 
            { 
                this.Height = row.PackageHeight; 
            }
            // GUID is overwritten only when the row carries one; the element type lookup at the
            // end reads this.GUID, so it has to be assigned before that call.
            if (!row.IsNull("GUID"))
            {
                this.GUID = row.GUID;
            }


            if (row.IsNull("ManufacturerName"))
            { 
                this.ManufacturerName = ""; 
            }
            else 
            { 
                this.ManufacturerName = row.ManufacturerName; 
            }
            // MaxESR is read before MinESR because a null minimum falls back to the maximum.
            if (row.IsNull("CapacitorMaxESR"))
            {
                this.MaxESR = 0;
            }
            else
            {
                this.MaxESR = (double?)row.CapacitorMaxESR ?? 0;
            } 
            if (row.IsNull("CapacitorMinESR"))
            { 
                this.MinESR = this.MaxESR; 
            }
            else 
            { 
                this.MinESR = (double?)row.CapacitorMinESR ?? 0; 
            }

            if (row.IsNull("MountTypeID"))
            {
                this.MountType = Enumerations.MountTypes.SurfaceMount;
            }
            else
            {
                // MountTypeID, RegionID and SubTypeID are cast straight to their enumerations, so
                // an ID with no matching member still converts without an exception.
                this.MountType = (Enumerations.MountTypes)row.MountTypeID;
            }

            if (row.IsNull("ElementNotRecommendForNewDesign"))
                this.NotRecommendForNewDesign = false;
            else
                this.NotRecommendForNewDesign = row.ElementNotRecommendForNewDesign;

            

            if (row.IsNull("PackageName"))
            { 
                this.PackageName = ""; 
            }
            else 
            { 
                this.PackageName = row.PackageName; 
            }

            if (row.IsNull("ElementPartNumber"))
            { 
                this.PartNumber = ""; 
            }
            else 
            { 
                this.PartNumber = row.ElementPartNumber; 
            }
            this.Quantity = 1;//this is the only one available since they are critical packages

            if (row.IsNull("RegionID"))
            { 
                this.Region = Enumerations.RegionType.WorldWide; 
            }
            else 
            { 
                this.Region = (Enumerations.RegionType)row.RegionID; 
            }

            if (row.IsNull("SubTypeID"))
            { 
                this.SubType = Enumerations.CapacitorSubTypes.NA; 
            }
            else 
            { 
                this.SubType = (Enumerations.CapacitorSubTypes)row.SubTypeID; 
            }

            if (row.IsNull("CapacitorTanP"))
            {//avoid tanP zero
                this.TanP = 1e-11; 
            }
            else 
            {
                this.TanP = (double?)row.CapacitorTanP ?? 0; //every cap must have a tanP
            }


            // Ambient temperature limits are fixed at -40 to 125 for every capacitor, not read
            // from the row.
            this.TempAmbMax = 125;
            this.TempAmbMin = -40;

            if (row.IsNull("CapacitorTolerance"))
            { 
                this.Tolerance = 0; 
            }
            else 
            { 
                this.Tolerance = row.CapacitorTolerance; 
            }

            if (row.IsNull("CapacitorVoltageRating"))
            { 
                this.VoltageRating = 0; 
            }
            else 
            { 
                this.VoltageRating = (double?)row.CapacitorVoltageRating ?? 0; 
            }

            // ESL is written to the field directly, bypassing the setter, so a null column does
            // store 0.
            if (row.IsNull("CapacitorESL"))
            { 
                this._ESL = 0; 
            }
            else 
            { 
                // The column value is multiplied by 1e-9 to give henries; a stored 1.2 becomes
                // 1.2e-9 H.
                this._ESL = (double?)row.CapacitorESL * Math.Pow(10,-9) ?? 0; 
            }

            if (row.IsNull("ElementValue"))
            { 
                this.Value = 0; 
            }
            else 
            { 
                Value  = (double?)row.ElementValue ?? 0;      
            }
            // The element type comes from a separate lookup on the GUID, done after all row
            // columns have been copied.
            _elementType = Element.GetElementTypeByID(this.GUID);

            return true;
        }  // override
        #endregion

        #region Calculations
        /// <summary>
        /// Returns I²·MaxESR using the worst-case ESR; for example, 2 A ripple with 10 mΩ gives
        /// 0.04 W. The argument is squared, so its sign does not matter.
        /// </summary>
        public double CalculateLoss(double RippleCurrent)
        {
            // Capacitor loss with current waveform Ir(non-triangular).
            // For nonsinusoidal capacitor current ic(sinusoidal component), 
            //    Rac in tricky.
            return RippleCurrent * RippleCurrent * MaxESR;
        }
        #endregion

        #region ToolTips
        /// <summary>
        /// Regenerates the tooltip and removes any earlier "Value W/DC Bias" line, cutting from
        /// that label up to the following "ESR:". It then inserts a fresh line carrying
        /// EffectiveValue just before "ESR:".
        /// </summary>
        public void ToolTip_HTML_UpdateEffectiveValue(double EffectiveValue)
        {
            int valueIndex = 0; 
            int esrIndex = 0; 
            // Rebuilding first means the splice always starts from the current property values.
            BuildTooltip();
                 if (this.ToolTip_HTML != null)
                {
                    if (this.ToolTip_HTML.Contains("Value W/DC Bias: "))
                    {
                        valueIndex = this.ToolTip_HTML.IndexOf("Value W/DC Bias: ");
                        esrIndex = this.ToolTip_HTML.IndexOf("ESR:", valueIndex);
                        string first = ToolTip_HTML.Substring(0, valueIndex);
                        string second = ToolTip_HTML.Substring(esrIndex, ToolTip_HTML.Length - esrIndex);
                        ToolTip_HTML = first + second;
                    }
                    // The empty-socket tooltip has no "ESR:" label, so for an open socket the
                    // method returns without adding a line.
                    esrIndex = this.ToolTip_HTML.IndexOf("ESR:");
                    if (esrIndex < 0)
                        return;
                    string strEffectiveValue = Formatter.ConvertToUserFriendlyValue(EffectiveValue.ToString(),Enumerations.ElectricalUnitTypes.Farads);
                    string strEffectiveValueOutput = "Value W/DC Bias: " + strEffectiveValue + "<br/>";
                    this.ToolTip_HTML = this.ToolTip_HTML.Insert(esrIndex, strEffectiveValueOutput);
            }
             
        }

        /// <summary>
        /// Builds a one-cell HTML table listing type and lock state, then part number,
        /// manufacturer, quantity, capacitance, max ESR and package, separated by &lt;br/&gt;.
        /// Numbers are passed to the formatter as invariant-culture strings.
        /// </summary>
        protected override void BuildTooltip()
        {
            //Get Details
            String type = "";
            String locked = "";
            String PN = "";
            String Mfr = "";                
            String Qty = "";
            String value = "";
            String ESR = "";
            String package = "";

            
            

            // An open socket gets a one-line tooltip and skips all part details.
            if (this.ElementType == Enumerations.ElementTypes.EmptyCapacitor)
            {
                this.ToolTip_HTML = "<table><tr><td nowrap><b>" + "Open Capacitor Socket" + "</b><br/>" + "</td></tr></table>";
                return;
            }

            if (this.ElementType == Enumerations.ElementTypes.CapAluminum)
            {
                type = "Capacitor - Aluminum";
            }
            else if (this.ElementType == Enumerations.ElementTypes.CapCeramic)
            {
                type = "Capacitor - Ceramic";
            }
            else if (this.ElementType == Enumerations.ElementTypes.CapPolymerAluminum)
            {
                type = "Capacitor - Al/Poly";
            }
            else if (this.ElementType == Enumerations.ElementTypes.Electrolytic)
            {
                type = "Capacitor - Electrolytic";
            }
            else if (this.ElementType == Enumerations.ElementTypes.VirtualCapacitor)
            {
                type = "Capacitor";
            }
            else
            {
                type = "Unkown Capacitor Type";
            }

            locked = (this.isLocked) ? "Locked" : "Unlocked";
                
                
            // A virtual capacitor has no real part, so fixed text replaces the part number and
            // manufacturer.
            if (this.ElementType == Enumerations.ElementTypes.VirtualCapacitor)
            {
                PN = "PN: N/A";
                Mfr = "Mfr: Standard";
            }
            else
            {
                PN = "PN: " + this.PartNumber;
                Mfr = "Mfr: " + this.ManufacturerName;                    
            }
            Qty = "Qty: " + this.Quantity;
            value = "Value: " + Formatter.ConvertToUserFriendlyValue(this.Value.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Farads);
            // ToolTip_HTML_UpdateEffectiveValue searches for this "ESR:" label, so renaming it
            // changes where, and whether, the derated line is inserted.
            ESR = "ESR: " + Formatter.ConvertToUserFriendlyValue(this.MaxESR.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Ohms);
            package = "Package: " + this.PackageName;
            

            //Needed for the html release
            ToolTip_HTML = "<table><tr><td nowrap><b>" + type + "</b><br/>" + locked
                 + "<br/>" + PN + "<br/>" + Mfr + "<br/>" + Qty + "<br/>" + value 
                 + "<br/>" + ESR + "<br/>" + package + "</td></tr></table>";
        }

        #endregion

        #region DataPresentation

        /// <summary>
        /// Returns a one-line text summary with values scaled to readable units; the area is the
        /// inherited Area followed by mm², e.g. "Area=6.5mm²".
        /// </summary>
        protected override String PrintSpecs()
        {
            string type = this.ElementType.ToString(System.Globalization.CultureInfo.InvariantCulture);
            string value = Formatter.ConvertToUserFriendlyValue(this.Value.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Farads);
            string voltageRating = Formatter.ConvertToUserFriendlyValue(this.VoltageRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Volts);
            string ACCurrentRating = Formatter.ConvertToUserFriendlyValue(this.ACCurrentRating.ToString(System.Globalization.CultureInfo.InvariantCulture), Enumerations.ElectricalUnitTypes.Amps);
            String area = this.Area + "mm²";
            return String.Format("PN={0}, Type={1}, Value={2}, Voltage Rating={3}, AC Current Rating={4}, Package={5}, Area={6}",
                                                            this.PartNumber,
                                                            type,
                                                            value,
                                                            voltageRating,
                                                            ACCurrentRating,
                                                            this.PackageName,
                                                            area
                                                            );
        }

        #endregion

        

        #region Utility
        /// <summary>
        /// Only the EmptyCapacitor element type counts as empty; a part with Quantity 0 or Value 0
        /// does not.
        /// </summary>
        public override Boolean isEmpty()
        {
            if (this.ElementType == Enumerations.ElementTypes.EmptyCapacitor)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the capacitance expected under DCVoltageApplied. Ceramic parts above 10 µF use a
        /// linear drop that reaches half the nominal value at the full rating. Ceramic parts of 10
        /// µF or less in 0402 or 0603 packages use PercentageCapacitanceLossEquation. Every other
        /// case returns the nominal value, and any result of 0 or below becomes 1e-12.
        /// </summary>
        public double ValueDerated(double DCVoltageApplied)
        {
            // maximum capacitance change 
            //  = 25% of nominal for both Type II and Type III for 50% DCvoltosge
            // Invi ~ 1/Von, the proportional constant depends on the bias voltage
            // Value is nominal, returns derated value with given voltage applied
         
            double effectiveValue = _Value;     //default returned value
            if ((_Value > 0.00001) && (this.ElementType == Enumerations.ElementTypes.CapCeramic))
            {
                // Example: 22 µF rated 6.3 V with 3.3 V applied gives (1 − 3.3/12.6)·22 µF ≈ 16.24
                // µF. Rounding to 8 decimals in farads gives a 10 nF resolution.
                effectiveValue = (1 - (DCVoltageApplied / (VoltageRating * 2))) * _Value;
                effectiveValue = Math.Round(effectiveValue, 8);//round to 8 decimal places because the code
                //was putting out too many decimal places
            }
            else if ((_Value <= 0.00001) && (this.ElementType == Enumerations.ElementTypes.CapCeramic))
            {
                // The package test is an exact string match; any other package name falls through
                // and keeps the nominal value.
                if ((PackageName == "0402") || (PackageName == "0603"))
                {
                    //as per: http://www.smt-electronics.com/capacitor%20dc%20voltage%20bias%20derating.jsp
                    if (DCVoltageApplied < .5)
                    {
                        effectiveValue = _Value;
                    }
                    else
                    {
                        // The equation yields a negative percentage, so adding it to 100 shrinks
                        // the value; about −41.9 % at 3.3 V on a 6.3 V part leaves about 58 % of
                        // nominal.
                        effectiveValue = (100 + PercentageCapacitanceLossEquation(DCVoltageApplied)) * _Value / 100;
                    }
                }

            }

            // Keeps the result positive. For example, 12.6 V on a 6.3 V part in the linear branch
            // would give exactly 0.
            if (effectiveValue <= 0)
            {
                effectiveValue = 1e-12;        //make a non-zero bias
            }

            return effectiveValue;
        }//ValueDerated

        /// <summary>
        /// Evaluates the straight line through (0.001 V, −0.1 %) and (VoltageRating, −80 %) at
        /// dcVoltageApplied. For a 6.3 V rating the slope is −79.9/6.299 ≈ −12.68 %/V and the
        /// intercept ≈ −0.09 %, so 3.3 V gives about −41.9 %.
        /// </summary>
        private double PercentageCapacitanceLossEquation(double dcVoltageApplied)
        {//I took results from this website http://www.smt-electronics.com/capacitor%20dc%20voltage%20bias%20derating.jsp
            //then I put them into a percentage compared to the 0Volt results for each part.
            //we found that they were in the same linear scaling so I determined an equation based on voltage applied to capacitor. 
            double largestDCVoltage = 0.001;
            double largestPercentageLoss = -0.1;
            double lowestVoltage = VoltageRating;
            double lowestPercentageLoss = -80;
            double mValue = (lowestPercentageLoss - largestPercentageLoss) / (lowestVoltage - largestDCVoltage);
            double bValue = (lowestPercentageLoss - (mValue * lowestVoltage));
            return mValue * dcVoltageApplied + bValue;

        }

        /// <summary>
        /// Maps a working voltage to the next standard rating, leaving headroom. Example: 3.3 V
        /// gives 6.3 V and 12 V gives 16 V. From 300 up the result is the input plus 10 %.
        /// </summary>
        public static double FindReasonableVoltageRatingForVoltage(double VoltsOnCap)
        {
            // Thresholds are strict less-than tests checked in ascending order, so an input
            // exactly on a boundary moves up a step: 5.1 V returns 10 V, not 6.3 V. Anything below
            // 2.1, including negative input, returns 2.5.
            if (VoltsOnCap < 2.1)
            {
                VoltsOnCap = 2.5;
            }
            else if (VoltsOnCap < 3.1)
            {
                VoltsOnCap = 4;
            }
            else if (VoltsOnCap < 5.1)
            {
                VoltsOnCap = 6.3;
            }
            else if (VoltsOnCap < 8.1)
            {
                VoltsOnCap = 10;
            }
            else if (VoltsOnCap < 12.1)
            {
                VoltsOnCap = 16;
            }
            else if (VoltsOnCap < 18.1)
            {
                VoltsOnCap = 20;
            }
            else if (VoltsOnCap < 23.1)
            {
                VoltsOnCap = 25;
            }

            else if (VoltsOnCap < 32.1)
            {
                VoltsOnCap = 35;
            }
            else if (VoltsOnCap < 45.1)
            {
                VoltsOnCap = 50;
            }
            else if (VoltsOnCap < 57.1)
            {
                VoltsOnCap = 63;
            }
            else if (VoltsOnCap < 94.1)
            {
                VoltsOnCap = 100;
            }

            else if (VoltsOnCap < 130)
            {
                VoltsOnCap = 150;
            }
            else if (VoltsOnCap < 170)
            {
                VoltsOnCap = 200;
            }
            else if (VoltsOnCap < 300)
            {
                // Inputs from 170 up to just under 300 all map to 320.
                VoltsOnCap = 320;
            }
            else
            {
                VoltsOnCap = VoltsOnCap + (VoltsOnCap * .10);
            }

            return VoltsOnCap;
        }

        #endregion

        #endregion
    }
}
