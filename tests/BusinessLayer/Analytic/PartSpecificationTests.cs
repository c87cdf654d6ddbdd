using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;
using SwitcherPro.BusinessLayer.LoopResponse;
using SwitcherPro.BusinessLayer.PartSpecification.CapacitorSpec;
using SwitcherPro.BusinessLayer.PartSpecification.ResistorVoltageDivider;
using SwitcherPro.CustomExceptions;
using Xunit;

namespace SwitcherPro.Tests.BusinessLayer.Analytic
{
    /// <summary>
    /// The output capacitor specification DesignBuck asks of PartSpecificationOutputCapacitorGeneral,
    /// the feedback divider SetVoltageDividerValues computes, and the value checks of the loop blocks.
    /// </summary>
    public class PartSpecificationTests
    {
        /// <summary>The output capacitance limits of a controller row of the parts library.</summary>
        private class ControllerRow : Controller
        {
            public ControllerRow(double capacitanceOutputMin, double capacitanceOutputMax)
            {
                _CapacitanceOutputMin = capacitanceOutputMin;
                _CapacitanceOutputMax = capacitanceOutputMax;
            }
        }

        [Fact]
        public void OutputCapacitorSpecFollowsRippleAndLcTarget()
        {
            // 10..14 V to 3.3 V / 5 A at 300 kHz, 33 mV ripple, L 4.7 uH with 1.2 A ripple at VinMax,
            // LC target 3 kHz (0.1 of the 30 kHz crossover target), two caps, no type asked for.
            DesignInput inputs = OperatingPointTests.Inputs(300e3, 3.3, 10, 14, 5);
            ElementChannels channels = OperatingPointTests.Channels(4.7e-6, 0.01, ElementRoles.CapacitorOutBulk);
            channels.getSocket(0, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent = 1.2;
            channels.getCalculation(0).FreqCrossOverTarget = 30e3;
            channels.getCalculation(0).FreqLCTarget = 3e3;
            var spec = new PartSpecificationOutputCapacitorGeneral();
            var controller = new ControllerRow(10e-6, 2000e-6);

            Assert.True(spec.CalculateSpecForOutputCapacitor(out ElementSpecification target, controller, 2, inputs,
                new DesignCalculations(), channels, 0, ElementRoles.CapacitorOutBulk).Success);

            // Ripple alone asks 1.2 / (8 * 300k * 33m) = 15.2 uF, whose LC corner (18.9 kHz) is above
            // the 3 kHz target: C = (1 / (2 pi 3k))^2 / 4.7 uH = 599 uF, 299 uF each -> 330 uF (E12 up).
            // ESR: 33 mV / 1.2 A = 27.5 mOhm for the pair, 55 mOhm each: aluminum, which over 100 uF
            // becomes polymer unless cost comes first. Upper value: controller max / 2 = 1000 uF.
            Assert.Equal(330e-6, target.ValueMin, 9);
            Assert.Equal(1000e-6, target.ValueMax, 9);
            Assert.Equal(0.055, target.ResistanceMax, 6);
            Assert.Equal(2, target.QtyMax);
            Assert.Equal(ElementTypes.CapPolymerAluminum, target.TargetType);

            Assert.False(spec.CalculateSpecForOutputCapacitor(out target, controller, 0, inputs,
                new DesignCalculations(), channels, 0, ElementRoles.CapacitorOutBulk).Success);
        }

        [Fact]
        public void OutputCapacitorSpecKeepsItsMinimumWhenTheControllerSetsNoMaximum()
        {
            // The input of OutputCapacitorSpecFollowsRippleAndLcTarget with a controller row that has
            // no output capacitance limits (both 0, as a NULL column is read).
            DesignInput inputs = OperatingPointTests.Inputs(300e3, 3.3, 10, 14, 5);
            ElementChannels channels = OperatingPointTests.Channels(4.7e-6, 0.01, ElementRoles.CapacitorOutBulk);
            channels.getSocket(0, ElementRoles.Inductor).ActualCalulatedWithVinMax.PeakToPeakCurrent = 1.2;
            channels.getCalculation(0).FreqCrossOverTarget = 30e3;
            channels.getCalculation(0).FreqLCTarget = 3e3;

            Assert.True(new PartSpecificationOutputCapacitorGeneral().CalculateSpecForOutputCapacitor(out ElementSpecification target,
                new ControllerRow(0, 0), 2, inputs, new DesignCalculations(), channels, 0, ElementRoles.CapacitorOutBulk).Success);

            // 330 uF each as before; with no maximum the upper value is three times that, 990 uF.
            Assert.Equal(330e-6, target.ValueMin, 9);
            Assert.Equal(990e-6, target.ValueMax, 9);
        }

        [Fact]
        public void BoostOutputCapacitorSpecKeepsATighterTransientRequirement()
        {
            // 3..5 V to 12 V / 1 A at 1 MHz with 0.6 V ripple, D max 0.75, L 4.7 uH with 0.5 A ripple at
            // VinMin, two caps, no controller limits. A 90 % load step may move the output 1 %:
            // 0.12 V / 0.9 A = 133 mOhm.
            DesignInput inputs = OperatingPointTests.Inputs(1e6, 12, 3, 5, 1);
            inputs.SetChannel(0, new DesignInputChannel(12, 3, 5, 1, 0.1, 1.2, 0.6, 0.1, 90, 1, 10, 45));
            ElementChannels channels = OperatingPointTests.Channels(4.7e-6, 0.01, ElementRoles.CapacitorOutBulk);
            channels.getSocket(0, ElementRoles.Inductor).ActualCalulatedWithVinMin.PeakToPeakCurrent = 0.5;
            channels.getCalculation(0).DutyCycleMax = 0.75;
            channels.getCalculation(0).FreqCrossOverTarget = 10e3;
            channels.getCalculation(0).FreqLCTarget = 1e6;

            Assert.True(new PartSpecificationOutputCapacitorBoost().CalculateSpecForOutputCapacitor(out ElementSpecification target,
                new ControllerRow(0, 0), 2, inputs, new DesignCalculations(), channels, 0, ElementRoles.CapacitorOutBulk).Success);

            // Ripple asks 8 * 1 * 0.75 / (1M * 0.6) = 10 uF, 5.6 uF each (E12 up), at 0.875 * 0.6 V /
            // 3.25 A = 162 mOhm. The step is tighter: 133 mOhm, 267 mOhm each, and
            // C = 1 / (2 pi 10k 133m) = 119 uF, 68 uF each, up to three times that.
            Assert.Equal(68e-6, target.ValueMin, 12);
            Assert.Equal(204e-6, target.ValueMax, 12);
            Assert.Equal(0.12 / 0.9 * 2, target.ResistanceMax, 9);
            Assert.Equal(ElementTypes.CapCeramic, target.TargetType);
        }

        [Fact]
        public void DividerBottomResistorIsTheStandardValueAtOrBelowTheExactOne()
        {
            // 5 V from 0.8 V with 10k on top: 10k / (5 / 0.8 - 1) = 1904.8 Ohm -> 1.87k (E96, at or
            // below), which sets 0.8 * 11.87k / 1.87k = 5.078 V.
            double bottom = PartSpecificationResistorVoltageDivider.CalculateValueForBottomResistorBasedOnTop(5, 0.8, 10e3, StandardValueOptions.FindSmallerOrEqual);

            Assert.Equal(1870, bottom, 6);
            Assert.Equal(5.0781, PartSpecificationResistorVoltageDivider.CalculateVoltageOutputBasedOnResistorDivider(0.8, 10e3, bottom), 4);
            // Vout equal to Vref needs no bottom resistor: -1, as for a missing bottom resistor.
            Assert.Equal(-1, PartSpecificationResistorVoltageDivider.CalculateValueForBottomResistorBasedOnTop(0.8, 0.8, 10e3));
            Assert.Equal(-1, PartSpecificationResistorVoltageDivider.CalculateVoltageOutputBasedOnResistorDivider(0.8, 10e3, 0));
        }

        [Fact]
        public void OutOfRangeLoopValuesAreReplacedOrRejected()
        {
            Assert.Equal(1e-17, ValidationUtilities.ValidateDouble(-2, ValidationUtilities.ValueBehavior.MustBeGreaterThanZero,
                ValidationUtilities.ViolationBehavior.ReplaceWithSmallestOrLargestValue));
            Assert.Equal(0, ValidationUtilities.ValidateInteger(-2, ValidationUtilities.ValueBehavior.MustBeGreaterThanOrEqualToZero,
                ValidationUtilities.ViolationBehavior.ReplaceWithSmallestOrLargestValue));
            Assert.Equal(1e19, ValidationUtilities.ValidateDouble(double.NegativeInfinity, ValidationUtilities.ValueBehavior.NotInfinity,
                ValidationUtilities.ViolationBehavior.ReplaceWithSmallestOrLargestValue));

            var error = Assert.Throws<ValidationException>(() => ValidationUtilities.ValidateDouble(0.5,
                ValidationUtilities.ValueBehavior.MustBeLessThanOrEqualToZero, ValidationUtilities.ViolationBehavior.ThrowException));
            Assert.Contains("MustBeLessThanOrEqualToZero", error.Message);
            Assert.Throws<UnknownEnumException>(() => ValidationUtilities.ValidateDouble(1,
                (ValidationUtilities.ValueBehavior)99, ValidationUtilities.ViolationBehavior.ThrowException));
        }
    }
}
