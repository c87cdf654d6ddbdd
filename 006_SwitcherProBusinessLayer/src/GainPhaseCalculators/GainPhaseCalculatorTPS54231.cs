/*
 * Fills the loop-model parameters inherited from the TPS54331 calculator with this device's
 * constants and error-amplifier data. It then derives the slope compensation Se from a
 * duty-dependent slope current scaled by Ri.
 */
using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    public class GainPhaseCalculatorTPS54231 : GainPhaseCalculatorTPS54331
    {
        #region Methods

        public override void SetSpecificParameters()
        {
            Slopestart = 0.1;
            Ri = 0.110;

            Gma = ((AmplifierTransAmp)_errorAmplifier).Gm;
            Aol = _errorAmplifier.gainDcVoltsPerVolt;
            Bw = _errorAmplifier.freqBandwidth;
            
            Vramp = 1;
            // Output resistance and capacitance of the transconductance amplifier: Roc = Aol/Gma
            // and Coc = Gma/(2πBw).
            Roc = Aol / Gma;
            Coc = Gma / (2 * System.Math.PI * Bw);

            _wo = wo_Calculate();
            _Zesr = zesr_Calculate(_capacitor.Value,_capacitor.MaxESR);
            _Q = Q_Calculate();
            _Gv = Gv_Calculate();
            _K = K_Calculate();
            _Ddcm = Ddcm_Calculate();
            _Hd = Hd_Calculate();
            _a1 = a1_Calculate();
            _a2 = a2_Calculate();
            // Duty must be set before SlopeComp at the end, because the slope current is chosen
            // from it.
            Duty = (voltsOut + currentOut * _inductor.DCR + _voltageDropDiode) /
                (voltsIn - currentOut * _resistanceFETtop + _voltageDropDiode);
            Sn = Sn_Calculate();
            Sf = Sf_Calculate();
            Kr = Kr_Calculate();
            Kf = Kf_Calculate();
            fc = 1;
            Wz1 = Wz1_Calculate();
            Qcm = Qcm_Calculate();
            Se = SlopeComp(Slopestart);
        }

        private double SlopeCurrent()
        {
            // Example: duty 0.3 at 500 kHz gives 1.111e-6 * 500000 * 189000 = 105000, and
            // SlopeComp multiplies this by Ri 0.110 to give Se = 11550.
            return islope_3p0(Duty) * freqSwitching * 189000;
        }

        private double islope_3p0(double Duty)
        {
            // Below 10% duty the slope current is zero, so Se is zero too.
            if (Duty >= 0.1)
                return 1.111111111111111e-6;
            else
                return 0.0;
        }

        protected override double SlopeComp(double Dstart)
        {
            double Ift = SlopeCurrent();
            return Ift * Ri;
        }

        #endregion Methods

    }
}
