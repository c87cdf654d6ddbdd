using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    /// <summary>
    /// Holds the gainphase calculations for TPS62240
    /// </summary>
    public class GainPhaseCalculatorTPS62240 : GainPhaseCalculator
    {
        #region Poles n' Zeroes

        private double _fcz1, _fcz2, _fcp0, _fcp1, _fcp2;
        public double fcz1 { get { return _fcz1; } }
        public double fcz2 { get { return _fcz2; } }
        public double fcp0 { get { return _fcp0; } }
        public double fcp1 { get { return _fcp1; } }
        public double fcp2 { get { return _fcp2; } }
        #endregion Poles n' Zeroes

        /// <summary>
        /// 22 pF, used in the feedback filter pole and zero in Wpt.
        /// </summary>
        protected double _Cpar = 22.0 * Math.Pow(10, -12.0);

        /// <summary>
        /// Initializes a new instance of the <see cref="GainPhaseCalculatorTPS62240"/> class.
        /// </summary>
        public GainPhaseCalculatorTPS62240()
            : base()
        {
            // These fixed pole and zero frequencies are copied to the base fields by
            // CalcPolesNZeroesInternalComponents, so the values set here take effect.
            _fcz1 = 24868.0;
            _fcz2 = 25000.0;
            _fcp0 = 2000.0;
            _fcp1 = 1.98e6;
            _fcp2 = 1.98e6;
            Fint = 2000.0;
            CalcPolesNZeroesType3BasedOnComponents();
        }


        /// <summary>
        /// This method defines the GM function
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns>The GM value of the transfer function.</returns>
        protected Mathematics.Complex GM(Mathematics.Complex s)
        {
            double Cout = 7.0 * Math.Pow(10, -12.0);
            double resistorInline = 150.0 * Math.Pow(10, 3.0);     /*in-line resistor resistance*/
            double R6Value = 10.0 * Math.Pow(10, 3.0);
            // The factor of two scales the divider network ratio; at DC this gives 2 / (20k +
            // 150k).
            return 2.0 * ((1.0 + (s * Cout * resistorInline)) / (2.0 * R6Value + resistorInline + (s * Cout * 2.0 * R6Value * resistorInline)));
        }

        /// <summary>
        /// This method defines the Wcomp function
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns>The Wcomp complex value of the transfer function</returns>
        protected override Mathematics.Complex Wcomp(Mathematics.Complex s)
        {
            double C12 = 10.0 * Math.Pow(10, -6.0); /*C12 value*/
            double R10Value = 80.0 * Math.Pow(10, 7.0); /*R10 value*/
            double R5 = 160.0 * Math.Pow(10, 3.0);       /*R5 value*/
            double R4 = 4.0 * Math.Pow(10, -11.0);       /*R4 value*/
            double R3 = 5.0 * Math.Pow(10, -13.0);       /*R3 value*/
            double Amplifier_AVOL = 100.0 * Math.Pow(10, 3.0);  /*Amplifier AVOL*/

            Mathematics.Complex W_R2R3, W_GM;
            // A fixed pole at 3 MHz, expressed in rad/s.
            Mathematics.Complex DENOM = 1.0 + (s / (3.0 * Math.Pow(10, 6.0) * 2.0 * Math.PI));

            W_R2R3 = 1.0 + C12 * R10Value * ((1.0 + (s * R4 * R5)) / (1.0 + (s * R4 * R10Value)));
            W_GM = GM(s) * Amplifier_AVOL / (1.0 + (s * R3 * R5));

            return W_R2R3 * W_GM * 1.0 / DENOM;
        }

        /// <summary>
        /// Calculates the Phase.
        /// </summary>
        /// <param name="freq">The freq.</param>
        /// <param name="Phase">The phase.</param>
        /// <returns></returns>
        protected override OperationResult CalcPhaseCompensation(Double freq, out Double Phase)
        {
            Mathematics.Complex W = new Mathematics.Complex(0, 1);
            Mathematics.Complex X = Wcomp(W * 2.0 * Math.PI * freq);
            Double phase_temp = X.Angle(true, false);
            Phase = phase_temp;

            // Folds the angle into the displayed range: values above 90 degrees are shifted down
            // by 180, and all others are shifted up by 180.
            if (Phase > 90.0)
            {
                Phase = Phase - 180;
            }
            else
            {
                Phase = Phase + 180;
            }           

            return new OperationResult(true, "CalcPhaseCompensation Complete.");
        }

        /// <summary>
        /// Calcs the poles N zeroes internal components.
        /// </summary>
        /// <returns></returns>
        public override OperationResult CalcPolesNZeroesInternalComponents()
        {
            _Fz1 = _fcz1;
            _Fz2 = _fcz2;
            _Fp1 = _fcp1;
            _Fp2 = _fcp2;

            return new OperationResult(true, "Poles N Zeroes calculated successfully");
        }

        /// <summary>
        /// Defines the Wpt
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns>returns the loadTransfer value</returns>
        protected override Mathematics.Complex Wpt(Mathematics.Complex s)
        {
            double TempCoEff = 5.0;
            Mathematics.Complex loadTransfer, Gm_filter;
            Mathematics.Complex o = 1.0 + (s * _capacitor.Value * _capacitor.MaxESR);
            Mathematics.Complex r = 1.0 + (s * _capacitor.Value * _resistanceLoad);
            Mathematics.Complex DC_Resitances = _inductor.DCR + (s * _inductor.Value) + _resistanceFETtop;
            loadTransfer = _resistanceLoad * (o / ((DC_Resitances * r) + (_resistanceLoad * o)));

            // for CAP_CERAMIC, but will always be 0
            if (_R1 != 0)
            {
                Gm_filter = (_voltsReference / _voltsOut) * ((1 + (s * _Cpar * _R2)) / (1 + (s * _Cpar * ((_R2 * _R1) / (_R1 + _R2)))));
            }
            else
            {
                // force to 1.  Otherwise and R1 could create an error in the phase.  This does not happen for normal scenarios.
                // R1 = R2 and R2 equals 22 kOhms, so basically _Gm_filter will be 1 in nominal cases.
                Mathematics.Complex Gm_filter_temp = new Mathematics.Complex();
                Gm_filter_temp.real = 1;
                Gm_filter_temp.imag = 0;
                Gm_filter = (_voltsReference / _voltsOut) * Gm_filter_temp;
            }

            return Gm_filter * TempCoEff * loadTransfer;
        }

        protected override OperationResult CalcPhasePowerStage(Double freq, out Double Phase)
        {
            Mathematics.Complex W = new Mathematics.Complex(0, -1);
            try
            {
                // The constant is 180/pi, converting radians to degrees; the sign flip and the
                // conjugate frequency (-j) set the phase direction.
                Phase = -57.29577951308232 * Angpt(2 * Math.PI * freq * W);
                Phase = Phase + 360;
            }
            catch (Exception)
            {
                Phase = 0;
                return (new OperationResult(false, "Failed attempting to calculate Phase of Power Stage"));
            }

            // Wraps the +360 offset back so the result ends up within plus or minus 180 degrees
            // for normal inputs.
            if (Phase > 180)
            {
                Phase = Phase - 360;
            }

            return new OperationResult(true, "Power Stage Phase Calculation successful");
        }

    }
}
