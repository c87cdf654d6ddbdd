/*
 * Declares input-capacitor RMS current calculations for one channel at minimum and maximum input
 * voltage. Each takes design inputs, design calculations, element channels and a channel number.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.RMSCurrentInputCapacitor
{
    public interface IRMSCurrentCapacitorInputCalculation
    {       
        double CalculateRMSCurrentCapacitorInputVinMin(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum);
        double CalculateRMSCurrentCapacitorInputVinMax(DesignInput inputs, DesignCalculations designCalcs, ElementChannels elChannels, int channelNum);
    }
}
