using System;
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency
{
    public class SwitchingFrequencyAdjustmentTPS53355 : SwitchingFrequencyAdjustmentBase, ISwitchingFrequencyAdjustment
    {
        #region ISwitchingFrequencyAdjustments Members
        /// <summary>
        /// Method will adjust the switching frequency from an open range to only a few posible 
        /// values as defined by the controller. It will modify the designSpecToUse directly. As
        /// a side effect it also modifies the designSpecDefaults.
        /// </summary>
        /// <param name="designSpecToUse">The design spec to modify. It is passed by reference</param>
        /// <param name="channelNum">The channel number the design spec belogs to.</param>
        /// <param name="designSpecDefaults">The current design spec that the UI is using</param>
        public void AdjustSwitchingFrequency(DesignInput designSpecToUse, int channelNum, DesignInput designSpecDefaults)
        {
            // This snaps the frequency down to one of the supported steps. Anything below 250000
            // passes through unchanged.
            double swFreq = designSpecToUse.FrequencySwitching;
            
            // The top step is 970000, so anything above it is clamped to 970000.
            if (swFreq >= 970000)
            {
                swFreq = 970000;
            }
            else if ((850000 <= swFreq) && (swFreq < 970000))
            {
                swFreq = 850000;
            }
            else if ((750000 <= swFreq) && (swFreq < 850000))
            {
                swFreq = 750000;
            } 
            else if ((650000 <= swFreq) && (swFreq < 750000))
            {
                swFreq = 650000;
            }
            else if ((500000 <= swFreq) && (swFreq < 650000))
            {
                swFreq = 500000;
            }
            else if ((400000 <= swFreq) && (swFreq < 500000))
            {
                swFreq = 400000;
            }
            else if ((300000 <= swFreq) && (swFreq < 400000))
            {
                swFreq = 300000;
            }
            else if ((250000 <= swFreq) && (swFreq < 300000))
            {
                swFreq = 250000;
            }
			
            // Convert.ToInt32 rounds, so a value below 250000 that has a fraction is rounded here.
            UpdateSwitchingFrequency(Convert.ToInt32(swFreq), designSpecToUse, designSpecDefaults);
        }

        #endregion
    }
}
