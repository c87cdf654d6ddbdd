/*
 * Gives the magnitude of the bulk capacitor's complex impedance divided by the high-frequency
 * capacitor's. It returns 0 instead of dividing when the high-frequency impedance is exactly zero.
 */
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.CurrentSharing
{
    public class DualCapacitorImpedanceRatio
    {

        public double GetImpedanceRatio(Complex bulkCapImpedance, Complex highFrequencyCapImpedance)
        {
            double impedanceRatio = 0;

            if(highFrequencyCapImpedance != new Complex(0, 0))
            {
                impedanceRatio = Complex.Abs(bulkCapImpedance / highFrequencyCapImpedance);
            }

            return impedanceRatio;
        }

    }
}
