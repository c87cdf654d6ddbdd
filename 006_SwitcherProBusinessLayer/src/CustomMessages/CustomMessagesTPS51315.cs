/*
 * Adds stability error messages about a channel's output capacitors to the design message list. If
 * the output caps are not all ceramic, it combines their ESRs and capacitances into a zero
 * frequency and flags it when that frequency exceeds a quarter of the switching frequency. If they
 * are all ceramic, it computes a minimum total capacitance from R1, C4, the on-time and the
 * inductance, and flags a total that does not exceed it. The public helpers read the bulk and
 * high-frequency output cap sockets and can be called on their own.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.Mathematics;


namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesTPS51315 : ICustomMessages
    {

        #region ICustomMessages Members

        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            // The non-ceramic branch checks the ESR zero, and the ceramic branch checks the
            // minimum capacitance; only one of the two checks runs.
            if (!AreAllOutputCapsCeramic(elChannels,channelNum))
            {
                double totalEsr = ReturnTotalOutputCapESR(elChannels, channelNum);
                double sumCCap = ReturnTotalOutputCapValue(elChannels, channelNum);
                // The zero frequency is 1/(2π·ESR·C): 10 mΩ with 1 mF gives about 15.9 kHz. A zero
                // ESR or zero capacitance makes this infinite, which exceeds any limit.
                double f0 = 1 / (2 * Math.PI * totalEsr * sumCCap);//fZESR
                double f_s = inputs.FrequencySwitching;

                // With 400 kHz switching the limit is 100 kHz.
                if (f0 > f_s / 4)
                {
                    Capacitor outputCapBulk = ((Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOutBulk));
                    Capacitor outputCapHighFreq = ((Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOutHighFreq));
                    // The message is added only when both cap sockets hold a component, because
                    // both RefDes values go into the text; otherwise nothing is added.
                    if ((outputCapBulk != null) && (outputCapHighFreq != null))
                    {
                        _DesignMessages.Add("f0 is exceeding 1/4 switching frequency.  For loop stability on this device," +
                            " the 0 dB frequency, f0, defined in Equation 6 of the datasheet, must be lower than 1/4 of the switching frequency." +
                            ("To fix this you must increase the amount of output capacitance and/or the ESR of the output Caps (" + outputCapHighFreq.RefDes +
                            " and " + outputCapBulk.RefDes + ")"), DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.General, 0);
                        return;
                    }
                }
            }
            else
            {
                // The component lookups in this branch read channel 0 whatever channelNum is.
                Capacitor outputCapBulk = ((Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOutBulk));
                Capacitor outputCapHighFreq = ((Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOutHighFreq));

                double t_on = ReturnTonValue(inputs, channelNum);

                Inductor Lout = (Inductor)elChannels.getSocketComponent(0, ElementRoles.Inductor);

                double sumCCap = ReturnTotalOutputCapValue(elChannels, channelNum);
                Resistor R1 = (Resistor)elChannels.getSocketComponent(0, ElementRoles.ResistorTh1);
                Capacitor C4 = (Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOvth1);
                // Without R1 or C4 the needed capacitance can't be computed, so an error is added
                // instead. The RefDes shown is the bulk cap's, or the high-frequency cap's when
                // there is no bulk cap.
                if ((R1 == null) || (C4 == null))
                {
                    _DesignMessages.Add("Output Capacitance is too small. Increase the value for " + (outputCapBulk ?? outputCapHighFreq).RefDes, DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.Capacitor, 0);
                    return;
                }
                double r1Value = R1.Value;
                double c4Value = C4.Value;
                // Need = R1·C4·t_on/(2·L). For example, 10 kΩ, 1 nF, 1 µs and 1 µH give 5 µF.
                double sumCCapNeed = (r1Value * c4Value * t_on) / (2 * Lout.Value);
                // Equality fails the check, so the total must strictly exceed the need.
                if (sumCCap <= sumCCapNeed)
                {
                    _DesignMessages.Add("In order to insure stability the total Output Capacitance must exceed " +
                                        Formatter.ConvertToUserFriendlyValue(sumCCapNeed, ElectricalUnitTypes.Farads) +
                                        " for this design. Increase the value for " + (outputCapBulk ?? outputCapHighFreq).RefDes, DesignMessage.DesignMessageTypes.Error, DesignMessage.DesignMesssageCategory.Capacitor, 0);

                }
            }
        }

        /// <summary>
        /// Returns whether all of the output capacitors have the capCeramic ElementType
        /// </summary>
        /// <param name="elChannels"></param>
        /// <param name="channelNum"></param>
        /// <returns></returns>
        public bool AreAllOutputCapsCeramic(ElementChannels elChannels, int channelNum)
        {
            Capacitor outputCapBulk = ((Capacitor)elChannels.getSocketComponent(channelNum, ElementRoles.CapacitorOutBulk));
            Capacitor outputCapHighFreq = ((Capacitor)elChannels.getSocketComponent(channelNum, ElementRoles.CapacitorOutHighFreq));
            bool bulkCap = false;
            bool HighFreqCap = false;
            // Virtual capacitors count as ceramic, and an empty socket counts as not ceramic here.
            bulkCap = (outputCapBulk != null && (outputCapBulk.ElementType == ElementTypes.CapCeramic || outputCapBulk.ElementType == ElementTypes.VirtualCapacitor) && !outputCapBulk.isEmpty());
            HighFreqCap = (outputCapHighFreq != null && (outputCapHighFreq.ElementType == ElementTypes.CapCeramic || outputCapHighFreq.ElementType == ElementTypes.VirtualCapacitor) && !outputCapHighFreq.isEmpty());
            // If the high-frequency socket is missing or empty, the result rests on the bulk cap
            // alone. With both sockets missing or empty it is false, so the ESR check runs.
            if (outputCapHighFreq == null || outputCapHighFreq.isEmpty())
                return bulkCap;
            if (outputCapBulk == null || outputCapBulk.isEmpty())
                return HighFreqCap;
            // When both caps are present, the result is true only if both are ceramic.
            if (bulkCap)
                return HighFreqCap;
            return false;
        }
        /// <summary>
        /// returns the value sum of the ouput caps
        /// </summary>
        /// <param name="elChannels"></param>
        /// <param name="channelNum"></param>
        /// <returns></returns>
        public double ReturnTotalOutputCapValue(ElementChannels elChannels, int channelNum)
        {
            // Sums Value × Quantity over the non-empty caps, reading channel 0 rather than
            // channelNum. For example, 2 × 22 µF plus 1 × 330 µF gives 374 µF.
            Capacitor outputCapBulk = ((Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOutBulk));
            Capacitor outputCapHighFreq = ((Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOutHighFreq));
            double retVal = 0;
            //total up the amount of output capacitance
            if (outputCapHighFreq != null)
            {
                if (!outputCapHighFreq.isEmpty())
                {
                    retVal += outputCapHighFreq.Value * outputCapHighFreq.Quantity;
                }
            }
            if (outputCapBulk != null)
            {
                if (!outputCapBulk.isEmpty())
                {
                    retVal += outputCapBulk.Value * outputCapBulk.Quantity;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Returns the total ESR of the output cap and the ouput high freq cap.
        /// Parallel ESRs are used in the calculations. If one of the values are 0 or undef then the other value
        /// is only used
        /// </summary>
        /// <param name="elChannels"></param>
        /// <param name="channelNum"></param>
        /// <returns></returns>
        public double ReturnTotalOutputCapESR(ElementChannels elChannels, int channelNum)
        {
            Capacitor outputCapBulk = ((Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOutBulk));
            Capacitor outputCapHighFreq = ((Capacitor)elChannels.getSocketComponent(0, ElementRoles.CapacitorOutHighFreq));
            double ESR = 0;
            double ESRHF = 0;
            double retVal = 0;
            if (outputCapHighFreq != null)
            {
                if (!outputCapHighFreq.isEmpty())
                {
                    // Identical parallel caps divide their ESR by quantity, so 3 caps at 15 mΩ
                    // give 5 mΩ. A zero result for the high-frequency cap is replaced by 3 mΩ, but
                    // a zero bulk ESR is not replaced.
                    ESRHF = outputCapHighFreq.MaxESR / outputCapHighFreq.Quantity;
                    if (ESRHF == 0)
                        ESRHF = .003;//give it some nominal value if we find nothing
                }
            }
            if (outputCapBulk != null)
            {
                if (!outputCapBulk.isEmpty())
                {
                    ESR = outputCapBulk.MaxESR / outputCapBulk.Quantity;
                }
            }

            // If either ESR is zero, the sum is simply the other ESR. Otherwise the two are
            // combined in parallel, so 5 mΩ and 20 mΩ give 4 mΩ.
            if ((ESRHF == 0) || (ESR == 0))
            {
                retVal = ESRHF + ESR;
            }
            else
            {
                retVal = (ESR * ESRHF) / (ESR + ESRHF);
            }
            return retVal;
        }
        public double ReturnTonValue(DesignInput inputs, int channelNum)
        {
            double Vout = inputs.GetChannel(channelNum).Vout;
            double Vin = inputs.GetChannel(channelNum).VinMin;

            double f_s = inputs.FrequencySwitching;
            // On-time is the switching period times Vout/VinMin: 1.2 V from 12 V at 300 kHz gives
            // about 333 ns. Using VinMin gives the largest on-time.
            return (1 / f_s) * (Vout / Vin);
        }
        #endregion
    }
}
