/*
 * Linear gate-voltage estimate: non-positive input gives -1, otherwise input times the scaling
 * factor plus the offset, both fixed at construction; factor 1 with offset -0.5 turns 12 into
 * 11.5.
 */
namespace SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage
{
    public class GateVoltageLinearEstimation : IGateVoltageCalculation
    {

        private double _scalingFactor;
        private double _offSet;

        public GateVoltageLinearEstimation(double scalingFactor, double offSet)
        {
            this._scalingFactor = scalingFactor;
            this._offSet = offSet;
        }

        public double CaclulateGateVoltage(double inputVoltage)
        {
            if (GateVoltageHelper.IsInputVoltageLessThanOrEqualZero(inputVoltage))
                return -1;

            return inputVoltage * _scalingFactor + _offSet;
        }
    }
}
