/*
 * Implements the custom-message hook as a no-op, so a design without device-specific checks can
 * use it and its message list stays unchanged.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;


namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesNotPresent : ICustomMessages
    {

        #region ICustomMessages Members

        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            // do nothing
        }

        #endregion
    }
}
