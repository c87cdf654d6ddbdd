using SwitcherPro.BusinessLayer.AnalogCalculations.AdjustableSwitchingFrequency;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.Tests.BusinessLayer.Analytic;
using Xunit;

namespace SwitcherPro.Tests.BusinessLayer.Core
{
    /// <summary>
    /// The rules every part selection rests on: standard values (resistors E96, capacitors and
    /// inductors E12), capacitor voltage ratings, switching-frequency steps and the output voltage
    /// divider.
    /// </summary>
    public class DesignCalculationsTests
    {
        [Fact]
        public void StandardValuesComeFromTheSeriesOfEachPartKind()
        {
            // E96 around 4.7k: 4.64k, 4.75k.
            Assert.Equal(4750, DesignCalculations.FindStandardValueResistor(4700, StandardValueOptions.FindClosest), 6);
            Assert.Equal(4640, DesignCalculations.FindStandardValueResistor(4700, StandardValueOptions.FindSmaller), 6);
            Assert.Equal(4750, DesignCalculations.FindStandardValueResistor(4750, StandardValueOptions.FindLargerOrEqual), 6);
            Assert.Equal(4870, DesignCalculations.FindStandardValueResistor(4750, StandardValueOptions.FindLarger), 6);
            // E12 across a decade: 55.5 nF -> 56 nF, 9.4 uH -> 10 uH.
            Assert.Equal(56e-9, DesignCalculations.FindStandardValueCapacitor(55.5e-9, StandardValueOptions.FindClosest), 15);
            Assert.Equal(10e-6, DesignCalculations.FindStandardValueInductor(9.4e-6, StandardValueOptions.FindLargerOrEqual), 12);
            // Capacitor voltage ratings leave headroom: 12 V -> 16 V; from 300 V up, 10 %.
            Assert.Equal(16, Capacitor.FindReasonableVoltageRatingForVoltage(12), 6);
            Assert.Equal(385, Capacitor.FindReasonableVoltageRatingForVoltage(350), 6);
        }

        [Fact]
        public void Tps53355SwitchingFrequencySnapsDownToItsStep()
        {
            DesignInput spec = OperatingPointTests.Inputs(860e3, 1.2, 8, 14, 10);
            DesignInput defaults = OperatingPointTests.Inputs(500e3, 1.2, 8, 14, 10);

            new SwitchingFrequencyAdjustmentTPS53355().AdjustSwitchingFrequency(spec, 0, defaults);

            Assert.Equal(850e3, spec.FrequencySwitching);
            Assert.Equal(850e3, defaults.FrequencySwitching);
        }

        [Fact]
        public void DividerResistorsGiveTheOutputVoltage()
        {
            // 3.3 V from 0.8 V: Rtop = Rbot * (3.3 - 0.8) / 0.8.
            Assert.Equal(31250, DesignCalculations.CalculateResistorDividerTopResistor(10000, 3.3, 0.8), 6);
            Assert.Equal(10000, DesignCalculations.CalculateResistorDividerBottomResistor(31250, 3.3, 0.8), 6);
            Assert.Equal(5, DesignCalculations.CalculateParrallelResistance(new double[] { 10, 10 }), 9);
        }
    }
}
