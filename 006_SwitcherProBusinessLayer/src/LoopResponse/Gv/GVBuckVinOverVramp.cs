/*
 * Models a loop-response term equal to the ratio of input voltage to ramp voltage, with no
 * dependence on frequency. Both values pass through ValidationUtilities in their setters, using
 * the ViolationBehavior held by LoopResponseBase.
 */
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.LoopResponse.Gv
{
    public class GVBuckVinOverVramp : LoopResponseBase
    {
        #region PrivateProperties
        private double _Vin;
        private double _Vramp;
        #endregion PrivateProperties


        #region ProtectedProperties

        
        public double Vin
        {
            get { return _Vin; }
            set 
            {
                _Vin = ValidationUtilities.ValidateDouble(value,ValidationUtilities.ValueBehavior.MustBeGreaterThanOrEqualToZero,ViolationBehavior); 
            }
        }
        public double Vramp
        {
            get { return _Vramp; }
            set 
            {
                // Unlike Vin, zero is rejected here because Vramp is the divisor in
                // CalculateResponse.
                _Vramp = ValidationUtilities.ValidateDouble(value, ValidationUtilities.ValueBehavior.MustBeGreaterThanZero, ViolationBehavior);
            }
        }

        #endregion


        #region Interfaces Calculations

        public override Complex CalculateResponse(Complex s)
        {

            // s is ignored: Vin 12 and Vramp 1.5 give 8 + 0j at every frequency.
            return new Complex(Vin / Vramp, 0.0);

           
        }
        #endregion Interfaces


        #region ConstructorDefinitions

        public GVBuckVinOverVramp(double vin, double vramp)
        {
            Vin = vin;
            Vramp = vramp;
        }

        public GVBuckVinOverVramp(double vin, double vramp,ValidationUtilities.ViolationBehavior violationBehavior)
        {
            // Set first so that the Vin and Vramp setters validate with the requested behavior;
            // the two-argument constructor keeps the base class default.
            ViolationBehavior = violationBehavior;
            Vin = vin;
            Vramp = vramp;
        }
        #endregion ConstructorDefinitions
        
    }
}
