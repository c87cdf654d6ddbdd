/*
 * Supplies a switching-frequency adjustment that performs no work.
 */
using SwitcherPro.BusinessLayer.Design;
using MelviDor.ModelLibrary;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency
{
    public class SwitchingFrequencyAdjustmentDefault : ISwitchingFrequencyAdjustment
    {
        /// <summary>
        /// Returns at once without reading or changing either design input, for any channel number.
        /// </summary>
        public void AdjustSwitchingFrequency(DesignInput designSpecToUse, int channelNum, DesignInput designSpecDefaults)
        {

        }
    }
}
