using System;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Calculator class supporting TPS54331 + TPS54332
    /// This device is based on the TPS54332
    /// </summary>
    public class GainPhaseCalculatorTPS54332 : GainPhaseCalculatorTPS54331
    {
        /// <summary>
        /// This function is set specific parameters based on Type2, 3 or 3p0 compensation types
        /// </summary>
        public override void SetSpecificParameters()
        {
            //Slope Compensation

            Slopestart = 0.1;

            Ri = 0.11;

            #region 3.0 Type amplifier

            // Error Amplifier Gma (G mega "a" (amplifier) = error amplifier transconductance)
            Gma = ((Design.AmplifierTransAmp) _errorAmplifier).Gm;
            // dc gain of error amplifier
            Aol = _errorAmplifier.gainDcVoltsPerVolt;

            // bandwidth of error amplifier
            Bw = _errorAmplifier.freqBandwidth;

            // initialize Vramp
            Vramp = 1.0f;

            // The output resistance and capacitance are derived from the amplifier figures. Roc =
            // Aol/Gm, and Coc puts a pole at Bw; for example, Gm = 1e-4 and Bw = 1e6 give Coc of
            // about 15.9 pF.
            Roc = Aol / Gma;

            Coc = Gma / (2.0 * Math.PI * Bw);

            #endregion

            #region Common Properties for both Type2, 3 and 3p0
            // These calls run in order because later helpers read the fields set by earlier ones.
            _wo = wo_Calculate();
            _Zesr = zesr_Calculate(_capacitor.Value, _capacitor.MaxESR);
            _Q = Q_Calculate();
            _Gv = Gv_Calculate();
            _K = K_Calculate();
            _Ddcm = Ddcm_Calculate();
            _Hd = Hd_Calculate();
            _a1 = a1_Calculate();
            _a2 = a2_Calculate();

            // Extra Bits
            Duty = (voltsOut + currentOut * _inductor.DCR + _voltageDropDiode) / (
                voltsIn  - currentOut * _resistanceFETtop + _voltageDropDiode);
            // sn at duty high
            Sn = Sn_Calculate();
            // Sf at duty high
            Sf = Sf_Calculate();
            Kr = Kr_Calculate();
            Kf = Kf_Calculate();

            fc = 1.0;

            #region Type 3 Amplifier

            // if Type 3
            Wz1 = Wz1_Calculate();
            Qcm = Qcm_Calculate();

            #endregion

            #region Type 3p0 Amplifier

            // if Type 3p0
            Se = SlopeComp(Slopestart);

            #endregion

            #endregion
        }

        private double islope_3p0(double Duty)
        {
            // Slope current is applied only at duty cycles of 0.1 or more; below that it is zero.
            if (Duty >= 0.1)
            {
                return 1 / 900000.0d;
            }
            return 0;
        }

        protected override double SlopeComp(double Dstart)
        {
            #region constants

            //Slope Compensation

            double Islope = SlopeCurrent();
            // Dstart is not used here. The slope current comes from SlopeCurrent and is converted to a
            // voltage by multiplying by the sense gain Ri.
            return Islope * Ri;

            #endregion
        }
    }
}
