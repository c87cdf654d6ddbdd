/*
 * Supplies a constant, real-valued gain term for the loop response, fixed at construction and
 * independent of frequency.
 */
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.LoopResponse.Gv
{
    public class GVFeedForward : LoopResponseBase
    {
        #region PrivateProperties
        private double _VoltageFixed;
        #endregion PrivateProperties

        #region ProtectedProperties

        protected double VoltageFixed
        {
            get { return _VoltageFixed; }
            set { _VoltageFixed = value; }
        }

        #endregion

        #region Interfaces Calculations

        public override Complex CalculateResponse(Complex s)
        {

            // s is unused, so a VoltageFixed of 0.5 returns 0.5 + 0j for every s. Unlike the Gv
            // ratio term, this value is stored without validation.
            return new Complex(VoltageFixed, 0.0);
        }
        #endregion Interfaces

        public GVFeedForward(double voltageFixed)
        {
            VoltageFixed = voltageFixed;
        }


    }
}
