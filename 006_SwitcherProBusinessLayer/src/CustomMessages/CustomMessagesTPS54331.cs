/*
 * Adds a warning for the channel when the selected inductor's value is outside the controller's
 * InductanceMin to InductanceMax range, then passes the call to the base class for its
 * current-mode messages.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesTPS54331 : CustomMessagesCurrentModeBase, ICustomMessages
    {
        #region ICustomMessages Members

        /// <summary>
        /// Because the class lists ICustomMessages again, calls made through that interface reach
        /// this method, while calls made through a CustomMessagesCurrentModeBase reference reach
        /// the base version.
        /// </summary>
        public new void GetCustomMessages(BusinessLayer.Design.DesignInput inputs, BusinessLayer.Design.ElementChannels elChannels, int channelNum, ref BusinessLayer.Design.DesignMessages _DesignMessages)
        {
            Inductor ind = (Inductor)elChannels.getSocketComponent(channelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.Inductor);

            if (ind != null)
            {
                Controller ctrlUsed = (Controller)elChannels.getSocketComponent(channelNum, SwitcherPro.BusinessLayer.Design.ElementRoles.Controller);


                // Both limits are exclusive, so a value equal to either limit adds nothing, and
                // the else-if adds at most one warning per call.
                if (ind.Value > ctrlUsed.InductanceMax)
                {
                    _DesignMessages.Add("Inductor value is larger than specified range for this device.", SwitcherPro.BusinessLayer.Design.DesignMessage.DesignMessageTypes.Warning, SwitcherPro.BusinessLayer.Design.DesignMessage.DesignMesssageCategory.Inductor, 0);
                }
                else if (ind.Value < ctrlUsed.InductanceMin)
                {
                    _DesignMessages.Add("Inductor value is smaller than specified range for this device.", SwitcherPro.BusinessLayer.Design.DesignMessage.DesignMessageTypes.Warning, SwitcherPro.BusinessLayer.Design.DesignMessage.DesignMesssageCategory.Inductor, 0);
                }
            }

            // pass call to base
            base.GetCustomMessages(inputs, elChannels, channelNum, ref _DesignMessages);
        }
        #endregion
    }
}
