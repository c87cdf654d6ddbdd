/*
 * Models one switching-regulator controller part as a large set of electrical limits, capability
 * flags and enumeration settings that the rest of the design code reads through get-only
 * properties. PopulateFromElementID fills almost every field from a single row of a controller
 * database view in one pass. It replaces each database null with zero, false, an empty string or a
 * fixed enumeration default, and rescales a few columns (duty cycle, soft-start times, minimum
 * on-time) on the way in. A few setters and the Set and Override methods let callers change the
 * reference voltage, current-limit threshold, tolerances, duty-cycle limit and switching flags
 * after loading; some refuse non-positive values and others store any value. BuildTooltip turns
 * the loaded identity fields into an HTML snippet, CompareTo reports field-by-field equality with
 * the base element as 0 or 1, and a second constructor builds an instance holding only five values
 * without any database access.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Class for controller.
    /// Inherits Element class.
    /// </summary>
    public class Controller : Element, IComparable
    {
        #region Properties

        /// <summary>
        /// Set from a separate lookup keyed by the element ID, not from the view row.
        /// PopulateFromElementID assigns it before it checks whether the row exists, so it is
        /// updated even when that method returns false.
        /// </summary>
        protected BusinessLayer.Enumerations.ControllerTypes _ControllerType;
        /// <summary>
        /// Loaded from the NumberOfOutputs column; zero when that column is null and also zero in
        /// both constructors, since neither sets it.
        /// </summary>
        protected int _NumOutputs;
        /// <summary>
        /// Output and input voltage limits and the maximum output current are copied straight from
        /// the row with no rescaling; each is 0.0 when its column is null.
        /// </summary>
        protected double _VoutMax;
        protected double _VoutMin;
        protected double _IoutMax;
        protected double _VinMin;
        protected double _VinMax;
        /// <summary>
        /// Reference voltage; it can change after loading through SetVref (positive values only),
        /// OverrideVref (any value) or the five-argument constructor, and CompareTo reads the
        /// current value.
        /// </summary>
        protected double _Vref;
        protected double _VrefTolerance;
        /// <summary>
        /// Default, minimum and maximum switching frequency are copied unscaled from the row; any
        /// null column gives 0.0, so a zero here means either a real zero or no data.
        /// </summary>
        protected double _FreqSwitchingDefault;
        protected double _FreqSwitchingMin;
        protected double _FreqSwitchingMax;
        /// <summary>
        /// The only public field among these. PopulateFromElementID and both constructors never
        /// assign it, so it holds the enumeration's zero value unless other code writes it
        /// directly, and CompareTo does not read it.
        /// </summary>
        public BusinessLayer.Enumerations.ControllerApplicationTypes _ApplicationType;
        /// <summary>
        /// Soft-start support flags default to false when their columns are null.
        /// </summary>
        protected bool _SoftStartExternalSupport;
        protected bool _SoftStartInternalSupport;
        /// <summary>
        /// Internal and external soft-start time limits are stored after dividing the database
        /// value by one million, so a stored 2000 becomes 0.002 here.
        /// </summary>
        protected double _SoftStartInternalTimeMin;
        protected double _SoftStartInternalTimeMax;
        protected double _SoftStartExternalTimeMin;
        protected double _SoftStartExternalTimeMax;
        /// <summary>
        /// Spelling kept as declared. This flag and the non-synchronous one have public setters, so
        /// they can be flipped after loading, and CompareTo reads the flipped value.
        /// </summary>
        protected bool _SychronousSwitchingSupport;
        protected bool _NonSynchronousSwitchingSupport;
        /// <summary>
        /// UVLO support flags; false when the column is null. The start and stop thresholds further
        /// down are loaded whatever these flags hold.
        /// </summary>
        protected bool _UVLOInternalSupport;
        protected bool _UVLOExternalSupport;
        /// <summary>
        /// Gain-margin, phase-margin and crossover-frequency limits are copied unscaled; 0.0 stands
        /// for a null column.
        /// </summary>
        protected double _GainMarginMin;
        protected double _GainMarginMax;
        protected double _PhaseMarginMin;
        protected double _PhaseMarginMax;
        protected double _FreqCrossOverMin;
        protected double _FreqCrossOverMax;
        /// <summary>
        /// Output and input ripple-voltage limits, unscaled; 0.0 when the column is null.
        /// </summary>
        protected double _RippleVoltageOutMax;
        protected double _RippleVoltageOutMin;
        protected double _RippleVoltageInMax;
        protected double _RippleVoltageInMin;
        /// <summary>
        /// Package pin count from the PackagePinCount column; zero when null.
        /// </summary>
        protected int _PinCount;
        /// <summary>
        /// Family, control method, topology and error-amplifier type are cast directly from integer
        /// ID columns. A null column gives a fixed default member, and an ID with no matching
        /// member still casts without error.
        /// </summary>
        protected BusinessLayer.Enumerations.ControllerFamilies _Family;
        protected BusinessLayer.Enumerations.ControlMethods _ControlMethod;
        /// <summary>
        /// Has a public setter, unlike most limits here, and CompareTo reads whatever was last
        /// written.
        /// </summary>
        protected double _FreqTolerance;
        /// <summary>
        /// The two internal-MOSFET flags decide the heading BuildTooltip writes: either one set
        /// gives a converter heading, neither gives a controller heading.
        /// </summary>
        protected bool _MosFETInternalHighSide;
        protected bool _MosFETInternalLowSide;
        protected BusinessLayer.Enumerations.ControllerTopologies _Topology;
        /// <summary>
        /// Set to an empty string when the column is null, but left null by both constructors,
        /// which is why CompareTo checks for null before it calls Equals.
        /// </summary>
        protected string _Name;
        /// <summary>
        /// Input and output capacitance limits, inductance limits and LC corner-frequency limits,
        /// all unscaled, with 0.0 for a null column.
        /// </summary>
        protected double _CapacitanceOutputMax;
        protected double _CapacitanceOutputMin;
        protected double _CapacitanceInputMin;
        protected double _CapacitanceInputMax;
        protected double _InductanceMin;
        protected double _InductanceMax;        
        protected double _FreqCornerMax;
        protected double _FreqCornerMin;        
        /// <summary>
        /// Duty-cycle limits are held as fractions: the loader divides the database value by 100,
        /// so a stored 90 becomes 0.9. OverrideDutyCycleMax and the five-argument constructor store
        /// their argument without that division.
        /// </summary>
        protected double _DutyCycleMax;
        protected double _DutyCycleMin;
        /// <summary>
        /// Soft-start charge currents (minimum, maximum and nominal), copied unscaled; 0.0 on null.
        /// </summary>
        protected double _SoftStartChargeCurrentMin;
        protected double _SoftStartChargeCurrentMax;
        protected double _SoftStartChargeCurrentNominal;
        protected BusinessLayer.Enumerations.AmplifierTypes _ErrorAmpType;
        /// <summary>
        /// Internal boost-regulator flag with its voltage and dropout voltage; false or 0.0 when
        /// the columns are null.
        /// </summary>
        protected bool _BoostRegulatorInternal;
        protected double _BoostRegulatorInternalVoltage;
        protected double _BoostRegulatorInternalDropOutVoltage;
        /// <summary>
        /// Oscillator ramp limits and pulse-width delay, copied unscaled.
        /// </summary>
        protected double _OscillatorVoltageRampMin;
        protected double _OscillatorVoltageRampMax;
        protected double _OscillatorPulseWidthDelay;
        /// <summary>
        /// Bias voltage, error-amplifier bandwidth and open-loop gain, unscaled; 0.0 on null.
        /// </summary>
        protected double _BiasVoltage;
        protected double _ErrorAmpGainBandwidthFreq;
        protected double _ErrorAmpOpenLoopGain;
        /// <summary>
        /// Bias current has a public setter, so callers can replace the loaded value.
        /// </summary>
        protected double _BiasCurrent;
        /// <summary>
        /// Typical worst-case loss and line and load regulation, unscaled; 0.0 on null.
        /// </summary>
        protected double _TypicalWorstCaseLoss;        
        protected double _LineRegulation;
        protected double _LoadRegulation;
        /// <summary>
        /// Stored after dividing the database value by one billion, so a stored 80 becomes 8e-8
        /// here.
        /// </summary>
        protected double _MinimumControllableOnTime;
        /// <summary>
        /// Internal UVLO start and stop thresholds, each with minimum, nominal and maximum values,
        /// copied unscaled; 0.0 when a column is null.
        /// </summary>
        protected double _UVLOInternalMinStart;
        protected double _UVLOInternalNomStart;
        protected double _UVLOInternalMaxStart;
        protected double _UVLOInternalMinStop;
        protected double _UVLOInternalNomStop;
        protected double _UVLOInternalMaxStop;
        /// <summary>
        /// External UVLO thresholds, laid out the same way as the internal set above.
        /// </summary>
        protected double _UVLOExternalMinStart;
        protected double _UVLOExternalNomStart;
        protected double _UVLOExternalMaxStart;
        protected double _UVLOExternalMinStop;
        protected double _UVLOExternalNomStop;
        protected double _UVLOExternalMaxStop;
        /// <summary>
        /// Current-limit thresholds. Only the nominal value can change after loading, through
        /// SetCurrentLimitThresholdNom or the five-argument constructor.
        /// </summary>
        protected double _CurrentLimitThresholdMin;
        protected double _CurrentLimitThresholdNom;
        protected double _CurrentLimitThresholdMax;
        /// <summary>
        /// The only numeric field whose null default is 1 rather than 0. The constructors do not
        /// set it, so an unloaded instance reports 0 phases.
        /// </summary>
        protected int _NumberOfPhases;
        /// <summary>
        /// False when the column is null; the five-argument constructor sets it from its first
        /// argument.
        /// </summary>
        protected bool _ElementNotRecommendForNewDesign;


        #endregion

        #region Public Access

        /// <summary>
        /// Read-only view of the type found by the separate controller-type lookup during loading.
        /// </summary>
        public BusinessLayer.Enumerations.ControllerTypes ControllerType
        {
            get { return _ControllerType; }
        }
        public int NumOutputs
        {
            get { return _NumOutputs; }
        }
        public double VoutMax
        {
            get { return _VoutMax; }
        }
        public double VoutMin
        {
            get { return _VoutMin; }
        }
        public double IoutMax
        {
            get { return _IoutMax; }
        }
        public double VinMin
        {
            get { return _VinMin; }
        }
        public double VinMax
        {
            get { return _VinMax; }
        }
        public double Vref
        {
            get { return _Vref; }
        }
        public double VrefTolerance
        {
            get { return _VrefTolerance; }
        }
        public double FreqSwitchingDefault
        {
            get { return _FreqSwitchingDefault; }
        }
        public double FreqSwitchingMin
        {
            get { return _FreqSwitchingMin; }
        }
        public double FreqSwitchingMax
        {
            get { return _FreqSwitchingMax; }
        }
        /// <summary>
        /// Returns the public field, which loading never assigns, so it reflects only direct writes
        /// to that field.
        /// </summary>
        public BusinessLayer.Enumerations.ControllerApplicationTypes ApplicationType
        {
            get { return _ApplicationType; }
        }
        public bool SoftStartExternalSupport
        {
            get { return _SoftStartExternalSupport; }
        }
        public bool SoftStartInternalSupport
        {
            get { return _SoftStartInternalSupport; }
        }
        public double SoftStartInternalTimeMin
        {
            get { return _SoftStartInternalTimeMin; }
        }
        public double SoftStartInternalTimeMax
        {
            get { return _SoftStartInternalTimeMax; }
        }
        public double SoftStartExternalTimeMin
        {
            get { return _SoftStartExternalTimeMin; }
        }
        public double SoftStartExternalTimeMax
        {
            get { return _SoftStartExternalTimeMax; }
        }
        /// <summary>
        /// Writable, unlike most properties here; a value set here is kept until the next load
        /// overwrites it from the row.
        /// </summary>
        public bool SychronousSwitchingSupport
        {
            get { return _SychronousSwitchingSupport; }
            set { _SychronousSwitchingSupport = value; }
        }
        /// <summary>
        /// Writable in the same way as the synchronous flag above.
        /// </summary>
        public bool NonSynchronousSwitchingSupport
        {
            get { return _NonSynchronousSwitchingSupport; }
            set { _NonSynchronousSwitchingSupport = value; }
        }
        public bool UVLOInternalSupport
        {
            get { return _UVLOInternalSupport; }
        }
        public bool UVLOExternalSupport
        {
            get { return _UVLOExternalSupport; }
        }
        public double GainMarginMin
        {
            get { return _GainMarginMin; }
        }
        public double GainMarginMax
        {
            get { return _GainMarginMax; }
        }
        public double PhaseMarginMin
        {
            get { return _PhaseMarginMin; }
        }
        public double PhaseMarginMax
        {
            get { return _PhaseMarginMax; }
        }
        public double FreqCrossOverMin
        {
            get { return _FreqCrossOverMin; }
        }
        public double FreqCrossOverMax
        {
            get { return _FreqCrossOverMax; }
        }
        public double RippleVoltageOutMax
        {
            get { return _RippleVoltageOutMax; }
        }
        public double RippleVoltageOutMin
        {
            get { return _RippleVoltageOutMin; }
        }
        public double RippleVoltageInMax
        {
            get { return _RippleVoltageInMax; }
        }
        public double RippleVoltageInMin
        {
            get { return _RippleVoltageInMin; }
        }
        public int PinCount
        {
            get { return _PinCount; }
        }
        public BusinessLayer.Enumerations.ControllerFamilies Family
        {
            get { return _Family; }
        }
        public BusinessLayer.Enumerations.ControlMethods ControlMethod
        {
            get { return _ControlMethod; }
        }
        /// <summary>
        /// Writable; the loader overwrites it from the FreqTol column on each successful load.
        /// </summary>
        public double FreqTolerance
        {
            get { return _FreqTolerance; }
            set { _FreqTolerance = value; }
        }
        public bool MosFETInternalHighSide
        {
            get { return _MosFETInternalHighSide; }
        }
        public bool MosFETInternalLowSide
        {
            get { return _MosFETInternalLowSide; }
        }
        public BusinessLayer.Enumerations.ControllerTopologies Topology
        {
            get { return _Topology; }
        }
        public string Name
        {
            get { return _Name; }
        }
        public double CapacitanceOutputMax
        {
            get { return _CapacitanceOutputMax; }
        }
        public double CapacitanceOutputMin
        {
            get { return _CapacitanceOutputMin; }
        }
        public double CapacitanceInputMin
        {
            get { return _CapacitanceInputMin; }
        }
        public double CapacitanceInputMax
        {
            get { return _CapacitanceInputMax; }
        }
        public double InductanceMin
        {
            get { return _InductanceMin; }
        }
        public double InductanceMax
        {
            get { return _InductanceMax; }
        }
        public double FreqCornerMax
        {
            get { return _FreqCornerMax; }
        }
        public double FreqCornerMin
        {
            get { return _FreqCornerMin; }
        }
        /// <summary>
        /// Returns a fraction such as 0.9 after loading, because the loader divides by 100.
        /// </summary>
        public double DutyCycleMax
        {
            get { return _DutyCycleMax; }
        }
        public double DutyCycleMin
        {
            get { return _DutyCycleMin; }
        }
        public double SoftStartChargeCurrentMin
        {
            get { return _SoftStartChargeCurrentMin; }
        }
        public double SoftStartChargeCurrentMax
        {
            get { return _SoftStartChargeCurrentMax; }
        }
        public double SoftStartChargeCurrentNominal
        {
            get { return _SoftStartChargeCurrentNominal; }
        }
        public BusinessLayer.Enumerations.AmplifierTypes ErrorAmpType
        {
            get { return _ErrorAmpType; }
        }
        public bool BoostRegulatorInternal
        {
            get { return _BoostRegulatorInternal; }
        }
        public double BoostRegulatorInternalVoltage
        {
            get { return _BoostRegulatorInternalVoltage; }
        }
        public double BoostRegulatorInternalDropOutVoltage
        {
            get { return _BoostRegulatorInternalDropOutVoltage; }
        }
        public double OscillatorVoltageRampMin
        {
            get { return _OscillatorVoltageRampMin; }
        }
        public double OscillatorVoltageRampMax
        {
            get { return _OscillatorVoltageRampMax; }
        }
        public double OscillatorPulseWidthDelay
        {
            get { return _OscillatorPulseWidthDelay; }
        }
        public double BiasVoltage
        {
            get { return _BiasVoltage; }
        }
        public double ErrorAmpGainBandwidthFreq
        {
            get { return _ErrorAmpGainBandwidthFreq; }
        }
        public double ErrorAmpOpenLoopGain
        {
            get { return _ErrorAmpOpenLoopGain; }
        }
        /// <summary>
        /// Writable; CompareTo uses the current value, so changing it can make two otherwise
        /// matching controllers compare unequal.
        /// </summary>
        public double BiasCurrent
        {
            get { return _BiasCurrent; }
            set { _BiasCurrent = value; }
        }
        public double TypicalWorstCaseLoss
        {
            get { return _TypicalWorstCaseLoss; }
        }
        public double LineRegulation
        {
            get { return _LineRegulation; }
        }
        public double LoadRegulation
        {
            get { return _LoadRegulation; }
        }
        /// <summary>
        /// Already scaled down by one billion when loaded.
        /// </summary>
        public double MinimumControllableOnTime
        {
            get { return _MinimumControllableOnTime; }
        }
        public double UVLOInternalMinStart
        {
            get { return _UVLOInternalMinStart; }
        }
        public double UVLOInternalNomStart
        {
            get { return _UVLOInternalNomStart; }
        }
        public double UVLOInternalMaxStart
        {
            get { return _UVLOInternalMaxStart; }
        }
        public double UVLOInternalMinStop
        {
            get { return _UVLOInternalMinStop; }
        }
        public double UVLOInternalNomStop
        {
            get { return _UVLOInternalNomStop; }
        }
        public double UVLOInternalMaxStop
        {
            get { return _UVLOInternalMaxStop; }
        }
        public double UVLOExternalMinStart
        {
            get { return _UVLOExternalMinStart; }
        }
        public double UVLOExternalNomStart
        {
            get { return _UVLOExternalNomStart; }
        }
        public double UVLOExternalMaxStart
        {
            get { return _UVLOExternalMaxStart; }
        }
        public double UVLOExternalMinStop
        {
            get { return _UVLOExternalMinStop; }
        }
        public double UVLOExternalNomStop
        {
            get { return _UVLOExternalNomStop; }
        }
        public double UVLOExternalMaxStop
        {
            get { return _UVLOExternalMaxStop; }
        }
        public double CurrentLimitThresholdMin
        {
            get { return _CurrentLimitThresholdMin; }
        }
        public double CurrentLimitThresholdNom
        {
            get { return _CurrentLimitThresholdNom; }
        }
        public double CurrentLimitThresholdMax
        {
            get { return _CurrentLimitThresholdMax; }
        }
        /// <summary>
        /// Reports 1 for a loaded row with a null phase column, but 0 on a never-loaded instance.
        /// </summary>
        public int NumberOfPhases
        {
            get { return _NumberOfPhases; }
        }
        public bool ElementNotRecommendForNewDesign
        {
            get { return _ElementNotRecommendForNewDesign; }
        }

        /// <summary>
        /// Replaces the reference voltage only when the argument is strictly positive. Zero,
        /// negative values and NaN (NaN &gt; 0.0 is false) are ignored without any signal, so
        /// SetVref(0.8) takes effect and SetVref(-1) leaves the old value in place.
        /// </summary>
        public void SetVref(double new_Vref)
        {
            if (new_Vref > 0.0)
            {
                _Vref = new_Vref;
            }

        }

        /// <summary>
        /// Same guard as SetVref: a nominal current limit of 0.0 or below, or NaN, is dropped
        /// silently and the loaded threshold stays.
        /// </summary>
        public void SetCurrentLimitThresholdNom(double new_CurrLimitNom)
        {
            if (new_CurrLimitNom > 0.0)
            {
                _CurrentLimitThresholdNom = new_CurrLimitNom;
            }

        }

        /// <summary>
        /// Unlike SetVref, this stores any value, including zero or negative, with no check.
        /// </summary>
        public void OverrideVref(double vref)
        {
            _Vref = vref;
        }

        /// <summary>
        /// Stores the tolerance as given; there is no range check and no Set variant with a guard.
        /// </summary>
        public void Override_VrefTolerance(double vrefTolerance)
        {
            _VrefTolerance = vrefTolerance;
        }

        /// <summary>
        /// Stores the argument as is. Loaded values are fractions (a stored 90 becomes 0.9), so a
        /// caller mixing this with loaded data must pass the same fractional scale.
        /// </summary>
        public void OverrideDutyCycleMax(double dutyMax)
        {
            _DutyCycleMax = dutyMax;
        }

        /// <summary>
        /// Retrieves Controller information from the SwitcherProVDB by element ID
        /// </summary>
        /// <param name="GUID">Controller element ID</param>
        /// <returns>Returns FALSE if no results.  Populates all attributes if results are found.</returns>
        public override bool PopulateFromElementID(Guid GUID)
        {

            // A fresh table adapter is created on each call, so nothing is shared between loads.
            SwitcherPro2008.DataSets.ControllerDataSetTableAdapters.ControllerViewTableAdapter tController = new SwitcherPro2008.DataSets.ControllerDataSetTableAdapters.ControllerViewTableAdapter();
            SwitcherPro2008.DataSets.Core.ControllerDataSet.ControllerViewDataTable dtController = new SwitcherPro2008.DataSets.Core.ControllerDataSet.ControllerViewDataTable();

            // set properties associated with parametric component types (not attributes within one controller type)
            this._ControllerType = DesignEngine.GetControllerTypeByControllerID(GUID);

            // Queries the view by element ID; the returned table replaces the empty one created
            // just above.
            dtController = tController.GetDataSelectControllersByID(GUID);
            // No matching row returns false at once. Every field except the controller type keeps
            // its earlier value, including GUID and PartNumber.
            if (dtController.Rows.Count < 1)
            {
                return false;
            }

            SwitcherPro2008.DataSets.Core.ControllerDataSet.ControllerViewRow rw;
            // Only the first row is read; any further rows the query returns are ignored.
            rw = dtController[0];

            //populate Element public variables
            this.GUID = GUID;

            // Null checks come in two forms, indexing the row and comparing to DBNull.Value or
            // calling the typed IsXNull method. Both test the same column state; reading a typed
            // property of a null column without either check would throw.
            if (rw["ElementPartNumber"] == DBNull.Value)
				PartNumber = "";
			else
				PartNumber = rw.ElementPartNumber;
			// Area and Height are decimal on the base element, so the row's value is cast.
			if (rw.IsAreaNull())
				Area = 0;
			else
				Area = (decimal)rw.Area;
            if (rw.IsBiasCurrentNull())
                this._BiasCurrent = 0.0;
            else
                this._BiasCurrent = rw.BiasCurrent;
            if (rw.IsBiasVoltageNull())
                this._BiasVoltage = 0.0;
            else
                this._BiasVoltage = rw.BiasVoltage;
            if (rw.IsInternalBoostRegulatorNull())
                this._BoostRegulatorInternal = false;
            else
                this._BoostRegulatorInternal = rw.InternalBoostRegulator;
            if (rw.IsInternalBoostDropOutVoltageNull())
                this._BoostRegulatorInternalDropOutVoltage = 0.0;
            else
                this._BoostRegulatorInternalDropOutVoltage = rw.InternalBoostDropOutVoltage;
            if (rw.IsInternalBoostRegulatorVoltageNull())
                this._BoostRegulatorInternalVoltage = 0.0;
            else
                this._BoostRegulatorInternalVoltage = rw.InternalBoostRegulatorVoltage;
            if (rw.IsMaximumInputCapacitanceNull())
                this._CapacitanceInputMax = 0.0;
            else
                this._CapacitanceInputMax = rw.MaximumInputCapacitance;
            if (rw.IsMinimumInputCapacitanceNull())
                this._CapacitanceInputMin = 0.0;
            else
                this._CapacitanceInputMin = rw.MinimumInputCapacitance;
            if (rw.IsMaximumOutputCapacitanceNull())
                this._CapacitanceOutputMax = 0.0;
            else
                this._CapacitanceOutputMax = rw.MaximumOutputCapacitance;
            if (rw.IsMinimumOutputCapacitanceNull())
                this._CapacitanceOutputMin = 0.0;
            else
                this._CapacitanceOutputMin = rw.MinimumOutputCapacitance;
            // A null control-method ID falls back to voltage mode.
            if (rw["ControlMethodTypeID"] == DBNull.Value)
                this._ControlMethod = BusinessLayer.Enumerations.ControlMethods.VoltageMode;
            else
                this._ControlMethod = (BusinessLayer.Enumerations.ControlMethods)rw.ControlMethodTypeID;
            // Divides by 100, so a stored 85 becomes 0.85; the minimum duty cycle below is scaled
            // the same way.
            if (rw.IsMaximumDutyCycleNull())
                this._DutyCycleMax = 0.0;
            else
                this._DutyCycleMax = rw.MaximumDutyCycle / 100.0;
            if (rw.IsMinimumDutyCycleNull())
                this._DutyCycleMin = 0.0;
            else
                this._DutyCycleMin = rw.MinimumDutyCycle / 100.0;
            if (rw.IsErrorAmpGainBandwidthFrequencyNull())
                this._ErrorAmpGainBandwidthFreq = 0.0;
            else
                this._ErrorAmpGainBandwidthFreq = rw.ErrorAmpGainBandwidthFrequency;
            if (rw.IsErrorAmpOpenLoopGainNull())
                this._ErrorAmpOpenLoopGain = 0.0;
            else
                this._ErrorAmpOpenLoopGain = rw.ErrorAmpOpenLoopGain;
            // A null amplifier type falls back to the operational member.
            if (rw.IsErrorAmplifierTypeIDNull())
                this._ErrorAmpType = BusinessLayer.Enumerations.AmplifierTypes.Operational;
            else
                this._ErrorAmpType = (BusinessLayer.Enumerations.AmplifierTypes)rw.ErrorAmplifierTypeID;
            // A null family ID falls back to a fixed family member.
            if (rw["FamilyTypeID"] == DBNull.Value)
                this._Family = BusinessLayer.Enumerations.ControllerFamilies.SWIFT;
            else
                this._Family = (BusinessLayer.Enumerations.ControllerFamilies)rw.FamilyTypeID;            
            if (rw.IsMaximumLCFrequencyNull())
                this._FreqCornerMax = 0.0;
            else
                this._FreqCornerMax = rw.MaximumLCFrequency;
            if (rw.IsMinimumLCFrequencyNull())
                this._FreqCornerMin = 0.0;
            else
                this._FreqCornerMin = rw.MinimumLCFrequency;
            if (rw["MaxCrossOverFreq"] == DBNull.Value)
                this._FreqCrossOverMax = 0.0;
            else
                this._FreqCrossOverMax = rw.MaxCrossOverFreq;
            if (rw["MinCrossOverFreq"] == DBNull.Value)
                this._FreqCrossOverMin = 0.0;
            else
                this._FreqCrossOverMin = rw.MinCrossOverFreq;
            // Switching frequencies are read through the row indexer check and copied without
            // conversion.
            if (rw["DefaultSwitchingFreq"] == DBNull.Value)
                this._FreqSwitchingDefault = 0.0;
            else
                this._FreqSwitchingDefault = rw.DefaultSwitchingFreq;
            if (rw["MaxSwitchingFreq"] == DBNull.Value)
                this._FreqSwitchingMax = 0.0;
            else
                this._FreqSwitchingMax = rw.MaxSwitchingFreq;
            if (rw["MinSwitchingFreq"] == DBNull.Value)
                this._FreqSwitchingMin = 0.0;
            else
                this._FreqSwitchingMin = rw.MinSwitchingFreq;
            if (rw["FreqTol"] == DBNull.Value)
                this._FreqTolerance = 0.0;
            else
                this._FreqTolerance = rw.FreqTol;
            if (rw["MaxGainMargin"] == DBNull.Value)
                this._GainMarginMax = 0.0;
            else
                this._GainMarginMax = rw.MaxGainMargin;
            if (rw["MinGainMargin"] == DBNull.Value)
                this._GainMarginMin = 0.0;
            else
                this._GainMarginMin = rw.MinGainMargin;
            // Height goes to the base element, cast to decimal like Area.
            if (rw.IsHeightNull())
                this.Height = 0;
            else
                this.Height = (decimal)rw.Height;
            if (rw.IsMaximumInductanceNull())
                this._InductanceMax = 0.0;
            else
                this._InductanceMax = rw.MaximumInductance;
            if (rw.IsMinimumInductanceNull())
                this._InductanceMin = 0.0;
            else
                this._InductanceMin = rw.MinimumInductance;
            if (rw["IoutMax"] == DBNull.Value)
                this._IoutMax = 0.0;
            else
                this._IoutMax = rw.IoutMax;
            if (rw["LineRegulation"] == DBNull.Value)
                this._LineRegulation = 0.0;
            else
                this._LineRegulation = rw.LineRegulation;
            if (rw["LoadRegulation"] == DBNull.Value)
                this._LoadRegulation = 0.0;
            else
                this._LoadRegulation = rw.LoadRegulation;
            if (rw.IsInternalHighSideMosFETNull())
                this._MosFETInternalHighSide = false;
            else
                this._MosFETInternalHighSide = rw.InternalHighSideMosFET;
            if (rw.IsInternalLowSideMosFETNull())
                this._MosFETInternalLowSide = false;
            else
                this._MosFETInternalLowSide = rw.InternalLowSideMosFET;
            // Null gives an empty string, so after a successful load Name is never null.
            if (rw["Name"] == DBNull.Value)
                this._Name = "";
            else
                this._Name = rw.Name;
            if (rw["SupportNonSynchronous"] == DBNull.Value)
                this._NonSynchronousSwitchingSupport = false;
            else
                this._NonSynchronousSwitchingSupport = rw.SupportNonSynchronous;
            // Null gives zero outputs.
            if (rw["NumberOfOutputs"] == DBNull.Value)
                this._NumOutputs = 0;
            else
                this._NumOutputs = rw.NumberOfOutputs;
            if (rw.IsOscillatorPulseWidthDelayNull())
                this._OscillatorPulseWidthDelay = 0.0;
            else
                this._OscillatorPulseWidthDelay = rw.OscillatorPulseWidthDelay;
            if (rw.IsOscillatorVoltageRampMaxNull())
                this._OscillatorVoltageRampMax = 0.0;
            else
                this._OscillatorVoltageRampMax = rw.OscillatorVoltageRampMax;
            if (rw.IsOscillatorVoltageRampMinNull())
                this._OscillatorVoltageRampMin = 0.0;
            else
                this._OscillatorVoltageRampMin = rw.OscillatorVoltageRampMin;
            // Package name lives on the base element and BuildTooltip reads it.
            if (rw["PackageName"] == DBNull.Value)
                this.PackageName = "";
            else
                this.PackageName = rw.PackageName;
            if (rw["MaxPhaseMargin"] == DBNull.Value)
                this._PhaseMarginMax = 0.0;
            else
                this._PhaseMarginMax = rw.MaxPhaseMargin;
            if (rw["MinPhaseMargin"] == DBNull.Value)
                this._PhaseMarginMin = 0.0;
            else
                this._PhaseMarginMin = rw.MinPhaseMargin;
            // Pin count uses the typed null check; null gives 0.
            if (rw.IsPackagePinCountNull())
                this._PinCount = 0;
            else
                this._PinCount = rw.PackagePinCount;
            if (rw["MaxInRippleVoltage"] == DBNull.Value)
                this._RippleVoltageInMax = 0.0;
            else
                this._RippleVoltageInMax = rw.MaxInRippleVoltage;
            if (rw["MinInRippleVoltage"] == DBNull.Value)
                this._RippleVoltageInMin = 0.0;
            else
                this._RippleVoltageInMin = rw.MinInRippleVoltage;
            if (rw["MaxOutRippleVoltage"] == DBNull.Value)
                this._RippleVoltageOutMax = 0.0;
            else
                this._RippleVoltageOutMax = rw.MaxOutRippleVoltage;
            if (rw["MinOutRippleVoltage"] == DBNull.Value)
                this._RippleVoltageOutMin = 0.0;
            else
                this._RippleVoltageOutMin = rw.MinOutRippleVoltage;
            if (rw["SoftStartChargeCurrentMax"] == DBNull.Value)
                this._SoftStartChargeCurrentMax = 0.0;
            else
                this._SoftStartChargeCurrentMax = rw.SoftStartChargeCurrentMax;
            if (rw["SoftStartChargeCurrentMin"] == DBNull.Value)
                this._SoftStartChargeCurrentMin = 0.0;
            else
                this._SoftStartChargeCurrentMin = rw.SoftStartChargeCurrentMin;
            if (rw["SoftStartChargeCurrentNominal"] == DBNull.Value)
                this._SoftStartChargeCurrentNominal = 0.0;
            else
                this._SoftStartChargeCurrentNominal = rw.SoftStartChargeCurrentNominal;
            if (rw["SupportExternalSoftStart"] == DBNull.Value)
                this._SoftStartExternalSupport = false;
            else
                this._SoftStartExternalSupport = rw.SupportExternalSoftStart;
            // External and internal soft-start times below are each divided by one million; for
            // example a stored 500 becomes 0.0005.
            if (rw["ExternalSoftStartTimeMax"] == DBNull.Value)
                this._SoftStartExternalTimeMax = 0.0;
            else
                this._SoftStartExternalTimeMax = rw.ExternalSoftStartTimeMax / Math.Pow(10.0, 6.0);
            if (rw["ExternalSoftStartTimeMin"] == DBNull.Value)
                this._SoftStartExternalTimeMin = 0.0;
            else
                this._SoftStartExternalTimeMin = rw.ExternalSoftStartTimeMin / Math.Pow(10.0, 6.0);
            if (rw["SupportInternalSoftStart"] == DBNull.Value)
                this._SoftStartInternalSupport = false;
            else
                this._SoftStartInternalSupport = rw.SupportInternalSoftStart;
            if (rw["InternalSoftStartTimeMax"] == DBNull.Value)
                this._SoftStartInternalTimeMax = 0.0;
            else
                this._SoftStartInternalTimeMax = rw.InternalSoftStartTimeMax / Math.Pow(10.0, 6.0);
            if (rw["InternalSoftStartTimeMin"] == DBNull.Value)
                this._SoftStartInternalTimeMin = 0.0;
            else
                this._SoftStartInternalTimeMin = rw.InternalSoftStartTimeMin / Math.Pow(10.0, 6.0);
            if (rw["SupportSynchronous"] == DBNull.Value)
                this._SychronousSwitchingSupport = false;
            else
                this._SychronousSwitchingSupport = rw.SupportSynchronous;
            // Ambient temperature limits belong to the base element; 0.0 when null.
            if (rw["TemperatureAmbMax"] == DBNull.Value)
				this.TempAmbMax = 0.0;
			else
				this.TempAmbMax = rw.TemperatureAmbMax;
			if (rw["TemperatureAmbMin"] == DBNull.Value)
				this.TempAmbMin = 0.0;
			else
				this.TempAmbMin = rw.TemperatureAmbMin;
            // A null topology ID falls back to Buck.
            if (rw["TopologyID"] == DBNull.Value)
                this._Topology = BusinessLayer.Enumerations.ControllerTopologies.Buck;
            else
                this._Topology = (BusinessLayer.Enumerations.ControllerTopologies)rw.TopologyID;
            if (rw["TypicalWorstCaseLoss"] == DBNull.Value)
                this._TypicalWorstCaseLoss = 0.0;
            else
                this._TypicalWorstCaseLoss = rw.TypicalWorstCaseLoss;
            if (rw["SupportExternalUVLO"] == DBNull.Value)
                this._UVLOExternalSupport = false;
            else
                this._UVLOExternalSupport = rw.SupportExternalUVLO;
            if (rw["SupportInternalUVLO"] == DBNull.Value)
                this._UVLOInternalSupport = false;
            else
                this._UVLOInternalSupport = rw.SupportInternalUVLO;
            if (rw["VinMax"] == DBNull.Value)
                this._VinMax = 0.0;
            else
                this._VinMax = rw.VinMax;
            if (rw["VinMin"] == DBNull.Value)
                this._VinMin = 0.0;
            else
                this._VinMin = rw.VinMin;
            if (rw["VoutMax"] == DBNull.Value)
                this._VoutMax = 0.0;
            else
                this._VoutMax = rw.VoutMax;
            if (rw["VoutMin"] == DBNull.Value)
                this._VoutMin = 0.0;
            else
                this._VoutMin = rw.VoutMin;
            // Vref is reloaded from the row, which discards any earlier SetVref or OverrideVref
            // value.
            if (rw["Vref"] == DBNull.Value)
                this._Vref = 0.0;
            else
                this._Vref = rw.Vref;
            if (rw["VrefTolerance"] == DBNull.Value)
                this._VrefTolerance = 0.0;
            else
                this._VrefTolerance = rw.VrefTolerance;
            // Divides by one billion, so a stored 100 becomes 1e-7.
            if (rw["MinimumControllableOnTime"] == DBNull.Value)
                this._MinimumControllableOnTime = 0.0;
            else
                this._MinimumControllableOnTime = rw.MinimumControllableOnTime / Math.Pow(10.0, 9.0);
            if (rw["InternalUVLOMinStart"] == DBNull.Value)
                this._UVLOInternalMinStart = 0.0;
            else
                this._UVLOInternalMinStart = rw.InternalUVLOMinStart;
            if (rw["InternalUVLONomStart"] == DBNull.Value)
                this._UVLOInternalNomStart = 0.0;
            else
                this._UVLOInternalNomStart = rw.InternalUVLONomStart;
            if (rw["InternalUVLOMaxStart"] == DBNull.Value)
                this._UVLOInternalMaxStart = 0.0;
            else
                this._UVLOInternalMaxStart = rw.InternalUVLOMaxStart;
            if (rw["InternalUVLOMinStop"] == DBNull.Value)
                this._UVLOInternalMinStop = 0.0;
            else
                this._UVLOInternalMinStop = rw.InternalUVLOMinStop;
            if (rw["InternalUVLONomStop"] == DBNull.Value)
                this._UVLOInternalNomStop = 0.0;
            else
                this._UVLOInternalNomStop = rw.InternalUVLONomStop;
            if (rw["InternalUVLOMaxStop"] == DBNull.Value)
                this._UVLOInternalMaxStop = 0.0;
            else
                this._UVLOInternalMaxStop = rw.InternalUVLOMaxStop;
            if (rw["ExternalUVLOMinStart"] == DBNull.Value)
                this._UVLOExternalMinStart = 0.0;
            else
                this._UVLOExternalMinStart = rw.ExternalUVLOMinStart;
            if (rw["ExternalUVLONomStart"] == DBNull.Value)
                this._UVLOExternalNomStart = 0.0;
            else
                this._UVLOExternalNomStart = rw.ExternalUVLONomStart;
            if (rw["ExternalUVLOMaxStart"] == DBNull.Value)
                this._UVLOExternalMaxStart = 0.0;
            else
                this._UVLOExternalMaxStart = rw.ExternalUVLOMaxStart;
            if (rw["ExternalUVLOMinStop"] == DBNull.Value)
                this._UVLOExternalMinStop = 0.0;
            else
                this._UVLOExternalMinStop = rw.ExternalUVLOMinStop;
            if (rw["ExternalUVLONomStop"] == DBNull.Value)
                this._UVLOExternalNomStop = 0.0;
            else
                this._UVLOExternalNomStop = rw.ExternalUVLONomStop;
            if (rw["ExternalUVLOMaxStop"] == DBNull.Value)
                this._UVLOExternalMaxStop = 0.0;
            else
                this._UVLOExternalMaxStop = rw.ExternalUVLOMaxStop;
            if (rw["CurrentLimitThresholdMin"] == DBNull.Value)
                this._CurrentLimitThresholdMin = 0.0;
            else
                this._CurrentLimitThresholdMin = rw.CurrentLimitThresholdMin;
            if (rw["CurrentLimitThresholdNom"] == DBNull.Value)
                this._CurrentLimitThresholdNom = 0.0;
            else
                this._CurrentLimitThresholdNom = rw.CurrentLimitThresholdNom;
            if (rw["CurrentLimitThresholdMax"] == DBNull.Value)
                this._CurrentLimitThresholdMax = 0.0;
            else
                this._CurrentLimitThresholdMax = rw.CurrentLimitThresholdMax;
            // A null column gives one phase, not zero.
            if (rw["NumberOfPhases"] == DBNull.Value)
                this._NumberOfPhases = 1;
            else
                this._NumberOfPhases = rw.NumberOfPhases;
            if (rw["ElementNotRecommendForNewDesign"] == DBNull.Value)
                this._ElementNotRecommendForNewDesign = false;
            else
                this._ElementNotRecommendForNewDesign = rw.ElementNotRecommendForNewDesign;
            // set Element variables
            this.Quantity = 1;
            // Quantity and manufacturer are fixed constants here, the same for every row, and
            // BuildTooltip shows both.
            this.ManufacturerName = "CalteZa";
            // Uses this.GUID, so it must run after GUID is assigned from the argument above.
            this._elementType = Element.GetElementTypeByID(this.GUID);

            // True means a row was found and every mapped field was overwritten from it.
            return true;
        }

        /// <summary>
        /// Generates HTML tooltip
        /// </summary>
        protected override void BuildTooltip()
        {
            // Each part starts empty and is filled below; all of them are always replaced before
            // the HTML is assembled.
            string type="";
            string pn="";
            string mfr="";
            string qty="";
            string package="";

            // Either internal MOSFET flag alone is enough for the converter heading; both false
            // gives the controller heading.
            if (this.MosFETInternalHighSide == true || this.MosFETInternalLowSide == true)
            {
                type = "Converter";
            }
            else
            {
                type = "Controller";
            }
            // Each line pairs a fixed label with the current property value, so a part number "X"
            // gives "PN: X" and the loader's quantity gives "Qty: 1".
            pn = "PN: " + this.PartNumber;
            mfr = "Mfr: " + this.ManufacturerName;
            qty = "Qty: " + this.Quantity;            
            package = "Package: " + this.PackageName;
            // Assembles one table cell with the bold heading and four lines joined by break tags,
            // and stores it in the base element's tooltip property.
            this.ToolTip_HTML =  "<table><tr><td nowrap><b>"+type+"</b><br/>"+pn+"<br>"+mfr+"<br>"+qty+"<br>"+package + "</td></tr></table>";
        }
        /// <summary>
        /// Returns false whether or not a row was ever loaded, so callers cannot use it to detect
        /// an unpopulated controller.
        /// </summary>
        public override bool isEmpty()
        {
            return false;
        }

        /// <summary>
        /// Compare for equality this to the object passed in.
        /// </summary>
        /// <param name="obj">Object to compare</param>
        /// <returns>0 if equal, 1 otherwise</returns>
        public override int CompareTo(object obj)
        {
            // Starts as "different", so any object that fails the checks below yields 1.
            int isEqual = 1;

            // A null argument or any non-controller object fails this type test and returns 1.
            if (obj is Controller)
            {
                bool isSame = true;

                // The base element comparison runs first. Each following line uses &&, so once a
                // check fails, the remaining reads are short-circuited and the result stays false.
                isSame = isSame && base.CompareTo(obj) == 0;
                isSame = isSame && this.ControllerType == ((Controller)obj).ControllerType;
                isSame = isSame && this.NumOutputs == ((Controller)obj).NumOutputs;
                // Doubles are compared with exact ==, so values that differ only by rounding count
                // as different, and a NaN in either object never matches.
                isSame = isSame && this.VoutMax == ((Controller)obj).VoutMax;
                isSame = isSame && this.VoutMin == ((Controller)obj).VoutMin;
                isSame = isSame && this.VinMin == ((Controller)obj).VinMin;
                isSame = isSame && this.VinMax == ((Controller)obj).VinMax;
                isSame = isSame && this.Vref == ((Controller)obj).Vref;
                isSame = isSame && this.VrefTolerance == ((Controller)obj).VrefTolerance;
                isSame = isSame && this.FreqSwitchingDefault == ((Controller)obj).FreqSwitchingDefault;
                isSame = isSame && this.FreqSwitchingMin == ((Controller)obj).FreqSwitchingMin;
                isSame = isSame && this.FreqSwitchingMax == ((Controller)obj).FreqSwitchingMax;
                isSame = isSame && this.ControllerType == ((Controller)obj).ControllerType;
                // Flags and soft-start times are compared in their stored form, so soft-start
                // times are compared after scaling.
                isSame = isSame && this.SoftStartExternalSupport == ((Controller)obj).SoftStartExternalSupport;
                isSame = isSame && this.SoftStartInternalSupport == ((Controller)obj).SoftStartInternalSupport;
                isSame = isSame && this.SoftStartInternalTimeMin == ((Controller)obj).SoftStartInternalTimeMin;
                isSame = isSame && this.SoftStartInternalTimeMax == ((Controller)obj).SoftStartInternalTimeMax;
                isSame = isSame && this.SoftStartExternalTimeMin == ((Controller)obj).SoftStartExternalTimeMin;
                isSame = isSame && this.SoftStartExternalTimeMax == ((Controller)obj).SoftStartExternalTimeMax;
                isSame = isSame && this.SychronousSwitchingSupport == ((Controller)obj).SychronousSwitchingSupport;
                isSame = isSame && this.NonSynchronousSwitchingSupport == ((Controller)obj).NonSynchronousSwitchingSupport;
                isSame = isSame && this.UVLOInternalSupport == ((Controller)obj).UVLOInternalSupport;
                isSame = isSame && this.UVLOExternalSupport == ((Controller)obj).UVLOExternalSupport;
                isSame = isSame && this.GainMarginMin == ((Controller)obj).GainMarginMin;
                isSame = isSame && this.GainMarginMax == ((Controller)obj).GainMarginMax;
                isSame = isSame && this.PhaseMarginMin == ((Controller)obj).PhaseMarginMin;
                isSame = isSame && this.PhaseMarginMax == ((Controller)obj).PhaseMarginMax;
                isSame = isSame && this.FreqCrossOverMin == ((Controller)obj).FreqCrossOverMin;
                isSame = isSame && this.FreqCrossOverMax == ((Controller)obj).FreqCrossOverMax;
                isSame = isSame && this.RippleVoltageOutMax == ((Controller)obj).RippleVoltageOutMax;
                isSame = isSame && this.RippleVoltageOutMin == ((Controller)obj).RippleVoltageOutMin;
                isSame = isSame && this.RippleVoltageInMax == ((Controller)obj).RippleVoltageInMax;
                isSame = isSame && this.RippleVoltageInMin == ((Controller)obj).RippleVoltageInMin;
                isSame = isSame && this.PinCount == ((Controller)obj).PinCount;
                isSame = isSame && this.Family == ((Controller)obj).Family;
                isSame = isSame && this.ControlMethod == ((Controller)obj).ControlMethod;
                isSame = isSame && this.FreqTolerance == ((Controller)obj).FreqTolerance;
                isSame = isSame && this.MosFETInternalHighSide == ((Controller)obj).MosFETInternalHighSide;
                isSame = isSame && this.MosFETInternalLowSide == ((Controller)obj).MosFETInternalLowSide;
                isSame = isSame && this.Topology == ((Controller)obj).Topology;
                isSame = isSame && this.CapacitanceOutputMax == ((Controller)obj).CapacitanceOutputMax;
                isSame = isSame && this.CapacitanceOutputMin == ((Controller)obj).CapacitanceOutputMin;
                isSame = isSame && this.CapacitanceInputMin == ((Controller)obj).CapacitanceInputMin;
                isSame = isSame && this.CapacitanceInputMax == ((Controller)obj).CapacitanceInputMax;
                isSame = isSame && this.InductanceMin == ((Controller)obj).InductanceMin;
                isSame = isSame && this.InductanceMax == ((Controller)obj).InductanceMax;
                isSame = isSame && this.FreqCornerMax == ((Controller)obj).FreqCornerMax;
                isSame = isSame && this.FreqCornerMin == ((Controller)obj).FreqCornerMin;
                // Duty cycles are compared as the fractions the loader stores, or as whatever an
                // override wrote.
                isSame = isSame && this.DutyCycleMax == ((Controller)obj).DutyCycleMax;
                isSame = isSame && this.DutyCycleMin == ((Controller)obj).DutyCycleMin;
                isSame = isSame && this.SoftStartChargeCurrentMin == ((Controller)obj).SoftStartChargeCurrentMin;
                isSame = isSame && this.SoftStartChargeCurrentMax == ((Controller)obj).SoftStartChargeCurrentMax;
                isSame = isSame && this.SoftStartChargeCurrentNominal == ((Controller)obj).SoftStartChargeCurrentNominal;
                isSame = isSame && this.ErrorAmpType == ((Controller)obj).ErrorAmpType;
                isSame = isSame && this.BoostRegulatorInternal == ((Controller)obj).BoostRegulatorInternal;
                isSame = isSame && this.BoostRegulatorInternalVoltage == ((Controller)obj).BoostRegulatorInternalVoltage;
                isSame = isSame && this.BoostRegulatorInternalDropOutVoltage == ((Controller)obj).BoostRegulatorInternalDropOutVoltage;
                isSame = isSame && this.OscillatorVoltageRampMin == ((Controller)obj).OscillatorVoltageRampMin;
                isSame = isSame && this.OscillatorVoltageRampMax == ((Controller)obj).OscillatorVoltageRampMax;
                isSame = isSame && this.OscillatorPulseWidthDelay == ((Controller)obj).OscillatorPulseWidthDelay;
                isSame = isSame && this.BiasVoltage == ((Controller)obj).BiasVoltage;
                isSame = isSame && this.ErrorAmpGainBandwidthFreq == ((Controller)obj).ErrorAmpGainBandwidthFreq;
                isSame = isSame && this.ErrorAmpOpenLoopGain == ((Controller)obj).ErrorAmpOpenLoopGain;
                isSame = isSame && this.BiasCurrent == ((Controller)obj).BiasCurrent;
                isSame = isSame && this.TypicalWorstCaseLoss == ((Controller)obj).TypicalWorstCaseLoss;
                isSame = isSame && this.LineRegulation == ((Controller)obj).LineRegulation;
                isSame = isSame && this.LoadRegulation == ((Controller)obj).LoadRegulation;
                isSame = isSame && this.MinimumControllableOnTime == ((Controller)obj).MinimumControllableOnTime;
                isSame = isSame && this.UVLOInternalMinStart == ((Controller)obj).UVLOInternalMinStart;
                isSame = isSame && this.UVLOInternalNomStart == ((Controller)obj).UVLOInternalNomStart;
                isSame = isSame && this.UVLOInternalMaxStart == ((Controller)obj).UVLOInternalMaxStart;
                isSame = isSame && this.UVLOInternalMinStop == ((Controller)obj).UVLOInternalMinStop;
                isSame = isSame && this.UVLOInternalNomStop == ((Controller)obj).UVLOInternalNomStop;
                isSame = isSame && this.UVLOInternalMaxStop == ((Controller)obj).UVLOInternalMaxStop;
                isSame = isSame && this.UVLOExternalMinStart == ((Controller)obj).UVLOExternalMinStart;
                isSame = isSame && this.UVLOExternalNomStart == ((Controller)obj).UVLOExternalNomStart;
                isSame = isSame && this.UVLOExternalMaxStart == ((Controller)obj).UVLOExternalMaxStart;
                isSame = isSame && this.UVLOExternalMinStop == ((Controller)obj).UVLOExternalMinStop;
                isSame = isSame && this.UVLOExternalNomStop == ((Controller)obj).UVLOExternalNomStop;
                isSame = isSame && this.UVLOExternalMaxStop == ((Controller)obj).UVLOExternalMaxStop;
                isSame = isSame && this.CurrentLimitThresholdMin == ((Controller)obj).CurrentLimitThresholdMin;
                isSame = isSame && this.CurrentLimitThresholdNom == ((Controller)obj).CurrentLimitThresholdNom;
                isSame = isSame && this.CurrentLimitThresholdMax == ((Controller)obj).CurrentLimitThresholdMax;
                // Phase counts compare as stored, so a loaded controller with a null column (1)
                // differs from a never-loaded one (0).
                isSame = isSame && this.NumberOfPhases == ((Controller)obj).NumberOfPhases;
                isSame = isSame && this.ElementNotRecommendForNewDesign == ((Controller)obj).ElementNotRecommendForNewDesign;

                // Both names null counts as a match and keeps the result reached so far.
                if ((this.Name == null) && (((Controller)obj).Name == null))
                {
                    isSame = isSame;
                }
                else if ((this.Name == null) && ((Controller)obj).Name != null)
                {
                    isSame = false;
                }
                else if ((this.Name != null) && ((Controller)obj).Name == null)
                {
                    isSame = false;
                }
                else
                {
                    // string.Equals here is ordinal and case-sensitive, so "abc" and "ABC" are
                    // different.
                    isSame = isSame && this.Name.Equals(((Controller)obj).Name);
                }

                // Only when every check passed does the result become 0.
                if (isSame != false)
                {
                    isEqual = 0;
                }
            }
            // Returns only 0 or 1, never a negative number, so the result shows equality and not a
            // sort order.
            return isEqual;
        }

        #endregion

        /// <summary>
        /// Leaves every field at its language default: zeros, false, null Name and enumeration zero
        /// values. NumberOfPhases is 0 here, not the 1 a null column gives on load.
        /// </summary>
        public Controller() : base()
        {
        }

        #region OP Amp Calculator Overrides

        /// <summary>
        ///  This function is for the opAmp calculator and is overriding the default values in the default constructor shown above
        /// </summary>
        public Controller( bool elementNotRecommendForNewDesign, double vref, double currLimitNom, double vrefTolerance, double dutyMax) : base()
        {
            // Assigns only these five fields, with no positive check like SetVref's. The duty
            // value is stored as given, and every other limit stays at zero until something loads
            // or sets it.
            this._ElementNotRecommendForNewDesign = elementNotRecommendForNewDesign;
            this._Vref = vref;
            this._CurrentLimitThresholdNom = currLimitNom;
            this._VrefTolerance = vrefTolerance;
            this._DutyCycleMax = dutyMax;
        }

        #endregion
    }
}
