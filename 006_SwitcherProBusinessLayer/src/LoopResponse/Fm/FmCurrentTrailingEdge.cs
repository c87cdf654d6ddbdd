/*
 * Computes the modulator gain of a trailing-edge current-mode loop as the constant fs/(Se+Sn). Sn
 * is the on-time current-sense slope, and Se comes from the inherited slope-compensation formula.
 * Both constructors pass every argument to FmCurrent and then check the denominator, so
 * IsDenominatorZero and DenominatorErrorMsg describe the inputs as soon as construction ends.
 * CalculateResponse ignores s and recomputes both slopes from the base properties on every call.
 */
using System.Text;
using SwitcherPro.BusinessLayer.Mathematics;
using ValidationUtilities = SwitcherPro.BusinessLayer.LoopResponse.ValidationUtilities;

using SwitcherPro.CustomExceptions;
namespace SwitcherPro.BusinessLayer.LoopResponse.Fm
{
    /// <summary>
    /// Calculation is based on Se in quotients 1 + (Se/Sn) that FMCurrent inherits
    /// </summary>
    ///This is not used much, UcdId-2318 document is an accessable description of the math
    /// functions forms used
  public  class FmCurrentTrailingEdge : FmCurrent
    {
      #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="freqSwitching"></param>
        /// <param name="vout"></param>
        /// <param name="currentSenseResistor"></param>
        /// <param name="inductor"></param>
        public FmCurrentTrailingEdge(
            double freqSwitching, 
            double vin,
            double vout,
            double currentSenseResistor,
            double inductor,
            double dutyCycle,
            double dutySlopeCompStart,
            double slopeCompFactor): base( freqSwitching,  vin, vout, currentSenseResistor, inductor, dutyCycle, dutySlopeCompStart,slopeCompFactor)
        {            

            // Validation runs after the base constructor has finished, so DutyCycle, Vin, Inductor
            // and the other properties it reads already hold the values passed here.
            validateSn(errorMsgHeader);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="freqSwitching"></param>
        /// <param name="vout"></param>
        /// <param name="currentSenseResistor"></param>
        /// <param name="inductor"></param>
        /// <param name="valueBehavior"></param>
        /// <param name="violationBehavior"></param>
        public FmCurrentTrailingEdge(double freqSwitching, 
            double vin,
            double vout,
            double currentSenseResistor,
            double inductor ,
            double dutyCycle, 
            double dutySlopeCompStart,
             double slopeCompFactor,
            ValidationUtilities.ValueBehavior valueBehavior,
            ValidationUtilities.ViolationBehavior violationBehavior): base(freqSwitching, vin, vout, currentSenseResistor, inductor, dutyCycle, dutySlopeCompStart, slopeCompFactor, valueBehavior, violationBehavior)        
        {
            validateSn(errorMsgHeader);
        }

      #endregion

        #region Methods

        private void validateSn(string errorMsgHeader)
        {

            // The flag is cleared first so that it reports only the outcome of this check.
            IsDenominatorZero = false;

            double Se= base.Se(base.DutyCycle, 
                    base.FreqSwitching,
                    base.DutySlopeCompStart,
                    base.SlopeCompFactor,
                    base.CurrentSenseResistor);
            // Sn uses Vin-Vout, so it is negative when Vout exceeds Vin and can cancel Se. The
            // check below catches only an exact zero sum, not one that is merely tiny.
            double Sn = this.Sn(base.Vin, base.Vout, base.Inductor, base.CurrentSenseResistor);

            if (Sn + Se == 0)
            {
                IsDenominatorZero = true;
                // The message is the argument dump from ConstructorArgumentsString followed by the
                // header line. It is stored before the switch, so it is kept even when an
                // exception follows.
                StringBuilder loMsg = new StringBuilder(ConstructorArgumentsString());
                loMsg.AppendLine(errorMsgHeader);
                DenominatorErrorMsg = loMsg.ToString();
                switch (ViolationBehavior)
                {
                    case ValidationUtilities.ViolationBehavior.ThrowException:
                        throw new ValidationException(loMsg.ToString());
                    // With this behavior the object is still built, and only the flag and message
                    // record the zero denominator.
                    case SwitcherPro.BusinessLayer.LoopResponse.ValidationUtilities.ViolationBehavior.ReplaceWithSmallestOrLargestValue:
                        

                        break;
                    default:
                        // Any other ViolationBehavior value stops construction.
                        throw new UnknownEnumException("Unknown ViolationBehavior in FmCurrentTrailingEdge class. Behvavior=" + ViolationBehavior) ;
                }

            }
        }

        public override Complex CalculateResponse(Complex s)
        {
            var se = Se(DutyCycle,
                        FreqSwitching, 
                        DutySlopeCompStart,
                        SlopeCompFactor,
                        CurrentSenseResistor);

            var sn =  Sn(Vin, Vout,Inductor,CurrentSenseResistor);

            // Worked example: fs = 500 kHz, Se = 13,000 V/s and Sn = 87,000 V/s give 500000/100000
            // = 5. The flag is not consulted here, so a zero sum makes the double division yield
            // an infinite value instead of throwing.
            double f = FreqSwitching/(se + sn);

            return (new Complex(f,0));
        }

        /// <summary>
        /// Generic Sn double, used for saturation point evaluation as well as the Response method used by CriticalPointsMinMaxPostDivider
        /// </summary>
        /// <param name="vin"></param>
        /// <param name="vout"></param>
        /// <param name="inductor"></param>
        /// <param name="resistor"></param>
        /// <returns></returns>
        protected double Sn(double vin, double vout, double inductor, double resistor)
        {
            // For example, Vin = 12, Vout = 3.3, Rsense = 0.01 and L = 1e-6 give 8.7·0.01/1e-6 =
            // 87,000 V/s.
            return (vin - vout) * resistor / inductor;
        }

        #endregion
        #region Constants&Message Members
        private static string errorMsgHeader = "Invalid inputs to FMCurrentTrailingEdge constructor: ";
        #endregion
  }
}
