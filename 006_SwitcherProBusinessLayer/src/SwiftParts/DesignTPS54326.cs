/*
 * Variant of the previous design that lowers only the inductor table by one step. Decouple, the
 * curve current limit, the output capacitor spec and the rest are inherited, and the constructor
 * sets the same custom messages behaviour that its base already set.
 */
using System;

using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using System.Transactions;
using SwitcherPro2008.DataSets.Core.DesignDataSetTableAdapters;
using SwitcherPro.BusinessLayer.CustomMessages;

namespace SwitcherPro.BusinessLayer.SwiftParts
{
    /// <summary>
    /// Design logic for the TPS54326
    /// </summary>
    public class DesignTPS54326 : DesignTPS54226
    {
        /// <summary>
        /// DesignTPS54326 constructor
        /// </summary>
        public DesignTPS54326()
        {

            //Custom messages behavior
            CustomMessagesBehavior = new CustomMessagesEcoModeBase();


        }



        /// <summary>
        /// Calculates the inductor target value based on Vout
        /// </summary>
        /// <param name="channelNum"></param>
        /// <param name="ioutToUse"></param>
        /// <returns></returns>
        protected override double CalculateInductorTargetValue(int channelNum, double ioutToUse)
        {
            DesignInput Specs = _DesignSpecToUse;
            DesignInputChannel channel = Specs.GetChannel(channelNum);
            // Below 1.8 V gives 1.5 uH, 1.8 V through 3.3 V gives 2.2 uH, and above 3.3 V gives
            // 3.3 uH, so 5 V yields 3.3 uH instead of the base's 4.7 uH.
            double theInductor = 1.5 * Math.Pow(10, -06);
            if (channel.Vout >= 1.8 && channel.Vout <= 3.3)
            {
                theInductor = 2.2 * Math.Pow(10, -06);
            }
            else if (channel.Vout > 3.3)
            {
                theInductor = 3.3 * Math.Pow(10, -06);
            }

            return theInductor;
        }

    }
}
