using SwitcherPro.BusinessLayer.Mathematics;
using System.Text;
using ValidationUtilities = SwitcherPro.BusinessLayer.LoopResponse.ValidationUtilities;

using SwitcherPro.CustomExceptions;

namespace SwitcherPro.BusinessLayer.LoopResponse.Fm
{
  public  class FmCurrentLeadingEdge : FmCurrent
    {


      #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="freqSwitching"></param>
        /// <param name="vout"></param>
        /// <param name="currentSenseResistor"></param>
        /// <param name="inductor"></param>
        public FmCurrentLeadingEdge(
            double freqSwitching,
            double vin,
            double vout,
            double currentSenseResistor,
            double inductor,
            double dutyCycle, 
            double dutySlopeCompStart,
            double slopeCompFactor): base(freqSwitching, vin, vout, currentSenseResistor, inductor, dutyCycle, dutySlopeCompStart,  slopeCompFactor)
        {

            // Runs after the base constructor, and follows the same reset-then-check rule as the
            // trailing-edge class.
            validateSf(errorMsgHeader);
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
        public FmCurrentLeadingEdge(double freqSwitching,
            double vin, 
            double vout,
            double currentSenseResistor,
            double inductor,
            double dutyCycle, 
            double dutySlopeCompStart, 
            double slopeCompFactor,
            ValidationUtilities.ValueBehavior valueBehavior,
            ValidationUtilities.ViolationBehavior violationBehavior): base(freqSwitching, vin, vout, currentSenseResistor, inductor,dutyCycle,dutySlopeCompStart, slopeCompFactor, valueBehavior, violationBehavior)
        {

            validateSf(errorMsgHeader);
        }


        #endregion

        #region Methods
        private void validateSf(string errorMsgHeader)
        {

              IsDenominatorZero = false;

            double Se= base.Se(base.DutyCycle, 
                    base.FreqSwitching,
                    base.DutySlopeCompStart,
                    base.SlopeCompFactor,
                    base.CurrentSenseResistor);
            double Sf = this.Sf(base.Vout, base.Inductor, base.CurrentSenseResistor);


            // Sf is the positive magnitude Vout·Rsense/L, so this sum reaches zero only when both
            // slopes are zero; only exact equality is flagged.
            if (Sf + Se == 0)
            {
                IsDenominatorZero = true;                

                StringBuilder loMsg = new StringBuilder(ConstructorArgumentsString());
                loMsg.AppendLine(errorMsgHeader);
                DenominatorErrorMsg = loMsg.ToString();
                switch (ViolationBehavior)
                {
                    case ValidationUtilities.ViolationBehavior.ThrowException:
                        throw new ValidationException(loMsg.ToString());

                    case SwitcherPro.BusinessLayer.LoopResponse.ValidationUtilities.ViolationBehavior.ReplaceWithSmallestOrLargestValue:
                        // The object is kept with IsDenominatorZero set, so callers must check it
                        // before they call CalculateResponse.
                        break;
                    default:
                        throw new UnknownEnumException("Unknown ViolationBehavior in FmCurrentLeadingEdge class. Behvavior=" + ViolationBehavior);
                }

            }
        }

        public override Complex CalculateResponse(Complex s)
        {
            var sf = Sf(Vout, Inductor, CurrentSenseResistor);

            var se = Se(DutyCycle,
                        FreqSwitching, 
                        DutySlopeCompStart,
                        SlopeCompFactor,
                        CurrentSenseResistor);

            // The terms are ordered differently from the trailing-edge class, but the result is
            // the same: fs/(Se+Sf). Sf is taken as a positive magnitude, so the gain is positive.
            double d = FreqSwitching/(se + sf);
            return (new Complex(d,0));

        }

        /// <summary>
        ///  Generic Sf double, used for saturation point evaluation as well as the Response method used by CriticalPointsMinMaxPostDivider
        /// </summary>
        /// <param name="vout"></param>
        /// <param name="inductor"></param>
        /// <param name="resistor"></param>
        /// <returns></returns>
        protected double Sf(double vout, double inductor, double resistor)
        {
            // The off-time slope magnitude is Vout·Rsense/L; for example, 3.3·0.01/1e-6 gives
            // 33,000 V/s.
            return vout * resistor / inductor;  
        }        

        #endregion

        #region Constants&Message Members
        private static string errorMsgHeader = "Invalid inputs to FMCurrentLeadingEdge constructor: ";        
        #endregion
  }
}
