using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.DiodeLoss
{
    public class DiodeLossHelper
    {
        public OperationResult CalcDiodeVoltageDrop(double CurrentThroughDiode, double JunctionTemperature, Diode diode, int NumChannels, out double VoltageDrop)
        {
            // Preset so the out value is defined even when a check below returns failure.
            VoltageDrop = diode.VoltageForward0;

            if (CurrentThroughDiode <= 0)
            {
                return new OperationResult(false, "Diode Voltage Drop Calculation Failed, no Current Through this Diode!");
            }
            if (diode.VoltageForward0 <= 0 || diode.VoltageForward <= 0)
            {
                return new OperationResult(false, "Diode Voltage Drop Calculation Failed, Forward Voltage parameter is <=0.");
            }
            if (diode.CurrentForward <= 0)
            {
                return new OperationResult(false, "Diode Voltage Drop Calculation Failed, Forward Current parameter is <=0.");
            }

            double currentThroughEachDiode = 0;
            if (NumChannels > 0)
            {
                // Current is shared evenly across parallel diodes and channels; a channel count of
                // 0 or less means a single channel.
                currentThroughEachDiode = CurrentThroughDiode / (diode.Quantity * NumChannels);
            }
            else
            {
                currentThroughEachDiode = CurrentThroughDiode / diode.Quantity;
            }
            
            // Currents up to 1% above the rating are tolerated to allow for rounding; anything
            // beyond that fails.
            if (currentThroughEachDiode > diode.CurrentForward*1.01)
            {
                return new OperationResult(false, "Diode Voltage Drop Calculation Failed, Current through the Diode is greater than the diode current rating. Increase quantity or use another diode with a larger current rating.");
            }
            if (currentThroughEachDiode > diode.CurrentForward)
            {
                //user is allowed to update and designer is supposed to be on top of the data sheet review to reflect
                //any difference, but one difference could be some present negative voltage drop factor... lets not allow it
                // but allow 1% tolerance just in case of rounding
                currentThroughEachDiode = diode.CurrentForward;
            }

            //This equation reflects VForward0 and VForward data points and a linear prorated voltage drop per
            //the current
            double vd = diode.VoltageForward0 + (diode.VoltageForward - diode.VoltageForward0) * (currentThroughEachDiode / diode.CurrentForward);

            double VconductionFactor = 0.83;
            if (JunctionTemperature <= 25)
            {
                VoltageDrop = vd;
            }
            else
            {
                //Diode Forward drop tempcoeff factor
                double FactorTempCoeff = (VconductionFactor - 1) / 100;

                //Temperature delta factor, since FactorTempCoeff is relative to a 25C reference temperature
                double DeltaTemp = JunctionTemperature - 25;

                vd = vd + vd * DeltaTemp * FactorTempCoeff;

                VoltageDrop = vd;
            }
            return new OperationResult(true, "DiodeVoltageDrop calculation success!");
        }              
    }
}
