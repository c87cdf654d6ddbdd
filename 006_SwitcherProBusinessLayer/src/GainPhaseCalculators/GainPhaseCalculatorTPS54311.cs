/*
 * Models an internally compensated device, where no external pole or zero components are
 * calculated. The compensator response is the error amplifier response times one extra pole. A
 * phase margin below 60 degrees adds advice messages but never fails the check.
 */
namespace SwitcherPro.BusinessLayer.GainPhaseCalculators
{
    using SwitcherPro.BusinessLayer.Design;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.Mathematics;
    using System;

    public class GainPhaseCalculatorTPS54311 : GainPhaseCalculator
    {
        protected double _ErrorAmpPole;

        public GainPhaseCalculatorTPS54311()
        {
            this._ErrorAmpPole = 2.0 * Math.Pow(10.0, 6.0);
        }

        public override OperationResult CalcPolesNZeroesInternalComponents()
        {
            // With nothing to size, every pole, zero and crossover field is cleared and success is
            // returned.
            this._Fz1 = 0.0;
            this._Fz2 = 0.0;
            this._Fp1 = 0.0;
            this._Fp2 = 0.0;
            this._freqIntegratorPoleCrossOver = 0.0;
            return new OperationResult(true, "Poles N Zeroes calculated successfully");
        }

        protected override OperationResult CheckPartSpecificRequirements(ref LoopDetails _Details)
        {
            // Exactly 60 degrees passes. Below it, a warning and an info message are added, and
            // success is still returned.
            if (_Details.PhaseMargin < 60.0)
            {
                _Details._DesignMessages.Add("This design has less than 60 degrees of Phase Margin. It's advised that you have at least 60 degrees of Phase Margin for a design with this device.", DesignMessage.DesignMessageTypes.Warning, DesignMessage.DesignMesssageCategory.PhaseMargin, 0);
                _Details._DesignMessages.Add("To achieve higher Phase Margin for this type of internally compensated device, it may be possible by raising your inductor or output capacitor value, which will lower the LC corner frequency.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.PhaseMarginIntComp, 0);
            }
            return new OperationResult(true, "Success.");
        }

        protected override Complex Wcomp(Complex s)
        {
            // Single pole at _ErrorAmpPole: at s = j·2π·2×10^6 the divisor is 1+j, so the extra
            // factor has magnitude about 0.707 and a phase of −45 degrees.
            Complex c = 1.0 + (s / (2 * Math.PI * this._ErrorAmpPole));
            return this.WerrorAmp(s) * (1.0 / c);
        }
    }
}
