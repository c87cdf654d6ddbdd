using System;
using System.Net.Mail;
using System.Linq;

using System.Windows.Forms;
using System.Windows.Resources;


using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer;
using SwitcherPro.BusinessLayer.Design;


namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Model for an internally compensated device: compensation comes from fixed pole and zero
    /// frequencies instead of external parts.
    /// </summary>
    public class GainPhaseCalculatorTPS543x : GainPhaseCalculator
    {
        /// <summary>
        /// Fixed corner frequencies in Hz. fcz10 sets the integrator gain; fcz11/12 are zeros;
        /// fcp11/12/13 are poles.
        /// </summary>
        private double _fcz10 = 2165.0;
        private double _fcz11 = 2170.0;
        private double _fcz12 = 2590.0;
        private double _fcp11 = 24000.0;
        private double _fcp12 = 54000.0;
        private double _fcp13 = 440000.0;

        public double fcz10 { get { return _fcz10; } }
        public double fcz11 { get { return _fcz11; } }
        public double fcz12 { get { return _fcz12; } }
        public double fcp11 { get { return _fcp11; } }
        public double fcp12 { get { return _fcp12; } }
        public double fcp13 { get { return _fcp13; } }

        protected override Complex Wpt(Complex s)
        {
            Complex wpt = base.Wpt(s);
            //Vsat / Vsaw = Fm...
            /*
             * wherein (from document slvt203d)
             * Fm is the “power stage transconductance gain”
             * Vsaw is the peak-to-peak amplitude of the oscillator ramp that is compared with the error amplifier output
             * Vsat is the external MOSFET’s nominal gate driving voltage
             * cs value plugged into the equation should be by design increased by 10% to account for variance in the device (like ramping up to louder levels with a dB meter in the background)
             */
            double Fm = _voltsReference / _voltsOut;
            // Scales the base power-stage response by Vref/Vout, the feedback divider ratio, for
            // this part.
            wpt = wpt * Fm;
            return wpt;
        }

        protected override OperationResult CalcAmplitudeCompensation(double freq, out double Gain)
        {
            Complex wFreq = new Complex(0.0, 1.0);
            Complex wCompGain = gcomp1(2.0 * Math.PI * freq * wFreq);
            // Returns the magnitude in dB. Example: a magnitude of 10 gives 20 dB.
            double tempGain = 20 * Math.Log10(Math.Abs(wCompGain.mag));           
            Gain = tempGain;
            return new OperationResult(true, "CalcAmplitudeCompensation Complete.");
        }
        protected override OperationResult CalcPhaseCompensation(double freq, out double Phase)
        {
            Complex wFreq = new Complex(0.0, 1.0);
            Complex wCompGain = gcomp1(2.0 * Math.PI * freq * wFreq);
            Phase = wCompGain.Angle(true, false);
            // Folds the angle by 180 degrees so the plotted phase follows the convention used for
            // the other stages.
            if (Phase > 90.0)
                Phase = Phase - 180.0;
            else
                Phase = Phase + 180;
            return new OperationResult(true, "CalcPhaseCompensation Complete.");
        }

        private Complex gcomp1(Complex s)
        {
            Complex numerator = new Complex();
            Complex denominator = new Complex();
            numerator = (1 + s / (2 * Math.PI * fcz11)) * ((1 + s / (2 * Math.PI * fcz12)));
            // The leading s makes this an integrator, which has unity gain at fcz10, before the
            // zeros and poles act.
            denominator = (s / (2.0 * Math.PI * fcz10) * (1 + (s / (2.0 * Math.PI * fcp11))) * (1 + (s / (2.0 * Math.PI * fcp12))) * (1 + (s / (2.0 * Math.PI * fcp13))));
            return numerator / denominator;
        }

        /// <summary>
        /// Copies the fixed internal corners so they can be reported. The integrator crossover is
        /// set to the fixed value 2600 Hz.
        /// </summary>
        public override OperationResult CalcPolesNZeroesInternalComponents()
        {
            _Fz1 = fcz11;
            _Fz2 = fcz12;
            _Fp1 = fcp11;
            _Fp2 = fcp12;
            _freqIntegratorPoleCrossOver = 2600.0;
            return new OperationResult(true, "Poles and zeroes calculated successfully.");
        }

        protected override OperationResult CheckPartSpecificRequirements(ref LoopDetails _Details)
        {

            // Only adds warnings and never fails; the result is always success.
            if (_Details.PhaseMargin < 60.0)	//I want at least 60 degrees for a degree of safety for internally compensated part.
            {
                _Details._DesignMessages.Add("This design has less than 60 degrees of phase margin. It's advised that you have at least 60 degrees of phase margin for a design with this device.",
                    DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.PhaseMargin, 0);
                // The Info message follows the Warning so the suggestion is shown right after the
                // problem.
                _Details._DesignMessages.Add("To achieve higher phase margin for this type of internally compensated device, it may be possible by raising your inductor or output capacitor value, which will lower the LC corner frequency.",
                    DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.PhaseMarginIntComp, 0);
            }

            return new OperationResult(true, "Success.");

        }
    }

}
