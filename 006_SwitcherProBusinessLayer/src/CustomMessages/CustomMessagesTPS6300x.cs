
/*
 * Builds the design messages for one channel of this converter family. It always adds an
 * informational note, then warns when the inductor falls outside the controller's range. It raises
 * errors when output capacitance is too small for the inductor or when a non-ceramic output
 * capacitor is fitted. Components are fetched from the channel's sockets by role. The inductor
 * checks run only when an inductor is found, and the capacitor checks only when both output
 * capacitors are found.
 */
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesTPS6300x : ICustomMessages
    {

        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {

            // Added before any check, so each call produces at least this message.
            _DesignMessages.Add("This application currently does not support simulation in Power Save mode.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.GainCross, 0);

            Inductor ind = ( Inductor)elChannels.getSocketComponent(channelNum, ElementRoles.Inductor);
            Capacitor capOut1 = (Capacitor)elChannels.getSocketComponent(channelNum, ElementRoles.CapacitorOutBulk);
            Capacitor capOut2 = (Capacitor)elChannels.getSocketComponent(channelNum, ElementRoles.CapacitorOutHighFreq);
            Controller cont = (Controller)elChannels.getSocketComponent(channelNum, ElementRoles.Controller);

            if (ind != null)
            {
                // At most one of the two warnings can fire, because the maximum is tested first.
                if (ind.Value > cont.InductanceMax)
                {

                    _DesignMessages.Add("Inductor value is larger than specified range for this device.", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Inductor, 0);
                }
                else if (ind.Value < cont.InductanceMin)
                {
                    _DesignMessages.Add("Inductor value is smaller than specified range for this device.", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.Inductor, 0);
                }

            }

            if (capOut1 != null && capOut2 != null)
            {
                double _TotalCout = capOut1.Quantity * capOut1.Value + capOut2.Quantity * capOut2.Value;
                // Compares inductance times 4.5 against total capacitance; for example, 2.2e-6 H
                // requires 9.9e-6 F. With no inductor the minimum is 0, so the error cannot
                // appear.
                double _recommendedCout = ind != null ? ind.Value * 4.5 : 0;
                if (_TotalCout < _recommendedCout)
                {
                    _DesignMessages.Add("Total Capacitance must be at least 4.5x the Inductor value for this device. Minimum Capacitance is '" + Formatter.FormatCapacitorValueUserFriendly(_recommendedCout.ToString()) + "' for this Inductor.", DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.Capacitor, 0);

                }
                // Empty sockets are skipped, so an unfilled bulk or high-frequency slot does not
                // trigger the ceramic error.
                if ((!capOut2.isEmpty() && capOut2.ElementType != ElementTypes.CapCeramic)
                     || (!capOut1.isEmpty() && capOut1.ElementType != ElementTypes.CapCeramic))
                {
                    _DesignMessages.Add("This converter is only specified to operate with ceramic output caps. Please use ceramics only.",
                                                        DesignMessage.DesignMessageTypes.Error,
                                                        DesignMessage.DesignMesssageCategory.Capacitor, 0);
                }
            }


        }

    }

}
