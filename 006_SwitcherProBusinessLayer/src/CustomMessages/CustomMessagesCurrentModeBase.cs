/*
 * Checks where the current-mode dominant pole falls relative to the switching frequency, using the
 * full-load resistance Vout/IoutMax. The total derated output capacitance is the sum over the
 * bulk, high-frequency and extra bulk roles. When the pole lies above one hundredth of the
 * switching frequency, an informational capacitor message is built. It states the pole and
 * suggests the capacitance that would move the pole down to that limit.
 */
namespace SwitcherPro.BusinessLayer.CustomMessages
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.Mathematics;
    using System;

    public class CustomMessagesCurrentModeBase : ICustomMessages
    {
        /// <summary>
        /// Adds at most one message, and only when the check returns one; the caller's list is
        /// passed by ref and appended to.
        /// </summary>
        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            DesignMessage customMessage = this.GetCurrentModeInformationAboutDominantPoleFrequency(inputs, elChannels, channelNum);
           
            if (customMessage != null)
            {
                _DesignMessages.Add(customMessage);
            }
        }

        protected DesignMessage GetCurrentModeInformationAboutDominantPoleFrequency(DesignInput inputs, ElementChannels elChannels, int channelNum)
        {
            DesignInputChannel inputChannel = inputs.GetChannel(channelNum);
            // Load resistance at full output current; e.g. 3.3 V at 3 A gives 1.1 Ω.
            double Rload = inputChannel.Vout / inputChannel.IoutMax;

            Capacitor cout_Normal = (Capacitor)elChannels.getSocketComponent(channelNum, ElementRoles.CapacitorOutBulk);
            Capacitor cout_High_Freq = (Capacitor)elChannels.getSocketComponent(channelNum, ElementRoles.CapacitorOutHighFreq);
            Capacitor cout_Extra = (Capacitor)elChannels.getSocketComponent(channelNum, ElementRoles.CapacitorOutBulkExtra);

            Socket socketNormCap = elChannels.getSocket(channelNum, ElementRoles.CapacitorOutBulk);
            Socket socketHighFreqCap = elChannels.getSocket(channelNum, ElementRoles.CapacitorOutHighFreq);
            Socket socketExtraCap = elChannels.getSocket(channelNum, ElementRoles.CapacitorOutBulkExtra);

            double DeratedCapValue = 0;

            // A role with no component adds nothing; its socket's derated value is read only when
            // the component exists.
            if (cout_Normal != null)
            {
                DeratedCapValue += socketNormCap.ValueDerated * cout_Normal.Quantity;
            }

            if (cout_High_Freq != null)
            {
                DeratedCapValue += socketHighFreqCap.ValueDerated * cout_High_Freq.Quantity;
            }

            if (cout_Extra != null)
            {
                DeratedCapValue += socketExtraCap.ValueDerated * cout_Extra.Quantity;
            }

            // With no output capacitor, DeratedCapValue stays 0, and for a positive Rload the
            // division gives positive infinity, which passes the check below.
            double PlCurrentMode = 1 / (2 * Math.PI * Rload * DeratedCapValue);
            // The capacitance that places the pole exactly at fsw/100, found by solving 1/(2π·R·C)
            // = fsw/100 for C.
            double DeratedCapValueForLowerCurrentMode = 100 / (2 * Math.PI * Rload * inputs.FrequencySwitching);

            DesignMessage dMessageReturn = null;
            // E.g. 1.1 Ω, 20 µF and 500 kHz put the pole near 7.2 kHz, above the 5 kHz limit, so
            // the message suggests about 28.9 µF.
            if (PlCurrentMode > inputs.FrequencySwitching / 100)
            {
                string msg1 = string.Format("Total Derated Capacitor value {0} is small enough ", Formatter.FormatCapacitorValueUserFriendly(DeratedCapValue.ToString()));
                string msg2 = string.Format("that the dominant pole frequency {0} is within 2 decades of 1/2 the switching Frequency. ", Formatter.ConvertToUserFriendlyValue(PlCurrentMode.ToString(), ElectricalUnitTypes.Hertz));
                string msg3 = string.Format("This can be avoided by raising the total capacitor value to {0}.",Formatter.FormatCapacitorValueUserFriendly(DeratedCapValueForLowerCurrentMode.ToString()));
                string message = msg1 + msg2 + msg3;
                dMessageReturn = new DesignMessage(message, DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.Capacitor, 0);
            }
            
            return (dMessageReturn);
        } 
    }
}
