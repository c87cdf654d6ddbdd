using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.GainPhaseCalculators;
using Xunit;

namespace SwitcherPro.Tests.BusinessLayer.Analytic
{
    /// <summary>
    /// The loop response of a new design, in Design's order: the calculator and error amplifier of
    /// GainPhaseCalculatorFactory, SetInputParameters and CalculateResponseBasics
    /// (RetrievePopulatedGainPhaseCalculator), the compensation it computes, then
    /// GetAmplitudeAndPhaseGraph (CalculateLoopGainAndPhase).
    /// </summary>
    public class LoopResponseTests
    {
        /// <summary>GainPhaseCalculatorTPS61240 with its modulator gain in reach.</summary>
        private class Tps61240 : GainPhaseCalculatorTPS61240
        {
            public double ModulatorGain() { return FmPowerStage(); }
        }

        [Fact]
        public void BuckType3CompensationGivesTheHandWorkedCrossoverAndMargins()
        {
            // 12 V to 3.3 V / 5 A at 300 kHz; L 4.7 uH (10 mOhm), C 200 uF (10 mOhm), FET 10 mOhm,
            // PWM gain 12, op-amp 10 MHz / 80 dB, divider 10k over 3.2k, 45 deg target, 0.1 fsw.
            var calculator = new GainPhaseCalculator();
            calculator.SetAmplifier(new AmplifierOpAmp(10e6, 1e4));
            Assert.True(calculator.SetInputParameters(12, 3.3, 0.8, 5, 0.01, 300e3, 4.7e-6, 0.01, 200e-6, 1, 0.01, 12,
                calculator.AmplifierInstance, 0.1, 45, 0, new Controller(), 1, 10e3, 3.2e3).Success);
            calculator.CalculateResponseBasics();

            Assert.True(calculator.CalcType3CompensationValuesForNewDesign().Success);
            calculator.GetAmplitudeAndPhaseGraph(out LoopResponseCurve[] curves, out LoopDetails details);

            // By hand: Gvd = 12 Zo / (Zo + 20m + sL), Zo = (10m + 1/sC) || 0.66 Ohm; at 23.33 kHz
            // |Gvd| = -3.89 dB at -158.0 deg. Boost 45 - 90 + 158.0 + 2.5 = 115.5 deg, so
            // K = tan(295.5 deg / 4) = 3.46: zeros at 23.33k / K = 6.75 kHz, poles at 23.33k * K =
            // 80.7 kHz, integrator for +3.89 dB at 23.33 kHz: the loop crosses 0 dB at 23.33 kHz with
            // PM = 45 + 2.5 - atan(23.33k / 10M) = 47.37 deg. With R1 10k, R3 4.94k, R5 912,
            // C6 4.78 nF, C7 436 pF, C8 2.16 nF the phase reaches -180 deg at 839 kHz, |T| = -52.2 dB.
            Assert.InRange(calculator.Fz1, 6720, 6780);
            Assert.InRange(calculator.Fp1, 80400, 81000);
            Assert.InRange(details.CrossOverFreq, 23300, 23370);
            Assert.InRange(details.PhaseMargin, 47.27, 47.47);
            Assert.InRange(details.GainMargin, -52.3, -52.0);
            Assert.Equal(150, curves[3].NumberOfPoints);
        }

        [Fact]
        public void BoostType2CompensationGivesTheHandWorkedCrossoverAndMargins()
        {
            // 12 V to 24 V / 1 A at 300 kHz; L 22 uH (30 mOhm), FET and sense 50 mOhm each, diode
            // 0.5 V, bulk 100 uF (20 mOhm) with 1 uF (5 mOhm), op-amp 3 MHz / 60 dB, 45 deg target.
            var calculator = new GainPhaseCalculatorTPS40210();
            calculator.SetAmplifier(new AmplifierOpAmp(3e6, 1e3));
            Assert.True(calculator.SetInputParameters(12, 24, 0.7, 1, 0.05, 300e3, 22e-6, 0.03, 101e-6, 1, 0.02, 1,
                calculator.AmplifierInstance, 0.1, 45, 0.5, new Controller(), 1, 51100, 51100 * 0.7 / 23.3).Success);
            calculator.InitializeMixedCapacitorForLoop(new Capacitor { Value = 100e-6, MaxESR = 0.02, Quantity = 1 },
                new Capacitor { Value = 1e-6, MaxESR = 0.005, Quantity = 1 });
            calculator.CalculateResponseBasics();
            calculator._ResSense = 0.05;
            calculator._DutyCycle = 1 - 12 / 24.5;
            calculator._inductorPeakToPeakCurrent = 12 * calculator._DutyCycle / (22e-6 * 300e3);
            calculator._inductorCurrentOffset = 1 / (1 - calculator._DutyCycle) - calculator._inductorPeakToPeakCurrent / 2;

            Assert.True(calculator.CalcType2CompensationValuesForNewDesign().Success);
            calculator.GetAmplitudeAndPhaseGraph(out LoopResponseCurve[] curves, out LoopDetails details);

            // By hand: D = 0.510, M = 1.972, modulator gain Fm = 1.125. The search settles at
            // 30 kHz * 0.9^11 = 9.41 kHz, where R3 = 51.1k / |Wpt| = 157k -> 158k (E96). Zero at the
            // dominant pole (2M - 1) / (2 pi (M - 1) 24 Ohm 100 uF) = 200.8 Hz: C6 = 5.02 nF -> 4.7 nF;
            // pole at the ESR zero 1 / (2 pi 25 mOhm 101 uF) = 63.0 kHz: C7 = 16.0 pF -> 15 pF.
            // The finite-gain inverting stage with these parts and the current-mode power stage give
            // |T| = 1 at 7.96 kHz with PM 56.4 deg; the phase reaches -180 deg at 25.9 kHz, |T| = -12.85 dB.
            Assert.Equal(158000, calculator.R3, 0);
            Assert.Equal(4.7e-9, calculator.C6, 12);
            Assert.Equal(15e-12, calculator.C7, 14);
            Assert.InRange(details.CrossOverFreq, 7940, 7970);
            Assert.InRange(details.PhaseMargin, 56.3, 56.5);
            Assert.InRange(details.GainMargin, -12.95, -12.75);
        }

        [Fact]
        public void Tps61240ModulatorGainTakesTheInductorUpSlope()
        {
            // 3.6 V to 5 V / 0.3 A at 3.5 MHz, L 1 uH, with the amplifier Design gives it.
            // Sn = Vin Ri / (7000 L) = 3.6 * 2030 / 7000 / 1u = 1.044 M/s, Se = 3.33 * 3.6 / 684 n =
            // 17.53 M/s: Fm = 3.5 MHz / 18.57 M/s = 0.1885.
            var calculator = new Tps61240();
            Assert.True(calculator.SetInputParameters(3.6, 5, 0.5, 0.3, 0.1, 3.5e6, 1e-6, 0.05, 4.7e-6, 1, 0.005, 1,
                new AmplifierTransAmp(2100000, 1e4, 23e-6), 0.1, 45, 0.15, new Controller(), 1, 900e3, 100e3).Success);

            Assert.Equal(0.1885, calculator.ModulatorGain(), 4);
        }
    }
}
