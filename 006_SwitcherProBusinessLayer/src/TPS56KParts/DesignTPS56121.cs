using System;
using System.Linq;
using SwitcherPro.BusinessLayer.AnalogCalculations.GateVoltage;
using SwitcherPro.BusinessLayer.AnalogCalculations.MosFET;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.LoopResponse.LoopModelingDataObjects;
using SwitcherPro.BusinessLayer.SwiftParts;

namespace SwitcherPro.BusinessLayer.TPS56KParts
{
    /// <summary>
    /// Reuses the TPS56221 design flow, overriding only the defaults, the per-Vin switch timing and
    /// the error-amplifier constants.
    /// </summary>
    public class DesignTPS56121 : DesignTPS56221
    {
        private TPS56121FallTimeCalculator _TPS56121FallTimeCalculator;
        private TPS56121GateChargeCalculator _TPSGateChargeCalculator;

        public DesignTPS56121()
        {
            _TPS56121FallTimeCalculator = new TPS56121FallTimeCalculator();
            _TPSGateChargeCalculator = new TPS56121GateChargeCalculator();
            // Both gate drives use the same clamp setting of 5.2.
            GateVoltageBehaviorHighSide = new GateVoltageClamped(0, 5.2, 0, 1);
            GateVoltageBehaviorLowSide = new GateVoltageClamped(0, 5.2, 0, 1);
            SchematicName = "TPS56121";
            _DesignSpecDefaults = new DesignInput(
                1,
                DesignPriorities.Efficiency,
                ElementTypes.CapCeramic,
                false, // tantalum
                true, // electrolytic
                true, // poscap
                true, // filcap
                0.00132, // gate driver ext series resistor
                true,
                25, // temperature
                500000, // switching frequency
                ControllerApplicationTypes.Simple,
                4.0); // dcm pfm switching frequency divisor

            DesignInputChannel tempChannel = new DesignInputChannel(
                1.2, // vout
                8.0, // vin min
                14.0, // vin max
                15.0, // VinInitial Max
                0.001, // iout
                54, // delta iout
                0.03, // rdsonHighFET
                0.3, // rdsonLowFET
                DesignSWIFT.TRANSIENT_SWIFT_CURRENT_STEP,
                DesignSWIFT.TRANSIENT_SWIFT_VOLTAGE_STEP,
                10, // dsstranx factor
                60, // dsstrany factor
                0.0);
            // Only channel 0 is set up, so the defaults describe a single-channel design.
            int channelNum = 0;
            _DesignSpecDefaults.SetChannel(channelNum, tempChannel);
            _NetListSupported = false;

            // The K factor is set through Channels after the defaults are built, so it applies to
            // the calculation of channel 0.
            Channels.getCalculation(channelNum).Kfactor = 0.25;
            _KagrSpec = 0.15;

        }

        /// <summary>
        /// VinNom (the midpoint between VinMin and VinMax) needs to be set up front in the FallTimeCalc & GateCharge before everything else is run.
        /// </summary>
        protected override SwitcherPro.BusinessLayer.Design.OperationResult UpdateVoltageCalculations(int channelNum)
        {
            SwitcherPro.BusinessLayer.Design.OperationResult result;

            double vinMax = _DesignSpecToUse.GetChannel(channelNum).VinMax;
            double vinMin = _DesignSpecToUse.GetChannel(channelNum).VinMin;
            // For example, VinMin 8 and VinMax 14 give a VinNom of 11.
            double vinNom = (vinMax + vinMin) / 2.0; // calculate from max and min
            _TPS56121FallTimeCalculator.VinNom = vinNom;
            _TPSGateChargeCalculator.VinNom = vinNom;

            // Casts to MosFET, so a non-MosFET component in this socket throws instead of giving
            // null.
            MosFET upperSwitch = (MosFET)Channels.getSocketComponent(channelNum, ElementRoles.MosFETHighSide);
            MosFET lowerSwitch = (MosFET)Channels.getSocketComponent(channelNum, ElementRoles.MosFETLowSide);
            if (upperSwitch != null)
            {
                upperSwitch.FallTime = _TPS56121FallTimeCalculator.CalculateFallTime();
                upperSwitch.GateCharge = _TPSGateChargeCalculator.CalculateGateCharge();
            }
            if (lowerSwitch != null)
            {
                lowerSwitch.FallTime = _TPS56121FallTimeCalculator.CalculateFallTime();
                lowerSwitch.GateCharge = _TPSGateChargeCalculator.CalculateGateCharge();
            }

            // Base calculations run after the fall time and gate charge are set on the FETs.
            result = base.UpdateVoltageCalculations(channelNum);

            if (upperSwitch == null)
            {
                result.Success = false;
                result.AddToUserMessage("UpdateVoltageCalculations failed.  No high-side MosFET in socket.");
            }
            else
            {
                // Update Fall times and gate charge for design specs.
                upperSwitch.FallTime = _TPS56121FallTimeCalculator.CalculateFallTime();
                // Both FETs get the same fall time and gate charge; each value depends only on
                // VinNom.
                upperSwitch.GateCharge = _TPSGateChargeCalculator.CalculateGateCharge();
                result.AddToUserMessage("UpdateVoltageCalculations used to set VinNom for High FET FallTimeCalculator & GateChargeCalculator.");
            }

            // The low side is still handled when the high side is missing; both failures are added
            // to the same result.
            if (lowerSwitch == null)
            {
                result.Success = false;
                result.AddToUserMessage("UpdateVoltageCalculations failed.  No low-side MosFET in socket.");
            }
            else
            {
                // Update Fall times and gate charge for design specs.
                lowerSwitch.FallTime = _TPS56121FallTimeCalculator.CalculateFallTime();
                lowerSwitch.GateCharge = _TPSGateChargeCalculator.CalculateGateCharge();
                result.AddToUserMessage("UpdateVoltageCalculations used to set VinNom for Low FET FallTimeCalculator & GateChargeCalculator.");
            }
            return result;
        }

        /// <summary>
        /// This method uses the SetEA* methods of a powerStageControllerProperties object.
        /// The values used to populate the powerStageControllerProperties object are taken from this schematic's chip's EA, Comp, Slope toggles which you select in its Stage 3 GUI.
        /// The powerStageControllerProperties is passed to the loop modeling engine as part of the process of adding loop models in the Stage 3 GUI.
        /// </summary>
        protected override void PopulatePowerStageControllerProperties()
        {
            // These error-amplifier constants are fixed for this chip and do not depend on the
            // design inputs.
            double gain = 8;
            double gmPosEA = 1.0;
            double rossEA = 0.15;

            _powerStageControllerProperties = new PowerStageControllerProperties(gain, gmPosEA, rossEA);
        }

        #region protected classes
        #region TPS56121FallTimeCalculator
        protected class TPS56121FallTimeCalculator : IFallTimeCalculator
        {
            private double vinNom;
            public double VinNom
            {
                get { return vinNom; }
                set
                {
                    // Zero is accepted; negative values throw, which aborts
                    // UpdateVoltageCalculations.
                    if (value >= 0)
                    {
                        vinNom = value;
                    }
                    else
                    {
                        throw new System.Exception("Error at TPS56121FallTimeCalculator.  Attempted to pass in VinNom < 0.");
                    }
                }
            }

            public double CalculateFallTime()
            {
                // Fall time in seconds rises linearly with VinNom. For example, VinNom = 11 gives
                // 4.18 ns.
                return (0.38 * vinNom) * 1.0e-9;
            }
        }
        #endregion
        #region TPS56121GateChargeCalculator
        /// <summary>
        /// Must be initialized with a value for VinNom before CalculateGateCharge is called.  
        /// </summary>
        protected class TPS56121GateChargeCalculator 
        {
            /// <summary>
            /// Nominal Vin - needs to have this set before CalculateGateCharge is called.
            /// </summary>
            private double _vinNom;

            public TPS56121GateChargeCalculator()
            {
                // Until VinNom is set, CalculateGateCharge returns only the 15 nC offset.
                _vinNom = 0;
            }

            public double VinNom
            {
                get { return _vinNom; }
                set
                {
                    if (value >= 0.0)
                    {
                        _vinNom = value;
                    }
                    else
                    {
                        throw new System.Exception("Error at TPS56121GateChargeCalculator.  Attempted to pass in VinNom < 0.");
                    }
                }
            }

            public double CalculateGateCharge()
            {
                // Gate charge in coulombs. For example, VinNom = 11 gives (55 + 15) nC = 70 nC.
                return ((5.0 * _vinNom) + 15.0) * 1.0e-9;
            }
        }
        #endregion
        #endregion
    }
}
