/*
 * Checks the output capacitance of two outputs against a minimum and adds an informational
 * capacitor message for each output that falls short. For output index 0 and then index 1, it
 * reads the inductor, sums value times quantity over the bulk and high-frequency output capacitor
 * sockets, and gets the minimum capacitance from PartSpecificationOutputCapacitorTPS5428x for that
 * inductor and the design's switching frequency. Both outputs run the same steps on the same local
 * variables, so those are reset between them.
 */
namespace SwitcherPro.BusinessLayer.CustomMessages
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.Mathematics;
    using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;

    public class CustomMessagesTPS5428x : ICustomMessages
    {
        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {
            Socket bulkSocket = elChannels.getSocket(0, ElementRoles.CapacitorOutBulk);
            Socket highFreqSocket = elChannels.getSocket(0, ElementRoles.CapacitorOutHighFreq);
            Inductor inductorComponent = (Inductor) elChannels.getSocketComponent(0, ElementRoles.Inductor);
            double totalCapacitance = 0.0;
            double quantity = 0.0;
            double capacitance = 0.0;
            double inductor = 0.0;
            double minCapacitance = 0.0;
            // With no inductor placed, the inductance stays 0.0, and the minimum is looked up for
            // an inductance of zero.
            if (inductorComponent != null)
            {
                inductor = inductorComponent.Value;
            }
            // An empty socket adds nothing. If neither capacitor socket is filled, the total stays
            // 0.0 and the check below always fires, since 0.0 is under 0.00005.
            if ((bulkSocket != null) && (bulkSocket.Component != null))
            {
                capacitance = ((Capacitor) bulkSocket.Component).Value;
                quantity = bulkSocket.Component.Quantity;
                totalCapacitance += capacitance * quantity;
            }
            if ((highFreqSocket != null) && (highFreqSocket.Component != null))
            {
                capacitance = ((Capacitor) highFreqSocket.Component).Value;
                quantity = highFreqSocket.Component.Quantity;
                totalCapacitance += capacitance * quantity;
            }
            minCapacitance = PartSpecificationOutputCapacitorTPS5428x.GetMinCapByInductorValue(inductor, inputs.FrequencySwitching);
            // Fails when the total is under the fixed floor 0.00005 or under 75% of the minimum,
            // and the message quotes the larger of the two. Example: a minimum of 0.0001 gives
            // 0.000075, so a total of 0.00006 fails and 0.000075 is shown. A minimum of 0.00004
            // gives 0.00003, so the floor 0.00005 is shown instead.
            if ((totalCapacitance < 0.00005) || (totalCapacitance < (0.75 * minCapacitance)))
            {
                _DesignMessages.Add("Output 1 total capacitance value should be larger than " + Formatter.FormatCapacitorValueUserFriendly(DesignCalculations.GetLarger(0.00005, 0.75 * minCapacitance).ToString()) + ". Please refer to equation 30 from Contoso reference document SLUS749C (Page 35)", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.Capacitor, 0);
            }
            // The total and the inductor must be reset here. Otherwise output 2 would add onto
            // output 1's sum, and an output 2 with no inductor would reuse output 1's inductance.
            totalCapacitance = 0.0;
            quantity = 0.0;
            capacitance = 0.0;
            inductor = 0.0;
            minCapacitance = 0.0;
            bulkSocket = elChannels.getSocket(1, ElementRoles.CapacitorOutBulk);
            highFreqSocket = elChannels.getSocket(1, ElementRoles.CapacitorOutHighFreq);
            inductorComponent = (Inductor) elChannels.getSocketComponent(1, ElementRoles.Inductor);
            if (inductorComponent != null)
            {
                inductor = inductorComponent.Value;
            }
            if ((bulkSocket != null) && (bulkSocket.Component != null))
            {
                capacitance = ((Capacitor) bulkSocket.Component).Value;
                quantity = bulkSocket.Component.Quantity;
                totalCapacitance += capacitance * quantity;
            }
            if ((highFreqSocket != null) && (highFreqSocket.Component != null))
            {
                capacitance = ((Capacitor) highFreqSocket.Component).Value;
                quantity = highFreqSocket.Component.Quantity;
                totalCapacitance += capacitance * quantity;
            }
            minCapacitance = PartSpecificationOutputCapacitorTPS5428x.GetMinCapByInductorValue(inductor, inputs.FrequencySwitching);
            if ((totalCapacitance < 0.00005) || (totalCapacitance < (0.75 * minCapacitance)))
            {
                _DesignMessages.Add("Output 2 total capacitance value should be larger than " + Formatter.FormatCapacitorValueUserFriendly(DesignCalculations.GetLarger(0.00005, 0.75 * minCapacitance).ToString()) + ". Please refer to equation 30 from Contoso reference document SLUS749C (Page 35)", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.Capacitor, 0);
            }
        }
    }
}
