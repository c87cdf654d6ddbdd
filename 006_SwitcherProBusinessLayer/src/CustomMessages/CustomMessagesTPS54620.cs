/*
 * Adds an info message when the maximum duty cycle exceeds 0.9, shown as a percentage to two
 * decimals (0.934 becomes 93.4%), then runs the base class's message checks.
 */
using System;

using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesTPS54620 : CustomMessagesCurrentModeBase, ICustomMessages
    {
        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            double maximumDutyCycle = 0.9;
            // Reads channel 0 whatever channelNum is passed.
            if (elChannels.getCalculation(0).DutyCycleMax > maximumDutyCycle)
            {
                _DesignMessages.Add("The maximum calculated duty cycle is " + Math.Round(elChannels.getCalculation(0).DutyCycleMax * 100, 2) + "%. This device is rated up to 100% duty cycle, please refer to the data sheet for details.",
                    DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.DutyCycle, 0);
            }

            base.GetCustomMessages(inputs, elChannels, channelNum, ref _DesignMessages);
        }
    }
}
