using System;
using SwitcherPro.BusinessLayer.Enumerations;
using System.Windows;

namespace SwitcherPro.BusinessLayer.Design
{
    #region Classes - Design Inputs

    /// <summary>
    /// A nullable version of the SwitchPro Design Inputs
    /// </summary>
    [Serializable]
    public class DesignInputNullable : ICloneable
    {
        #region Private Variables

        /// <summary>
        /// _numberOfOutputs
        /// </summary>
        private int? _numberOfOutputs;
        /// <summary>
        /// _DesignPriority
        /// </summary>
        private DesignPriorities? _DesignPriority;
        /// <summary>
        /// _outputCapTypes
        /// </summary>
        private ElementTypes? _outputCapTypes;
        /// <summary>
        /// _UseSheildedInductorOnly
        /// </summary>
        public bool? UseSheildedInductorOnly;
        /// <summary>
        /// _SynchronousSwitchingOnly
        /// </summary>
        public bool? SynchronousSwitchingOnly;
        /// <summary>
        /// _SurfaceMountOnly
        /// </summary>
        public bool? SurfaceMountOnly;
        /// <summary>
        /// InternalSoftStart
        /// </summary>
        public bool? InternalSoftStart;
        /// <summary>
        /// _softStartTime
        /// </summary>
        private double? _softStartTime;
        /// <summary>
        /// InternalUVLO
        /// </summary>
        public bool? InternalUVLO;
        /// <summary>
        /// _UVLOVinStartThreshold
        /// </summary>
        private double? _UVLOVinStartThreshold;
        /// <summary>
        /// _heightMax
        /// </summary>
        private int? _heightMax;
        /// <summary>
        /// _numOfPhases
        /// </summary>
        private int? _numOfPhases;
        /// <summary>
        /// _freqSwitching
        /// </summary>
        private int? _freqSwitching;
        /// <summary>
        /// ControllerApplicationType
        /// </summary>
        public ControllerApplicationTypes? ControllerApplicationType;

        /// <summary>
        /// _channels
        /// </summary>
        private DesignInputChannelNullable[] _channels;

        #endregion

        #region Properties

        /// <summary>
        /// Number of outputs of the converter.  Note that this must be greater than 0.
        /// </summary>
        public int? NumberOfOutputs
        {
            // This value is read only. It is fixed by the constructor, which also sizes the
            // channel array from it.
            get { return _numberOfOutputs; }
        }

        /// <summary>
        /// The Design priority ie whether low cost or low size
        /// </summary>
        public DesignPriorities? DesignPriority
        {
            get { return _DesignPriority; }
            set { _DesignPriority = value; }
        }

        /// <summary>
        /// The output capacitor types to use amongst the design
        /// </summary>
        public ElementTypes? OutputCapacitorTypes
        {
            get { return _outputCapTypes; }
            set
            {
                // Only the listed capacitor kinds, or null, are stored. Any other kind is ignored
                // without an error, and the previous value stays.
                if (value == null || value == ElementTypes.CapAluminum || value == ElementTypes.CapCeramic || value == ElementTypes.CapPolymerAluminum ||
                    value == ElementTypes.Electrolytic)
                {                    
                    _outputCapTypes = value;
                }
            }
        }

        /// <summary>
        /// The soft start time if not configured in the HW device.
        /// </summary>
        public double? SoftStartTime
        {
            get { return _softStartTime; }
            set
            {
                // Null clears the entry so the default is used. Zero or a negative time is
                // ignored, and the earlier value stays.
                if (value == null)
                    _softStartTime = null;
                else
                {
                    if (value > 0)
                    {
                        _softStartTime = value;
                    }

                }
            }
        }

        /// <summary>
        /// The internal under voltage lockout start threshold if not configured in the HW Device
        /// </summary>
        public double? UVLOVinStartThreshold
        {
            // Null means the default threshold is used by the non-null conversion.
            get
            {
                return _UVLOVinStartThreshold;
            }
            set { _UVLOVinStartThreshold = value; }
        }

        /// <summary>
        /// The maximum height for the desing in mils eg 300mils is equal to 0.3 inches
        /// </summary>
        public int? HeightMax
        {
            get { return _heightMax; }
            set
            {
                // Null means the default height is used. Zero or a negative height is ignored, and
                // the earlier value stays.
                if (value == null)
                    _heightMax = null;
                else
                {
                    if (value > 0)
                        _heightMax = value;
                }
            }
        }

        

        /// <summary>
        /// If the device supports phase interleaving this properpty sets the number of phases
        /// the number cannot exceed the devices maximum number of phases this will be checked
        /// at the point of design
        /// </summary>
        public int? NumberOfPhases
        {
            get
            {
                return _numOfPhases;
            }
            set
            {
                // Null is stored as a single phase, so after any assignment this property is never
                // null.
                if (value == null)
                    _numOfPhases = 1;
                else
                {
                    _numOfPhases = value;
                }                
            }
        }

        /// <summary>
        /// The Switching frequency to run the converter at caution you cannot exceed the minimum off time 
        /// of the part.  This parameter is in kHz
        /// </summary>
        public int? FrequencySwitching
        {
            get { return _freqSwitching; }
            set
            {
                // Null means the default frequency is used. Zero or a negative value is ignored,
                // and the earlier value stays.
                if (value == null)
                    _freqSwitching = null;
                else
                {
                    if (value > 0)
                        _freqSwitching = value;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get the channels attached to the design input
        /// </summary>
        /// <param name="_id">Channel No. which you want to access where 0 is the first output </param>
        public DesignInputChannelNullable GetChannel(int _id)
        {
            // Indices outside 0 to the channel count minus 1 return null instead of throwing. A
            // slot that was never set also returns null.
            if (_id >= 0 && _id < _channels.Length)
            {

                return _channels[_id];
            }

            return null;
        }

        /// <summary>
        /// Set the channel inputs
        /// </summary>
        /// <param name="_id">Channel No. which you want to access where 0 is the first output </param>
        /// <param name="_channelToSet">channel inputs</param>
        public void SetChannel(int _id, DesignInputChannelNullable _channelToSet)
        {
            // Indices outside the range are ignored without an error, so a wrong index leaves the
            // channel unset.
            if (_id >= 0 && _id < _channels.Length)
            {
                _channels[_id] = _channelToSet;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Construct the nullable design input passing the no of ouputs 
        /// </summary>
        /// <param name="_numOutputs">No of outputs of the converter</param>
        public DesignInputNullable(int? _numOutputs)
        {
            // A null count still gives one channel slot, but NumberOfOutputs stays null. A
            // negative count makes the array allocation throw.
            _numberOfOutputs = _numOutputs;
            if (_numberOfOutputs == null)
            {
                // When the count is null, one slot is used so the single-output case can still be
                // filled and converted.
                _channels = new DesignInputChannelNullable[1];
            }
            else
                _channels = new DesignInputChannelNullable[_numberOfOutputs.Value];
        }

        #endregion

        #region NonNullInputs

        /// <summary>
        /// Gets a non nullable verison of the design nullable input applying
        /// any default parameters that the user has not entered.
        /// </summary>
        /// <param name="DefaultsInput">Defualts for the non nullable version of the Nullable design Inputs</param>
        public DesignInput GetNonNullVersion(DesignInput DefaultsInput)
        {       

            // Merges the user entries with the defaults. Each null entry takes the matching value
            // from DefaultsInput, and each non-null entry wins. The result is then checked again
            // by the DesignInput and DesignInputChannel constructors. For example, a HeightMax of
            // 1500 becomes 300.
            DesignPriorities Priority;
            ElementTypes outputCaps;

            bool UseSheildedInductorOnly;
            bool SynchronousSwitchingOnly;
            bool SurfaceMountOnly;

            bool InternalSoftStart;
            double SoftStartTime;

            bool InternalUVLO;

            double UVLOVinStartThreshold;

            int HeightMax;

            int FrequencySwitching;

            ControllerApplicationTypes ControllerApplicationType;

            if (DesignPriority == null)
            {
                Priority = DefaultsInput.DesignPriority;
            }
            else
            {
                Priority = DesignPriority.Value;
            }
                       
            if (OutputCapacitorTypes == null)
            {
                outputCaps = DefaultsInput.OutputCapacitorTypes;
            }
            else
            {
                outputCaps = OutputCapacitorTypes.Value;
            }

            if (this.UseSheildedInductorOnly == null)
            {
                UseSheildedInductorOnly = DefaultsInput.UseSheildedInductorOnly;
            }
            else
            {
                UseSheildedInductorOnly = this.UseSheildedInductorOnly.Value;
            }

            if (this.SynchronousSwitchingOnly == null)
            {
                SynchronousSwitchingOnly = DefaultsInput.SynchronousSwitchingOnly;
            }
            else
            {
                SynchronousSwitchingOnly = this.SynchronousSwitchingOnly.Value;
            }

            if (this.SurfaceMountOnly == null)
            {
                SurfaceMountOnly = DefaultsInput.SurfaceMountOnly;
            }
            else
            {
                SurfaceMountOnly = this.SurfaceMountOnly.Value;
            }

            if (this.InternalSoftStart == null)
            {
                InternalSoftStart = DefaultsInput.InternalSoftStart;
            }
            else
            {
                InternalSoftStart = this.InternalSoftStart.Value;
            }

            if (this.SoftStartTime == null)
            {
                SoftStartTime = DefaultsInput.SoftStartTime;
            }
            else
            {
                SoftStartTime = this.SoftStartTime.Value;
            }

            if (this.InternalUVLO == null)
            {
                InternalUVLO = DefaultsInput.InternalUVLO;
            }
            else
            {
                InternalUVLO = this.InternalUVLO.Value;
            }

            if (this.UVLOVinStartThreshold == null)
            {
                UVLOVinStartThreshold = DefaultsInput.UVLOVinStartThreshold;
            }
            else
            {
                UVLOVinStartThreshold = this.UVLOVinStartThreshold.Value;
            }

            if (this.HeightMax == null)
            {
                HeightMax = DefaultsInput.HeightMax;
            }
            else
            {
                HeightMax = this.HeightMax.Value;
            }

            if (this.FrequencySwitching == null)
            {
                FrequencySwitching = DefaultsInput.FrequencySwitching;
            }
            else
            {
                FrequencySwitching = this.FrequencySwitching.Value;
            }

            if (this.ControllerApplicationType == null)
            {
                ControllerApplicationType = DefaultsInput.ControllerApplicationType;
            }
            else
            {
                ControllerApplicationType = this.ControllerApplicationType.Value;
            }
           
            // The channel count comes from this object's array, not from NumberOfOutputs. The
            // phase count comes from the user's NumberOfPhases, or from the defaults when null.
            DesignInput tmpInput = new DesignInput(_channels.Length, Priority, outputCaps,UseSheildedInductorOnly,
                SynchronousSwitchingOnly, SurfaceMountOnly, InternalSoftStart, SoftStartTime, InternalUVLO,
                HeightMax, FrequencySwitching, ControllerApplicationType,
                UVLOVinStartThreshold, this.NumberOfPhases ?? DefaultsInput.NumberOfPhases);

            // Every channel slot must have been set before this call. The loop reads each slot's
            // fields without a null check, so an unset slot throws a NullReferenceException.
            for (int i = 0, j = _channels.Length; i < j; i++)
            {
                // DefaultsInput must have at least as many channels as this object, and each of
                // those channels must be set. Otherwise the default channel is null, and reading
                // it for a missing entry throws.
                DesignInputChannel _dfinputChannel = DefaultsInput.GetChannel(i);
                DesignInputChannelNullable tmpChan = GetChannel(i);

                double vout;
                double vinMin;
                double vinMax;
                double ioutMax;
                double ioutMin;
                double ioutCurrentLimit;
                double voRipple;
                double vinRipple;
                int worstCaseTransientStep;
                int transientStepVoltageMax;
                int gainMarginMin;
                int phaseMarginMin;
                double dcmThreshold;

                if (tmpChan.Vout == null)
                {
                    vout = _dfinputChannel.Vout;
                }
                else
                {
                    vout = tmpChan.Vout.Value;
                }



                if (tmpChan.VinMin == null)
                {
                    vinMin = _dfinputChannel.VinMin;
                }
                else
                {
                    vinMin = tmpChan.VinMin.Value;
                }



                if (tmpChan.VinMax == null)
                {
                    vinMax = _dfinputChannel.VinMax;
                }
                else
                {
                    vinMax = tmpChan.VinMax.Value;
                }



                if (tmpChan.IoutMax == null)
                {
                    ioutMax = _dfinputChannel.IoutMax;
                }
                else
                {
                    ioutMax = tmpChan.IoutMax.Value;
                }



                if (tmpChan.IoutMin == null)
                {
                    ioutMin = _dfinputChannel.IoutMin;
                }
                else
                {
                    ioutMin = tmpChan.IoutMin.Value;
                }



                if (tmpChan.IoutCurrentLimit == null)
                {
                    ioutCurrentLimit = _dfinputChannel.IoutCurrentLimit;
                }
                else
                {
                    ioutCurrentLimit = tmpChan.IoutCurrentLimit.Value;
                }



                if (tmpChan.VoRipple == null)
                {
                    voRipple = _dfinputChannel.VoRipple;
                }
                else
                {
                    voRipple = tmpChan.VoRipple.Value;
                }



                if (tmpChan.VinRipple == null)
                {
                    vinRipple = _dfinputChannel.VinRipple;
                }
                else
                {
                    vinRipple = tmpChan.VinRipple.Value;
                }



                if (tmpChan.WorstCaseTransientStep == null)
                {
                    worstCaseTransientStep = _dfinputChannel.WorstCaseTransientStep;
                }
                else
                {
                    worstCaseTransientStep = tmpChan.WorstCaseTransientStep.Value;
                }



                if (tmpChan.TransientStepVoltageMax == null)
                {
                    transientStepVoltageMax = _dfinputChannel.TransientStepVoltageMax;
                }
                else
                {
                    transientStepVoltageMax = tmpChan.TransientStepVoltageMax.Value;
                }



                if (tmpChan.GainMarginMin == null)
                {
                    gainMarginMin = _dfinputChannel.GainMarginMin;
                }
                else
                {
                    gainMarginMin = tmpChan.GainMarginMin.Value;
                }



                if (tmpChan.PhaseMarginMin == null)
                {
                    phaseMarginMin = _dfinputChannel.PhaseMarginMin;
                }
                else
                {
                    phaseMarginMin = tmpChan.PhaseMarginMin.Value;
                }



                if (tmpChan.DCMThreshold == null)
                {
                    dcmThreshold = _dfinputChannel.DCMThreshold;
                }
                else
                {
                    dcmThreshold = tmpChan.DCMThreshold.Value;
                }




                // Values given to the channel constructor are checked again there. Non-positive
                // values become 0, and a transient step outside 10 to 90 becomes 10.
                DesignInputChannel tmpDesignInputChannel = new DesignInputChannel(vout, vinMin, vinMax,
                 ioutMax, ioutMin, ioutCurrentLimit,
                 voRipple, vinRipple, worstCaseTransientStep, transientStepVoltageMax,
                 gainMarginMin, phaseMarginMin, dcmThreshold);

                // The result was built with the same channel count, so every index in this loop is
                // in range and is stored.
                tmpInput.SetChannel(i, tmpDesignInputChannel);

              

            }

            return tmpInput;
        }

        #endregion 

        #region ICloneable Members

        /// <summary>
        /// Makes a deep copy for the channel array. The clone gets a new array with cloned
        /// channels, so editing a channel in the copy does not change the original. Null slots stay
        /// null.
        /// </summary>
        public object Clone()
        {
            // Value-type and nullable fields are copied by MemberwiseClone. Only the array needs
            // the extra work below.
            DesignInputNullable obj = (DesignInputNullable)this.MemberwiseClone();
            if (_channels != null)
            {
                obj._channels = new DesignInputChannelNullable[_channels.Length];
                for (int i = 0; i < _channels.Length; i++)
                {
                    if (_channels[i] != null)
                        obj._channels[i] = (DesignInputChannelNullable)_channels[i].Clone();
                }
            }
            return obj;
        }

        #endregion   
       
    }


    /// <summary>
    /// A channel for a device at design time but contained in terms of nullable inputs if
    /// the user not not entered an input it is necessary to default back to a calculated input
    /// </summary>
    [Serializable]
    public class DesignInputChannelNullable : ICloneable
    {
        #region Private Variables

        /// <summary>
        /// _vout
        /// </summary>
        private double? _vout;
        /// <summary>
        /// _vinMin
        /// </summary>
        private double? _vinMin;
        /// <summary>
        /// _vinMax
        /// </summary>
        private double? _vinMax;
        /// <summary>
        /// _ioutMax
        /// </summary>
        private double? _ioutMax;
        /// <summary>
        /// _ioutMin
        /// </summary>
        private double? _ioutMin;
        /// <summary>
        /// _ioutCurrentLimit
        /// </summary>
        private double? _ioutCurrentLimit;
        /// <summary>
        /// _voRipple
        /// </summary>
        private double? _voRipple;
        /// <summary>
        /// _vinRipple
        /// </summary>
        private double? _vinRipple;
        /// <summary>
        /// _worstCaseTransientStep
        /// </summary>
        private int? _worstCaseTransientStep;
        /// <summary>
        /// _transientStepVoltageMax
        /// </summary>
        private int? _transientStepVoltageMax;
        /// <summary>
        /// _gainMarginMin
        /// </summary>
        private int? _gainMarginMin;
        /// <summary>
        /// _phaseMarginMin
        /// </summary>
        private int? _phaseMarginMin;
        /// <summary>
        /// _dcmThreshold
        /// </summary>
        private double? _dcmThreshold;

        #endregion

        #region Properties

        /// <summary>
        /// Output voltage for the SMPS output in volts
        /// </summary>
        public double? Vout
        {
            get
            {
                return _vout;
            }
            set { _vout = value; }
        }

        /// <summary>
        /// The minimum input voltage for the input in volts
        /// </summary>
        public double? VinMin
        {
            get
            {
                return _vinMin;
            }
            set { _vinMin = value; }
        }

        /// <summary>
        /// Maximum input voltage for the input in volts
        /// </summary>
        public double? VinMax
        {
            get
            {
                return _vinMax;
            }
            set { _vinMax = value; }
        }

        /// <summary>
        /// Maximum output current of the SMPS in amps
        /// </summary>
        public double? IoutMax
        {
            get
            {
                return _ioutMax;
            }
            set { _ioutMax = value; }
        }

        /// <summary>
        /// Minimum output current the design must operate at in amps default is 0A.
        /// </summary>
        public double? IoutMin
        {
            get
            {
                return _ioutMin;
            }
            set { _ioutMin = value; }
        }

        /// <summary>
        /// Current that the device limits the output to for short circuit overload protection.
        /// Units are in amps
        /// </summary>
        public double? IoutCurrentLimit
        {
            get
            {
                return _ioutCurrentLimit;
            }
            set { _ioutCurrentLimit = value; }
        }

        /// <summary>
        /// The amount of output ripple allowed in volts
        /// </summary>
        public double? VoRipple
        {
            get
            {
                return _voRipple;
            }
            set { _voRipple = value; }
        }

        /// <summary>
        /// The maximum amount of input ripple allowed in volts
        /// </summary>
        public double? VinRipple
        {
            get
            {
                return _vinRipple;
            }
            set
            {
                _vinRipple = value;
            }
        }

        /// <summary>
        /// The transient worst case step change in iout as a percentage i.e. 50% step either
        /// positive or negative. 
        /// Values range from 10% - 90%, enter value without % eg just use 10 for 10%
        /// </summary>
        public int? WorstCaseTransientStep
        {
            get { return _worstCaseTransientStep; }
            set
            {
                if (value == null)
                    _worstCaseTransientStep = null;
                else
                {
                    // Values from 0 to 100 are stored, and others are ignored without an error.
                    // The non-null channel narrows this further: for example, 5 or 95 is kept here
                    // but becomes 10 once converted.
                    if (value >= 0 && value <= 100)
                    {
                        _worstCaseTransientStep = value;
                    }

                }
            }
        }

        /// <summary>
        /// The transient worst case output deviation in % from steady state
        /// enter values without % eg just use 2 for a 2% deviation
        /// </summary>
        public int? TransientStepVoltageMax
        {
            get { return _transientStepVoltageMax; }
            set
            {
                if (value == null)
                    _transientStepVoltageMax = null;
                else
                {
                    // Values from 0 to 100 are stored, and others are ignored without an error, so
                    // the earlier value stays.
                    if (value >= 0 && value <= 100)
                    {
                        _transientStepVoltageMax = value;
                    }

                }
            }
        }

        /// <summary>
        /// The minimum gain margin required by the design of the converter in dB.
        /// </summary>
        public int? GainMarginMin
        {
            get
            {
                return _gainMarginMin;
            }
            set { _gainMarginMin = value; }
        }

        /// <summary>
        /// The minimum Phase margin required by the design of the converter in degrees.
        /// </summary>
        public int? PhaseMarginMin
        {
            get
            {
                return _phaseMarginMin;
            }
            set { _phaseMarginMin = value; }
        }

        /// <summary>
        /// The percentage of full load that the output current can go to before coming out of DCM mode.
        /// THis value needs to be entered in a decimal system eg for 10% it needs 0.1 not 10.1.
        /// </summary>
        public double? DCMThreshold
        {
            get
            {
                return _dcmThreshold;
            }
            set { _dcmThreshold = value; }
        }

        #endregion

        #region Constructors

      

        public DesignInputChannelNullable()
        {
            ///do nothing
        }

      
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // All fields are nullable value types, so a memberwise copy is a full independent
            // copy.
            return this.MemberwiseClone();
        }

        #endregion       
    }

    /// <summary>
    /// Complete class of design time inputs required for the tool.  The inputs are defned at the
    /// whole design level and have channels which deals with specific individual channels
    /// </summary>
    [Serializable]
    public class DesignInput : ICloneable
    {
        #region Private Variables

        /// <summary>
        /// _numberOfOutputs
        /// </summary>
        private int _numberOfOutputs;
        /// <summary>
        /// _DesignPriority
        /// </summary>
        private DesignPriorities _DesignPriority;
        /// <summary>
        /// _outputCapType
        /// </summary>
        private ElementTypes _outputCapTypes;
        /// <summary>
        /// _UseSheildedInductorOnly
        /// </summary>
        private bool _UseSheildedInductorOnly;
        /// <summary>
        /// _SynchronousSwitchingOnly
        /// </summary>
        private bool _SynchronousSwitchingOnly;
        /// <summary>
        /// _SurfaceMountOnly
        /// </summary>
        private bool _SurfaceMountOnly;
        /// <summary>
        /// InternalSoftStart
        /// </summary>
        private bool _InternalSoftStart;
        /// <summary>
        /// _softStartTime
        /// </summary>
        private double _softStartTime;
        /// <summary>
        /// InternalUVLO
        /// </summary>
        private bool _InternalUVLO;
        /// <summary>
        /// _UVLOVinStartThreshold
        /// </summary>
        private double _UVLOVinStartThreshold;
        /// <summary>
        /// _heightMax
        /// </summary>
        private int _heightMax;
        /// <summary>
        /// _freqSwitching
        /// </summary>
        private int _freqSwitching;
        /// <summary>
        /// _numOfPhases
        /// </summary>
        private int _numOfPhases;
        /// <summary>
        /// _ControllerApplicationType
        /// </summary>
        private ControllerApplicationTypes _ControllerApplicationType;
        /// <summary>
        /// _channels
        /// </summary>
        private DesignInputChannel[] _channels;

        #endregion

        #region Properties

        /// <summary>
        /// Number of outputs of the converter.  Note that this must be greater than 0.
        /// </summary>
        public int NumberOfOutputs
        {
            get { return _numberOfOutputs; }            
        }

        /// <summary>
        /// The Design priority ie whether low cost or low size
        /// </summary>
        public DesignPriorities DesignPriority
        {
            get { return _DesignPriority; }            
        }

        /// <summary>
        /// The output capacitor types to use amongst the design
        /// </summary>
        public ElementTypes OutputCapacitorTypes
        {
            get { return _outputCapTypes; }           
        }

        /// <summary>
        /// Use shielded magnetics only
        /// </summary>
        public bool UseSheildedInductorOnly
        {
            get { return _UseSheildedInductorOnly; }
        }

        /// <summary>
        /// Use a sycnhronous switching architecture for the design
        /// </summary>
        public bool SynchronousSwitchingOnly
        {
            get { return _SynchronousSwitchingOnly; }
        }

        /// <summary>
        /// Use surface mount devices only for the design
        /// </summary>
        public bool SurfaceMountOnly
        {
            get { return _SurfaceMountOnly; }
        }

        /// <summary>
        /// Use the internal soft start of the device
        /// </summary>
        public bool InternalSoftStart
        {
            get { return _InternalSoftStart; }
        }

        /// <summary>
        /// The soft start time if not configured in the HW device.
        /// </summary>
        public double SoftStartTime
        {
            get { return _softStartTime; }            
        }

        /// <summary>
        /// Use the internal under voltage lockout start threshold
        /// </summary>
        public bool InternalUVLO
        {
            get { return _InternalUVLO; }
        }

        /// <summary>
        /// The internal under voltage lockout start threshold if not configured in the HW Device
        /// </summary>
        public double UVLOVinStartThreshold
        {
            get { return _UVLOVinStartThreshold; }                    
        }

        /// <summary>
        /// The maximum height for the desing in mils eg 300mils is equal to 0.3 inches
        /// </summary>
        public int HeightMax
        {
            get { return _heightMax; }            
        }

        /// <summary>
        /// The Switching frequency to run the converter at caution you cannot exceed the minimum off time 
        /// of the part.  This parameter is in kHz
        /// </summary>
        public int FrequencySwitching
        {
            // The setter takes any value, including zero or a negative one. The override method
            // below rejects only negatives.
            get { return _freqSwitching; }     
            set { _freqSwitching  = value; }       
        }


        public void OverrideFrequencySwitching(int FreqSwitch)
        {
            // Zero is accepted here, unlike the nullable input, which rejects values below 1.
            if (FreqSwitch >= 0)
            {
                this._freqSwitching = FreqSwitch;
            }
        }

        /// <summary>
        /// The time is in seconds, matching the 0.010 default set by the constructor. Zero is
        /// accepted here, and the constructor's upper limit of 1 is not applied.
        /// </summary>
        public void OverrideSlowStartTime(double TimeInSeconds)
        {
            if (TimeInSeconds >= 0)
            {
                this._softStartTime = TimeInSeconds;

            }
        }



        /// <summary>
        /// If the device supports phase interleaving this properpty sets the number of phases
        /// the number cannot exceed the devices maximum number of phases this will be checked
        /// at the point of design
        /// </summary>
        public int NumberOfPhases
        {
            get
            {
                return _numOfPhases;
            }
            set { _numOfPhases = value; }
        }

        /// <summary>
        /// This input specifies what type of application is being used by the converter 
        /// eg Power Supply, Battery Charger etc
        /// </summary>
        public ControllerApplicationTypes ControllerApplicationType
        {
            get { return _ControllerApplicationType; }            
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get the channels attached to the design input
        /// </summary>
        /// <param name="_id">Channel No. which you want to access where 0 is the first output </param>
        public DesignInputChannel GetChannel(int _id)
        {
            // Returns null for indices out of range. If the design was built with a non-positive
            // output count, the array is null and this call throws.
            if (_id >= 0 && _id < _channels.Length)
            {

                return _channels[_id];
            }

            return null;
        }

        /// <summary>
        /// Set the channel inputs
        /// </summary>
        /// <param name="_id">Channel No. which you want to access where 0 is the first output </param>
        /// <param name="_channelToSet">channel inputs</param>
        public void SetChannel(int _id, DesignInputChannel _channelToSet)
        {
            if (_id >= 0 && _id < _channels.Length)
            {
                _channels[_id] = _channelToSet;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Complete constructor for the DesignInput used to set up the design parameters and selected capabilities of the design.
        /// </summary>
        public DesignInput(int numOutputs, DesignPriorities priority, ElementTypes outputCapType,
            bool useSheildedInductorOnly, bool synchronousSwitchingOnly, bool surfaceMountOnly,
            bool useInternalSoftStart, double SoftStartTime, bool useInternalUVLO,
            double MaxHeight, double FrequencySwitching, ControllerApplicationTypes ApplicationType, 
            double UVLOVinStartThreshold = 0)
        {
            // This overload always uses one phase.
            SetDesignInputProperties(numOutputs, ApplicationType, priority, FrequencySwitching, MaxHeight,
                useInternalSoftStart, useInternalUVLO, UVLOVinStartThreshold, outputCapType,
                SoftStartTime, surfaceMountOnly, synchronousSwitchingOnly, useSheildedInductorOnly,
                1);

        }

        /// <summary>
        /// Complete constructor for the DesignInput used to set up the design parameters and selected capabilities of the design.
        /// </summary>
        public DesignInput(int numOutputs, DesignPriorities priority, ElementTypes outputCapType,
            bool useSheildedInductorOnly, bool synchronousSwitchingOnly, bool surfaceMountOnly,
            bool useInternalSoftStart, double SoftStartTime, bool useInternalUVLO,
            double MaxHeight, double FrequencySwitching, ControllerApplicationTypes ApplicationType,
            double UVLOVinStartThreshold, int numberOfPhases)
        {
            SetDesignInputProperties(numOutputs, ApplicationType, priority, FrequencySwitching, MaxHeight,
                useInternalSoftStart, useInternalUVLO, UVLOVinStartThreshold, outputCapType,
                SoftStartTime, surfaceMountOnly, synchronousSwitchingOnly, useSheildedInductorOnly,
                numberOfPhases);

        }


        private void SetDesignInputProperties(int numOutputs, ControllerApplicationTypes ApplicationType, DesignPriorities priority, double FrequencySwitching,
            double MaxHeight, bool useInternalSoftStart, bool useInternalUVLO,
            double UVLOVinStartThreshold, ElementTypes outputCapType, double SoftStartTime, bool surfaceMountOnly,
            bool synchronousSwitchingOnly, bool useSheildedInductorOnly, int numberOfPhases)
        {
            // A count of zero or less leaves both the count and the channel array unset. Any later
            // GetChannel, SetChannel or Clone on this object then sees a zero count and a null
            // array.
            if (numOutputs > 0)
            {
                this._numberOfOutputs = numOutputs;
                _channels = new DesignInputChannel[_numberOfOutputs];

            }

            this._ControllerApplicationType = ApplicationType;
            this._DesignPriority = priority;
            this._freqSwitching = (int)FrequencySwitching;

            // Heights from 1 to 999 mils are kept. Anything else falls back to 300 mils, which is
            // 0.3 inches.
            if (MaxHeight > 0 & MaxHeight < 1000)
            {
                this._heightMax = (int)MaxHeight;
            }
            else
            {
                this._heightMax = 300;
            }

            this._InternalSoftStart = useInternalSoftStart;
            this._InternalUVLO = useInternalUVLO;
            this._UVLOVinStartThreshold = UVLOVinStartThreshold;
            this._outputCapTypes = outputCapType;

            // Times strictly between 0 and 1 second are kept. Anything else, including exactly 1,
            // falls back to 0.010 seconds, which is 10 ms.
            if (SoftStartTime > 0 & SoftStartTime < 1)
            {
                this._softStartTime = SoftStartTime;
            }
            else
            {
                this._softStartTime = 0.010;
            }

            this._SurfaceMountOnly = surfaceMountOnly;
            this._SynchronousSwitchingOnly = synchronousSwitchingOnly;
            this._UseSheildedInductorOnly = useSheildedInductorOnly;
            // The phase count is stored as given, with no range check. The device limit is checked
            // later, at design time.
            this.NumberOfPhases = numberOfPhases;
        

        }



        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Makes a deep copy for the channel array so that overriding a channel on the copy
            // leaves the original untouched.
            DesignInput obj = (DesignInput)this.MemberwiseClone();
            if (_channels != null)
            {
                obj._channels = new DesignInputChannel[_channels.Length];
                for (int i = 0; i < _channels.Length; i++)
                {
                    if (_channels[i] != null)
                        obj._channels[i] = (DesignInputChannel)_channels[i].Clone();
                }
            }
            return obj;
        }

        #endregion
    }

    /// <summary>
    /// A channel for a device at design time.
    /// </summary>
    [Serializable]
    public class DesignInputChannel : ICloneable
    {

        #region Private Variables

        /// <summary>
        /// _vout
        /// </summary>
        private double _vout;
        /// <summary>
        /// _vinMin
        /// </summary>
        private double _vinMin;
        /// <summary>
        /// _vinMax
        /// </summary>
        private double _vinMax;
        /// <summary>
        /// _ioutMax
        /// </summary>
        private double _ioutMax;
        /// <summary>
        /// _ioutMin
        /// </summary>
        private double _ioutMin;
        /// <summary>
        /// _ioutCurrentLimit
        /// </summary>
        private double _ioutCurrentLimit;
        /// <summary>
        /// _voRipple
        /// </summary>
        private double _voRipple;
        /// <summary>
        /// _vinRipple
        /// </summary>
        private double _vinRipple;
        /// <summary>
        /// _worstCaseTransientStep
        /// </summary>
        private int _worstCaseTransientStep;
        /// <summary>
        /// _transientStepVoltageMax
        /// </summary>
        private int _transientStepVoltageMax;
        /// <summary>
        /// _gainMarginMin
        /// </summary>
        private int _gainMarginMin;
        /// <summary>
        /// _phaseMarginMin
        /// </summary>
        private int _phaseMarginMin;
        /// <summary>
        /// _dcmThreshold
        /// </summary>
        private double _dcmThreshold;
        #endregion

        #region Properties

        /// <summary>
        /// Output voltage for the SMPS output in volts
        /// </summary>
        public double Vout
        {
            get
            {
                return _vout;
            }
            set { _vout = value; }
        }

        /// <summary>
        /// Override the Vout setting that was previously set using Vout.  This is useful for 
        /// designs which are using the TPS2410x design module which allows Vout to be sensed.
        /// Note you're disresponsible for knowing what you're doing here
        /// </summary>
        /// <param name="Vout"></param>
        public void OverridedVout(double Vout)
        {
           // No range check is done here. Unlike the constructor, this stores a zero or a negative
           // value as given.
           this._vout  = Vout;
        }


        /// <summary>
        /// The minimum input voltage for the input in volts
        /// </summary>
        public double VinMin
        {
            get
            {
                return _vinMin;
            }
            
        }

        /// <summary>
        /// Override the Vin min setting that was previously set using VinMin in the constructor.  This is useful for 
        /// designs which are using the TPS2410x design module which allows VinMin to be sensed.
        /// Note you're disresponsible for knowing what you're doing here
        /// </summary>
        /// <param name="VinMin"></param>
        public void OverrideVinMin(double VinMin)
        {
            // No range check is done, so the minimum can end up above VinMax.
            this._vinMin = VinMin;
        }

        /// <summary>
        /// Maximum input voltage for the input in volts
        /// </summary>
        public double VinMax
        {
            get
            {
                return _vinMax;
            }
           
        }

        /// <summary>
        /// Override the Vin Max setting that was previously set using VinMax in the constructor.  This is useful for 
        /// designs which are using the TPS2410x design module which allows VinMax to be sensed.
        /// Note you're disresponsible for knowing what you're doing here
        /// </summary>
        /// <param name="VinMax"></param>
        public void OverrideVinMax(double VinMax)
        {
            // No range check is done, so the maximum can end up below VinMin.
            this._vinMax = VinMax;
        }

        /// <summary>
        /// Maximum output current of the SMPS in amps
        /// </summary>
        public double IoutMax
        {
            get
            {
                return _ioutMax;
            }
           
        }

        /// <summary>
        /// Override the IoutMax setting that was previously set using IoutMax in the constructor.  This is useful for 
        /// designs which are using the TPS2410x design module which allows Iout Max to be sensed.
        /// </summary>
        /// <param name="IoutMax"></param>
        public void OverrideIoutMax(double IoutMax)
        {
            // No range check is done, so the maximum can end up below IoutMin.
            this._ioutMax = IoutMax;
        }

        /// <summary>
        /// Minimum output current the design must operate at in amps default is 0A.
        /// </summary>
        public double IoutMin
        {
            get
            {
                return _ioutMin;
            }
           
        }

        /// <summary>
        /// Override the Iout Min setting that was previously set using IoutMin in the constructor.  This is useful for 
        /// designs which are using the TPS2410x design module which allows Iout Min to be sensed.
        /// Note you're disresponsible for knowing what you're doing here
        /// </summary>
        /// <param name="IoutMin"></param>
        public void OverrideIoutMin(double IoutMin)
        {
            // No range check is done, so a negative value is stored as given.
            this._ioutMin = IoutMin;
        }

        /// <summary>
        /// Current that the device limits the output to for short circuit overload protection.
        /// Units are in amps
        /// </summary>
        public double IoutCurrentLimit
        {
            get
            {
                return _ioutCurrentLimit;
            }
            set
            {
                // A negative value is ignored, and the earlier limit stays. Zero is accepted.
                if (value >= 0)
                    this._ioutCurrentLimit = value;
            }
        }

        /// <summary>
        /// The amount of output ripple allowed in volts
        /// </summary>
        public double VoRipple
        {
            get
            {
                return _voRipple;
            }
            set
            {
                // A negative value is ignored, and the earlier ripple stays. Zero is accepted.
                if (value >= 0)
                    this._voRipple = value;
            }
        }

        /// <summary>
        /// The maximum amount of input ripple allowed in volts
        /// </summary>
        public double VinRipple
        {
            get
            {
                return _vinRipple;
            }
            set
            {
                // A negative value is ignored, and the earlier ripple stays. Zero is accepted.
                if (value >= 0)
                    this._vinRipple = value;
            }
        }

        /// <summary>
        /// The transient worst case step change in iout as a percentage i.e. 50% step either
        /// positive or negative. 
        /// Values range from 10% - 90%, enter value without % eg just use 10 for 10%
        /// </summary>
        public int WorstCaseTransientStep
        {
            get
            {
                return _worstCaseTransientStep;
            }
            
        }

        /// <summary>
        /// The transient worst case output deviation in % from steady state
        /// enter values without % eg just use 2 for a 2% deviation
        /// </summary>
        public int TransientStepVoltageMax
        {
            get
            {
                return _transientStepVoltageMax;
            }
            
        }

        /// <summary>
        /// The minimum gain margin required by the design of the converter in dB.
        /// </summary>
        public int GainMarginMin
        {
            get
            {
                return _gainMarginMin;
            }
            
        }

        /// <summary>
        /// The minimum Phase margin required by the design of the converter in degrees.
        /// </summary>
        public int PhaseMarginMin
        {
            get
            {
                return _phaseMarginMin;
            }
            
        }

        /// <summary>
        /// The percentage of full load that the output current can go to before coming out of DCM mode.
        /// THis value needs to be entered in a decimal system eg for 10% it needs 0.1 not 10.1.
        /// </summary>
        public double DCMThreshold
        {
            get
            {
                return _dcmThreshold;
            }
            
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Complete constructor for the input channel at design time.
        /// </summary>
        public DesignInputChannel(double Vout, double VinMin, double VinMax, double IoutMax,
            double IoutMin, double IoutCurrentLimit, double VoRipple, double VinRipple, 
            double WorstCaseTransientStep, double TransientStepVoltageMax, double GainMarginMin, double PhaseMarginMin,
            double DCMThreshold = 0)
        {
            // Each value is clamped the same way: if it is not above zero, it is stored as 0. For
            // example, a VinMin of -3 becomes 0, and 0.1 stays 0.1.
            if (DCMThreshold > 0)
                this._dcmThreshold = DCMThreshold;
            else
                this._dcmThreshold = 0;

            if (GainMarginMin > 0)
                this._gainMarginMin = (int)GainMarginMin;
            else
                this._gainMarginMin = 0;

            if (IoutCurrentLimit > 0)
                this._ioutCurrentLimit = IoutCurrentLimit;
            else
                this._ioutCurrentLimit = 0;

            if (IoutMax > 0)
                this._ioutMax = IoutMax;
            else
                this._ioutMax = 0;

            if (IoutMin > 0)
                this._ioutMin = IoutMin;
            else
                this._ioutMin = 0;

            if (PhaseMarginMin > 0)
                this._phaseMarginMin = (int)PhaseMarginMin;
            else
                this._phaseMarginMin = 0;

            if (TransientStepVoltageMax > 0)
                this._transientStepVoltageMax = (int)TransientStepVoltageMax;
            else
                this._transientStepVoltageMax = 0;

            if (VinMax > 0)
                this._vinMax = VinMax;
            else
                this._vinMax = 0;

            if (VinMin > 0)
                this._vinMin = VinMin;
            else
                this._vinMin = 0;

            if (VinRipple > 0)
                this._vinRipple = VinRipple;
            else
                this._vinRipple = 0;

            if (VoRipple > 0)
                this._voRipple = VoRipple;
            else
                this._voRipple = 0;

            if (Vout > 0)
                this._vout = Vout;
            else
                this._vout = 0;

            // Only steps from 10 to 90 percent are kept, and anything else becomes 10. For
            // example, 5 becomes 10, 50 stays 50, and 95 becomes 10.
            if (WorstCaseTransientStep >= 10 & WorstCaseTransientStep <= 90)
                this._worstCaseTransientStep = (int)WorstCaseTransientStep;
            else
                this._worstCaseTransientStep = 10;

        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // All fields are value types, so a memberwise copy is fully independent.
            return this.MemberwiseClone();
        }

        #endregion
    }

    #endregion
}
