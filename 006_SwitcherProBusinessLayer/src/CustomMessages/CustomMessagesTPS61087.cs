/*
 * Warns when the channel-0 inductor falls outside the inductance window for the two exact
 * switching frequencies 650 kHz and 1.2 MHz; any other frequency yields no message.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesTPS61087 : ICustomMessages
    {
        #region ICustomMessages Members

        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            // The inductor always comes from channel 0; with no inductor there is nothing to check.
            Inductor inductorOfChannel = (Inductor)elChannels.getSocketComponent(0, ElementRoles.Inductor);
            if (inductorOfChannel == null)
                return;
            // This is exact equality, so a frequency such as 649999 matches neither branch and is
            // not checked.
            if (inputs.FrequencySwitching == 650000) 
            {
                //Check inductor value.
                if (inductorOfChannel.Value > .000013 || inductorOfChannel.Value < .000006)
                {
                    _DesignMessages.Add("For this switching frequency the inductor value should be between 6uH and 13uH " +
                        "(according to datasheet)", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Inductor, (int)DesignMessage.MessageIds.Default);
                
                }
            
            }
            
            if (inputs.FrequencySwitching == 1200000)
            {
                //Check inductor value.
                if (inductorOfChannel.Value > .0000060 || inductorOfChannel.Value < .0000030)
                {
                    _DesignMessages.Add("For this switching frequency the inductor value should be between 3uH and 6uH " +
                        "(according to datasheet)", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Inductor, (int)DesignMessage.MessageIds.Default);

                }

            }
            
        }

        #endregion
    }
}
