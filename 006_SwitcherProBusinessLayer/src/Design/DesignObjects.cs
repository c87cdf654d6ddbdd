/*
 * Holds the result objects a design calculation produces: fixed-capacity point lists for
 * loop-response and efficiency curves, a set of settable loop figures, and a list of design
 * messages. Curves take points through AddGraphData until 150 are stored. They hand back freshly
 * built point objects, or null when no point was added. DesignMessages decides on each Add whether
 * a new message replaces, joins or is dropped against earlier messages of the same category and
 * channel. It can also write the list to a database table after first deleting that design's old
 * rows.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SwitcherPro.BusinessLayer.Enumerations;
namespace SwitcherPro.BusinessLayer.Design
{
    [System.Serializable]
    public class LoopResponseCurve
    {
        private LoopResponseConditions _Conditions;
        private LoopResponseChartTypes _Type;
        /// <summary>
        /// Backing store fixed at 150 slots by the constructor; only the first _NumPoints entries
        /// are filled and the rest stay null.
        /// </summary>
        private GainPhaseGraphData[] _data;
        private int _NumPoints;
        public int NumberOfPoints
        {
            get
            {
                return _NumPoints;
            }
        }
        /// <summary>
        /// Starts empty; the curve's kind and conditions are fixed here, since neither property has
        /// a setter.
        /// </summary>
        public LoopResponseCurve(LoopResponseChartTypes TypeOfCurve, LoopResponseConditions Conditions)
        {
            this._Type = TypeOfCurve;
            this._Conditions = Conditions;
            this._NumPoints = 0;
            this._data = new GainPhaseGraphData[150];
        }
        public LoopResponseConditions Conditions
        {
            get
            {
                return this._Conditions;
            }
        }
        public LoopResponseChartTypes Type
        {
            get
            {
                return this._Type;
            }
        }
        /// <summary>
        /// Builds a new array of exactly _NumPoints fresh GainPhaseGraphData objects copied field
        /// by field, so callers never get the stored point objects. An empty curve yields null
        /// rather than an empty array, so callers must test for null. Every stored point is read
        /// here, so each point passed to AddGraphData must be non-null.
        /// </summary>
        public GainPhaseGraphData[] GetGraphData()
        {
            if (_NumPoints == 0)
            {
                return null;
            }
            GainPhaseGraphData[] GPData = new GainPhaseGraphData[_NumPoints];
            for (int i = 0; i < _NumPoints; ++i)
            {
                GPData[i] = new GainPhaseGraphData(_data[i].Gain, _data[i].Phase, _data[i].Freq);
            }
            return GPData;
        }
        /// <summary>
        /// Increments the count first and then writes to index count - 1, so the first point lands
        /// in slot 0. With 150 points already held it stores nothing and returns false, which means
        /// a 151st point is silently lost unless the caller checks the result. The reference passed
        /// in is kept as is.
        /// </summary>
        public bool AddGraphData(GainPhaseGraphData PointToAdd)
        {
            if (_NumPoints < 150)
            {
                _NumPoints += 1;
                _data[_NumPoints - 1] = PointToAdd;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    /// <summary>
    /// Gain, phase and frequency for one point, set once in the constructor with no range checks.
    /// </summary>
    [System.Serializable]
    public class GainPhaseGraphData
    {
        private double _Gain;
        private double _Phase;
        private double _Freq;
        public GainPhaseGraphData(double Gain, double Phase, double Freq)
        {
            this._Gain = Gain;
            this._Phase = Phase;
            this._Freq = Freq;
        }
        public double Gain
        {
            get
            {
                return this._Gain;
            }
        }
        public double Phase
        {
            get
            {
                return this._Phase;
            }
        }
        public double Freq
        {
            get
            {
                return this._Freq;
            }
        }
    }
    /// <summary>
    /// Same 150-slot point store as LoopResponseCurve, plus public axis and peak-efficiency fields
    /// that this class neither sets nor checks.
    /// </summary>
    [System.Serializable]
    public class EfficiencyCurve
    {
        private EfficiencyGraphData[] _data;
        private int _NumPoints;
        public int NumberOfPoints
        {
            get
            {
                return _NumPoints;
            }
        }
        public double MinCurrentOnAxis;
        public double MaxCurrentOnAxis;
        public double CurrentIntervalToLabel;
        public double CurrentMajorMarkInterval;
        public double PeakEfficiency;

        public EfficiencyCurve()
        {
            this._NumPoints = 0;
            this._data = new EfficiencyGraphData[150];
        }
        /// <summary>
        /// Returns null when empty. Otherwise it rebuilds each point with the three-argument
        /// constructor, so the copies pass the 0 to 100 clamp again. A point made with the
        /// two-argument constructor comes back with PercentageForVinMin 0.
        /// </summary>
        public EfficiencyGraphData[] GetEfficiencyData()
        {
            if (_NumPoints == 0)
            {
                return null;
            }
            EfficiencyGraphData[] EfData = new EfficiencyGraphData[_NumPoints];
            for (int i = 0; i < _NumPoints; ++i)
            {
                EfData[i] = new EfficiencyGraphData(_data[i].Current, _data[i].PercentageForVinMax, _data[i].PercentageForVinMin);
            }
            return EfData;
        }
        /// <summary>
        /// Returns false once 150 points are held; otherwise stores the caller's object in the next
        /// free slot.
        /// </summary>
        public bool AddGraphData(EfficiencyGraphData PointToAdd)
        {
            if (_NumPoints < 150)
            {
                _NumPoints += 1;
                _data[_NumPoints - 1] = PointToAdd;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    /// <summary>
    /// Efficiency at one load current; the constructors keep both percentages within 0 to 100.
    /// </summary>
    [System.Serializable]
    public class EfficiencyGraphData
    {
        private double _PercentageForVinMax;
        private double _PercentageForVinMin;
        private double _Current;
        public EfficiencyGraphData(double Current, double PercentageForVinMax, double PercentageForVinMin)
        {
            this._Current = Current;
            // Out-of-range input becomes 0, not the nearest bound: 100.5 is stored as 0, while 100
            // is stored as 100. NaN fails both comparisons and also becomes 0.
            if (PercentageForVinMax >= 0.0 & PercentageForVinMax <= 100.0)
            {
                this._PercentageForVinMax = PercentageForVinMax;
            }
            else
            {
                this._PercentageForVinMax = 0.0;
            }
            if (PercentageForVinMin >= 0.0 & PercentageForVinMin <= 100.0)
            {
                this._PercentageForVinMin = PercentageForVinMin;
            }
            else
            {
                this._PercentageForVinMin = 0.0;
            }
        }
        /// <summary>
        /// Single-efficiency form: the value goes to PercentageForVinMax under the same clamp, and
        /// PercentageForVinMin keeps its default of 0.
        /// </summary>
        public EfficiencyGraphData(double current, double efficiencyPercentage)
        {
            this._Current = current;
            if (efficiencyPercentage >= 0.0 & efficiencyPercentage <= 100.0)
            {
                this._PercentageForVinMax = efficiencyPercentage;
            }
            else
            {
                this._PercentageForVinMax = 0.0;
            }
        }
        public double PercentageForVinMax
        {
            get
            {
                return this._PercentageForVinMax;
            }
        }
        public double PercentageForVinMin
        {
            get
            {
                return this._PercentageForVinMin;
            }
        }
        public double Current
        {
            get
            {
                return this._Current;
            }
        }
    }
    /// <summary>
    /// Settable figures describing a computed control loop; no property validates or derives
    /// anything.
    /// </summary>
    [System.Serializable]
    public class LoopDetails
    {
        protected bool _isStable;
        public bool isStable
        {
            get { return _isStable; }
            set { _isStable = value; }
        }
        protected double _crossOverFreq;
        public double CrossOverFreq
        {
            get { return _crossOverFreq; }
            set { _crossOverFreq = value; }
        }
        protected double _LCcornerFreq;
        public double LCcornerFreq
        {
            get { return _LCcornerFreq; }
            set { _LCcornerFreq = value; }
        }
        protected double _DominantPoleFreq;
        public double DominantPoleFreq
        {
            get { return _DominantPoleFreq; }
            set { _DominantPoleFreq = value; }
        }
        public bool CurrentMode;
        protected double _GainAtLCcornerFreq;
        public double GainAtLCcornerFreq
        {
            get { return _GainAtLCcornerFreq; }
            set { _GainAtLCcornerFreq = value; }
        }
        protected double _PhaseMargin;
        public double PhaseMargin
        {
            get { return _PhaseMargin; }
            set { _PhaseMargin = value; }
        }
        protected double _GainMargin;
        public double GainMargin
        {
            get { return _GainMargin; }
            set { _GainMargin = value; }
        }
        protected double _FreqSwitching;
        public double FreqSwitching
        {
            get { return _FreqSwitching; }
            set { _FreqSwitching = value; }
        }
        protected double _ESRzeroFreq;
        public double ESRzeroFreq
        {
            get { return _ESRzeroFreq; }
            set { _ESRzeroFreq = value; }
        }
        protected double _IntegratorFreq;
        public double IntegratorFreq
        {
            get { return _IntegratorFreq; }
            set { _IntegratorFreq = value; }
        }
        public DesignMessages _DesignMessages;
        /// <summary>
        /// Creates the message list so _DesignMessages is not null on a new instance; as a public
        /// field, callers can still replace it.
        /// </summary>
        public LoopDetails()
        {
            this._DesignMessages = new DesignMessages();
        }
    }
    [System.Serializable]
    public class MeasuredEfficiencyGraphData
    {
        public MeasuredEfficiencyGraphData()
        {
        }
    }
    [System.Serializable]
    public class DesignMessages
    {
        private List<DesignMessage> _messages;

        public DesignMessages()
        {
            this._messages = new List<DesignMessage>();
        }
        public void ClearAll()
        {
            _messages.Clear();
        }
        /// <summary>
        /// Removes only the given channel's messages and keeps every other channel's. Channel 0 is
        /// what the text overload of Add uses by default.
        /// </summary>
        public void ClearAll(int ChannelNum)
        {
            _messages.RemoveAll(DM => DM.ChannelNum == ChannelNum);
        }
        /// <summary>
        /// Null is ignored, and NRND messages are always appended, so duplicates of that category
        /// accumulate. For any other category, each earlier message with the same Category and
        /// ChannelNum is checked from the end. If one has a lower Type value than the new message,
        /// the new message is dropped and the method returns at once; otherwise that earlier
        /// message is removed. Example: stored Type value 1 and new value 2 keeps the stored one;
        /// stored 2 and new 1 or 2 replaces it.
        /// </summary>
        public void Add(DesignMessage _newMessage)
        {
            if (_newMessage != null)
            {
                if (_newMessage.Category == DesignMessage.DesignMesssageCategory.NRND)
                {
                    this._messages.Add(_newMessage);
                }
                else
                {
                    // Iterating backward keeps the indexes of entries not yet visited valid when
                    // Remove takes one out.
                    for (int i = _messages.Count - 1; i >= 0; --i)
                    {
                        DesignMessage message = _messages[i];
                        if ((message.Category == _newMessage.Category) && (message.ChannelNum == _newMessage.ChannelNum))
                        {
                            if (message.Type < _newMessage.Type)
                            {
                                return;
                            }
                            else
                            {
                                _messages.Remove(message);
                            }
                        }
                    }
                    _messages.Add(_newMessage);
                }
            }
        }
        /// <summary>
        /// Null text is ignored; otherwise the built message goes through the same replace rules as
        /// the object overload.
        /// </summary>
        public void Add(string newMessageText, DesignMessage.DesignMessageTypes newMessageType, DesignMessage.DesignMesssageCategory newMessageCategory, int ChannelNum = 0)
        {
            if (newMessageText != null)
            {
                DesignMessage DM = new DesignMessage(newMessageText, newMessageType, newMessageCategory, ChannelNum);
                this.Add(DM);
            }
        }
        /// <summary>
        /// Returns the internal list itself, not a copy, so any change the caller makes to it
        /// changes this object.
        /// </summary>
        public List<DesignMessage> GetAll()
        {
            return _messages;
        }
        public int Count()
        {
            return _messages.Count;
        }
        /// <summary>
        /// Out-of-range index yields null instead of throwing; in range, the caller gets the result
        /// of Clone rather than the stored instance.
        /// </summary>
        public DesignMessage GetMessage(int index)
        {
            if (index >= 0 && index < _messages.Count)
            {
                return _messages[index].Clone();
            }
            return null;
        }
        /// <summary>
        /// Deletes every stored row for the design ID through a new table adapter, and returns true
        /// without checking how many rows were removed.
        /// </summary>
        protected bool ClearAllDesignMessagesFromDatabase(int _DesignID)
        {
            SwitcherPro2008.DataSets.DesignMessageDataSetTableAdapters.DesignMessagesTableAdapter DMTableAdap = new SwitcherPro2008.DataSets.DesignMessageDataSetTableAdapters.DesignMessagesTableAdapter();
            DMTableAdap.DeleteDesignMessagesByDesignID(_DesignID);
            return true;
        }
        /// <summary>
        /// Stops at the first Warning; an empty list gives false.
        /// </summary>
        public bool DesignHasWarnings()
        {
            bool HasWarnings = false;
            foreach (DesignMessage DM in GetAll())
            {
                if (DM.Type == DesignMessage.DesignMessageTypes.Warning)
                {
                    HasWarnings = true;
                    break;
                }
            }
            return HasWarnings;
        }
        public bool DesignHasErrors()
        {
            bool HasErrors = false;
            foreach (DesignMessage DM in GetAll())
            {
                if (DM.Type == DesignMessage.DesignMessageTypes.Error)
                {
                    HasErrors = true;
                    break;
                }
            }
            return (HasErrors);
        }
        /// <summary>
        /// Creates its own table adapter on each call and inserts the design ID, the text and the
        /// Type value cast to byte; category and channel are not stored.
        /// </summary>
        protected void AddSingleMessageToDatabase(int _DesignID, DesignMessage DM)
        {
            SwitcherPro2008.DataSets.DesignMessageDataSetTableAdapters.DesignMessagesTableAdapter DMTableAdap = new SwitcherPro2008.DataSets.DesignMessageDataSetTableAdapters.DesignMessagesTableAdapter();
            DMTableAdap.Insert(_DesignID, DM.Text, (byte)DM.Type);
        }
        public bool SaveAllDesignMessagesToDatabase(int _DesignID)
        {
            //First clear all existing rows from database for this design
            ClearAllDesignMessagesFromDatabase(_DesignID);

            // Sorting here also reorders the in-memory list, not just the rows written. The
            // earlier delete is what makes a second save replace rows rather than duplicate them.
            SortByType();
            //Add all DesignMessages to database
            foreach (DesignMessage DM in _messages)
            {
                AddSingleMessageToDatabase(_DesignID, DM);
            }
            return true;
        }
        /// <summary>
        /// Uses List.Sort with DesignMessage's own default comparison, so the order is whatever
        /// that comparison defines, and List.Sort does not keep the order of equal elements.
        /// </summary>
        public void SortByType()
        {
            this._messages.Sort();
        }
        /// <summary>
        /// Unlike GetMessage, an index outside the list throws ArgumentOutOfRangeException from
        /// List.RemoveAt.
        /// </summary>
        public void RemoveAt(int index)
        {
            this._messages.RemoveAt(index);
        }
        /// <summary>
        /// Walks backward so RemoveAt does not shift entries not yet checked; it removes every
        /// message of that category on all channels.
        /// </summary>
        public void RemoveByCategory(DesignMessage.DesignMesssageCategory messageCategory)
        {
            for (int i = this._messages.Count - 1; i >= 0; i--)
            {
                if (this._messages[i].Category == messageCategory)
                {
                    this._messages.RemoveAt(i);
                }
            }
        }
    }
}
