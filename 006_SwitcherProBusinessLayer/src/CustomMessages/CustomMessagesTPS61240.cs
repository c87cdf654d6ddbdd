using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    /// <summary>
    /// This class is used for sending messages to the user to explain what is going on with a particular
    /// type of converter.  See additional comments on each class member
    /// </summary>
    public class CustomMessagesTPS61240 : CustomMessagesPfmModeBase, ICustomMessages
    {

        #region Methods

        /// <summary>
        /// This method is called to add the custom message
        /// Add the new custom message(s) to the passed _DesignMessages collection.
        /// </summary>
        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            // This flag is set only when some earlier step has already raised a duty-cycle
            // message. The replacement text below is added only in that case.
            int dutyMessageExists = 0;
            foreach (DesignMessage tmp in _DesignMessages.GetAll())
            {
                if (tmp.Category == DesignMessage.DesignMesssageCategory.DutyCycle)
                    dutyMessageExists = 1;
            }

            // Every duty-cycle message is removed, even when none existed. After this method
            // returns, at most one duty-cycle message is left, and it is the device-specific one.
            _DesignMessages.RemoveByCategory(DesignMessage.DesignMesssageCategory.DutyCycle);
            if (dutyMessageExists == 1)
                _DesignMessages.Add("The specified input voltage range exceeds the TPS61240’s capability to maintain output voltage regulation.  When the input voltage is less than the output voltage, the TPS61240 operates normally and provides a regulated output voltage.  When the input voltage range is greater than the specified output voltage, the TPS61240 enters 0% duty cycle operation and stops switching.  During this time, the output voltage tracks the input voltage and not be regulated",
                 DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.DutyCycle, 0);


            // This call comes after the duty-cycle rewrite, so the shared light-load notes are
            // appended last. The class lists ICustomMessages again, so interface calls reach this
            // method and not only the base one.
            base.GetCustomMessages(inputs, elChannels, channelNum, ref _DesignMessages);

        }
        #endregion
    }
}
