/*
 * Base for SWIFT buck designs. It holds the load-step and voltage-step percentages that derived
 * designs pass into their default channel specs. It also supplies a decoupling step that picks
 * only a boot capacitor. Derived classes can replace that step with their own part list.
 */
using System;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro2008.DataSets;
using SwitcherPro2008.DataSets.Core;
using JalroBex.ProTools.PartsLibrary;
using System.Diagnostics.CodeAnalysis;


namespace SwitcherPro.BusinessLayer.SwiftParts
{
    public class DesignSWIFT : DesignBuck
    {
        /// <summary>
        /// Public static and writable, so a change here reaches every design that reads it when
        /// that design builds its defaults.
        /// </summary>
        public static int TRANSIENT_SWIFT_VOLTAGE_STEP = 3; //Percent, percent as described by %/div
        public static int TRANSIENT_SWIFT_CURRENT_STEP = 50; //Percent, percent as described by %/div
        
        public DesignSWIFT()
            : base()
        {}

        /// <summary>
        /// Asks for a boot capacitor of at least 10 nF (10^-8 F), rated 16 V, with 1% tolerance.
        /// </summary>
        protected override OperationResult Decouple(int ChannelNum)
        {
            OperationResult Op = new OperationResult(true, "\nDecouple Routine Started.");
            OperationResult OpResult;

            // Boost Cap  - required for bootstrap supply to HS FET driver
            double BootCapVoltageRating = 16; // Voltage rating of the boot cap
            double BootCapValueMin = Math.Pow(10, -8);
            ToleranceSpecifications BootCapTolerance = ToleranceSpecifications.OnePercent;

            OpResult = this.SelectVirtualCapacitorForRole(ChannelNum, ElementRoles.CapacitorBoot, BootCapValueMin, BootCapVoltageRating, BootCapTolerance);
            if (!OpResult.Success)
            {
                // On failure, the started message and the failed selection result are merged and
                // returned, so neither success message is added.
                return Op = Op + OpResult;
            }
            Op.AddToUserMessage("Boot Cap Selected.");
            Op.AddToUserMessage("Standard Parts Selection Complete.");
            return Op;
        }
    }
}
