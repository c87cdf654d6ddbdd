/*
 * Declares rectifier RMS current calculations for one channel at maximum and minimum input
 * voltage. Each takes design inputs, design calculations and element channels.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentRectifier
{
    public interface IRMSCurrentRectifierCalculation
    {
        double CalculateRMSCurrentRectifierVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum);
        double CalculateRMSCurrentRectifierVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum);
    }
}
