using System;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Specialises the TPS54160 calculator; only the device parameters and the slope compensation
    /// rule differ, and the base class methods use them.
    /// </summary>
    public class GainPhaseCalculatorTPS54260 : GainPhaseCalculatorTPS54160
    {
        /// <summary>
        /// Slope compensation formulas and data based on SLVA661 (for TPS54260-Q1 data sheet)
        /// Should be used instead of the 54160 for this switcher device.
        /// 
        /// Step 1.  Calculate gain.
        /// Step 2.  Calculate phase slope at f = fc
        /// Step 3.  Calculate the required compensation if k = fn/fc.
        /// </summary>
        public override void SetSpecificParameters()
        {
            Slopestart = 0.1;                                                                   // Below this, slope comp is 0. 
            Ri = 0.095;

            Gma = (_errorAmplifier as SwitcherPro.BusinessLayer.Design.AmplifierTransAmp).Gm;   // G of error amp in numeric form. 3mA/V for 54160. 
            Aol = _errorAmplifier.gainDcVoltsPerVolt;                                           // dc gain of error amp in numeric form
            Bw = _errorAmplifier.freqBandwidth;                                                 // 3 dB bandwidth of the error amp.

            Vramp = 1.0;                                                                        // Used in slope comp voltage setting formula (not used in current formulas)

            Roc = Aol / Gma;                                                                    // Step 5. Output resistance of the Gm amplifier (Table 4.)
            Coc = Gma / (2 * Math.PI * Bw);                                                     // Step 5. Output Cap of the Gm amp. Formula 14. 

            //// Steps 1. to 3. Do for TPS54260-Q1. Function calls in natural order, as opposed to compensator calculation order. 
            _wo     = wo_Calculate();
            // The zero from the output capacitor's ESR uses its maximum ESR, so the result
            // reflects the worst-case capacitor.
            _Zesr   = zesr_Calculate(_capacitor.Value, _capacitor.MaxESR);
            _Q      = Q_Calculate();
            _Gv     = Gv_Calculate();
            _K      = K_Calculate();

            _Ddcm   = Ddcm_Calculate();                                                         // Formula 1, table 1 and formula 2 (page 3). 
            _Hd     = Hd_Calculate();                                                           // Power stage response to po change in Io. Table 1 page 3.
            _a1     = a1_Calculate();                                                           // Gain. Table 2 page 4, fake formula fro table heading.
            _a2     = a2_Calculate();                                                           // Phase. ditto last comment. 

            // Duty must be set before SlopeComp, which compares it against Slopestart; with zero
            // drops, 3.3 V out from 12 V in gives 0.275.
            Duty    = (voltsOut + currentOut * _inductor.DCR + _voltageDropDiode) / (voltsIn - currentOut * _resistanceFETtop + _voltageDropDiode);    // Formula 3.

            Sn      = Sn_Calculate();
            Sf      = Sf_Calculate();
            Kr      = Kr_Calculate();
            Kf      = Kf_Calculate();

            // fc is forced to 1.0 so that Wz1_Calculate can run; Wz1 itself does not depend on fc.
            fc      = 1.0;                                                                      // Hack to satisfy aprst0 condition. Wz1 is not related to fc. See formula 21.
            Wz1     = Wz1_Calculate();
            Qcm     = Qcm_Calculate();
            // Runs last because it reads Duty and freqSwitching, both of which must already be
            // set.
            Se = SlopeComp(Slopestart);
        }

        /// <summary>
        /// Slope voltage is constant (for comp purposes), not dependent on input voltage.
        /// Step 3. in the appnote. 
        /// </summary>
        protected override double SlopeComp(double Dstart)
        {
            double se = -1.0;

            // Duty exactly equal to Dstart gets no slope compensation, because the comparison is
            // strict.
            if (Duty > Dstart)
            {
                // The ramp does not depend on input voltage; for example, 500 kHz switching with
                // Ri 0.095 gives 0.625 * 500000 * 0.095 = 29687.5.
                se = 0.625 * freqSwitching * Ri;                                                // Voltage at the CT input pin as the ramp.  formula 25 in the TPS54260-Q1 data sheet (page 16-17)?
            }
            else
            {
                se = 0.0;
            }

            return se;
        }
    }
}
