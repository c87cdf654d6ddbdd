/*
 * Models amplifier gain in the frequency domain. The abstract Amplifier stores a bandwidth and a
 * DC gain and delegates the actual response to the _ResponseBehavior strategy, which each concrete
 * constructor must assign before any gain method is called. The gain methods convert a frequency
 * to a complex s value and pass s, the bandwidth and the DC gain to that strategy. The decibel
 * methods wrap the result in 20·log10 of its magnitude. The op-amp subclass derives a pole
 * frequency, and the transconductance subclass takes Co, Ro and Gm from its response object, which
 * is rebuilt whenever Gm changes.
 */
using System;

namespace SwitcherPro.BusinessLayer.Design
{
    using SwitcherPro.BusinessLayer.AnalogCalculations.Amplifier;
    using SwitcherPro.BusinessLayer.Mathematics;

    /// <summary>
    /// Summary description for Amplifier
    /// </summary>
    public abstract class Amplifier : Element, IComparable
    {
        #region Fields
        /// <summary>
        /// Set only by subclass constructors and the Gm setter; the gain methods read it without a
        /// null check.
        /// </summary>
        protected IAmplifierResponse _ResponseBehavior;

        private double _gainDcVoltsPerVolt = 0.0;
        private double _freqBandwidth = 0.0;
        #endregion

        #region FieldProperties
        public double freqBandwidth
        {
            get { return this._freqBandwidth; }
            // Zero or negative bandwidth is ignored, so the value stays at its initial 0 until a
            // positive one arrives.
            set { if (value > 0)this._freqBandwidth = value; }
        }
        public double gainDcVoltsPerVolt
        {
            get { return this._gainDcVoltsPerVolt; }
            set { if (value >= 0) this._gainDcVoltsPerVolt = value; }
        }
        /// <summary>
        /// Derived from the stored volts per volt and not stored itself: 100 V/V reads as 40 dB,
        /// and a gain of 0 reads as negative infinity.
        /// </summary>
        public double gainDcDecibels
        {
            get 
            {            
                return 20 * Math.Log10(this._gainDcVoltsPerVolt);
            }
            set 
            {
                // Negative dB is rejected, so gains below 1 V/V can only be set through
                // gainDcVoltsPerVolt. For example, 40 dB is stored as 10^(40/20) = 100 V/V.
                if (value >= 0)
                    this._gainDcVoltsPerVolt = Math.Pow(10, value/20);
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Forms s as 2π times the frequency times the complex unit (0, -1) and then uses the
        /// Complex overload.
        /// </summary>
        public double GainInDB(double frequency)
        {
            //tentative hack
            Complex j = new Complex(0, -1);
            return GainInDB(2 * Math.PI * frequency * j);
        }

        public double GainInDB(Complex S)
        {
            // Takes the magnitude of the complex gain, so 10 V/V gives 20 dB.
            return 20 * Math.Log10(Math.Abs(this.GainInVoltsPerVolt(S).mag));
        }


        public Complex GainInVoltsPerVolt(double Frequency)
        {
            //tentative hack
            Complex j = new Complex(0, -1);
            return GainInVoltsPerVolt(2 * Math.PI * Frequency * j);
        }

        public Complex GainInVoltsPerVolt(Complex S)
        {
            // The response strategy receives s together with the current bandwidth and DC gain, so
            // changing either property changes later results without rebuilding the strategy.
            return this._ResponseBehavior.CalculateResponse(S, this.freqBandwidth, this.gainDcVoltsPerVolt);
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Adds bandwidth and both gain forms to the element comparison. It returns 0 only when
        /// everything matches exactly, and 1 otherwise or when obj is not an Amplifier.
        /// </summary>
        public override int CompareTo(object obj)
        {
            int returnvalue = 1;

            if (obj is Amplifier)
            {
                bool allMatched = ((base.CompareTo(obj) == 0)
                    && (this.freqBandwidth == ((Amplifier)obj).freqBandwidth)
                    && (this.gainDcDecibels == ((Amplifier)obj).gainDcDecibels)
                    && (this.gainDcVoltsPerVolt == ((Amplifier)obj).gainDcVoltsPerVolt));

                if (allMatched)
                {
                    returnvalue = 0;
                }

            }

            return returnvalue;
        }

        #endregion
    }





    public class AmplifierOpAmp : Amplifier,IComparable
    {
        #region Constructor
        /// <summary>
        /// The response object is created before the properties are set. Invalid arguments are
        /// dropped by the setters, leaving 0.
        /// </summary>
        public AmplifierOpAmp(double _freqBandWidth, double _DCgainInVperV)
        {
            this._ResponseBehavior = new AmplifierOpAmpResponse();
            this.freqBandwidth = _freqBandWidth;
            this.gainDcVoltsPerVolt = _DCgainInVperV;

        }
        #endregion

        #region Properties

        /// <summary>
        /// Bandwidth divided by DC gain: a 1,000,000 bandwidth with a gain of 100,000 gives 10. A
        /// DC gain of 0 returns 0 instead of dividing.
        /// </summary>
        public double freqPole
        {
            get
            {
                if (this.gainDcVoltsPerVolt != 0)
                {
                    return this.freqBandwidth / this.gainDcVoltsPerVolt;
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion

    }


    public class AmplifierTransAmp : Amplifier,IComparable
    {
        #region Constructor
        /// <summary>
        /// A non-positive bandwidth or gain is ignored by the setters. _GM goes straight to the new
        /// response object without the positive check that the Gm setter applies.
        /// </summary>
        public AmplifierTransAmp(double _freqBandWidth, double _DCgainInVperV, double _GM)
        {
            this.freqBandwidth = _freqBandWidth;
            this.gainDcVoltsPerVolt = _DCgainInVperV;
            this._ResponseBehavior = new AmplifierTransAmpResponse(_GM);
        }
        #endregion

        #region Properties
        public double Co
        {
            get
            {
                // The cast relies on the constructor and the Gm setter only ever storing an
                // AmplifierTransAmpResponse here.
                return ((AmplifierTransAmpResponse)this._ResponseBehavior).Co(freqBandwidth);
            }
        }

        public virtual double Ro
        {
            get
            {
                return ((AmplifierTransAmpResponse)this._ResponseBehavior).Ro(gainDcVoltsPerVolt);
            }
        }

        public double Gm
        {
            get { return ((AmplifierTransAmpResponse)this._ResponseBehavior).GM;}
            set
            {
                // Replaces the whole response object rather than updating it, so Co and Ro are
                // recomputed from the new one. A value of zero or below keeps the old object.
                if (value > 0) { this._ResponseBehavior = new AmplifierTransAmpResponse(value); }
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// base.CompareTo runs Amplifier's comparison, covering the element fields, bandwidth and
        /// gain, before Gm, Ro and Co are checked.
        /// </summary>
        public override int CompareTo(object obj)
        {
            int returnvalue = 1;

            if (obj is AmplifierTransAmp)
            {
                bool allMatched = ((base.CompareTo(obj) == 0)
                    && (this.Gm == ((AmplifierTransAmp)obj).Gm)
                    && (this.Ro == ((AmplifierTransAmp)obj).Ro)
                    && (this.Co == ((AmplifierTransAmp)obj).Co));

                if (allMatched)
                {
                    returnvalue = 0;
                }

            }

            return returnvalue;
        }

        #endregion
    }
}
