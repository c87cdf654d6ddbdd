/*
 * Declares output-capacitor RMS current calculations for one channel at minimum and maximum input
 * voltage. Each takes design inputs, design calculations, element channels and a channel number.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentOutputCapacitor
{
    public interface IRMSCurrentCapacitorOutputCalculation
    {
        double CalculateRMSCurrentCapacitorOutputVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum);
        double CalculateRMSCurrentCapacitorOutputVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum);
    }
}
