/*
 * Adds device checks for one channel. It first checks the channel's inductor against the
 * controller's allowed inductance range, then estimates the worst-case EN pin voltage from the
 * UVLO divider and the highest input voltage, and finally appends the messages of the current-mode
 * base class.
 */
using SwitcherPro.BusinessLayer.Design;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesTPS54160 : CustomMessagesCurrentModeBase, ICustomMessages
    {
        #region ICustomMessages Members

        /// <summary>
        /// Declared new and listed with ICustomMessages again, so calls made through the interface
        /// reach this method rather than the base one; the base version still runs at the end.
        /// </summary>
        public new void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            //Validate Inductor to be in range
            Inductor inductorOfChannel = (Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);

            if (inductorOfChannel != null)
            {
                Controller con = (Controller)(elChannels.getSocketComponent(channelNum, ElementRoles.Controller));
                // Values above the maximum and below the minimum give different warnings; a value
                // inside the range, with the limits included, adds nothing.
                if (inductorOfChannel.Value > con.InductanceMax)
                {
                    _DesignMessages.Add("Inductor value is larger than specified range for this device.", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Inductor, (int)DesignMessage.MessageIds.Default);
                }
                else if (inductorOfChannel.Value < con.InductanceMin)
                {
                    _DesignMessages.Add("Inductor value is smaller than specified range for this device.", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Inductor, (int)DesignMessage.MessageIds.Default);
                }
            }
            
            //Check voltage on EN pin.
            Resistor resTopEnComp = (Resistor)elChannels.getSocketComponent(0, ElementRoles.ResistorUVLOTopDivider);
            // The divider and the input maximum both come from channel 0, whatever channelNum is.
            Resistor resBotEnComp = (Resistor)elChannels.getSocketComponent(0, ElementRoles.ResistorUVLOBotDivider);
            double resTopEn = resTopEnComp != null ? resTopEnComp.Value : double.NaN;
            double resBotEn = resBotEnComp != null ? resBotEnComp.Value : double.NaN;

            // Divider output at the highest input. For example, 100k top, 20k bottom and 36 V give
            // 36*20k/120k = 6 V, which is over 5 V and adds the note. A missing resistor makes the
            // result NaN, and the check is skipped.
            double maxVoltageEn = resBotEn *(inputs.GetChannel(0).VinMax)/(resBotEn + resTopEn);

            if (!double.IsNaN(maxVoltageEn) && maxVoltageEn > 5.0)
            {
                _DesignMessages.Add("With the calculated resistor divider on the EN pin, the voltage (on EN) is greater than the rated absolute max of 5V. Consider raising the minimum input voltage or adding zener clamp diode from EN to GND to keep voltage on from exceeding 5V. Consult datasheet for equations on calculating the resistor values.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.Resistor, (int)DesignMessage.MessageIds.Default);
            }

            base.GetCustomMessages(inputs, elChannels, channelNum, ref _DesignMessages);
        }

        #endregion
    }
}
