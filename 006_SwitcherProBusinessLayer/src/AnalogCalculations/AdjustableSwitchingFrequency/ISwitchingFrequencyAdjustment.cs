/*
 * Declares one operation that returns nothing and takes two DesignInput objects and a channel
 * number, so any result lands in those arguments.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency
{
    public interface ISwitchingFrequencyAdjustment
    {
        void AdjustSwitchingFrequency(DesignInput designSpecToUse, int channelNum, DesignInput designSpecDefaults);
    }
}
