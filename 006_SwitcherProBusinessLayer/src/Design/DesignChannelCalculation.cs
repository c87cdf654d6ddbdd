using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Per-channel results and the design flow status. Every field starts at zero, apart from
    /// Kfactor.
    /// </summary>
    public class DesignChannelCalculation
    {
        /// <summary>
        /// Constructor for the DesignChannelCalculation class.
        /// </summary>
        public DesignChannelCalculation()
        {
            // The default ripple factor of 0.2 applies until the UI changes it.
            Kfactor = 0.2;  // Set to default for every class created and only updated from UI when user evokes slider change
        }

        private double _IoMinVinMin;
        /// <summary>
        /// Sets or Gets the IoMinVinMin
        /// </summary>
        public double IoMinVinMin
        {
            get { return _IoMinVinMin; }
            set { _IoMinVinMin = value; }
        }

        private double _IoMinVinMax;
        /// <summary>
        /// Sets or Gets the IoMinVinMax
        /// </summary>
        public double IoMinVinMax
        {
            get { return _IoMinVinMax; }
            set { _IoMinVinMax = value; }
        }

        private double _freqCrossOverTarget;
        /// <summary>
        /// Sets or Gets the FreqCrossOverTarget
        /// </summary>
        public double FreqCrossOverTarget
        {
            get { return _freqCrossOverTarget; }
            set { _freqCrossOverTarget = value; }
        }

        private double _frequencyCrossOverCalculated;
        /// <summary>
        /// Sets or Gets the FrequencyCrossOverCalculated
        /// </summary>
        public double FrequencyCrossOverCalculated
        {
            get { return _frequencyCrossOverCalculated; }
            set { _frequencyCrossOverCalculated = value; }
        }

        private double _freqLCTarget;
        /// <summary>
        /// Sets or Gets the FreqLCTarget
        /// </summary>
        public double FreqLCTarget
        {
            get { return _freqLCTarget; }
            set { _freqLCTarget = value; }
        }

        private double _OnTime;
        /// <summary>
        /// Sets or Gets the OnTime
        /// </summary>
        public double OnTime
        {
            get { return _OnTime; }
            set { _OnTime = value; }
        }

        private double _OnTimeMin;
        /// <summary>
        /// Sets or Gets the OnTimeMin
        /// </summary>
        public double OnTimeMin
        {
            get { return _OnTimeMin; }
            set { _OnTimeMin = value; }
        }

        private double _OnTimeMax;
        /// <summary>
        /// Sets or Gets the OnTimeMax
        /// </summary>
        public double OnTimeMax
        {
            get { return _OnTimeMax; }
            set { _OnTimeMax = value; }
        }

        private double _GainMargin;
        /// <summary>
        /// Sets or Gets the GainMargin
        /// </summary>
        public double GainMargin
        {
            get { return _GainMargin; }
            set { _GainMargin = value; }
        }

        private double _PhaseMargin;
        /// <summary>
        /// Sets or Gets the PhaseMargin
        /// </summary>
        public double PhaseMargin
        {
            get { return _PhaseMargin; }
            set { _PhaseMargin = value; }
        }

        private double _Kfactor;
        /// <summary>
        /// Sets or Gets the Kfactor
        /// </summary>
        public double Kfactor
        {
            get { return _Kfactor; }
            set { _Kfactor = value; }
        }

        private bool _isDiscontinousCurrentMode;
        /// <summary>
        /// Sets or Gets the isDiscontinousCurrentMode
        /// </summary>
        public bool isDiscontinousCurrentMode
        {
            get { return _isDiscontinousCurrentMode; }
            set { _isDiscontinousCurrentMode = value; }
        }

        private double _dutyCycleMax;
        /// <summary>
        /// Sets or Gets the DutyCycleMax
        /// </summary>
        public double DutyCycleMax
        {
            get { return _dutyCycleMax; }
            set { _dutyCycleMax = value; }
        }

        private double _dutyCycleMin;
        /// <summary>
        /// Sets or Gets the DutyCycleMin
        /// </summary>
        public double DutyCycleMin
        {
            get { return _dutyCycleMin; }
            set { _dutyCycleMin = value; }
        }

        private double _dutyCycleNom;
        /// <summary>
        /// Sets or Gets the DutyCycleNom
        /// </summary>
        public double DutyCycleNom
        {
            get { return _dutyCycleNom; }
            set { _dutyCycleNom = value; }
        }

        public ControllerTopologies TopologyVinMin;
        public ControllerTopologies TopologyVinMax;

        #region Handles the flow control
        /// <summary>
        /// The status is read-only outside this class and changes only through ChangeDesignStatus.
        /// </summary>
        private DesignStatus _FlowStatus;
        /// <summary>
        /// Sets or Gets the FlowStatus
        /// </summary>
        public DesignStatus FlowStatus
        {
            get { return _FlowStatus; }
        }
        /// <summary>
        /// Public method to hangle Changing the DesignStatus.
        /// </summary>
        /// <param name="NewStatus"></param>
        public void ChangeDesignStatus(DesignStatus NewStatus)
        {
            _FlowStatus = NewStatus;
        }

        #endregion Handles the flow control
    }//DesignChannelCalculation
} //SwitcherPro.BusinessLayer.Design
