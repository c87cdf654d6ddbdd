using System;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// A specification for a power element (i.e., FET's, capacitors, inductors, etc.) containing the specs required
    /// to find a part that will match.  The criteria for search are the following:
    /// 
    ///  The following two parameters are supported only for SwiftDesign (not for GainCal Designs)
    /// - minimum and maximum values for number of uniits that make up this element.
    /// 
    /// Electrical Specifications:
    /// - minimum and maximum values of element resistance
    /// - minimum and maximum values for operating voltage
    /// - minimum and maximum values for rated current based on RMS (passes all rated currents greater than)
    /// - minimum and maximum values for rated current based on saturation (passes all rated current greater than)
    /// - maximum value for operating temperatrue
    /// - minimum and maximum values for value
    /// - maximum value for power
    /// - maximum value for power+loss (Loss Max)
    /// 
    /// Search Preference Indicators
    /// - Base or growable 
    /// 
    /// An element must specify the minimun and maximum range with the following exeption:
    ///  - minimum resistance defaults to 0.0 (any resistance is accepted)
    ///  - minimum value defaults to 0.0 (any value is accepted)
    ///  - minimum voltage defaults to 0.0 (any value is accepted)
    ///  - minimum current (RMS or sat) defaults to 0.0 (any current is accepted)
    ///  - minimum temp defaults to 0.0 (a min temp range is not required)
    ///  - minimum power defaults to 0.0 (a min power rating is not required)
    ///  
    /// </summary>
    [Serializable()]
    public class ElementSpecification : System.ICloneable
    {
        public ElementTypes                TargetType;        

        /// <summary>
        /// The quantity range is only meaningful for SwiftDesign searches.
        /// </summary>
        private int                        _qtyMax;      // Max qty to search on 
        private int                        _qtyMin;      // Min qty to search on 

        private double                     _resistanceMax; // max electrical effective resistance
        private double                     _resistanceMin; // min electrical effective resistance

        private double                     _voltageMax;    // max electrical operating voltage
        private double                     _voltageRatingTarget; //target electrical operating voltage

        private double                     _currentRmsMax; // max electrical RMS current
        private double                     _currentSatMax; // max electrical SAT current
        
        private double                     _temperatureMax; // max electrical operating temperature 

        private double                     _valueMax; // max element absolute value (for Quantity search when Quantity > 1)
        private double                     _wattageMax;
        private double                     _WattageRatingTarget; //target wattage
        private double                     _valueMin; // min element absolute value
        private double                     _lossMax; // maximum value allowed for power+loss

        private bool                       _isNeeded; // Element search is done when this is true otherwise search skipped
        private double                     _gateChargeMax; // max value for (nC) for QGD  for FETS for SwiftDesigner's switch loss calculations
        private bool                       _useNTypeFET; //indicate whether part is a Ntype FET as opposed to PtypeFET (LDO's use this flag)

        //passive tolerance required, radial or axial for Inductors and caps
        private ToleranceSpecifications   _tolerance;

        private string                    _PartNumberToChoose;

        /// <summary>
        /// Max qty that this search will return.  This is used NOT used for CapArray search
        /// </summary>
        public int QtyMax
        {
            get { return _qtyMax; }
            set { _qtyMax = value; }
        }

        /// <summary>
        /// Min qty that this search will return.  This is used NOT used for CapArray search
        /// </summary>
        public int QtyMin
        {
            get { return _qtyMin; }
            set { _qtyMin = value; }
        }

        /// <summary>
        /// Resistance max range to search (usually specified in ohms except for regulator FETS where
        /// specified in milliohms)
        /// </summary>
        public double ResistanceMax
        {
            get { return _resistanceMax; }
            // Like the other numeric setters, this ignores negative values and keeps the previous
            // value. A new instance starts with every limit at zero.
            set { if (value >= 0.0) { _resistanceMax = value; } }
        }

        /// <summary>
        /// Resistance Min range to search (usually specified in ohms except for regulator FETS where
        /// specified in milliohms)
        /// </summary>
        public double ResistanceMin
        {
            get { return _resistanceMin; }
            set { if (value >= 0.0) { _resistanceMin = value; } }
        }

        /// <summary>
        /// Max voltage (in volts dc) the element can withstand
        /// </summary>
        public double VoltageMax
        {
            get { return _voltageMax; }
            set { if (value >= 0.0) { _voltageMax = value; } }
        }


        /// <summary>
        /// A preferred value (in volts dc) to search the library on.  We will exaggerate slightly above VoltageMax, which
        /// could be lower than target, folloring the state table maxVoltageAllowedBasedOnTarget
        /// </summary>
        public double VoltageRatingTarget
        {
            get { return _voltageRatingTarget; }
            set { if (value >= 0.0) { _voltageRatingTarget = value; } }
        }

        /// <summary>
        /// Max current the element must support and is specified as an rms value (in amps) 
        /// </summary>
        public double CurrentRmsMax
        {
            get { return _currentRmsMax; }
            set { if (value >= 0.0) { _currentRmsMax = value; } }
        }

        /// <summary>
        /// Max current the element must support and is specified as the saturation value (in amps)
        /// </summary>
        public double CurrentSatMax
        {
            get { return _currentSatMax; }
            set { if (value >= 0.0) { _currentSatMax = value; } }
        }

        /// <summary>
        /// the maximum temperature the element must withstand.  Typical values are 125deg or 150deg C
        /// </summary>
        public double TemperatureMax
        {
            get { return _temperatureMax; }
            set { if (value >= 0.0) { _temperatureMax = value; } }
        }

    
        /// <summary>
        /// The absolute value of the element is used for searches on caps and inductors.  For example, for
        /// an inductor it is specified in uh and for a capacitor it is specified in uf.  Absolute value is not respected when Qty
        /// is specified on the elements passed to search engine. This is because when qty is > 1, the search engine will divide the absolute value
        /// by the default qty of 1 and search on that point with a tolerance specified externally.
        /// </summary>
        public double ValueMax
        {
            get { return _valueMax; }
            set { if (value >= 0.0) { _valueMax = value; } }
        }

        /// <summary>
        /// The power rating of the element under test.  This applies primarily to power resistors and is specified in watts
        /// </summary>
        public double WattageMax
        {
            get { return _wattageMax; }
            set { if (value >= 0.0) { _wattageMax = value; } }
        }

        /// <summary>
        /// A preferred target power rating of the element given and is specified in watts (see Target above).
        /// </summary>
        public double WattageRatingTarget
        {
            get { return _WattageRatingTarget; }
            set { if (value >= 0.0) { _WattageRatingTarget = value; } }
        }


        /// <summary>
        /// The absolute value of the element is used for searches on caps and inductors.  For example, for
        /// an inductor it is specified in uh and for a capacitor it is specified in uf
        /// </summary>
        public double ValueMin
        {
            get { return _valueMin; }
            set { if (value >= 0.0) { _valueMin = value; } }
        }

        /// <summary>
        /// Used for regulator FET loss calc which is based on resistive power disspation +(Iout * Vin * Sf_freqSwitchingRatio_Converted * __timeSwitching). Therefore,
        /// this search must specify what values are allowed for this calculation.
        /// </summary>
        public double LossMax
        {
            get { return _lossMax; }
            set { if (value >= 0.0) { _lossMax = value; } }
        }

        /// <summary>
        /// Whether this search element is required to complete the design search.  The majority of design searches
        /// will require the element, but some will not (i.e., as in case of a type 3 compensator for normal
        /// class D designs, plus we override some not needed when user overrides a variable from the properties window).  Defaults to "true".
        /// </summary>
        public bool IsNeeded
        {
            get { return _isNeeded; }
            set { _isNeeded = value; }
        }

        /// <summary>
        /// Used for regulator fets only, this specifies a value (in nC) which will filter out all the possible FETs
        /// that have a higher value.  This applies for QGD nC only.  This must specify a non-zero value or elements that
        /// are returned will equal zero.
        /// </summary>
        public double GateChargeMax
        {
            get { return _gateChargeMax; }
            // With the default of zero, this limit leaves only zero-charge parts in a search, so
            // it must be set to a positive value.
            set { if(value >= 0.0){_gateChargeMax = value;} }
        }

        /// <summary>
        /// True specifies that the part is an N type FET.  This will be used for LDo designs where an NFET is required instead of PFET
        /// </summary>
        public bool UseNTypeFET
        {
            get { return _useNTypeFET; }
            set { _useNTypeFET = value; }
        }
        
        /// <summary>
        /// For inductors, this indicates the part tolerance required Radial or Axial.  This flag must be 
        /// specified for a valid search.
        /// </summary>
        public ToleranceSpecifications Tolerance
        {
            get { return _tolerance; }
            // Left null unless it is set explicitly.
            set { _tolerance = value; }
        }

        /// <summary>
        /// hidden test pnum to choose
        /// </summary>
        public string PartNumberToChoose
        {
            get { return _PartNumberToChoose; }
            set { _PartNumberToChoose = value; }
        }

        public ElementSpecification()
        {
            //this is C++ ported code
            _isNeeded = true;
        }

        /// <summary>
        /// This is a shallow copy. The clone shares the same Tolerance object with the original, so
        /// changing that object affects both.
        /// </summary>
        public object Clone()
        {
            ElementSpecification newElementSpec = this.MemberwiseClone() as ElementSpecification;
            return newElementSpec;
        }

    }
}
