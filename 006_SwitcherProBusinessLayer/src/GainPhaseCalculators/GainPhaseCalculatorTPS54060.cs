using System;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer.Design;
namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Used for TPS5406x Family of parts.  Required due to diffent gain models than TPS5416x Family, in
    /// that they limit Slope compensation gain at higher Duty cycles
    /// </summary>
    public class GainPhaseCalculatorTPS54060 : GainPhaseCalculatorTPS54160
    {

        public override void SetSpecificParameters()
        {

            //Slope compensation starts building at 10% dutycycle
            Slopestart = 0.10;

            Ri = 0.52631;

            Gma = ((AmplifierTransAmp)_errorAmplifier).Gm;
            Aol = _errorAmplifier.gainDcVoltsPerVolt;
            Bw = _errorAmplifier.freqBandwidth;
            Vramp = 1.0;
            
            Roc = Aol / Gma;
            Coc = Gma / (2.0 * Math.PI * Bw);           

            _wo = wo_Calculate();
            _Zesr = zesr_Calculate(_capacitor.Value, _capacitor.MaxESR);
            _Q = Q_Calculate();
            _Gv = Gv_Calculate();

            _K = K_Calculate();
            _Ddcm = Ddcm_Calculate();
            _Hd = Hd_Calculate();

            _a1 = a1_Calculate();
            _a2 = a2_Calculate();

            // Duty cycle including conduction losses and the diode drop. It must be set before
            // SlopeComp below, which reads it.
            Duty = (voltsOut + (currentOut * _inductor.DCR) + _voltageDropDiode) / (voltsIn - (currentOut * _resistanceFETtop) + _voltageDropDiode);
            Sn = Sn_Calculate();
            Sf = Sf_Calculate();
            Kr = Kr_Calculate();
            Kf = Kf_Calculate();
            // Roc and Coc use the Aol, Gma and Bw values just read from the amplifier, so they
            // must follow those assignments.
            fc = 1.0;

            Wz1 = Wz1_Calculate();

            Qcm = Qcm_Calculate();

            // Must run last, after Duty and the other model values are set.
            Se = SlopeComp(Slopestart);
            
        }

        /// <summary>
        /// Slope comp should be a function of duty cycle to account for 
        /// SlopeComp_Schematic_Limitation.
        /// </summary>
        /// <param name="Dstart"></param>
        /// <returns></returns>
        override protected double SlopeComp(double Dstart)
        {
            double Se = -1;
            double m2 = Ri;
            
            // Slope compensation is zero at or below the start duty. Above it, the fixed value
            // 0.805*fsw*Ri applies.
            if (Duty > Dstart)
            {
                Se = 0.805 * freqSwitching * m2;
            }
            else
            {
                Se = 0;
            }

            return Se;

        }
    }
}
