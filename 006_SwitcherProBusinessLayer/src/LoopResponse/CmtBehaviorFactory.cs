/*
 * Turns a design's loop-model configuration into concrete loop-response blocks.
 * Design.CmtConfiguration maps a CmtBehaviorType to a CmtBlockName. Each Get…Instance method looks
 * up its own type and, when present, passes the mapped name to GetBehavior, which builds that
 * block from the modeling conditions, the components and the controller properties. When the type
 * is missing, Fm, Gv, Xlc and Ge fall back to a PassThroughLoopResponse, while GeArtificialPole,
 * Gi, He and Ri build their NotPresent block. Buck blocks needing the lower switch get it from
 * GetLowerActiveDevice, which accepts exactly one of a low-side MOSFET or a rectifier.
 */
using System.Diagnostics.CodeAnalysis;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects;
using SwitcherPro.CustomExceptions;
namespace SwitcherPro.BusinessLayer.LoopResponse
{
    public static class CmtBehaviorFactory
    {
        /// <summary>
        /// Keys of Design.CmtConfiguration; each of the eight members has exactly one public getter
        /// below.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public enum CmtBehaviorType
        {
            Fm,
            Gv,
            Xlc,
            Ri,
            He,
            Gi,
            Ge,
            GeArtificialPole
        }
        /// <summary>
        /// Values of Design.CmtConfiguration, each with its own case in GetBehavior. The prefix
        /// names the behavior type a block belongs to, but nothing here checks that a configured
        /// block matches the key it is stored under, so a mismatched entry is built as configured.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public enum CmtBlockName
        {
            FmCurrentLeadingEdge,
            FmCurrentTrailingEdge,
            FmFixed,
            GeArtificialPoleNotPresent,
            GeArtificialPoleStandard,
            GeOpAmp,
            GeTransAmp,
            GiBuck,
            GiNotPresent,
            GVBuckVinOverVramp,
            GVFeedForward,
            HeNotPresent,
            HeRidley,
            HeStandard,
            RiNotPresent,
            RiStandard,
            XLCBuck,
            XLCBuckDaveSingleCap
        }
        /// <summary>
        /// A missing Fm entry yields a PassThroughLoopResponse rather than a NotPresent block.
        /// GetBehavior takes compensation components before power-stage components, the reverse of
        /// this method's parameter order, and every call in this class passes them in that swapped
        /// order; keep it when adding calls.
        /// </summary>
        public static LoopResponseBase GetFmInstance(SwitcherPro.BusinessLayer.Design.Design designHandle, LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponents, LoopModelingComponents compensationComponents, PowerStageControllerProperties powerStageControllerProperties)
        {
            LoopResponseBase response;
            if (designHandle.CmtConfiguration.ContainsKey(CmtBehaviorFactory.CmtBehaviorType.Fm))
            {
                response = CmtBehaviorFactory.GetBehavior(designHandle.CmtConfiguration[CmtBehaviorFactory.CmtBehaviorType.Fm], conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            else
            {
                response = new PassThroughLoopResponse();
            }
            return response;
        }
        /// <summary>
        /// Same lookup as GetFmInstance. CmtBlockName has no Ge NotPresent member, so a missing Ge
        /// entry also falls back to pass-through.
        /// </summary>
        public static LoopResponseBase GetGeInstance(SwitcherPro.BusinessLayer.Design.Design designHandle, LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponents, LoopModelingComponents compensationComponents, PowerStageControllerProperties powerStageControllerProperties)
        {
            LoopResponseBase response;
            if (designHandle.CmtConfiguration.ContainsKey(CmtBehaviorFactory.CmtBehaviorType.Ge))
            {
                response = CmtBehaviorFactory.GetBehavior(designHandle.CmtConfiguration[CmtBehaviorFactory.CmtBehaviorType.Ge], conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            else
            {
                response = new PassThroughLoopResponse();
            }
            return response;
        }
        /// <summary>
        /// Unlike Fm and Ge, a missing entry still goes through GetBehavior and yields a
        /// GeArtificialPoleNotPresent block.
        /// </summary>
        public static LoopResponseBase GetGeArtificialPoleInstance(SwitcherPro.BusinessLayer.Design.Design designHandle, LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponents, LoopModelingComponents compensationComponents, PowerStageControllerProperties powerStageControllerProperties)
        {
            LoopResponseBase response;
            if (designHandle.CmtConfiguration.ContainsKey(CmtBehaviorFactory.CmtBehaviorType.GeArtificialPole))
            {
                response = CmtBehaviorFactory.GetBehavior(designHandle.CmtConfiguration[CmtBehaviorFactory.CmtBehaviorType.GeArtificialPole], conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            else
            {
                response = CmtBehaviorFactory.GetBehavior(CmtBehaviorFactory.CmtBlockName.GeArtificialPoleNotPresent, conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            return response;
        }
        /// <summary>
        /// A missing Gi entry builds GiNotPresent. A configured GiBuck can throw from
        /// GetLowerActiveDevice when the low-side information is ambiguous.
        /// </summary>
        public static LoopResponseBase GetGiInstance(SwitcherPro.BusinessLayer.Design.Design designHandle, LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponents, LoopModelingComponents compensationComponents, PowerStageControllerProperties powerStageControllerProperties)
        {
            LoopResponseBase response;
            if (designHandle.CmtConfiguration.ContainsKey(CmtBehaviorFactory.CmtBehaviorType.Gi))
            {
                response = CmtBehaviorFactory.GetBehavior(designHandle.CmtConfiguration[CmtBehaviorFactory.CmtBehaviorType.Gi], conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            else
            {
                response = CmtBehaviorFactory.GetBehavior(CmtBehaviorFactory.CmtBlockName.GiNotPresent, conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            return response;
        }
        /// <summary>
        /// A missing Gv entry yields pass-through, the same as Fm.
        /// </summary>
        public static LoopResponseBase GetGvInstance(SwitcherPro.BusinessLayer.Design.Design designHandle, LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponents, LoopModelingComponents compensationComponents, PowerStageControllerProperties powerStageControllerProperties)
        {
            LoopResponseBase response;
            if (designHandle.CmtConfiguration.ContainsKey(CmtBehaviorFactory.CmtBehaviorType.Gv))
            {
                response = CmtBehaviorFactory.GetBehavior(designHandle.CmtConfiguration[CmtBehaviorFactory.CmtBehaviorType.Gv], conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            else
            {
                response = new PassThroughLoopResponse();
            }
            return response;
        }
        /// <summary>
        /// A missing He entry builds HeNotPresent through GetBehavior.
        /// </summary>
        public static LoopResponseBase GetHeInstance(SwitcherPro.BusinessLayer.Design.Design designHandle, LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponents, LoopModelingComponents compensationComponents, PowerStageControllerProperties powerStageControllerProperties)
        {
            LoopResponseBase response;
            if (designHandle.CmtConfiguration.ContainsKey(CmtBehaviorFactory.CmtBehaviorType.He))
            {
                response = CmtBehaviorFactory.GetBehavior(designHandle.CmtConfiguration[CmtBehaviorFactory.CmtBehaviorType.He], conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            else
            {
                response = CmtBehaviorFactory.GetBehavior(CmtBehaviorFactory.CmtBlockName.HeNotPresent, conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            return response;
        }
        /// <summary>
        /// A missing Ri entry builds RiNotPresent through GetBehavior.
        /// </summary>
        public static LoopResponseBase GetRiInstance(SwitcherPro.BusinessLayer.Design.Design designHandle, LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponents, LoopModelingComponents compensationComponents, PowerStageControllerProperties powerStageControllerProperties)
        {
            LoopResponseBase response;
            if (designHandle.CmtConfiguration.ContainsKey(CmtBehaviorFactory.CmtBehaviorType.Ri))
            {
                response = CmtBehaviorFactory.GetBehavior(designHandle.CmtConfiguration[CmtBehaviorFactory.CmtBehaviorType.Ri], conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            else
            {
                response = CmtBehaviorFactory.GetBehavior(CmtBehaviorFactory.CmtBlockName.RiNotPresent, conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            return response;
        }
        /// <summary>
        /// A missing Xlc entry yields pass-through. A configured XLCBuck needs both high-side
        /// MOSFET data and a resolvable lower device.
        /// </summary>
        public static LoopResponseBase GetXlcInstance(SwitcherPro.BusinessLayer.Design.Design designHandle, LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponents, LoopModelingComponents compensationComponents, PowerStageControllerProperties powerStageControllerProperties)
        {
            LoopResponseBase response;
            if (designHandle.CmtConfiguration.ContainsKey(CmtBehaviorFactory.CmtBehaviorType.Xlc))
            {
                response = CmtBehaviorFactory.GetBehavior(designHandle.CmtConfiguration[CmtBehaviorFactory.CmtBehaviorType.Xlc], conditions, compensationComponents, powerStageComponents, powerStageControllerProperties);
            }
            else
            {
                response = new PassThroughLoopResponse();
            }
            return response;
        }
        /// <summary>
        /// Builds the block for one block name from only the inputs that block reads; the rest are
        /// ignored. Every object the chosen case dereferences must be set, for example
        /// ResistorCurrentSense for the Fm current blocks, RiStandard and XLCBuck, and
        /// MosFETHighSide for GiBuck and XLCBuck.
        /// </summary>
        private static LoopResponseBase GetBehavior(CmtBehaviorFactory.CmtBlockName blockName, LoopModelingConditions conditions, LoopModelingComponents components, LoopModelingPowerStageComponents powerStageComponent, PowerStageControllerProperties powerStageControllerProperties)
        {
            LoopResponseBase behavior = null;
            PowerStageActiveDevice devTop;
            PowerStageActiveDevice devBottom;
            switch (blockName)
            {
                case CmtBehaviorFactory.CmtBlockName.FmCurrentLeadingEdge:
                    // The leading- and trailing-edge blocks take the same eight arguments; only
                    // the constructed class differs.
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Fm.FmCurrentLeadingEdge(conditions.SwitchingFrequencyHz, conditions.Vin, conditions.Vout, powerStageControllerProperties.ResistorCurrentSense.Value, powerStageComponent.Inductor.Value, conditions.DutyCycle, powerStageControllerProperties.DutySlopeCompStart, powerStageControllerProperties.SlopeCompFactor);
                    break;
                case CmtBehaviorFactory.CmtBlockName.FmCurrentTrailingEdge:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Fm.FmCurrentTrailingEdge(conditions.SwitchingFrequencyHz, conditions.Vin, conditions.Vout, powerStageControllerProperties.ResistorCurrentSense.Value, powerStageComponent.Inductor.Value, conditions.DutyCycle, powerStageControllerProperties.DutySlopeCompStart, powerStageControllerProperties.SlopeCompFactor);
                    break;
                case CmtBehaviorFactory.CmtBlockName.FmFixed:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Fm.FmFixed(powerStageControllerProperties.FmFixedGain);
                    break;
                case CmtBehaviorFactory.CmtBlockName.GeArtificialPoleNotPresent:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Ge.GeArtificialPoleNotPresent();
                    break;
                case CmtBehaviorFactory.CmtBlockName.GeArtificialPoleStandard:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Ge.GeArtificialPoleStandard(powerStageControllerProperties.GeArtificialPoleHz);
                    break;
                case CmtBehaviorFactory.CmtBlockName.GeOpAmp:
                    // AmplifierUsed is cast to AmplifierOpAmp, so this block expects the op-amp
                    // kind of amplifier. GeTransAmp below casts to AmplifierTransAmp and also
                    // reads R4, Rextra and CR4.
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Ge.GeOpAmp((AmplifierOpAmp)components.AmplifierUsed, components.ResistorCompTopDivider.Value, components.ResistorCompBotDivider.Value, components.ResistorCompR3.Value, components.ResistorCompR5.Value, components.CapacitorCompC6.Value, components.CapacitorCompC7.Value, components.CapacitorCompC8.Value);
                    break;
                case CmtBehaviorFactory.CmtBlockName.GeTransAmp:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Ge.GeTransAmp((AmplifierTransAmp)components.AmplifierUsed, components.ResistorCompTopDivider.Value, components.ResistorCompBotDivider.Value, components.ResistorCompR3.Value, components.ResistorCompR4.Value, components.ResistorCompR5.Value, components.ResistorRextra.Value, components.CapacitorCompCR4.Value, components.CapacitorCompC6.Value, components.CapacitorCompC7.Value, components.CapacitorCompC8.Value);
                    break;
                case CmtBehaviorFactory.CmtBlockName.GiBuck:
                    devBottom = CmtBehaviorFactory.GetLowerActiveDevice(conditions, powerStageComponent);
                    // The high side goes in as raw RDSon25 and quantity, and the low side as the
                    // resistance and count from GetLowerActiveDevice. The inductor and output
                    // capacitors are passed as component objects, not their values.
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Gi.GiBuck(conditions.Vin, powerStageComponent.Inductor, powerStageComponent.CapacitorOutBulk, powerStageComponent.CapacitorOutHighFreq, powerStageComponent.CapacitorOutC3, powerStageComponent.MosFETHighSide.RDSon25, powerStageComponent.MosFETHighSide.Quantity, devBottom.Resistance, devBottom.Qty, conditions.DutyCycle, powerStageComponent.ResistorLoad.Value);
                    break;
                case CmtBehaviorFactory.CmtBlockName.GiNotPresent:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Gi.GiNotPresent();
                    break;
                case CmtBehaviorFactory.CmtBlockName.GVBuckVinOverVramp:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Gv.GVBuckVinOverVramp(conditions.Vin, powerStageControllerProperties.Vramp);
                    break;
                case CmtBehaviorFactory.CmtBlockName.GVFeedForward:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Gv.GVFeedForward(powerStageControllerProperties.VoltageFixed);
                    break;
                case CmtBehaviorFactory.CmtBlockName.HeNotPresent:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.He.HeNotPresent();
                    break;
                case CmtBehaviorFactory.CmtBlockName.HeRidley:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.He.HeRidley(conditions.SwitchingFrequencyHz);
                    break;
                case CmtBehaviorFactory.CmtBlockName.HeStandard:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.He.HeStandard(conditions.SwitchingFrequencyHz);
                    break;
                case CmtBehaviorFactory.CmtBlockName.RiNotPresent:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Ri.RiNotPresent();
                    break;
                case CmtBehaviorFactory.CmtBlockName.RiStandard:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.Ri.RiStandard(powerStageControllerProperties.ResistorCurrentSense.Value);
                    break;
                case CmtBehaviorFactory.CmtBlockName.XLCBuck:
                    // Both switches are wrapped as PowerStageActiveDevice here, the top one taken
                    // straight from the high-side MOSFET data.
                    devTop = new PowerStageActiveDevice(powerStageComponent.MosFETHighSide.RDSon25, powerStageComponent.MosFETHighSide.Quantity);
                    devBottom = CmtBehaviorFactory.GetLowerActiveDevice(conditions, powerStageComponent);
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.XLC.XLCBuck(conditions.DutyCycle, powerStageComponent.ResistorLoad.Value, powerStageControllerProperties.ActiveLoad, devTop, devBottom, powerStageControllerProperties.ResistorCurrentSense.Value, powerStageControllerProperties.ResistorRs1.Value, powerStageControllerProperties.ResistorRs2.Value, powerStageControllerProperties.CapacitorCis, powerStageComponent.Inductor, powerStageComponent.CapacitorOutBulk, powerStageComponent.CapacitorOutHighFreq, powerStageComponent.CapacitorOutC3);
                    break;
                case CmtBehaviorFactory.CmtBlockName.XLCBuckDaveSingleCap:
                    behavior = new SwitcherPro.BusinessLayer.LoopResponse.XLC.XLCBuckDaveSingleCap(powerStageComponent.ResistorLoad.Value, powerStageComponent.Inductor, powerStageComponent.CapacitorOutBulk);
                    break;
                // Every CmtBlockName member has a case above, so this is reached only for a value
                // outside the named members, such as an integer cast to the enum.
                default:
                    throw new BusinessLayerException(DesignMessageResource.UnknownCmtBehavior + ": " + blockName);
            }
            return behavior;
        }
        /// <summary>
        /// Chooses the lower switch for the buck blocks. A low-side MOSFET alone gives its RDSon25
        /// and quantity. A rectifier alone gives a resistance estimated by CalcRectifierRdson and
        /// the rectifier's quantity. Having neither or both throws
        /// IncompleteLowSideComponentInfoException, so exactly one must be set.
        /// </summary>
        private static PowerStageActiveDevice GetLowerActiveDevice(LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponent)
        {
            PowerStageActiveDevice devBottom;
            if ((powerStageComponent.Rectifier == null) && (powerStageComponent.MosFETLowSide != null))
            {
                devBottom = new PowerStageActiveDevice(powerStageComponent.MosFETLowSide.RDSon25, powerStageComponent.MosFETLowSide.Quantity);
            }
            else if ((powerStageComponent.MosFETLowSide == null) && (powerStageComponent.Rectifier != null))
            {
                double rdSon = CmtBehaviorFactory.CalcRectifierRdson(conditions, powerStageComponent);
                devBottom = new PowerStageActiveDevice(rdSon, powerStageComponent.Rectifier.Quantity);
            }
            else if ((powerStageComponent.MosFETLowSide == null)
                        && (powerStageComponent.Rectifier == null))
            {
                throw new IncompleteLowSideComponentInfoException("CmtBlockFactory: The LoopModelingPowerStageComponentObject for an GiBuck block had neither a lower MosFet nor a Diode.");
            }
            else
            {
                throw new IncompleteLowSideComponentInfoException("CmtBlockFactory: The LoopModelingPowerStageComponentObject for an GiBuck block had both a lower MosFet and a Diode.  The factory cannot determine which to use.");
            }
            return devBottom;
        }
        /// <summary>
        /// Estimates rectifier resistance as forward voltage divided by a current. Example:
        /// VoltageForward 0.5 with Iout 2 gives 0.25. With Iout 0 and CurrentForward 1 the current
        /// falls back to CurrentForward and the result is 0.5.
        /// </summary>
        private static double CalcRectifierRdson(LoopModelingConditions conditions, LoopModelingPowerStageComponents powerStageComponents)
        {
            double IoutForRDSEst = conditions.Iout;
            if (IoutForRDSEst == 0)
            {
                // When both currents are zero, a tiny divisor avoids a division by zero: 0.5 /
                // 1e-17 gives 5e16, a huge but finite resistance.
                if (powerStageComponents.Rectifier.CurrentForward == 0)
                    IoutForRDSEst = 0.00000000000000001;
                else
                    IoutForRDSEst = powerStageComponents.Rectifier.CurrentForward;
            }
            return (powerStageComponents.Rectifier.VoltageForward / IoutForRDSEst);
        }
    }
}
