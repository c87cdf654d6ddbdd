/*
 * Writes one chosen switching frequency into both the design input in use and the defaults input,
 * through the same override method on each.
 */
namespace SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency
{
    using SwitcherPro.BusinessLayer.Design;

    public abstract class SwitchingFrequencyAdjustmentBase
    {
        public void UpdateSwitchingFrequency(int switchingFreq, DesignInput designSpecToUse, DesignInput designSpecDefaults)
        {
            designSpecToUse.OverrideFrequencySwitching(switchingFreq);
            designSpecDefaults.OverrideFrequencySwitching(switchingFreq);
        }
    }   
}
