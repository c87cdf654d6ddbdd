/*
 * Abstract base for semiconductor parts that adds a channel count and six electrical and thermal
 * ratings to the common element data. Every setter ignores zero or negative input and keeps the
 * previous value, so a rating stays at its default of 0 until a positive value is assigned.
 * CompareTo acts as an equality test rather than an ordering. It returns 0 only when the base
 * element comparison matches and all seven values are exactly equal, and 1 in every other case.
 */
using System;

namespace SwitcherPro.BusinessLayer.Design
{
    public abstract class ActiveDevice : Element, IComparable
    {
        private int _NumChannels;
        private double _ReverseRecoveryCharge;
        private double _MaxPowerDissapation;
        private double _ResJunctionAmbient;
        private double _ResJunctionCase;
        private double _CurrentForward;
        private double _BreakdownVoltage;

        public int NumChannels
        {
            get { return _NumChannels; }
            set 
            {
                // A zero or negative count is dropped without an exception, so setting 3 and then
                // 0 leaves NumChannels at 3; the rating setters below follow the same rule.
                if(value > 0)
                {
                    _NumChannels = value;
                }
            }
        }

        public double ReverseRecoveryCharge
        {
            get { return _ReverseRecoveryCharge; }
            set 
            {
               if(value > 0)
                {
                    _ReverseRecoveryCharge = value;
                }
            }
        }

        public double MaxPowerDissapation
        {
            get { return _MaxPowerDissapation; }
            set 
            {
               if(value > 0)
                {
                    _MaxPowerDissapation = value;
                }
            }
        }

        public double ResJunctionAmbient
        {
            get { return _ResJunctionAmbient; }
            set 
            {
               if(value > 0)
                {
                    _ResJunctionAmbient = value;
                }
            }
        }

        public double ResJunctionCase
        {
            get { return _ResJunctionCase; }
            set 
            {
                if (value > 0)
                {
                    _ResJunctionCase = value;
                }
            }
        }

        public double CurrentForward
        {
            get { return _CurrentForward; }
            set 
            {
                if (value > 0)
                {
                    _CurrentForward = value;
                }
            }
        }

        public double BreakdownVoltage
        {
            get { return _BreakdownVoltage; }
            set 
            {
                if (value > 0)
                {
                    _BreakdownVoltage = value;
                }
            }
        }

        #region IComparable Members

        /// <summary>
        /// Never returns a negative number, so sorting with it gives no meaningful order. The
        /// doubles are compared with exact ==, so two ratings computed by different arithmetic,
        /// such as 0.1 + 0.2 and 0.3, count as different.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // Anything that is not an ActiveDevice, including null, keeps this value of 1.
            int returnvalue = 1;

            if (obj is ActiveDevice)
            {
                // The chain short-circuits on the first mismatch. The base check runs first, so
                // the shared element fields must match before any rating is looked at.
                bool allMatched = ((base.CompareTo(obj) == 0)
                    && (this.NumChannels == ((ActiveDevice)obj).NumChannels)
                    && (this.ReverseRecoveryCharge == ((ActiveDevice)obj).ReverseRecoveryCharge)
                    && (this.MaxPowerDissapation == ((ActiveDevice)obj).MaxPowerDissapation)
                    && (this.ResJunctionAmbient == ((ActiveDevice)obj).ResJunctionAmbient)
                    && (this.ResJunctionCase == ((ActiveDevice)obj).ResJunctionCase)
                    && (this.CurrentForward == ((ActiveDevice)obj).CurrentForward)
                    && (this.BreakdownVoltage == ((ActiveDevice)obj).BreakdownVoltage));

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
