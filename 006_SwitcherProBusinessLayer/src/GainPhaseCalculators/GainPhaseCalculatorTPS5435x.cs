using System;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// This Class is used to calculate gain and phase compensatio for switchers:
    /// TPS54350, TPS54352, TPS54360, TPS54362, TPS54375, TPS54372, TPS54376, TPS54350, TPS54375
    /// </summary>
    public class GainPhaseCalculatorTPS5435x : GainPhaseCalculatorTPS54350 // for TPS54340, TPS54360, TPS54360A
    {
        // Properties
        #region Properties

        public double FreqInt { get { return _FreqInt; } }
        public double FreqZ1 { get { return _FreqZ1; } }
        public double FreqZ2 { get { return _FreqZ2; } }
        public double FreqP1 { get { return _FreqP1; } }
        public double FreqP2 { get { return _FreqP2; } }
        #endregion

        // Parameters
        #region locals
        private double _RF;
        private double _CF;
        private double _FreqInt = 1631;
        private double _FreqZ1 = 2587;
        private double _FreqZ2 = 4777;
        private double _FreqP1 = 87488;
        private double _FreqP2 = 115330;
        #endregion
        #region Overriden parameters used from parent
       
       


        /// <summary>
        /// The first feedback network component that's connected between 
        /// output of the switching node and feedback to the reference amplifier
        /// </summary>
        public override double R1 { get { return _R1; } set {  } }

        /// <summary>
        /// THe second feedback network component that's connected between feedback node and ground
        /// </summary>
        public override double R2 { get { return _R2; } set { } }

        /// <summary>
        /// Phase Compensator Additional part of network between feedback and output with the first capacitor
        /// </summary>
        public override double R3 { get { return _R3; } set { } }

        /// <summary>
        /// Phase Compensator Additional part of network between feedback and output with the second capacitor 
        /// </summary>
        public override double R5 { get { return _R5; } set { } }


        /// <summary>
        /// Phase Compensator Additional part of network between feedback and output with the third capacitor
        /// </summary>
        public override double C7 { get { return _C7; } set { } }

        /// <summary>
        /// Phase Compensator Additional part of network between feedback and output with the fourth capacitor
        /// </summary>
        public override double C8 { get { return _C8; } set { } }

        /// <summary>
        /// Phase Compensator Additional part of network between feedback and output with the fifth capacitor
        /// </summary>
        public override double C6 { get { return _C6; } set { } }
        #endregion

        #region Constructor
        public GainPhaseCalculatorTPS5435x()
        {
            // These are fixed values for the internal compensation network. Their setters are
            // empty, so values assigned from outside are ignored.
            _R3 = 2.27 * Math.Pow(10, 6);
            _R5 = 208e3;
            _C6 = 27.1 * Math.Pow(10, -12);
            _C8 = 8.75 * Math.Pow(10, -12);

            // RF and CF form an output RC filter that follows the error amplifier; gcomp1 applies
            // it as the divider W_CF/(RF+W_CF).
            _RF = 2.3 * Math.Pow(10, 6);
            _CF = 0.6 * Math.Pow(10, -12);
        }
        #endregion


        #region Compensation
        // compensation stage

        // Double implementation of GE object
        protected override Design.OperationResult CalcAmplitudeCompensation(double freq, out double Gain)
        {


            // The amplitude is computed with -j. This gives the same magnitude as +j for a
            // real-coefficient network; only the phase calculation uses +j.
            Complex j = new Complex(0, (-1.0d));
            Complex s = 2 * Math.PI * j * freq;
            Complex gc1;
            double GainTemp;


            // calculate AmplitudeCompensation using gcomp1
            gc1 = gcomp1(s);

            // get double version of AmplitudeCompensation in volts/volt
            GainTemp = 20 * Math.Log10(Math.Abs(gc1.mag));

            Gain = GainTemp;
            return new Design.OperationResult(true, "CalcAmplitudeCompensation Complete.");
        }
        // Double implementation of Phase Object
        protected override Design.OperationResult CalcPhaseCompensation(double freq, out double Phase)
        {

            Complex j = new Complex(0, 1);
            Complex s = 2 * Math.PI * j * freq;
            Complex gc1;


            // calculate Phase using gcomp1
            gc1 = gcomp1(s);


            // get double version of Phase
            Phase = gc1.Angle(true, false);

            return new Design.OperationResult(true, "CalcPhaseCompensation Complete.");
        }

        // implementation of model for TPS54350 stage "GCOMP1"
        private Complex gcomp1(Complex s)
        {

            Complex EK = new Complex();
            Complex F = new Complex();
            Complex FSum = new Complex();
            Complex errorAmp = new Complex();

            //Algebra simplification
            EK = 1 / (s * C6) + R3;
            F = (1 / (s * C8) + R5) * R1;
            FSum = 1 / (s * C8) + R5 + R1;


            Complex WERRORAMP = WerrorAmp(s);
            Complex WLOOP = new Complex();


            // The error-amplifier output is the inverting divider ratio multiplied by the
            // amplifier response. WLOOP adds 1 plus the loop gain to close the local feedback.
            errorAmp = -1 * EK / (EK + F / FSum) * WERRORAMP;


            WLOOP = F / FSum / (EK + F / FSum) * WERRORAMP + 1;

            Complex W_CF = 1 / (s * _CF);
            Complex _Z_RF = _RF + W_CF;

            return (errorAmp / WLOOP * (W_CF / _Z_RF));
        }
        #endregion



       

        /// <summary>
        /// Use to calculate the needed internal components of Type 3 compensation network needed by select 
        /// switchers. Such switchers will be updated to expose the internal parameters to the GUI for views similar
        /// to PDN.
        /// </summary>
        /// <returns></returns>
        public override Design.OperationResult CalcPolesNZeroesInternalComponents()
        {
            _Fz1 = FreqZ1;
            _Fz2 = FreqZ2;
            _Fp1 = FreqP1;
            _Fp2 = FreqP2;

            // The integrator crossover is published together with the poles and zeros, and all of
            // them come from fixed constants rather than from computed values.
            _freqIntegratorPoleCrossOver = FreqInt;
            return new Design.OperationResult(true, "Poles N Zeroes calculated successfully");
        }
    }
}
