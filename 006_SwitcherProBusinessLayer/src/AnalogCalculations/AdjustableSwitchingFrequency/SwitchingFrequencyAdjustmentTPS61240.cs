/*
 * Sets a channel's switching frequency from its maximum output current by a fixed straight-line
 * rule, then hands the rounded integer to the base class update along with the design and its
 * defaults.
 */
using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency
{
    public class SwitchingFrequencyAdjustmentTPS61240 : SwitchingFrequencyAdjustmentBase, ISwitchingFrequencyAdjustment
    {

        #region ISwtichingFrequencyAdjustment Members

        public void AdjustSwitchingFrequency(DesignInput designSpecToUse, int channelNum, DesignInput designSpecDefaults)
        {
            DesignInputChannel channel = designSpecToUse.GetChannel(channelNum);
            double switchingFrequency = designSpecToUse.FrequencySwitching;

            // The frequency grows by 2000000 per unit of IoutMax above a floor of 3300000. For
            // example, IoutMax 0.5 gives 2000000 × 0.5 + 3300000 = 4300000.
            switchingFrequency = 2000000 * channel.IoutMax + 3300000;

            base.UpdateSwitchingFrequency(Convert.ToInt32(switchingFrequency), designSpecToUse, designSpecDefaults);
        }

        #endregion

    }
}
