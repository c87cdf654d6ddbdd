/*
 * Models the loop of these converters as two responses evaluated at s = j·2πf for one frequency at
 * a time. The power stage is the output filter transfer function Wpt multiplied by the fixed
 * polynomial RHPZ. The compensator gcomp1 is a product of fixed pole and zero stages and an
 * optional external feedback network built from R1, R2 and two capacitors. Each overridden Calc
 * method returns gain in dB or phase in degrees together with an OperationResult. The public
 * corner-frequency fields set in the constructor drive gcomp1 directly, and
 * CalcPolesNZeroesInternalComponents copies them into the base pole and zero values.
 */
using System;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// This Class is used to calculate gain and phase compensatio for switchers:
    /// TPS62210, TPS62230, TPS62200, TPS62203, TPS62205, TPS62207
    /// </summary>
    public class GainPhaseCalculatorTPS6220x : GainPhaseCalculator
    {
        #region Properties
        //	fcz1 is the first zero for the comp (K/s)(1+s/wz1)
        //	fcz2 is the second zero
        //	fcp0 is the pole in the denominator (1+s/wp0)
        //	fcp1 is the first pole
        //	fcp2 is the second pole
        private double _fcz1;
        private double _fcz2;
        private double _fcp0;
        private double _fcp1;
        private double _fcp2;
        private double _CapExtTop;
        private double _CapExtBottom;



        /// <summary>
        /// The gcomp1 model in this class reads the Fzero, Fpole, Fw1, Fzero2 and Fpole2 fields,
        /// not these read-only values.
        /// </summary>
        public double fcz1
        {
            get { return _fcz1; }
        }

        public double fcz2
        {
            get { return _fcz2; }
        }

        public double fcp0
        {
            get { return _fcp0; }
        }

        public double fcp1
        {
            get { return _fcp1; }
        }

        public double fcp2
        {
            get { return _fcp2; }
        }

        /// <summary>
        /// External feedback capacitors used by gcompExt; when both are left at zero the external
        /// network gives exactly unity gain at every frequency.
        /// </summary>
        public double CapExtTop
        {
            get { return _CapExtTop; }
            set { _CapExtTop = value; }
        }

        public double CapExtBottom
        {
            get { return _CapExtBottom; }
            set { _CapExtBottom = value; }
        }
        #endregion


        
        /// <summary>
        /// Corner frequencies in hertz that gcomp1 reads on every evaluation, so writing them
        /// changes the compensator response at once.
        /// </summary>
        public double Fzero;
        public double Fpole;
        public double Fw1;
        public double Fzero2;
        public double Fpole2;

        #region Constructor
        public GainPhaseCalculatorTPS6220x()
        {
            _fcz1  = 6000; 
            _fcz2  = 40000;
            _fcp0  = 6000;
            _fcp1  = 300000;
            _fcp2  = 300000;
            
            Fzero = 40000;
            Fpole = 300000;
            Fw1 = 2000;
            Fzero2 = 700000;
            Fpole2 = 400000;


            // Copies the defaults into the base pole and zero values; later edits to the public
            // fields are copied again only by CalcPolesNZeroesInternalComponents.
            Fz1 = Fzero;
            Fz2 = Fzero2;
            Fp1 = Fpole;
            Fp2 = Fpole2;

        }
        #endregion
        
        /// <returns>
        /// OperationResult as True or False without any specific failure message.
        /// </returns>
        protected override Design.OperationResult CalcAmplitudePowerStage(double freq, out double Gain)
        {


            Complex j = new Complex(0, 1);
            Complex s = 2*Math.PI*j * freq;

            
            double GainTemp;
            try
            {
                // The two factors multiply, so their dB values add: total = 20·log10|Wpt| +
                // 20·log10|RHPZ|.
                GainTemp = 20  *  Math.Log10(Math.Abs(Wpt(s).mag));
                double GainRHPZ = 20 * Math.Log10( Math.Abs(RHPZ(s).mag));
                GainTemp += GainRHPZ;
            }
            catch (Exception )
            {
                // Any exception from the model gives 0 dB and a failed result instead of
                // propagating to the caller.
                Gain = 0;
                return new Design.OperationResult(false, "Failed attempting to calculate gain of Power Stage");
            }
            Gain = GainTemp;
            return new Design.OperationResult(true, "");
        }

        protected Complex RHPZ(Complex s)
        {
            // With this constant the polynomial is 1 − s/2e6 + s²/(π²·1e12); its value is 1 at DC,
            // and because the linear coefficient is negative while the other two are positive,
            // both roots have positive real part.
            double fc_FET_Resr = Math.Pow(10, 6);

            return (1 - s / (2 * fc_FET_Resr) + s * s / (Math.PI * Math.PI * fc_FET_Resr * fc_FET_Resr));
        }

        protected override Complex Wpt(Complex  s)
        {
            Complex u1 = new Complex() ;
            Complex u2 = new Complex();
            Complex u3 = new Complex();
            Complex u4 = new Complex();

            // The output capacitors are treated as Quantity identical parts in parallel, so the
            // combined ESR is MaxESR divided by Quantity, and K is that ESR in parallel with the
            // load.
            double iCompX = _capacitor.MaxESR / _capacitor.Quantity;
            double ACR = 0.5;
            double K = iCompX * _resistanceLoad / (_resistanceLoad + iCompX);

            // At s = 0 the transfer function reduces to Rload/(Rload+ACR); for example, a 1 Ω load
            // with ACR 0.5 Ω gives 0.667, about −3.5 dB.
            u1 = new Complex(_resistanceLoad / (_resistanceLoad + iCompX), 0);
            // The ESR zero uses MaxESR·Value for one part, which equals
            // (MaxESR/Quantity)·(Value·Quantity), so the zero frequency does not depend on
            // Quantity.
            u2 = (1 + s * _capacitor.MaxESR * _capacitor.Value);
            u3 = (_resistanceLoad + ACR) / (_resistanceLoad + _capacitor.MaxESR / _capacitor.Quantity) + s * (_capacitor.Value * _capacitor.Quantity * (K + ACR) + _inductor.Value / (_resistanceLoad + _capacitor.MaxESR / _capacitor.Quantity));
            u4 = s * s * _inductor.Value * (_capacitor.Value * _capacitor.Quantity);
            
            return u1 * u2 / (u3 + u4);
        }

        protected override Design.OperationResult CalcPhasePowerStage(double freq, out double Phase)
        {
            double PhaseTemp;

            Complex j = new Complex(0, 1);
            Complex s = 2 * Math.PI * j * freq;
            try
            {
                // Angpt is scaled by 180/π into degrees so it can be added to the RHPZ angle.
                PhaseTemp = Angpt(s);
                PhaseTemp *= (180 / Math.PI);
                double PhaseRHPZ = RHPZ(s).Angle(true, false);
                // A positive RHPZ angle is moved down one full turn so it is added as a lag rather
                // than a lead.
                if (PhaseRHPZ > 0)
                {
                    PhaseRHPZ = PhaseRHPZ - 360;
                }
                PhaseTemp = PhaseTemp + PhaseRHPZ;
            }
            catch (Exception )
            {
                Phase = 0;
                return new Design.OperationResult(false, "Failed attempting to calculate Phase of Power Stage");
            }
            // The reported phase is the summed phase shifted down by a further 360°.
            Phase = PhaseTemp - 360;

            return new Design.OperationResult(true, "");
            
        }

        #region Compensation
        // compensation stage

        // Double implementation of GE object
        protected override Design.OperationResult CalcAmplitudeCompensation(double freq, out double Gain)
        {
            // initialize variables
            



            Complex j = new Complex(0, 1);
            Complex s = 2 * Math.PI * j*freq;
            Complex gc1;
            double GainTemp;


            // calculate AmplitudeCompensation using gcomp1
            gc1 = gcomp1(s);


            // get double version of AmplitudeCompensation in volts/volt
            GainTemp = 20 *  Math.Log10(Math.Abs(gc1.mag));

            Gain = GainTemp;
            return new Design.OperationResult(true, "CalcAmplitudeCompensation Complete.");
        }
        // Double implementation of Phase Object
        protected override Design.OperationResult CalcPhaseCompensation(double freq, out double Phase)
        {
            // initialize variables
            double phaseTemp;
         
         
            Complex j = new Complex(0, 1);
            Complex s = 2 * Math.PI * j*freq;
            Complex gc1;
         

            // calculate Phase using gcomp1
            gc1 = gcomp1(s);

            // get double version of Phase
            phaseTemp = gc1.Angle(true, false);
            // Shifts the compensator angle by half a turn: 120° becomes −60° and −30° becomes
            // 150°, while exactly 90° goes up to 270°.
            if (phaseTemp > 90)
            {
                phaseTemp = phaseTemp - 180;
            }
            else
            {
                phaseTemp = phaseTemp + 180;
            }

            Phase = phaseTemp ;

            return new Design.OperationResult(true, "CalcPhaseCompensation Complete.");
        }
        
        // implementation of model for TPS62210 stage "GCOMP1"
        private Complex gcomp1(Complex s)
        {
          
           // The compensator is the product of fixed stages: a gain of 10 with a zero at Fzero and
           // a pole at Fpole, an integrator with a zero at Fw1, a zero–pole pair at Fzero2 and
           // Fpole2, the external network and a pole at 1 MHz.
           Complex num = 10*(1 + s / (2 * Math.PI * Fzero)) / (1 + s / (2 * Math.PI * Fpole));
           // The magnitude of this factor grows as frequency falls below Fw1; at 200 Hz with Fw1 =
           // 2 kHz it is about 10.05, so with the gain of 10 the compensator is near 100, about 40
           // dB.
           Complex first = (1 + s / (2 * Math.PI * Fw1)) / (s / (2 * Math.PI * Fw1));
           Complex second = (1 + s / (2 * Math.PI * Fzero2)) / (1 + s / (2 * Math.PI * Fpole2));
           Complex Gcomp2 = gcompExt (s);
           Complex digit = 1 / (1 + s / (2 * Math.PI * Math.Pow(10, 6)));
           return num * first * second * Gcomp2 * digit;
        }

        private Complex gcompExt(Complex s)
        {
            Complex result;
            // With no upper feedback resistor the external network is taken as unity at every
            // frequency.
            if (_R1 == 0)
            {
                result = new Complex(1, 0);
            }
            else
            {
                // At s = 0 this is R2/(R1+R2), and the next line multiplies by (R1+R2)/R2, so the
                // external network is exactly 1 at DC and shapes the response only through the
                // capacitors.
                result = (1 + s * (CapExtTop * _R1)) / (1 + _R1 / _R2 + s * _R1 * (CapExtTop + CapExtBottom));
                result *= (R1 + R2) / R2;
            }
            return result;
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
            // Copies the current public corner frequencies into the base values and always reports
            // success.
            _Fz1 = Fzero;
            _Fz2 = Fzero2;
            _Fp1 = Fpole;
            _Fp2 = Fpole2;
            
            return new Design.OperationResult(true, "Poles N Zeroes calculated successfully");
        }
    }
   
}
