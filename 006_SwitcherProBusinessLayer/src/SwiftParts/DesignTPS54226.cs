/*
 * Derives from the previous design and overrides only what differs: a custom messages behaviour,
 * its own Vdd capacitor table in Decouple, a different Vout band for the 3.3 uH inductor, and a
 * minimum-current limit for the curve taken from inductor ripple. The base constructor runs first,
 * so the schematic load, gate drive, divider defaults and default inputs come from it. This
 * constructor then sets the output bulk capacitor spec again. The socket layout, role maps,
 * divider, slow-start and inductor current floors are inherited unchanged.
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
    /// Design logic for the TPS54226
    /// </summary>
    public class DesignTPS54226 : DesignTPS54225
    {
        /// <summary>
        /// DesignTPS54226 constructor
        /// </summary>
        public DesignTPS54226()
        {

            // Replaces the instance the base constructor already created, keeping the same part
            // number and a quantity of two.
            PartSpecificationCapacitorOutputBulk = new PartSpecificationOutputCapacitorByPartNumber();
            ((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).PartToChoose = "C3216X5R0J226M";
            ((PartSpecificationOutputCapacitorByPartNumber)PartSpecificationCapacitorOutputBulk).Quantity = 2;

            //Custom messages behavior
            CustomMessagesBehavior = new CustomMessagesEcoModeBase();

        }

        

        /// <summary>
        /// Selects the decoupling passives for a channel.
        /// </summary>
        /// <param name="channelNum"></param>
        /// <returns></returns>
        protected override OperationResult Decouple(int channelNum)
        {

            // The three fixed passives match the base design, and only the Vdd value table
            // differs.
            OperationResult ReturnResult = new OperationResult(true, "\nDecouple Routine Started.");

            //For now, all parts are decoupled with the same parts.  In the future, they may not be.
            OperationResult theCapSelectUserMessage = SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorOptional2, 0.1 * Math.Pow(10, -6), 16, ToleranceSpecifications.TenPercent);
            ReturnResult.AddToUserMessage(theCapSelectUserMessage.UserMessage);

            OperationResult theResistorSelectUserMessage = SelectVirtualResistorForRole(channelNum, ElementRoles.ResistorSlew, 100000, Resistor.SixteenthWatt, ToleranceSpecifications.OnePercent);
            ReturnResult.AddToUserMessage(theResistorSelectUserMessage.UserMessage);

            OperationResult theCapSelectUserMessage2 = SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorOptional1, 1.0 * Math.Pow(10, -06), 50, ToleranceSpecifications.TenPercent);
            ReturnResult.AddToUserMessage(theCapSelectUserMessage2.UserMessage);

            DesignInput Specs = _DesignSpecToUse;
            DesignInputChannel channel = Specs.GetChannel(channelNum);

            // Ranges are tested before exact values, which works because each range excludes its
            // end points, so 3.3 V skips (3.3, 4) and reaches the 0.056 nF branch. For example,
            // 2.0 V gives 0.12 nF, 4.0 V gives 0.047 nF because that lower bound is inclusive, and
            // 5 V gives 0.039 nF. A Vout of 1.8 V or 2.5 V needs an exact match, and anything
            // below 1.8 V reaches the final branch.
            if (channel.Vout > 3.3 && channel.Vout < 4)
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 0.051 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout >= 4 && channel.Vout < 5)
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 0.047 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout == 3.3)
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 0.056 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout == 5)
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 0.039 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout > 5)
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 0.033 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (((channel.Vout > 2.5) && (channel.Vout < 3.3)))
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 0.068 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (((channel.Vout > 1.8) && (channel.Vout < 2.5)))
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 0.12 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout == 1.8)
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 0.18 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else if (channel.Vout == 2.5)
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 0.082 * Math.Pow(10, -09), 25, ToleranceSpecifications.TenPercent);
            }
            else
            {
                SelectVirtualCapacitorForRole(channelNum, ElementRoles.CapacitorVdd, 100001, 25, ToleranceSpecifications.TenPercent);
            }

            ReturnResult.AddToUserMessage(theCapSelectUserMessage2.UserMessage);

            return ReturnResult;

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
            double theInductor = 2.2 * Math.Pow(10, -06);
            // Uses an inclusive 1.8 V lower edge instead of the base's strict 1.2 V, so 1.5 V gets
            // 2.2 uH here but 3.3 uH in the base.
            if (channel.Vout >= 1.8 && channel.Vout <= 3.3)
            {
                theInductor = 3.3 * Math.Pow(10, -06);
            }
            else if (channel.Vout > 3.3)
            {
                theInductor = 4.7 * Math.Pow(10, -06);
            }

            return theInductor;
        }

        public override double AdjustMinCurrentRangeForCurve(double iMin, double iMax)
        {
            // The incoming iMin is replaced by half the peak-to-peak ripple of channel 0's
            // inductor at maximum Vin, then capped at iMax. For example, a 0.8 A ripple gives 0.4
            // A, but with iMax at 0.3 A the result is 0.3 A.
            iMin = Channels.getSocket(0, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent / 2;
            if(iMin >= iMax)
            {
                return iMax;
            }
            return iMin;
        }
    }
}
