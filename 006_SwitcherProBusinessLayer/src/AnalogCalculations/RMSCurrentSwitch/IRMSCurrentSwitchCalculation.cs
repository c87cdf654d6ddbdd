/*
 * Declares switch RMS current calculations for one channel at minimum and maximum input voltage.
 * Each takes design inputs, design calculations and element channels.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentSwitch
{
    public interface IRMSCurrentSwitchCalculation
    {
        double CalculateRMSCurrentSwitchVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum);
        double CalculateRMSCurrentSwitchVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum);
    }	
}
