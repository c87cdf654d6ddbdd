using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;
using SwitcherPro.BusinessLayer;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// GainCal derived class specific for TPS40140 part (average current mode)
    /// </summary>
    public class GainPhaseCalculatorTPS40140 : GainPhaseCalculator
    {
        /// <summary>
        /// The differential sense amplifier is modelled as unity gain with a single pole at 8 MHz.
        /// </summary>
        const double A0 = 1.0; //differential amplifier gain
        const double DiffBw = 8e6; //differential amplifier Diff bandwidth
        /// <summary>
        /// Amplifier constant of X5/X7,? unspecified for this part assume 13
        /// </summary>
        public double Ac = 13;

        /// <summary>
        /// IsenseToVcntrl for X5
        /// </summary>
        public double vf2i = 0.5;

        private int nPh = 1; //nunmber of phases

        #region Public

        public GainPhaseCalculatorTPS40140()
        {
        }

        public double Rout()
        {
            return _voltsOut / _currentOut;
        }

        #endregion

        #region Private

        #region Calculate Transfer Function (Wpt) and Magnitude and Phase for PowerStage and MultiPhasePowerStage

        /// <summary>
        /// Transfer Function of Power Stage for Average Current Mode
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        override protected Complex Wpt(Complex s)
        {
            return Gvc(s) * DiffAmplifier(s);
        }

        /// <summary>
        /// Is only for dual-polarity devices (plus and minus)
        /// </summary>
        private Complex DiffAmplifier(Complex s)
        {
            double w_BW = DiffBw * 2 * Math.PI;

            // Single-pole low-pass, 1/(1 + s/wBW).
            return 1 / (1 + (s / w_BW));
        }

        /// <summary>
        /// Control Transfer Function specific for this device.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public virtual Complex Gvc(Complex s)
        {
            // Uses the phase count stored in the base class, so Gvc must run after that count is
            // set.
            nPh = _numberOfPhases;

            double X4igain = 1 / (_inductor.DCR * Ac);

            Complex X4tau = 1 / ((s * Taos()) + 1); //ignore delay term as it only fills the PiD

            // Output impedance with the capacitance divided and the ESR multiplied by the phase
            // count.
            Complex X4cVo = ((s * (_capacitor.Value / nPh) * (_capacitor.MaxESR * nPh)) + 1) * Rout() / (s * (_capacitor.Value / nPh) * (_capacitor.MaxESR * nPh + nPh * Rout()) + 1);

            Complex X5tau = new Complex();
            Complex x4del = new Complex();

            //This sums the interleaved phases.
            for (int currentPhase = 1; currentPhase <= nPh; currentPhase++)
            {
                // Each phase is delayed by an odd multiple of T/(2*nPh). For example, two phases
                // give T/4 and 3T/4.
                X5tau = (-T() * (2 * currentPhase - 1)) / (2 * nPh) * s;

                Complex phaseTerm = Complex.Exp(X5tau);

                // Each pass adds that phase's exponential, so the result is the sum over phases.
                x4del += phaseTerm;

            }

            return (X4igain * X4tau * X4cVo * x4del);
        }

        /// <summary>
        /// Returns X4TaOsR neded for X4tau
        /// </summary>
        /// <returns></returns>
        private Complex Taos()
        {

            //real part only
            Complex NumeratorLn = new Complex();
            NumeratorLn.real = (vf2i / T()) - (_voltsOut / _inductor.Value * _inductor.DCR * Ac);
            NumeratorLn.imag = 0.0;

            //real part only
            Complex DenominatorLn = new Complex();
            DenominatorLn.real = (vf2i / T()) - ((_voltsIn - _voltsOut) / _inductor.Value * _inductor.DCR * Ac) - (2.0 * _voltsOut / _inductor.Value * _inductor.DCR * Ac);
            DenominatorLn.imag = 0.0;

            // Only the real parts are set. If the ratio is not positive, the result depends on how
            // the Complex logarithm handles it.
            Complex LogExpr = Complex.Log(NumeratorLn / DenominatorLn);

            return (T() / LogExpr);

        }

        /// <summary>
        /// Returns temporal period
        /// </summary>
        /// <returns></returns>
        private double T()
        {
            // Infinite when freqSwitching is zero.
            return 1 / freqSwitching;
        }

        /// <summary>
        /// Amplitude of power stage transfer function for Average Current Mode
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="Gain"></param>
        /// <returns></returns>

        override protected OperationResult CalcAmplitudePowerStage(double freq, out double Gain)
        {
            Complex j = new Complex(0, 1);
            Complex omega = 2.0 * Math.PI * j * freq;

            double gain;
            try
            {

                Complex transferFunction = Wpt(omega);
                // A gain of zero gives negative infinity in dB rather than an exception.
                gain = 20.0 * Math.Log10(Math.Abs(transferFunction.mag));

            }
            catch (Exception)
            {
                Gain = 0;
                return new OperationResult(false, "Failed attempting to calculate gain of Power Stage");
            }

            Gain = gain;

            return new OperationResult(true, "");
        }

        /// <summary>
        /// lowest limit cannot be freq switching, filter will be attenuating the signal here
        /// instead, lowest limit should be the corner of the inductor and the cap
        /// fL = 1/(2*pi*sqrt(L*C)) where C is the sum of all caps
        /// </summary>
        /// <returns></returns>
        virtual protected double CalcLowLimitForCrossOver()
        {
            
            return 1000;
        }

        override public double CalculateGainMargin(out double phaseXoverPoint)
        {
            // since switching freq isnt valid here, use Freq Attenuation

            double HighF = freqSwitching;

            // Gain margin is searched from 1 kHz up to the switching frequency.
            return CalculateGainMargin(1000, HighF, out phaseXoverPoint);
        }



        #endregion

        #endregion
    }
}
