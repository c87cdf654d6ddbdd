/*
 * Models a flat frequency response: for any complex frequency s, it returns the real constant
 * given at construction, with zero imaginary part.
 */
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.LoopResponse.Fm
{
    public class FmFixed : LoopResponseBase
    {
        private double _fixedValue;

        protected double FixedValue
        {
            get { return _fixedValue;}
            set { _fixedValue = value;}
        }

        #region Fm Members

        public override Complex CalculateResponse(Complex s)
        {
            return new Complex(FixedValue, 0);
        }
        #endregion

        public FmFixed(double fixedValue)
        {
            FixedValue = fixedValue;
        }

    }
}
