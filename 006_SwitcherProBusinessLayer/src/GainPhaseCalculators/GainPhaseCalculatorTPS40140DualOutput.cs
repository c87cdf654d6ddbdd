using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// GainCal derived class specific for the dual output TPS40140 configuration
    /// </summary>
    public class GainPhaseCalculatorTPS40140DualOutput : GainPhaseCalculatorTPS40140
    {
        public GainPhaseCalculatorTPS40140DualOutput()
            : base() 
        { }

        /// <summary>
        /// Overload due to different equation in the TPS53xxx
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public override Complex Gvc(Complex s)
        {

            // This replaces the interleaved-phase model entirely. It uses a single capacitor value
            // and ignores the phase count and the differential amplifier delay terms.
            Complex numerator = (s * _capacitor.Value * _capacitor.MaxESR + 1) * Rout() * _voltsIn;

            Complex denominator = vf2i * (Rout() + _capacitor.MaxESR) * _inductor.Value * _capacitor.Value * (s * s) +
                                  (vf2i * (Rout() * _capacitor.MaxESR * _capacitor.Value + _inductor.Value) + _voltsIn * _inductor.DCR * Ac * (Rout() + _capacitor.MaxESR) * _capacitor.Value) * s +
                                  _voltsIn * _inductor.DCR * Ac + vf2i * Rout();


            return numerator / denominator;

        }


    }
}
