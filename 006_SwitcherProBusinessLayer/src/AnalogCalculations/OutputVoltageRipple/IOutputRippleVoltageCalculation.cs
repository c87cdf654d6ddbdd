/*
 * Declares output ripple voltage calculations for one channel at minimum and maximum input
 * voltage. Both take design inputs, design calculations and element channels.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.OutputVoltageRipple
{
    public interface IOutputRippleVoltageCalculation
    {
        double CalculateOutputRippleVoltageVinMin(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum);
        double CalculateOutputRippleVoltageVinMax(DesignInput inputs, DesignCalculations designCalc, ElementChannels elChannels, int ChannelNum);
    }
}
