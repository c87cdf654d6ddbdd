/*
 * Adds one fixed informational note about Eco-mode efficiency modelling to the design messages,
 * whatever inputs, channels or channel number are passed in.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesEcoModeBase : ICustomMessages
    {
        #region ICustomMessages Members

        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            // Filed as Info rather than Warning, under the Efficiency category, with the default
            // message id.
            _DesignMessages.Add("This device uses Eco-modeTM to enhance efficiency at lower output currents. " +
                "Switcherpro does not currently model Eco-modeTM  operation. Efficiency data is provided only for output currents above the Eco-modeTM operating threshold.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.Efficiency, (int)DesignMessage.MessageIds.Default);
        }

        #endregion
    }
}
