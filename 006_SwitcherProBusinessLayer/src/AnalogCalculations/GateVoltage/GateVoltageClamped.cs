/*
 * Maps an input voltage to a gate voltage by scaling it with a multiplier, adding an offset and
 * holding the result between a low and a high limit set at construction; an input of zero or less
 * yields -1 instead.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    public class GateVoltageClamped : IGateVoltageCalculation
    {
        private double _clampedVoltageHighLimit;
        private double _clampedVoltageLowLimit;
        private double _offsetVoltageAdder;
        private double _offsetMultiplier;

        public GateVoltageClamped(double ClampedVoltageLowLimit, double ClampedVoltageHighLimit, double OffsetVoltageAdd, double OffsetMultipler)
        {
            _clampedVoltageHighLimit = ClampedVoltageHighLimit;
            _clampedVoltageLowLimit = ClampedVoltageLowLimit;
            _offsetVoltageAdder = OffsetVoltageAdd;
            _offsetMultiplier = OffsetMultipler;
        }

		public double CaclulateGateVoltage(double InputVoltage)
		{
			if (GateVoltageHelper.IsInputVoltageLessThanOrEqualZero(InputVoltage))
			{
				return -1;
			}

			else
			{
				// Example: multiplier 0.5, adder 0, limits 4 to 5 and input 12 give 6, so the high
				// check returns 5; the high limit is tested before the low one.
				double gateVoltage = (InputVoltage * _offsetMultiplier) + _offsetVoltageAdder;
				if (gateVoltage > _clampedVoltageHighLimit)
				{
					return _clampedVoltageHighLimit;
				}
				else if (gateVoltage < _clampedVoltageLowLimit)
				{
					return _clampedVoltageLowLimit;
				}
				else
				{
					return gateVoltage;
				}
			}
		} 
    }
}
